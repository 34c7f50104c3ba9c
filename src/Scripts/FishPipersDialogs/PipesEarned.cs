/// <summary>
/// Counts the pipes earned, from none to pipe3, with underlying values 0 to 3 in declared order.
/// </summary>
public enum PipesEarned
{
    none,
    pipe1,
    pipe2,
    pipe3
}
