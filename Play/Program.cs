/*
 * Runs the game in a console. Build creates the game objects and links the scripts' public fields.
 * Main then calls Engine.Frame about thirty times a second, passing the real elapsed time and at
 * most one terminal key per frame. After each frame, Screen turns the active objects' enabled
 * sprites and texts into lines of text, and Main prints them only when they differ from the last
 * print. The tests call Build and Screen directly, so Build must leave a complete scene on its
 * own.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene, wires the scripts' public fields, then runs the frame loop in real
/// time with keys from the terminal and prints what is visible whenever it changes.
/// </summary>
public static class Program
{
    /// <summary>
    /// Room names in order. Build puts them at the even indices of the backdrop's sprite list, so
    /// room r is index 2r.
    /// </summary>
    static readonly string[] Rooms = { "Cockpit", "Storage1", "Bedroom", "Medbay", "Storage2", "Engine" };
    /// <summary>
    /// One icon object per part, in this order. Index 9 is the pencil, which the tests expect from
    /// the first search.
    /// </summary>
    static readonly string[] Parts = { "Fuse", "Screwdriver", "Wrench", "Drill", "Circuit board", "Wires",
                                       "Panels", "Lightbulb", "Rubber band", "Pencil", "Spork", "LED" };

    public static void Main()
    {
        Build();
        Stopwatch clock = Stopwatch.StartNew();
        string shown = null;
        while (!Engine.Quitting)
        {
            // At most one key is read per loop, so keys typed faster wait in the console buffer
            // for later frames. With none waiting, the frame gets an empty array, which leaves
            // Input.anyKeyDown false.
            KeyCode[] keys = Console.KeyAvailable ? new[] { Key(Console.ReadKey(true).Key) } : new KeyCode[0];
            // The time since the previous frame includes the sleep and the frame's own work, so
            // the scripts' timers follow wall-clock time.
            float deltaTime = (float)clock.Elapsed.TotalSeconds;
            clock.Restart();
            Engine.Frame(deltaTime, keys);
            string screen = Screen();
            // Idle frames that change nothing print nothing.
            if (screen != shown)
            {
                Console.WriteLine("----\n" + screen);
                shown = screen;
            }
            Thread.Sleep(33);
        }
    }

    static KeyCode Key(ConsoleKey key)
    {
        if (key >= ConsoleKey.D1 && key <= ConsoleKey.D4)
        {
            // D1 to D4 are consecutive, and so are Alpha1 to Alpha4, so the offset carries over:
            // D3 gives Alpha1 + 2, which is Alpha3.
            return KeyCode.Alpha1 + (key - ConsoleKey.D1);
        }
        // Any other key becomes None. None still fills the frame's key array, so it counts for
        // Input.anyKeyDown.
        return key == ConsoleKey.Backspace ? KeyCode.Backspace : key == ConsoleKey.Escape ? KeyCode.Escape : KeyCode.None;
    }

    /// <summary>The scene: every game object with its components, in the scripts' update order.</summary>
    public static void Build()
    {
        // Clearing first means a second Build, as each test does, starts without the previous
        // scene's objects.
        Engine.Clear();
        GameObject world = new GameObject("World");
        // World is added first, so each frame its Awake, Start and Update run before every other
        // script's.
        world.AddComponent<World>();
        Drawn("Marker", "Player").AddComponent<Movement>();
        Items items = Drawn("Inventory", "Inventory").AddComponent<Items>();
        // The part icons sit on layer 2, so Screen lists them after the layer-0 sprites such as
        // the inventory panel.
        items.items = Parts.Select(part => Drawn(part, part, 2)).ToArray();
        GameObject play = new GameObject("Play screen");
        Options options = world.AddComponent<Options>();
        options.txt = play.AddComponent<Text>();
        options.it = items;
        options.win = Drawn("Win", "Hyperdrive repaired");
        options.fuckOff = play;
        Drawn("Title", "Press any key").AddComponent<Enter>().spr = new[] { new Sprite { name = "Press any key" }, new Sprite { name = "Press any key (dim)" } };
        // There are thirteen sprites. An even index i gives Rooms[i / 2] and an odd one gives the
        // transition, so i = 4 is Bedroom and i = 5 is Transition. Index 12 is tested first
        // because Rooms[6] does not exist.
        Drawn("Backdrop", Rooms[0]).AddComponent<Background>().sprBgnList = Enumerable.Range(0, 13)
            .Select(i => new Sprite { name = i == 12 ? "Exploding sun" : i % 2 == 1 ? "Transition" : Rooms[i / 2] }).ToArray();
        Drawn("Slide", "Slide").AddComponent<CuteScene>();
        world.AddComponent<DialogueManager>().dText = play.AddComponent<Text>();
        // The play screen carries three Text components, for Options, DialogueManager and
        // Countdown, and Screen prints them in that order.
        play.AddComponent<Countdown>().txt = play.AddComponent<Text>();
        GameObject lose = Drawn("Lose", "Game over");
        // The renderer is hidden from the start, but the object stays active, so its Lose script
        // still runs each frame.
        lose.GetComponent<SpriteRenderer>().enabled = false;
        lose.AddComponent<Lose>();
        Drawn("You", "You are here").AddComponent<You>();
        // Win is added last, after options.win was set above, so it updates after every other
        // script.
        options.win.AddComponent<Win>();
    }

    /// <summary>A game object with a blank placeholder sprite named for what it shows.</summary>
    static GameObject Drawn(string name, string sprite, int layer = 0)
    {
        GameObject drawn = new GameObject(name);
        SpriteRenderer renderer = drawn.AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite { name = sprite };
        renderer.sortingOrder = layer;
        return drawn;
    }

    /// <summary>Each enabled sprite of an active object, back to front, then each enabled text.</summary>
    public static string Screen()
    {
        GameObject[] active = Engine.Objects.Where(o => o.activeSelf).ToArray();
        // OrderBy is stable, so sprites on the same layer keep their object-creation order. The
        // "0.##" format prints -4.25 as is and 4.0 as 4.
        IEnumerable<string> sprites = active.SelectMany(o => o.GetComponents<SpriteRenderer>()).Where(r => r.enabled)
            .OrderBy(r => r.sortingOrder)
            .Select(r => $"{r.sprite.name} at ({r.transform.position.x:0.##}, {r.transform.position.y:0.##}), layer {r.sortingOrder}");
        IEnumerable<string> texts = active.SelectMany(o => o.GetComponents<Text>()).Where(t => t.enabled).Select(t => t.text);
        // Sprites come before texts. Main compares this whole string to decide whether to print.
        return string.Join("\n", sprites.Concat(texts));
    }
}
