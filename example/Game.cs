// Does the Unity engine's part, and no more: builds each scene in code from the scripts of src/
// with their Inspector fields set, runs frames on the stand-in of stubs/, feeds the typed commands
// in and prints the event log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// The log writer that Start sets; Do and the Log hook both write through it, so Start must run
    /// before any Do.
    /// </summary>
    static TextWriter output;

    public static void Main() => Run(Console.In, Console.Out);

    /// <summary>Loads scene 0, then plays the commands of input until it ends or the game quits.</summary>
    public static void Run(TextReader input, TextWriter log)
    {
        // Scene 0 is loaded first; the loop then stops at the end of input or once a frame has set
        // Host.Quit, which is checked before each read, so no line is read after quitting.
        Start(log);
        for (string line; !Host.Quit && (line = input.ReadLine()) != null;)
        {
            Do(line);
        }
    }

    static void Start(TextWriter log)
    {
        // Invariant culture makes float.Parse accept "0.5" with a dot and makes the F1 and F2
        // formats print dots, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        output = log;
        Host.Reset();
        // Host.Load calls this loader with the log switched off, so building the objects adds no
        // lines to the log.
        Host.Loader = Build;
        // Each event line is prefixed with the seconds since Reset; after 50 frames of 0.02 s the
        // prefix is "1.00".
        Host.Log = line => output.WriteLine($"{Host.Time:F2} {line}");
        Host.Load(0);
    }

    /// <summary>One command: wait S, hold K S, move H V S, click NAME or where NAME.</summary>
    public static void Do(string line)
    {
        // Runs of spaces count as one separator; an empty line or one starting with # is skipped
        // without running a frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        try
        {
            // A bad number throws FormatException, which the catch below reports; each case's when
            // clause makes sure index i exists.
            float Number(int i) => float.Parse(words[i]);
            switch (words[0])
            {
                case "wait" when words.Length == 2:
                    Frames(Number(1));
                    break;
                case "hold" when words.Length == 3:
                    // A name outside KeyCode makes Enum.Parse throw ArgumentException, which is
                    // caught below before any key is held.
                    var key = Enum.Parse<KeyCode>(words[1]);
                    var seconds = Number(2);
                    // GetKeyDown is true in the first held frame. After the clear, one more frame
                    // runs in which GetKeyUp is true, and WasHeld ends up empty again.
                    Host.Held.Add(key);
                    Frames(seconds);
                    Host.Held.Clear();
                    Frames(0);
                    break;
                case "move" when words.Length == 4:
                    (Host.Horizontal, Host.Vertical, seconds) = (Math.Clamp(Number(1), -1, 1), Math.Clamp(Number(2), -1, 1), Number(3));
                    Frames(seconds);
                    // Resetting the axes stops the movement from carrying into later commands.
                    Host.Horizontal = Host.Vertical = 0;
                    break;
                case "click" when words.Length == 2:
                    Frames(0); // a scene shows for a frame, its buttons joined, before it can be clicked
                    // Find sees only active objects, so a missing button, one under a hidden menu
                    // or an object with no Button is reported as unreadable.
                    var button = GameObject.Find(words[1])?.GetComponent<Button>() ?? throw new FormatException();
                    // The listeners run at once, outside a frame; a LoadLevel they call only takes
                    // effect at the end of the Frames(0) that follows.
                    button.onClick.Invoke();
                    Frames(0);
                    break;
                case "where" when words.Length == 2:
                    // The position is printed to one decimal, and the frame after it means the
                    // query also moves time on by 0.02 s.
                    var p = (GameObject.Find(words[1]) ?? throw new FormatException()).transform.position;
                    output.WriteLine($"{words[1]} at ({p.x:F1}, {p.y:F1}, {p.z:F1})");
                    Frames(0);
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException)
        {
            output.WriteLine("can't read: " + line);
        }
    }

    /// <summary>Runs the frames of that many seconds, at least one.</summary>
    static void Frames(float seconds)
    {
        // The seconds are rounded to whole 0.02 s frames, at least one: 1 gives 50 frames, and 0
        // or a negative value gives 1. The loop stops early once a frame sets Host.Quit.
        for (int n = Math.Max(1, (int)Math.Round(seconds / Host.Step)); n > 0 && !Host.Quit; n--)
        {
            Host.Frame();
        }
    }

    static void Build(int level)
    {
        // A scene number without a case, such as 4, leaves the scene empty.
        switch (level)
        {
            case 0:
                // Each menu button carries a GUIScript with one flag set, which picks its action.
                Press("Play").gameObject.AddComponent<GUIScript>().playButton = true;
                Press("HowTo").gameObject.AddComponent<GUIScript>().howToButton = true;
                Press("Exit").gameObject.AddComponent<GUIScript>().exitButton = true;
                break;
            case 1:
                var begin = Obj("Briefing").AddComponent<BeginScript>();
                // The briefing starts playing during the build, so it is not logged, but it counts
                // as playing for 4 seconds from the start of the scene.
                Sound(begin.gameObject, "Briefing", 4).Play();
                // These three objects are handed to BeginScript already hidden.
                begin.penny = Obj("Penny", active: false);
                begin.M = Obj("M", active: false);
                begin.M2 = Obj("M2", active: false);
                Press("MainMenu").gameObject.AddComponent<GUIScript>().mainMenuButton = true;
                break;
            case 2:
                Level();
                break;
            case 3:
                Obj("Credits").AddComponent<CreditsScript>();
                break;
            case 5:
                var retry = Press("Retry").gameObject.AddComponent<ButtonScript>();
                // Retry's listener calls LoadLeve(2), which targets the level scene; Quit's
                // listener calls ExitGame.
                retry.GetComponent<Button>().onClick.AddListener(() => retry.LoadLeve(2));
                var quit = Press("Quit").gameObject.AddComponent<ButtonScript>();
                quit.GetComponent<Button>().onClick.AddListener(quit.ExitGame);
                break;
        }
    }

    /// <summary>Scene 2, laid along x at z 0 with the floors' tops at y 0.</summary>
    static void Level()
    {
        // One shared label, which every task script below that has an infoText receives.
        var info = Label("InfoText");
        var world = Obj("World").AddComponent<WorldScript>();
        world.msgTone = Sound(world.gameObject, "MessageTone").clip;
        // The panel is built at y 100, the same value as its ShiftScript's positionY2.
        world.Panel = Obj("Panel", y: 100);
        var shift = world.Panel.AddComponent<ShiftScript>();
        shift.positionY2 = 100;
        shift.speed = 5;
        world.authorText = Label("Author", world.Panel);
        world.messageText = Label("Message", world.Panel);
        world.watch = Obj("Watch", active: false);
        Label("TimerText", world.watch);
        Sound(Obj("AdditionalSound"), "Tick");

        var checks = new List<GameObject>();
        // There is one row per task, each with a hidden Checkmark child, and checks keeps this
        // order, so checks[6] belongs to the Spa. Reflection sets the ObjectiveScript bool field
        // that is named exactly like the task, so each name must be a public field of that script.
        foreach (var task in new[] { "Blood", "Girl", "Shells", "Clothing", "Enemy", "Broken", "Spa" })
        {
            var row = Obj(task + "Row");
            typeof(ObjectiveScript).GetField(task).SetValue(row.AddComponent<ObjectiveScript>(), true);
            checks.Add(Obj("Checkmark", parent: row, active: false));
        }

        // Only the Janitor gets a Rigidbody, so the host's trigger test, which pairs triggers with
        // colliders that have one, only fires for its overlaps with the task triggers.
        var janitor = Obj("Janitor", tag: "Player");
        var player = janitor.AddComponent<PlayerController>();
        player.speed = 2;
        player.jumpForce = 300;
        (player.chk1, player.chk2, player.chk3, player.chk4, player.chk5, player.chk6) = (checks[0], checks[1], checks[2], checks[3], checks[4], checks[5]);
        player.floorBoardSteps = new AudioClip("FloorboardSteps", 1);
        player.tileSteps = new AudioClip("TileSteps", 1);
        player.carpetSteps = new AudioClip("CarpetSteps", 1);
        janitor.AddComponent<Animator>();
        janitor.AddComponent<AudioSource>();
        janitor.AddComponent<Rigidbody>();
        Box(janitor, 0.5f, 2, 0.5f);

        // The floors meet end to end along x: -5 to 10, 10 to 20 and 20 to 40. Blood at 3 stands
        // on the floorboard, Body at 15 on the tiles and Spa at 21 on the carpet.
        Floor("Floorboard", -5, 10);
        Floor("Tiles", 10, 20);
        Floor("Carpet", 20, 40);

        var blood = Task("Blood", 3, "blood").AddComponent<BloodScript>();
        blood.bloodClean = new AudioClip("BloodClean", 1);
        Paint(blood.gameObject, "Blood");

        var girl = Task("Girl", 6, "girl").AddComponent<GirlScript>();
        girl.infoText = info;
        girl.girlScream = new AudioClip("Scream", 1);
        girl.bed = Obj("Bed", 6, z: 2);
        girl.madeBed = Obj("MadeBed", active: false);

        var shells = Task("Shells", 9, "shells").AddComponent<GunShellScript>();
        shells.infoText = info;
        shells.shellAudio = new AudioClip("ShellPickup", 1);

        Task("Clothing", 12, "clothing").AddComponent<clothing_shells>();

        var body = Task("Body", 15, "enemy").AddComponent<EnemyScript>();
        body.infoText = info;
        body.zipper = new AudioClip("Zipper", 1);

        // The trigger is a child of the broken table and both sit at x 18; in this host a child's
        // position is its own and does not follow its parent.
        var table = Task("TableTrigger", 18, parent: Obj("Table", 18, tag: "broken")).AddComponent<TableScript>();
        table.infoText = info;
        table.tableFixed = Obj("FixedTable", active: false);

        var spa = Task("Spa", 21).AddComponent<SpaScript>();
        spa.infoText = info;
        spa.splashes = spa.gameObject.AddComponent<ParticleSystem>();
        spa.mat = new Material("CleanSpa");
        spa.check = checks[6];
        Paint(spa.gameObject, "Spa");

        // The door is a solid box rather than a trigger, raised to y 1.2, and its trigger is a
        // child at x 24 and y 0.
        var door = Obj("Door", 24, 1.2f);
        Box(door, 0.2f, 2, 2);
        door.AddComponent<Animation>();
        Paint(door, "Door");
        var opener = Task("DoorTrigger", 24, parent: door).AddComponent<DoorScript>();
        opener.infoText = info;
        opener.transparentMat = new Material("Transparent");
        Sound(opener.gameObject, "DoorOpen");

        var sink = Task("Sink", 27).AddComponent<SinkScript>();
        sink.infoText = info;
        Sound(sink.gameObject, "Tap");
        var toilet = Task("Toilet", 30).AddComponent<ToiletScript>();
        toilet.infoText = info;
        Sound(toilet.gameObject, "Flush");
        // The exit trigger is built, given to the player and then hidden; hidden objects raise no
        // trigger messages and cannot be found.
        player.exitTrigger = Task("Exit", 33);
        player.exitTrigger.AddComponent<ExitScript>().infoText = info;
        player.exitTrigger.SetActive(false);

        // The camera looks at the Janitor from behind a wall that hides it until x 4.5.
        var wall = Obj("Wall", 1, 1, -3, tag: "wall");
        Box(wall, 4, 4, 0.5f);
        var view = Obj("Camera", 0, 1, -10).AddComponent<WallControlScript>();
        view.playerPos = janitor.transform;
        view.mainMat = Paint(wall, "Wall");
        view.otherMat = new Material("SeeThrough");

        // The menus start hidden, so none of their buttons can be clicked until a menu is shown.
        var gui = Obj("HUD").AddComponent<GameGUI>();
        gui.mainGUI = Obj("MainGUI");
        gui.pauseMenu = Obj("PauseMenu", active: false);
        gui.cntrlMenu = Obj("ControlsMenu", active: false);
        gui.resumeButton = Press("Resume", gui.pauseMenu);
        gui.controlsButton = Press("Controls", gui.pauseMenu);
        gui.quitButton = Press("Quit", gui.pauseMenu);
        gui.returnButton = Press("Return", gui.cntrlMenu);
    }

    /// <summary>
    /// A parent only links the object for activity and log paths; x, y and z stay its own position.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>A task's trigger, 2 units wide, standing at x.</summary>
    static GameObject Task(string name, float x, string tag = "Untagged", GameObject parent = null)
    {
        var o = Obj(name, x, parent: parent, tag: tag);
        // The 2 x 2 x 2 trigger box spans x-1 to x+1 and y -1 to 1, so Blood at 3 covers x 2 to 4.
        Box(o, 2, 2, 2).isTrigger = true;
        return o;
    }

    static void Floor(string material, float from, float to)
    {
        // The floor is centred between from and to with its top at y 0: Tiles from 10 to 20 gives
        // x 15, width 10, y -0.5 and height 1.
        var floor = Obj(material + "Floor", (from + to) / 2, -0.5f, tag: "ground");
        Box(floor, to - from, 1, 4);
        Paint(floor, material);
    }

    static Collider Box(GameObject o, float x, float y, float z)
    {
        var box = o.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        return box;
    }

    /// <summary>
    /// Paint returns the material it assigned, so the wall's mainMat is the very material its
    /// renderer holds.
    /// </summary>
    static Material Paint(GameObject o, string material) => o.AddComponent<Renderer>().material = new Material(material);

    /// <summary>
    /// A clip is one second long unless a length is given.
    /// </summary>
    static AudioSource Sound(GameObject o, string clip, float length = 1)
    {
        var source = o.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip, length);
        return source;
    }

    static Text Label(string name, GameObject parent = null) => Obj(name, parent: parent).AddComponent<Text>();

    static Button Press(string name, GameObject parent = null) => Obj(name, parent: parent).AddComponent<Button>();
}
