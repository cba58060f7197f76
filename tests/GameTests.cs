/*
 * Drives the scene that Program.Build creates through Engine.Frame at a fixed 1/30 s step, then
 * checks Program.Screen's text and the scripts' static fields. A static snapshot holds every
 * writable static field of World's assembly before any test plays. Each test's constructor
 * restores that snapshot, rebuilds the scene and runs a few frames, so every test starts alike.
 * Press, Move and Search turn menu actions into key frames, and Move also waits out the room
 * transition.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share state through static fields: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scene that Play builds through the frame loop, at 30 frames a second, reading what
/// Play would print.
/// </summary>
public class GameTests
{
    /// <summary>
    /// This is the exact menu text, double space and trailing space included, because the tests
    /// look for it as a substring of the screen.
    /// </summary>
    const string MainMenu = "1.  Walk\n2. Map\n3. Inventory\n4. Move room ";

    /// <summary>The scripts' static fields as they are before any play, arrays copied.</summary>
    static readonly (FieldInfo Field, object Value)[] Fresh = typeof(World).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, Copy(f.GetValue(null))))
        .ToArray();

    /// <summary>
    /// Arrays are cloned, a shallow copy, so setting an element such as Items.found[9] in one test
    /// leaves the snapshot untouched. Any other reference stays shared.
    /// </summary>
    static object Copy(object value) => value is Array array ? array.Clone() : value;

    /// <summary>A fresh game: static fields reset, as when play starts, and the scene built.</summary>
    public GameTests()
    {
        // xUnit creates a new instance per test, so this runs before each test. Copying again
        // hands out a new array, so the snapshot stays unchanged for the next test.
        foreach ((FieldInfo field, object value) in Fresh)
        {
            field.SetValue(null, Copy(value));
        }
        Program.Build();
        // A few frames run Awake and Start on every script. The title then shows its dim sprite,
        // which the first test checks.
        Run(0.1f);
    }

    static void Run(float seconds)
    {
        // Frames run while frame < seconds * 30, so 0.5 seconds gives frames 0 to 14: fifteen
        // frames of 1/30 s.
        for (int frame = 0; frame < seconds * 30; frame++)
        {
            Engine.Frame(1 / 30f);
        }
    }

    /// <summary>Each key for one frame, then a frame with none.</summary>
    static void Press(params KeyCode[] keys)
    {
        foreach (KeyCode key in keys)
        {
            // Input keys are replaced on every Frame, so the key is down for exactly this frame
            // and gone in the key-free frame after it.
            Engine.Frame(1 / 30f, key);
            Engine.Frame(1 / 30f);
        }
    }

    static void Move(KeyCode direction)
    {
        Press(KeyCode.Alpha4, direction);
        // 1.7 s outlasts the transition, which the move-room test still sees after 1.4 s and sees
        // finished by 1.65 s.
        Run(1.7f);
    }

    static void Search(params KeyCode[] spots)
    {
        // In the main menu, Alpha1 is Walk, which opens the spot choices. Backspace returns to the
        // menu.
        Press(KeyCode.Alpha1);
        Press(spots);
        Press(KeyCode.Backspace);
    }

    /// <summary>
    /// Single throws unless exactly one object has this name.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.Single(o => o.name == name);

    [Fact]
    public void TitleBlinksUntilAnyKeyStartsTheGame()
    {
        Assert.Contains("Press any key (dim) at", Program.Screen());
        Run(0.5f);
        Assert.Contains("Press any key at", Program.Screen());
        Assert.DoesNotContain(MainMenu, Program.Screen());

        // None is what Program.Key gives for an unmapped key, and it still counts as a key press.
        Press(KeyCode.None);
        Assert.DoesNotContain("Press any key", Program.Screen());
        Assert.Contains(MainMenu + "\nThe sun we are floating next too is about to explode.", Program.Screen());
    }

    [Fact]
    public void WalkSearchesASpotAndFindsEachPartOnce()
    {
        // Starts the game, walks, and searches cockpit spot 2. Parts index 9 is the pencil.
        Press(KeyCode.None, KeyCode.Alpha1, KeyCode.Alpha2);
        Assert.Contains("You Found A Pencil!", Program.Screen());
        Assert.True(Items.found[9]);

        // Cockpit spot 1 holds nothing and spot 2's pencil is already taken, so both searches
        // report nothing.
        Press(KeyCode.Alpha1);
        Assert.Contains("You Found Nothing", Program.Screen());
        Press(KeyCode.Alpha2);
        Assert.Contains("You Found Nothing", Program.Screen());

        Press(KeyCode.Backspace);
        Assert.Contains(MainMenu, Program.Screen());
    }

    [Fact]
    public void InventoryShowsOnlyTheFoundParts()
    {
        Press(KeyCode.None);
        Search(KeyCode.Alpha2);
        Press(KeyCode.Alpha3);
        Assert.Contains("Inventory at", Program.Screen());
        Assert.DoesNotContain(MainMenu, Program.Screen());
        GameObject[] icons = Find("Inventory").GetComponent<Items>().items;
        // While the inventory is open, only the icons of found parts are active.
        Assert.Equal(new[] { "Pencil" }, icons.Where(i => i.activeSelf).Select(i => i.name));

        Press(KeyCode.Backspace);
        Assert.DoesNotContain("Inventory at", Program.Screen());
        Assert.DoesNotContain(icons, i => i.activeSelf);
        Assert.Contains(MainMenu, Program.Screen());
    }

    [Fact]
    public void MapMarkerStandsAtTheRoomThePlayerIsIn()
    {
        Press(KeyCode.None, KeyCode.Alpha2);
        Assert.DoesNotContain(MainMenu, Program.Screen());
        Press(KeyCode.Backspace);
        Assert.Contains(MainMenu, Program.Screen());
        // The marker stays on screen with the menu, at the cockpit's position.
        Assert.Contains("You are here at (-6, 0)", Program.Screen());

        Move(KeyCode.Alpha1);
        Assert.Contains("You are here at (-4.25, -2)", Program.Screen());
        // Four more moves from Storage1 reach the engine room, the last of the six rooms.
        for (int room = 2; room <= 5; room++)
        {
            Move(KeyCode.Alpha1);
        }
        Assert.Contains("Engine at", Program.Screen());
        Assert.Contains("You are here at (4, -2)", Program.Screen());
    }

    [Fact]
    public void MoveRoomRunsATransitionAndIsClampedAtTheCockpit()
    {
        Press(KeyCode.None);
        Move(KeyCode.Alpha2);
        // CURRENT_ROOM indexes the backdrop list, where room r sits at 2r. Moving back from the
        // cockpit leaves it at 0.
        Assert.Equal(0, World.CURRENT_ROOM);

        Press(KeyCode.Alpha4, KeyCode.Alpha1);
        float start = Find("Slide").transform.position.x;
        Run(1.4f);
        Assert.Contains("Transition at", Program.Screen());
        // While the slide moves right, the transition sprite is drawn on layer 1.
        Assert.Contains(", layer 1", Program.Screen());
        Assert.True(Find("Slide").transform.position.x > start);
        Run(0.25f);
        Assert.Contains("Storage1 at", Program.Screen());
        Assert.Contains(MainMenu, Program.Screen());

        Search(KeyCode.Alpha1);
        Assert.Contains("You Found Some Wires!", Program.Screen());

        // Back in the cockpit, its own spots are searched.
        Move(KeyCode.Alpha2);
        Search(KeyCode.Alpha2);
        Assert.Contains("You Found A Pencil!", Program.Screen());
    }

    [Fact]
    public void CountdownRunsOutsideTheCockpitThenLoses()
    {
        Press(KeyCode.None);
        // A minute in the cockpit never shows a countdown.
        Run(60f);
        Assert.DoesNotContain("Countdown", Program.Screen());
        Assert.Equal(0, World.CURRENT_ROOM);

        Move(KeyCode.Alpha1);
        Run(12.7f);
        Assert.Contains("Countdown: 0:47", Program.Screen());
        Press(KeyCode.Alpha1);
        // The countdown keeps running with the search menu open. After 45 s the player is still in
        // Storage1, index 2.
        Run(45f);
        Assert.Equal(2, World.CURRENT_ROOM);
        Assert.Contains("Search", Program.Screen());

        // In the stub, Debug.Log writes to the console, so redirecting Console.Out captures the
        // loss message, which must appear exactly once.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Run(1.5f);
        Console.SetOut(console);
        Assert.Equal("You lose" + Environment.NewLine, log.ToString());
        Assert.Contains("Game over at", Program.Screen());
        Assert.False(Options.start);
        Assert.DoesNotContain("Countdown", Program.Screen());
        Assert.DoesNotContain("Search", Program.Screen());
        // After the loss, keys no longer move the player, and the backdrop stays at 12, the
        // exploding sun.
        Press(KeyCode.Alpha1);
        Move(KeyCode.Alpha1);
        Assert.Equal(12, World.CURRENT_ROOM);
    }

    [Fact]
    public void SteppingPastTheEngineRoomLosesAndEscapeQuits()
    {
        Press(KeyCode.None);
        for (int room = 1; room <= 5; room++)
        {
            Move(KeyCode.Alpha1);
        }
        // Escape does not quit while the game is still running.
        Press(KeyCode.Escape);
        Assert.False(Engine.Quitting);

        // A sixth move goes past the engine room at index 10 and lands on index 12, the exploding
        // sun.
        Move(KeyCode.Alpha1);
        Assert.Equal(12, World.CURRENT_ROOM);
        Assert.Contains("Exploding sun at", Program.Screen());
        Assert.Contains("Game over at", Program.Screen());
        Assert.False(Options.start);
        Assert.DoesNotContain(MainMenu, Program.Screen());
        Press(KeyCode.Escape);
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void RepairWithEveryPartWins()
    {
        Press(KeyCode.None);
        for (int room = 1; room <= 5; room++)
        {
            Move(KeyCode.Alpha1);
        }
        // Twelve searches in all, one per part, from the engine room back to the cockpit: 2, 3, 2,
        // 1, 2 and 2 spots.
        Search(KeyCode.Alpha1, KeyCode.Alpha4);
        Move(KeyCode.Alpha2);
        Search(KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3);
        Move(KeyCode.Alpha2);
        Search(KeyCode.Alpha1, KeyCode.Alpha4);
        Move(KeyCode.Alpha2);
        Search(KeyCode.Alpha3);
        Move(KeyCode.Alpha2);
        Search(KeyCode.Alpha1, KeyCode.Alpha3);
        Move(KeyCode.Alpha2);
        Search(KeyCode.Alpha2, KeyCode.Alpha4);
        for (int room = 1; room <= 5; room++)
        {
            Move(KeyCode.Alpha1);
        }
        // With every part found, the engine room's menu offers Repair.
        Assert.Contains("1. Repair", Program.Screen());

        Press(KeyCode.Alpha1);
        Assert.Contains("Hyperdrive repaired at", Program.Screen());
        Assert.False(Find("Play screen").activeSelf);
        // A minute after winning, the player is still in the engine room at index 10, and the
        // countdown no longer ends the game.
        Run(60f);
        Assert.Equal(10, World.CURRENT_ROOM);
        Assert.DoesNotContain("Game over", Program.Screen());
    }
}
