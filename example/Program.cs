// The start: lays out the menu and Level1 from the real classes, as their scenes would (scenes aren't
// written here), and plays them on the stand-in engine, a line of typed input at a time.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the Level1 objects that Status reads. Build fills these static fields only when Level1
/// loads. Any later LoadScene destroys those objects, and a destroyed object compares equal to null
/// here, so after a reload they read as null rather than as stale objects.
/// </summary>
public static class Game
{
    public static GameObject player, textBox, winPanel, failPanel;
    public static GameObject[] completes;
    public static Text[] texts; // head, leg, arm, torso, heart and brain counts, life expectancy, dialogue
    /// <summary>
    /// Index i matches completes[i] and the patient Build places at x = 3 + 7i. Each name is also
    /// that patient's tag.
    /// </summary>
    static readonly string[] patients = { "Grandma", "Brainlet", "NoLegs" };

    /// <summary>
    /// Every LoadScene calls Build. After that, Main reads lines until input ends or a script calls
    /// Application.Quit, printing the status after each line.
    /// </summary>
    public static void Main()
    {
        // This must be set before the first LoadScene, because LoadScene calls onLoad at once to
        // lay out the scene it has just cleared.
        SceneManager.onLoad = Build;
        SceneManager.LoadScene("Menu");
        Console.WriteLine(Status());
        // quitCalled is tested before ReadLine, so no further line is read once a button has quit.
        for (string line; !Application.quitCalled && (line = Console.ReadLine()) != null;) Console.WriteLine(Step(line));
    }

