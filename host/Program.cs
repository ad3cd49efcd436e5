// The start: Unity's part. It holds the scene list, builds each scene's objects in code wired to the scripts'
// public fields, runs the frame loop and takes the player's input from standard input, a command a line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game's scenes from typed commands: Start clears the scene and builds another, Command
/// turns one input line into mouse and key input followed by Engine.Step calls, and the scene
/// methods build each scene's objects and wire them to the scripts' public fields.
/// </summary>
public static class Program
{
    /// <summary>
    /// Indexed by the number Build receives: 1 is the main menu, 2 the part selection and 3 the
    /// cleaning scene. Entries 0 and 4 are null, so those scenes are printed as empty and get no
    /// camera; an index outside 0 to 4 throws in Build.
    /// </summary>
    static readonly Action[] Scenes = { null, MainMenuScene, PartsScene, CleaningScene, null };
    /// <summary>
    /// Build sets this for every scene it builds, empty ones too; the tests read it to see where a
    /// tap or a wait led.
    /// </summary>
    public static int Scene;

    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Start(1);
        string line;
        // The quit flag is set by the handler above and checked before each ReadLine, so a quit
        // raised during a command ends the loop once that command returns. The end of input and
        // the quit command also end it.
        while (!quit && (line = Console.ReadLine()) != null && Command(line))
        {
        }
    }

    /// <summary>
    /// Destroys every object, drops the mouse hold, sets Build as the scene builder, loads the
    /// scene and steps once. The tests call it directly to open a scene without going through the
    /// menu.
    /// </summary>
    public static void Start(int scene)
    {
        // The true argument includes inactive objects, so the old scene's hidden panels and tools
        // are destroyed too.
        foreach (Transform transform in GameObject.FindObjectsOfType<Transform>(true))
        {
            GameObject.Destroy(transform.gameObject);
        }
        // Otherwise a press left held in the previous scene would still count as held in the new
        // one.
        Input.mouseHeld = false;
        // Loads started by the scripts also come back to Build through this hook, which is how a
        // tap on Play and a wait move Scene to 2.
        SceneManager.BuildScene = Build;
        SceneManager.LoadScene(scene);
        Engine.Step();
    }

    /// <summary>
    /// The camera is made before the scene's objects, so Camera.main exists for the point
    /// conversions in Press and Glide.
    /// </summary>
    static void Build(int index)
    {
        Scene = index;
        if (Scenes[index] == null)
        {
            Console.WriteLine("scene " + index + " holds no script of this project: it is empty");
            return;
        }
        Console.WriteLine("scene " + index);
        Make("Main Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        Scenes[index]();
    }

    /// <summary>
    /// Returns false only for quit. A bad number or key name throws FormatException or
    /// ArgumentException, which prints can't read and keeps the loop going, as with wait abc, wait
    /// with no number, or key Foo. Other exceptions are not caught here.
    /// </summary>
    public static bool Command(string line)
    {
        // Splitting into at most two parts keeps spaces inside a name, so tap Main Camera gives
        // the argument Main Camera.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                // Input commands end in Engine.Step so the scripts get a step to react. Show, quit
                // and a blank line step nothing, and press or move on a target that isn't found
                // returns before stepping.
                case "tap": Tap(argument); break;
                case "press": Press(argument); break;
                case "move": Glide(argument); break;
                case "release": Input.mouseHeld = false; Engine.Step(); break;
                case "key": Input.KeysDown.Add(Enum.Parse<KeyCode>(argument)); Engine.Step(); break;
                case "wait": Wait(float.Parse(argument, CultureInfo.InvariantCulture)); break;
                case "show": Show(); break;
                case "quit": return false;
                case "": break;
                default: Console.WriteLine("commands: tap NAME, press NAME, move NAME or X,Y, release, key Escape, wait SECONDS, show, quit"); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("can't read: " + line);
        }
        return true;
    }

    /// <summary>
    /// Two comma-separated parts are read as x and y at z 0, so -5,2 gives (-5, 2, 0). Anything
    /// else is taken as a name and gives that object's world position, or null after a printed
    /// notice. A name containing exactly one comma fails to parse.
    /// </summary>
    static Vector3? Where(string target)
    {
        string[] xy = target.Split(',');
        if (xy.Length == 2) return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
        GameObject found = GameObject.Find(target);
        if (found == null) Console.WriteLine("no " + target + " on screen");
        return found?.transform.position;
    }

    /// <summary>
    /// An object with a Button has its onClick called directly, and the mouse is left alone.
    /// Otherwise the tap is a step with the mouse held at the target, then a step with it released;
    /// if the target is missing, only the released step runs.
    /// </summary>
    static void Tap(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null)
        {
            Press(name);
            Input.mouseHeld = false;
        }
        else button.onClick();
        Engine.Step();
    }

    /// <summary>
    /// Sets the mouse to the target's screen point, marks it held and steps once; a missing target
    /// changes nothing.
    /// </summary>
    static void Press(string target)
    {
        Vector3? point = Where(target);
        if (point == null) return;
        Input.mousePosition = Camera.main.WorldToScreenPoint(point.Value);
        Input.mouseHeld = true;
        Engine.Step();
    }

    /// <summary>
    /// Moves the mouse in a straight line to the target, one step per segment, without touching the
    /// held state, so after a press the move is a drag.
    /// </summary>
    static void Glide(string target)
    {
        Vector3? point = Where(target);
        if (point == null) return;
        Vector3 from = Camera.main.ScreenToWorldPoint(Input.mousePosition), way = point.Value - from;
        // Segments are at most 0.1 world units long, measured in x and y only. A distance of 0.25
        // gives ceil(2.5) = 3 steps, and a zero distance still gives one step.
        int steps = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(way.x * way.x + way.y * way.y) / 0.1));
        for (int i = 1; i <= steps; i++)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(from.x + way.x * i / steps, from.y + way.y * i / steps, 0));
            Engine.Step();
        }
    }

    /// <summary>
    /// Runs seconds divided by Time.deltaTime steps, rounded half to even; if deltaTime were 0.02,
    /// wait 0.5 would run 25 steps. Zero or negative seconds run none, and the bound is recomputed
    /// on every pass.
    /// </summary>
    static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
        {
            Engine.Step();
        }
    }

    /// <summary>
    /// Unlike Start, this passes no include-inactive flag. Each line gives the name and world x and
    /// y. Scale is added only if x or y is not 1, rotation only if z is not 0, and alpha only for
    /// tk2dSprite objects.
    /// </summary>
    static void Show()
    {
        foreach (Transform transform in GameObject.FindObjectsOfType<Transform>())
        {
            Vector3 position = transform.position, scale = transform.localScale;
            string line = FormattableString.Invariant($"{transform.gameObject.name} ({position.x:0.##}, {position.y:0.##})");
            if (scale.x != 1 || scale.y != 1) line += FormattableString.Invariant($" scale ({scale.x:0.##}, {scale.y:0.##})");
            if (transform.eulerAngles.z != 0) line += FormattableString.Invariant($" rotation {transform.eulerAngles.z:0.#}");
            tk2dSprite sprite = transform.GetComponent<tk2dSprite>();
            if (sprite != null) line += FormattableString.Invariant($" alpha {sprite.color.a:0.##}");
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// The position is relative to the parent, or to the world when there is none, at z 0. The
    /// parent is set before localPosition so the coordinates are read against it.
    /// </summary>
    static GameObject Make(string name, float x, float y, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, 0);
        made.SetActive(active);
        return made;
    }

    static GameObject MakeButton(string name, Action click, float x, float y, GameObject parent = null, bool active = true)
    {
        GameObject made = Make(name, x, y, parent, active);
        made.AddComponent<Button>().onClick = click;
        return made;
    }

    /// <summary>
    /// Unparented and scaled equally in x and y, with a BoxCollider and an AudioSource that starts
    /// disabled.
    /// </summary>
    static GameObject Tool(string name, float x, float y, float scale, bool active)
    {
        GameObject tool = Make(name, x, y, null, active);
        tool.transform.localScale = new Vector3(scale, scale, 1);
        tool.AddComponent<BoxCollider>();
        tool.AddComponent<AudioSource>().enabled = false;
        return tool;
    }

    /// <summary>
    /// Starts at alpha 0; the tests read the alpha to see what the scripts set it to.
    /// </summary>
    static GameObject Stain(string name, float x, float y, GameObject parent = null, bool active = true)
    {
        GameObject stain = Make(name, x, y, parent, active);
        stain.AddComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        return stain;
    }

    /// <summary>
    /// A tagged square collider; the tests find these by tag.
    /// </summary>
    static GameObject Box(string name, float x, float y, GameObject parent, float size, string tag)
    {
        GameObject box = Make(name, x, y, parent);
        box.transform.localScale = new Vector3(size, size, 1);
        box.AddComponent<BoxCollider>();
        box.tag = tag;
        return box;
    }

    /// <summary>
    /// A holder at (0, 1) with five hidden children suffixed 0 to 4, such as ArmTattoos3, one per
    /// Panel button.
    /// </summary>
    static GameObject Designs(string name)
    {
        GameObject designs = Make(name, 0, 1);
        for (int i = 0; i < 5; i++)
        {
            Make(name + i, 0, 0, designs, false);
        }
        return designs;
    }

    /// <summary>
    /// Hidden at x -12, with one button per action named buttons plus its index and stacked down
    /// from y 3 in steps of 1.5: five actions give 3, 1.5, 0, -1.5 and -3.
    /// </summary>
    static GameObject Panel(string name, string buttons, params Action[] designs)
    {
        GameObject panel = Make(name, -12, 0, null, false);
        for (int i = 0; i < designs.Length; i++)
        {
            MakeButton(buttons + i, designs[i], 0, 3 - 1.5f * i, panel);
        }
        return panel;
    }

    /// <summary>
    /// The bar starts at x scale 0. ExitMenu starts hidden with Yes and No inside it, so they
    /// appear only with it.
    /// </summary>
    static void MainMenuScene()
    {
        GameObject loading = Make("Loading", 0, 0);
        Make("LoadingBar", 0, -3, loading).transform.localScale = new Vector3(0, 1, 1);
        loading.AddComponent<LoadingScript>();
        Make("Music", 0, 0).AddComponent<MusicControllar>();
        MainMenu menu = Make("MainMenu", 0, 0).AddComponent<MainMenu>();
        menu.StarParticles = Make("StarParticles", 0, 0, null, false);
        menu.ExitMenu = Make("ExitMenu", 0, 0, null, false);
        MakeButton("Yes", menu.Exit, -1, 0, menu.ExitMenu);
        MakeButton("No", menu.ExitPanel, 1, 0, menu.ExitMenu);
        MakeButton("Play", menu.LevelSelection, 0, -1);
        MakeButton("RateUs", menu.RateUs, -3, -3);
        MakeButton("MoreFun", menu.MoreFun, 3, -3);
    }

    /// <summary>
    /// Stars, ticks and NextButton start hidden; StarPartsBoy runs in neck, arm, back order, the
    /// same order as the three part buttons.
    /// </summary>
    static void PartsScene()
    {
        PartsSelection selection = Make("PartsSelection", 0, 0).AddComponent<PartsSelection>();
        selection.StarPartsBoy = new[] { Make("NeckStar", -3, 2, null, false), Make("ArmStar", 0, 2, null, false), Make("BackStar", 3, 2, null, false) };
        selection.BodyTick = Make("BodyTick", -3, -2, null, false);
        selection.ArmTick = Make("ArmTick", 0, -2, null, false);
        selection.BodyBackTick = Make("BodyBackTick", 3, -2, null, false);
        selection.NextButton = MakeButton("NextButton", selection.NextButtonAction, 6, -4, null, false);
        MakeButton("Neck", selection.BoyBodyFunc, -3, 0);
        MakeButton("Arm", selection.BoyArmFunc, 0, 0);
        MakeButton("BodyBack", selection.BoyBodyBackFunc, 3, 0);
        MakeButton("Back", selection.BackButton, -6, 4);
    }

    /// <summary>
    /// Each tool script gets the object of the tool after it: the cotton gets the injection, the
    /// injection the first spray bottle, the tissue the second, and both bottles the tissue.
    /// StarPart, PBar and the cotton pointer are handed to several scripts as the same objects.
    /// </summary>
    static void CleaningScene()
    {
        CleaningMainScript cleaning = Make("CleaningMain", 0, 0).AddComponent<CleaningMainScript>();
        cleaning.Characters = Make("Characters", 0, 0);
        Make("NeckCustomer", 0, 0, cleaning.Characters, false);
        Make("ArmCustomer", 0, 0, cleaning.Characters, false);
        Make("BackCustomer", 0, 0, cleaning.Characters, false);
        cleaning.StarPart = Make("StarPart", 0, 3, null, false);
        cleaning.PBar = Make("PBar", 6, 0, null, false);
        Make("PBarFill", 0, 0, cleaning.PBar).transform.localScale = new Vector3(1, 0, 1);
        GameObject cottonPointer = Make("CottonPointer", 0, -2.5f, null, false);
        cottonPointer.AddComponent<ItweenEffect>();

        PovidoneBottel povidone = Tool("Povidone", -2.18f, -3.73f, 1.1f, true).AddComponent<PovidoneBottel>();
        Make("Drop", 0, 0.6f, povidone.gameObject, false);
        povidone.PovidoneHint = Make("PovidoneHint", -2.18f, -2.6f);
        povidone.PovidoneHint.AddComponent<ScaleUpdown>();
        povidone.CottonPointer = cottonPointer;
        povidone.Cotton = Tool("Cotton", 0, -4, 1.1f, true);
        povidone.Cotton.GetComponent<BoxCollider>().enabled = false;
        Make("CottonTarget", 0, 0, povidone.Cotton).AddComponent<BoxCollider>().enabled = false;
        Stain("WetCotton", 0, 0, povidone.Cotton, false);

        // Added to the very object PovidoneBottel holds as Cotton, so both scripts work on one
        // object.
        CottonDrag cotton = povidone.Cotton.AddComponent<CottonDrag>();
        cotton.StarPart = cleaning.StarPart;
        cotton.Pbar = cleaning.PBar;
        cotton.CottonPointer = cottonPointer;
        cotton.CottonEffect = Stain("CottonEffect", 0, 1);
        cotton.CottonEffect.AddComponent<BoxCollider>();

        InjectionScript injection = Tool("Injection", 7, -4, 0.8f, false).AddComponent<InjectionScript>();
        injection.transform.eulerAngles = new Vector3(0, 0, -90);
        Make("Barrel", 0, 0, injection.gameObject);
        Make("Liquid", 0, 0, injection.gameObject);
        Make("Plunger", 0, 0.3f, injection.gameObject);
        injection.StarPart = cleaning.StarPart;
        injection.InjectionPoint = Make("InjectionPoint", -0.6f, 1, null, false);
        injection.InjectionPoint.AddComponent<BoxCollider>();
        cotton.Injection = injection.gameObject;

        TissueDrag tissue = Tool("Tissue", 7, -3.86f, 1, false).AddComponent<TissueDrag>();
        Make("FoldedTissue", 0, 0, tissue.gameObject);
        Make("OpenTissue", 0, 0, tissue.gameObject, false);
        tissue.Pbar = cleaning.PBar;
        // The sprite named SprayEffect is TissueDrag's SprayPoint and the bottles' SprayEffect.
        // The object named SprayPoint, made next, is the bottles' SprayPoint.
        tissue.SprayPoint = Stain("SprayEffect", 0, 1.5f);
        tissue.SprayPoint.AddComponent<BoxCollider>();
        tissue.TattooDrawButton = MakeButton("TattooDrawButton", cleaning.DesignTattoo, 5, -4, null, false);
        GameObject sprayPoint = Make("SprayPoint", 0, 1.5f, null, false);
        sprayPoint.AddComponent<BoxCollider>();
        SprayScript[] sprays = { Tool("SprayBottle", 7, -3.69f, 0.9f, false).AddComponent<SprayScript>(), Tool("SprayBottle2", 7, -3.69f, 0.9f, false).AddComponent<SprayScript>() };
        foreach (SprayScript spray in sprays)
        {
            spray.transform.eulerAngles = new Vector3(0, 0, 30);
            Make("Mist", 0, 0.6f, spray.gameObject, false);
            spray.StarPart = cleaning.StarPart;
            spray.Tissue = tissue.gameObject;
            spray.SprayPoint = sprayPoint;
            spray.SprayEffect = tissue.SprayPoint;
        }
        injection.SprayBottel = sprays[0].gameObject;
        tissue.SprayBottel = sprays[1].gameObject;

        cleaning.GridBg = Make("GridBg", 0, 0, null, false);
        cleaning.Table = Make("Table", 0, -4);
        cleaning.Button = tissue.TattooDrawButton;
        cleaning.NeckTattoos = Designs("NeckTattoos");
        cleaning.ArmTattoos = Designs("ArmTattoos");
        cleaning.BodyTattoos = Designs("BodyTattoos");
        cleaning.NeckTattooPanel = Panel("NeckTattooPanel", "NeckTattoo", cleaning.NeckTattoo0, cleaning.NeckTattoo1, cleaning.NeckTattoo2, cleaning.NeckTattoo3, cleaning.NeckTattoo4);
        cleaning.ArmTattooPanel = Panel("ArmTattooPanel", "ArmTattoo", cleaning.ArmTattoo0, cleaning.ArmTattoo1, cleaning.ArmTattoo2, cleaning.ArmTattoo3, cleaning.ArmTattoo4);
        cleaning.BodyPartTattooPanel = Panel("BodyPartTattooPanel", "BodyTattoo", cleaning.BodyTattoo0, cleaning.BodyTattoo1, cleaning.BodyTattoo2, cleaning.BodyTattoo3, cleaning.BodyTattoo4);
        cleaning.MaskOBJ = Make("MaskOBJ", 0, 1, null, false);
        // Eleven Mask boxes 0.3 apart span x -1.5 to 1.5 inside MaskOBJ at (0, 1); five Collider
        // boxes follow at x -1.2 to 1.2.
        for (int i = 0; i < 11; i++)
        {
            Box("Mask" + i, -1.5f + 0.3f * i, 0, cleaning.MaskOBJ, 0.3f, "Mask");
        }
        for (int i = 0; i < 5; i++)
        {
            Box("EndCollider" + i, -1.2f + 0.6f * i, 0, cleaning.MaskOBJ, 0.2f, "Collider");
        }

        TattooMachine machine = Tool("TattooMachine", -7, -2.7f, 1, false).AddComponent<TattooMachine>();
        // Tool set z to 0. This keeps x and y and sets z to -0.85, so it must come after Tool.
        machine.transform.position = new Vector3(-7, -2.7f, -0.85f);
        Box("Needle", 0, 0, machine.gameObject, 0.2f, "Untagged");
        machine.MachinePointer = Make("MachinePointer", -1.5f, 1.6f, null, false);
        machine.PBar = cleaning.PBar;
        cleaning.TattooMachine = machine.gameObject;
        machine.CameraButton = cleaning.CameraButton = MakeButton("CameraButton", cleaning.CameraBtn, 5, -4, null, false);
        // Starts hidden and holds NextCustButton and Home, so those appear only with it.
        cleaning.frame = Make("Frame", 0, 0, null, false);
        cleaning.NextCustButton = MakeButton("NextCustButton", cleaning.NextCustomer, 2, -4, cleaning.frame);
        MakeButton("Home", cleaning.Home, -2, -4, cleaning.frame);
        cleaning.NextBodyButton = MakeButton("NextBodyButton", cleaning.NextTattoo, 6, -4, null, false);
        cleaning.BackBtn = MakeButton("BackBtn", cleaning.BackButton, -6, 4);
    }
}
