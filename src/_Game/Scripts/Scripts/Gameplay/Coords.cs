// a cell of the board: column 0..8 from the left, row 0..8 from the bottom
public struct Coords
{
    public int column;
    public int row;

    public Coords(int column, int row)
    {
        this.column = column;
        this.row = row;
    }
}