    /// <summary>
    /// Menu words press a button if one is active. Any other line holds input for its frames and
    /// then lets go. For example, "right jump 30" holds the axis at 1 and Space for 30 frames (0.6
    /// s at the 0.02 s step), but Space reads as newly down only in the first frame, because each
    /// Frame clears Input.down.
    /// </summary>
    public static string Step(string line)
    {
        // Repeated spaces give no empty words. A blank line gives no words at all, which falls to
        // the default case and runs one frame with nothing held.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "start": Press<StartGame>(b => b.Begin()); break;
            case "quit": Press<Leave>(b => b.LeaveNow()); break;
            case "next": Press<NextLevel>(b => b.NextLevelGame()); break;
            case "restart": Press<Restart>(b => b.RestartGame()); break;
            default:
                // A word that matches neither a key nor a direction, such as "wait", holds nothing
                // and only advances frames.
                var keys = new[] { ("jump", KeyCode.Space), ("e", KeyCode.E), ("r", KeyCode.R), ("click", KeyCode.Mouse0) };
                // "right" wins when both directions appear in the line.
                Input.Hold(words.Contains("right") ? 1 : words.Contains("left") ? -1 : 0,
                    keys.Where(k => words.Contains(k.Item1)).Select(k => k.Item2).ToArray());
                // The count is the last word if it parses as an integer; otherwise the line runs
                // one frame. A count of zero or less runs no frames.
                for (int n = int.TryParse(words.LastOrDefault(), out var frames) ? frames : 1; n > 0; n--) Engine.Frame();
                // Releasing everything empties the held list. That is needed so a key in the next
                // line counts as newly down even if this line held it too.
                Input.Hold(0);
                break;
        }
        return Status();
    }

    // The first script of this kind on an active object: a button that can be pressed.
    public static T Find<T>() where T : Component =>
        Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>
    /// This does nothing when no active object carries the button. For example, "next" is ignored
    /// until the win panel, which starts inactive, has been shown.
    /// </summary>
    static void Press<T>(Action<T> press) where T : Component
    {
        var button = Find<T>();
        if (button != null) press(button);
    }

    /// <summary>
    /// Quit is tested first. A null player means Level1 is not built. texts[0..6] give the counts
    /// and timer, texts[7] shows only while the text box is active, and a patient counts as healed
    /// once its Complete object is active.
    /// </summary>
    static string Status()
    {
        if (Application.quitCalled) return "Bye.";
        if (player == null) return SceneManager.loadedScene == "Menu" ? "Menu: start or quit" : SceneManager.loadedScene + " has no scene in the code: quit";
        return $"x {player.transform.position.x:0.0} | {string.Join(" | ", texts.Take(7).Select(t => t.text))} | "
            + (textBox.activeSelf ? texts[7].text : "(text box closed)")
            + " | healed: " + string.Join(" ", patients.Where((p, i) => completes[i].activeSelf))
            + (winPanel.activeSelf ? " | WIN panel" : failPanel.activeSelf ? " | FAIL panel" : "");
    }

    /// <summary>
    /// Every object made here joins the running scene. A collider is added only when width is above
    /// zero. The parent is set before the position because position is stored relative to the
    /// parent: an Alert placed at (3, 2.5) under a patient at (3, 1) keeps a local offset of (0,
    /// 1.5).
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float width = 0, float height = 0,
        string tag = "Untagged", bool trigger = true, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, y);
        o.SetActive(active);
        if (width > 0)
        {
            var box = o.AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            box.isTrigger = trigger;
        }
        return o;
    }

    /// <summary>
    /// LoadScene calls this after clearing. Every scene gets a Leave button and Menu gets Start;
    /// only Level1 goes on. There, patients stand at x = 3, 10 and 17, the cadaver at 7, the brain
    /// at 13.5, and the legs, head, arm and body from 20 to 32.
    /// </summary>
    public static void Build(string scene)
    {
        Make("Leave").AddComponent<Leave>();
        if (scene == "Menu") Make("Start").AddComponent<StartGame>();
        if (scene != "Level1") return;

        // This solid box 64 wide centred at x = 30 covers x from -2 to 62 and y from -0.5 to 0.5.
        // Layer 8 is the only bit set in stuffToHit.
        Make("Ground", 30, 0, 64, 1, trigger: false).layer = 8;
        player = Make("Player", 0, 1, 1, 2);
        var movement = player.AddComponent<Movement>();
        movement.movementSpeed = 5;
        movement.jumpForce = 300;
        movement.raycastDist = 1.5f;
        movement.stuffToHit = 1 << 8;
        movement.soundFX = new[] { new AudioClip { name = "Saw" } };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Animator>();
        // A solid box tagged Saw, placed 0.8 to the right of the player's centre and moving with
        // it as a child.
        movement.Armanim = Make("Arm", 0.8f, 1, 0.6f, 0.4f, "Saw", false, player).AddComponent<Animator>();

        var inventory = Make("Inventory");
        textBox = Make("Text box");
        // texts[0..5] sit under Inventory and texts[7] under the text box, while texts[6], the
        // timer, has no parent. Deactivating Inventory therefore hides only the six counts.
        texts = Enumerable.Range(0, 8).Select(i => Make("Text", parent: i < 6 ? inventory : i == 7 ? textBox : null).AddComponent<Text>()).ToArray();
        var bag = player.AddComponent<goodyBag>();
        (bag.headCount, bag.legCount, bag.armCount, bag.bodyCount, bag.heartCount, bag.brainCount) = (texts[0], texts[1], texts[2], texts[3], texts[4], texts[5]);

        var cadaver = Make("Cadaver", 7, 1, 1.5f, 1, trigger: false);
        var limbs = cadaver.AddComponent<LimbFallOff>();
        limbs.bodyAlive = cadaver.AddComponent<SpriteRenderer>();
        limbs.bodyDead = cadaver.AddComponent<SpriteRenderer>();
        cadaver.AddComponent<Rigidbody2D>().isKinematic = true;
        cadaver.AddComponent<CPUidle>().delta = 0.3f;
        var head = Make("Cadaver head", 7, 1.8f, parent: cadaver);
        var eyes = head.AddComponent<EylessFunction>();
        eyes.head = head;
        eyes.speed = 1;
        eyes.top = eyes.bottom = 0.1f;
        var organs = cadaver.AddComponent<OrganDrop>();
        organs.body = cadaver;
        // It starts inactive, so no frame gives it collisions until something activates it.
        organs.heartOG = Make("Heart", 8, 1, 0.5f, 0.5f, "Heart", active: false);

        var manager = Make("Level manager").AddComponent<lvl1manager>();
        completes = new GameObject[3];
        var alerts = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // With 7 units between patients, the items lying between them stay out of their boxes.
            var x = 3 + 7 * i;
            var patient = Make(patients[i], x, 1, 1, 2, patients[i]);
            alerts[i] = Make("Alert", x, 2.5f, parent: patient);
            completes[i] = Make("Complete", x, 2.5f, parent: patient, active: false);
        }
        (manager.alert, manager.alert2, manager.alert3) = (alerts[0], alerts[1], alerts[2]);
        (manager.complete, manager.complete2, manager.complete3) = (completes[0], completes[1], completes[2]);
        foreach (var (tag, x) in new[] { ("Brain", 13.5f), ("Leg", 20f), ("Leg", 22f), ("Leg", 24f), ("Leg", 26f), ("Head", 28f), ("Arm", 30f), ("Body", 32f) })
            Make(tag, x, 1, 0.5f, 0.5f, tag);

        var ui = Make("Player UI").AddComponent<playerUI>();
        ui.startTime = 60;
        // timerText is not public, so reflection sets it. If the field is renamed, GetField
        // returns null and this line throws.
        typeof(playerUI).GetField("timerText", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ui, texts[6]);
        ui.inventory = inventory;
        winPanel = Make("Win panel", active: false);
        failPanel = Make("Fail panel", active: false);
        ui.gameOverPanel = winPanel.AddComponent<RectTransform>();
        ui.gameFailPanel = failPanel.AddComponent<RectTransform>();
        // Both buttons sit on panels that start inactive, so Press finds them only once their
        // panel shows.
        winPanel.AddComponent<NextLevel>().WinScreen = winPanel;
        failPanel.AddComponent<Restart>().level = "Level1";

        var dialogue = Make("Dialogue").AddComponent<textBoxManager>();
        dialogue.textBox = textBox;
        dialogue.theText = texts[7];
        // The text must be embedded as a resource under exactly this name. Otherwise the stream is
        // null and the StreamReader constructor throws.
        dialogue.textfile = new TextAsset(new StreamReader(typeof(Game).Assembly.GetManifestResourceStream("dialogue.txt")).ReadToEnd());

        // prefab: true keeps the original out of Engine.objects, so it never updates or collides;
        // only copies of it join the scene.
        var cloud = new GameObject("Cloud", prefab: true);
        cloud.AddComponent<CloudMovement>().movementSpeed = 1;
        var sky = Make("Sky", -5, 8).AddComponent<SpawnCloud>();
        sky.CloudsToSpawn = new[] { cloud };
        sky.waitTime = 3;
    }
}
