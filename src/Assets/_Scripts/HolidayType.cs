/*
 * Stores a holiday's name, start and end times and a color; the constructor assigns all four as
 * given.
 */
using UnityEngine;
using System;

public class HolidayType
{
    public HolidayType(string name, DateTime start, DateTime end, Color color)
    {
        HolidayName = name;
        StartTime = start;
        EndTime = end;
        HolidayColor = color;
    }

    public string HolidayName { get; set; }

    public DateTime StartTime { get; set; }

    public DateTime EndTime { get; set; }

    public Color HolidayColor { get; set; }
}
