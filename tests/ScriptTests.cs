/*
 * Checks single scripts on objects made by hand, outside any scene, by running Engine frames
 * directly. Each test starts from Engine.Clear. Time.time is never reset, so timings count elapsed
 * seconds rather than absolute times. Prefabs are made with prefab: true, so only Instantiate's
 * "(Clone)" copies join the scene, and Clone finds them by that name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    public ScriptTests() => Engine.Clear();

    static void Run(float seconds)
    {
        // Run turns seconds into frames at 0.02 s each, so 4.5 s is about 225 frames. Summing
        // floats can make the count one off.
        for (float t = 0; t < seconds; t += Time.deltaTime) Engine.Frame();
    }

    /// <summary>
    /// SingleOrDefault throws if two objects share the clone name, so this is called while only one
    /// exists.
    /// </summary>
    static GameObject Clone(string name) => Engine.objects.SingleOrDefault(o => o.name == name + "(Clone)");

    [Fact]
    public void SpawnCloudPutsDriftingClonesIntoTheScene()
    {
        var cloud = new GameObject("Cloud", prefab: true);
        cloud.AddComponent<CloudMovement>().movementSpeed = 2;
        var spawner = new GameObject().AddComponent<SpawnCloud>();
        spawner.CloudsToSpawn = new[] { cloud };
        spawner.waitTime = 5;
        // The first frame runs Start, after which one clone is expected.
        Engine.Frame();
        var first = Clone("Cloud");
        Run(4.5f);
        Assert.Equal(1, Engine.objects.Count(o => o.name == "Cloud(Clone)"));
        Run(1);
        Assert.Equal(2, Engine.objects.Count(o => o.name == "Cloud(Clone)"));
        // Over roughly 5.5 s at speed 2, the first cloud should have drifted about 11 units from
        // the spawner at the origin.
        Assert.InRange(first.transform.position.x, 10.5f, 11.5f);
    }

    [Fact]
    public void ButtonsLoadScenesAndQuit()
    {
        // With no onLoad, LoadScene only records the name and clears. quitCalled is static and may
        // be left set by another test.
        SceneManager.onLoad = null;
        Application.quitCalled = false;
        new GameObject().AddComponent<StartGame>().Begin();
        Assert.Equal("Level1", SceneManager.loadedScene);
        var win = new GameObject();
        var next = win.AddComponent<NextLevel>();
        next.WinScreen = win;
        next.NextLevelGame();
        Assert.False(win.activeSelf);
        Assert.Equal("Level2", SceneManager.loadedScene);
        var restart = new GameObject().AddComponent<Restart>();
        restart.level = "Level7";
        restart.RestartGame();
        Assert.Equal("Level7", SceneManager.loadedScene);
        new GameObject().AddComponent<Leave>().LeaveNow();
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void HpBarScalesItsFillToTheFullBarTimesAClampedAmount()
    {
        var full = new GameObject().transform;
        full.localScale = new Vector3(4, 1);
        var bar = new GameObject().AddComponent<HpBar>();
        bar.fullFillImage = full;
        bar.fillImage = new GameObject().transform;
        // 1.5 is expected to clamp to 1, giving 4 × 1 = 4. SetFillBar(0.25f) then gives 4 × 0.25 =
        // 1.
        bar.fillAmount = 1.5f;
        Engine.Frame();
        Assert.Equal(4, bar.fillImage.localScale.x);
        bar.SetFillBar(0.25f);
        Assert.Equal(1, bar.fillImage.localScale.x);
    }

    [Fact]
    public void SpawnSeedsPutsSeedsAtSpawnPosForFiveSeconds()
    {
        var seeds = new GameObject().AddComponent<ThrowSeeds>();
        seeds.seedParticle = new GameObject("Seeds", prefab: true);
        seeds.spawnPos = new GameObject().transform;
        seeds.spawnPos.position = new Vector3(2, 3);
        seeds.SpawnSeeds();
        var clone = Clone("Seeds");
        Assert.Equal((2f, 3f), (clone.transform.position.x, clone.transform.position.y));
        // At 4.9 s the seeds remain, and after 5.1 s they are gone, which brackets a 5 s removal.
        Run(4.9f);
        Assert.Contains(clone, Engine.objects);
        Run(0.2f);
        Assert.DoesNotContain(clone, Engine.objects);
    }

    [Fact]
    public void EylessFunctionMovesTheHeadBetweenTopAndBottom()
    {
        var head = new GameObject();
        head.transform.position = new Vector3(1, 5);
        var eyes = head.AddComponent<EylessFunction>();
        eyes.head = head;
        eyes.speed = 1;
        eyes.top = 1;
        eyes.bottom = 2;
        // 150 frames make 3 s. Starting at y = 5 with top 1 and bottom 2, the head is expected to
        // range from 3 to 6.
        var heights = Enumerable.Range(0, 150).Select(i => { Engine.Frame(); return head.transform.position.y; }).ToList();
        Assert.InRange(heights.Max(), 5.9f, 6);
        Assert.InRange(heights.Min(), 3, 3.1f);
    }

    [Fact]
    public void TextimportSplitsItsFileIntoLines()
    {
        var import = new GameObject().AddComponent<Textimport>();
        import.textfile = new TextAsset("one\ntwo");
        Engine.Frame();
        Assert.Equal(new[] { "one", "two" }, import.textLine);
    }

    [Fact]
    public void BlinkPutsUpOneAlertForASecondThenDisablesItsCollider()
    {
        var blink = new GameObject();
        blink.transform.position = new Vector3(4, 2);
        var box = blink.AddComponent<BoxCollider2D>();
        blink.AddComponent<Blink>().alert = new GameObject("Alert", prefab: true);
        // After 0.5 s the alert must be at the blinking object's x. By 1.1 s the collider must be
        // disabled and the alert removed.
        Run(0.5f);
        var alert = Clone("Alert");
        Assert.Equal(4, alert.transform.position.x);
        Assert.True(box.enabled);
        Run(0.6f);
        Assert.False(box.enabled);
        Assert.DoesNotContain(alert, Engine.objects);
    }
}
