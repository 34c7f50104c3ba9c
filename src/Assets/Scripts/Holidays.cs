/*
 * Builds a fixed table of HolidayType values, each from a display name, two dates three days apart
 * and a Unity Color, and gathers twelve of them in AllHolidays in calendar order. Every value is
 * created in the static constructor, which the runtime runs once before the first access to any
 * member, so callers only read the fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class Holidays {

    /// <summary>
    /// Assigned in the static constructor but never added to AllHolidays, so code that walks that
    /// list never sees it.
    /// </summary>
    public static HolidayType Test2018;
    public static HolidayType Easter2018;
    public static HolidayType EarthDay2018;
    public static HolidayType MemorialDay2018;
    public static HolidayType WorldOceansDay2018;
    public static HolidayType IndependanceDay2018;
    public static HolidayType FriendshipDay2018;
    public static HolidayType LaborDay2018;
    public static HolidayType VegetarianDay2018;
    public static HolidayType Halloween2018;
    public static HolidayType VeteransDay2018;
    public static HolidayType Thanksgiving2018;
    public static HolidayType Christmas2018;

    /// <summary>
    /// Holds twelve entries ordered by their first date, from Easter to Christmas. It is a shared,
    /// mutable List, so a change made by one caller is seen by all.
    /// </summary>
    public static List<HolidayType> AllHolidays;

    static Holidays() {
        // The three-argument Color takes red, green and blue in the 0 to 1 range, with alpha left
        // at 1.
        Test2018     = new HolidayType("World Vegetarian Day" , new DateTime(2018, 3, 19) , new DateTime(2018, 3,  22) , new Color(1f, 0.5f, 0.9f));
        Easter2018    = new HolidayType("Easter" , new DateTime(2018, 4, 1), new DateTime(2018, 4,  4), new Color(1f, 0.5f, 0.9f));
        EarthDay2018      = new HolidayType("Earth Day" , new DateTime(2018, 4, 22), new DateTime(2018, 4,  25), new Color(0.65f, 0.9f, 0.3f));
        MemorialDay2018      = new HolidayType("Memorial Day" , new DateTime(2018, 5, 28), new DateTime(2018, 5,  31), new Color(0f, 0.5f, 1f));
        WorldOceansDay2018      = new HolidayType("World Oceans Day" , new DateTime(2018, 6, 8), new DateTime(2018, 6,  11), new Color(0.25f, 0.9f, 0.95f));
        IndependanceDay2018      = new HolidayType("Independance Day" , new DateTime(2018, 7, 4), new DateTime(2018, 7,  7), new Color(0.9f, 0.1f, 0.1f));
        FriendshipDay2018      = new HolidayType("Friendship Day" , new DateTime(2018, 8, 4), new DateTime(2018, 8,  7), new Color(1f, 0.85f, 0.1f));
        LaborDay2018      = new HolidayType("Labor Day" , new DateTime(2018, 9, 3), new DateTime(2018, 9,  6), new Color(0.86f, 0.86f, 0.86f));
        VegetarianDay2018      = new HolidayType("World Vegetarian Day" , new DateTime(2018, 10, 1), new DateTime(2018, 10,  4), new Color(0.67f, 0.88f, 0f));
        // The second date can fall in the next month: 29 October plus three days gives 1 November.
        Halloween2018      = new HolidayType("Halloween" , new DateTime(2018, 10, 29), new DateTime(2018, 11,  1), new Color(0.26f, 0.07f, 0.58f));
        VeteransDay2018      = new HolidayType("Veteran's Day" , new DateTime(2018, 11, 12), new DateTime(2018, 11,  15), new Color(0.76f, 0.14f, 0.04f));
        Thanksgiving2018      = new HolidayType("Thanksgiving" , new DateTime(2018, 11, 22), new DateTime(2018, 11,  25), new Color(0.73f, 0.31f, 0f));
        Christmas2018      = new HolidayType("Chistmas" , new DateTime(2018, 12, 24), new DateTime(2018, 12,  27), new Color(1f, 0f, 0f));

        // Built only after every field is assigned, so the list holds the created objects rather
        // than nulls.
        AllHolidays = new List<HolidayType>(new HolidayType[] {
            Easter2018 , EarthDay2018 , MemorialDay2018, WorldOceansDay2018, IndependanceDay2018, FriendshipDay2018, LaborDay2018, VegetarianDay2018, Halloween2018, VeteransDay2018, Thanksgiving2018, Christmas2018
        });
    }
}
