/*
 * Values saved through one SaveLoad are read back by a second, newly added SaveLoad in the same
 * TestGame, so the stored data does not belong to the component that wrote it; a key never saved
 * reports as absent.
 */
using System;
using UnityEngine;
using Xunit;

public class CoreTests
{
    [Fact]
    public void SaveLoadKeepsAnIntAndADateTimeInAFile()
    {
        using (var game = new TestGame())
        {
            var saveLoad = new GameObject("SaveLoad").AddComponent<SaveLoad>();
            var date = new DateTime(2026, 12, 10, 12, 30, 0);
            saveLoad.SaveInt("coins", 345);
            saveLoad.SaveDateTime("when", date);

            var another = new GameObject("SaveLoad2").AddComponent<SaveLoad>();
            Assert.Equal(345, another.LoadInt("coins"));
            Assert.Equal(date, another.LoadDateTime("when"));
            Assert.False(another.KeyExists("missing"));
        }
    }
}
