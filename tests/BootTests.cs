/*
 * Checks the boot object. After Load, StageCounter has made Title the active scene and published a
 * stage count of 12. When the Title scene starts, the same counter object is still found. Each
 * step then turns stageNumberHighest into worldNumberHighest.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep their state in statics, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
    [Fact]
    public void StartLoadsTitleAndUpdateCountsFloors()
    {
        Engine.NewScene("Boot");
        GameObject counter = new GameObject { name = "StageCounter" };
        Engine.Fill(counter.AddComponent<StageCounter>(), ("stageCounter", counter), ("stageNumberAllTemp", 12));
        Engine.Load();
        Assert.Equal("Title", SceneManager.GetActiveScene().name);
        Assert.Equal(12, StageCounter.stageNumberAll);

        Engine.NewScene("Title");
        Assert.Same(counter, GameObject.Find("StageCounter"));
        // These are pairs of stageNumberHighest and the expected worldNumberHighest: 0 gives 0, 6
        // gives 1 and 7 gives 2.
        foreach ((int highest, int floors) in new[] { (0, 0), (6, 1), (7, 2) })
        {
            StageCounter.stageNumberHighest = highest;
            Engine.Step();
            Assert.Equal(floors, StageCounter.worldNumberHighest);
        }
        // Destroy takes the counter out of the object list, so later scenes no longer find it.
        Object.Destroy(counter);
    }
}
