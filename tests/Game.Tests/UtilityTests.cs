/*
 * Checks the utility helpers: player lookup by tag after a destroy, axis-wise positioning, list
 * extensions, JSON dump and read-back, look rotation, range math and level data loading.
 */
using System.Collections.Generic;
using System.IO;
using ExtMethods;
using OBDEZA;
using UnityEngine;
using Xunit;

// The utility libraries Methods, ExtMethods and OBDEZA.
public class UtilityTests : Play
{
    public class Saved
    {
        public string name;
        public int level;
    }

    [Fact]
    public void UtilityLibrariesFindThePlayerSetAxesAndSaveJson()
    {
        GameObject first = new GameObject("Stickman") { tag = "Player" };
        Assert.Same(first, Methods.getPlayer());
        Object.Destroy(first);
        // Unity defers Destroy until the frame ends, so a Frame runs before the second lookup.
        EngineHost.Frame();
        GameObject second = new GameObject("Stickman") { tag = "Player" };
        Assert.Same(second, Methods.getPlayer());

        // XZ sets only x and z from the two values, so y stays 0.
        second.SetLocalPosition(GOExt.FIELD.XZ, 1f, 2f);
        Assert.Equal(new Vector3(1f, 0f, 2f), second.transform.localPosition);
        List<int> list = new List<int>();
        list.AddMany(4, 5, 6);
        // An index of -1 reads from the end and returns the last item added.
        Assert.Equal(6, list.ExtGet(-1));

        string file = Path.Combine(Path.GetTempPath(), "dump-test.json");
        Dumper.Dump(new Saved { name = "escape", level = 3 }, file);
        Saved read = Json.ToObj<Saved>(File.ReadAllText(file));
        File.Delete(file);
        Assert.Equal("escape", read.name);
        Assert.Equal(3, read.level);

        Vector3 look = new Vector3(1f, 0f, 1f).normalized;
        Assert.Equal(look, QUtil.LookAt(LookAtMtd.ZY, look, Vector3.up) * Vector3.forward);
    }

    [Fact]
    public void MethodsMeasuresStepsAndLoadsLevelFilesAndDumps()
    {
        Assert.Equal(0.2f, Methods.getPercentage(10f, 20f, 12f), 4);
        Assert.Equal(8f, Methods.getIncrementValue(2f, 8f, 2f, 2f), 4);
        LevelData level = new LevelData();
        // Episode 1, level 2 resolve to the resource path GWLevelFiles/EP1LVL2, where the
        // registered object is returned.
        EngineHost.RegisterResource("GWLevelFiles/EP1LVL2", level);
        Assert.Same(level, Methods.loadAndGetLevelData(1, 2));

        // Without a path, Dump writes a new .dump file in the current directory; files listed
        // beforehand are excluded so only that one matches.
        HashSet<string> before = new HashSet<string>(Directory.GetFiles(".", "*.dump"));
        Dumper.Dump(new Saved { name = "escape", level = 3 });
        string written = Assert.Single(Directory.GetFiles(".", "*.dump"), f => !before.Contains(f));
        Assert.Contains("\"escape\"", File.ReadAllText(written));
        File.Delete(written);
    }
}
