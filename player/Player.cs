// The player: plays Unity's part for the Backyard scripts on the stand-in in stubs/. It builds the
// Backyard scene in code, runs the frames and takes typed commands in place of keys and physics.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Player
{
    /// <summary>
    /// These are the only names press accepts. Fire1, Fire2 and Jump reach scripts through
    /// Input.GetButtonDown; Backspace and R match KeyCode names, which Input.GetKeyDown compares as
    /// text.
    /// </summary>
    private static readonly string[] Buttons = { "Fire1", "Fire2", "Jump", "Backspace", "R" };
    /// <summary>
    /// The dog's velocity as set by move; it persists across commands, and Step applies it every
    /// frame until the next move.
    /// </summary>
    private static Vector3 _motion;
    /// <summary>
    /// Seconds left of a jump; the dog counts as grounded once this drops to zero or below. Jump
    /// sets 0.5, which at 0.02 per frame is about 25 frames in the air.
    /// </summary>
    private static float _airborne;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>
    /// LoadLevel only marks the level as pending. The frame that follows builds it through
    /// BuildBackyard and then starts the scripts of the objects left active. Without that frame the
    /// object list stays empty until the first command.
    /// </summary>
    public static void Start()
    {
        Engine.Scenes["Backyard"] = BuildBackyard;
        Application.LoadLevel("Backyard");
        Engine.Frame();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x, z;
        // Blank lines and lines starting with # are skipped without output.
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        // A command with the wrong word count or an unparsable number falls through to unknown
        // command. wait runs Math.Round(seconds / 0.02) frames, so wait 1 gives 50. move only
        // stores the velocity and runs no frame. enter and exit deliver trigger messages to both
        // objects. show rejoins the remaining words with single spaces, so names such as Intro
        // camera work.
        if (words[0] == "press" && words.Length == 2 && Buttons.Contains(words[1]))
            Step(words[1]);
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out x))
            for (int i = 0; i < Math.Round(x / Time.deltaTime); i++)
                Step(null);
        else if (words[0] == "move" && words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out z))
            _motion = new Vector3(x, 0, z);
        else if ((words[0] == "enter" || words[0] == "exit") && words.Length == 3)
            Touch(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", words[1], words[2]);
        else if (words[0] == "show" && words.Length > 1)
            Show(string.Join(" ", words.Skip(1)));
        else
            Console.WriteLine("unknown command: " + line);
    }

    /// <summary>
    /// Finds an object by name, inactive ones too.
    /// </summary>
    public static GameObject Named(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// The dog's motor, then one frame: the dog moves on the ground with what it carries.
    /// </summary>
    private static void Step(string pressed)
    {
        // Find sees active objects only, so while the dog is hidden the motor is skipped and only
        // the frame runs.
        GameObject dog = GameObject.Find("Dog");
        if (dog != null)
        {
            if (pressed == "Jump")
                _airborne = 0.5f;
            var controller = dog.GetComponent<CharacterController>();
            controller.velocity = _motion;
            // Grounded is judged before the countdown, so the frame of the Jump press is already
            // airborne.
            controller.isGrounded = _airborne <= 0;
            _airborne -= Time.deltaTime;
            // Stick and Tounge are looked up with Named so they travel with the dog even while
            // hidden; move 0 5 shifts all three by 0.1 along z per frame.
            foreach (GameObject part in new[] { dog, Named("Stick"), Named("Tounge") })
                part.transform.position += _motion * Time.deltaTime;
        }
        // The frame runs after the motor so scripts read this frame's velocity and grounded flag;
        // the pressed name is down for this frame only.
        Engine.Frame(pressed);
    }

    private static void Touch(string message, string a, string b)
    {
        GameObject first = Named(a), second = Named(b);
        if (first == null || second == null)
            Console.WriteLine("no object named " + (first == null ? a : b));
        else
        {
            // Each side gets the other's collider, or null if it has none; an inactive object
            // ignores the message.
            first.SendMessage(message, second.collider);
            second.SendMessage(message, first.collider);
        }
    }

    private static void Show(string name)
    {
        GameObject o = Named(name);
        if (o == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        Console.WriteLine(name + ": " + (o.activeSelf ? "active" : "inactive") + " at " + o.transform.position + " facing " + o.transform.forward);
        if (o.guiText != null)
            Console.WriteLine("  text \"" + o.guiText.text + "\" alpha " + o.guiText.material.color.a.ToString("0.00"));
        var animator = o.GetComponent<Animator>();
        if (animator != null && animator.Values.Count > 0)
            Console.WriteLine("  " + string.Join(", ", animator.Values.Select(v => v.Key + " " + v.Value)));
    }

    private static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    private static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Run by the engine after it clears the object list, both on Start and on every later
    /// LoadLevel of Backyard, so each load gets new objects and new scripts.
    /// </summary>
    private static void BuildBackyard()
    {
        // The new dog stands still on the ground.
        _motion = new Vector3(0, 0, 0);
        // The motor fields are static and would otherwise carry a jump or a velocity into the
        // reloaded scene.
        _airborne = 0;
        // The dog stands at z 5 facing +z, with the stick and tongue just ahead of it and Ojisan 3
        // units further on at z 8.
        GameObject intro = Make("Intro camera", 0, 2), dog = Make("Dog", 0, 0, 5), stick = Make("Stick", 0, 0.4f, 5.6f, "Stick"),
            tounge = Make("Tounge", 0, 0.4f, 5.5f), ojisan = Make("Ojisan", 0, 0, 8), points = Make("Points Counter"),
            scoreScreen = Make("Score screen"), timer = Make("Timer"), todo = Make("Todo list");
        intro.transform.rotation = Quaternion.Euler(-30, 0, 0);
        Make("Startup logo");
        Make("Nose", 0, 0.5f, 5.5f).AddComponent<Animator>();
        Make("Main Camera", 0, 0.8f, 5).AddComponent<Animator>();
        Make("BackyardTree", -6, 0, 4).AddComponent<Collider>();
        Make("Ground", tag: "Ground");
        Make("Fence", 0, 0, -15, "Fence");
        Make("Total score").AddComponent<GUIText>();
        Make("Sun", 0, 50).AddComponent<Rotate>();

        LookUpAndDown look = intro.AddComponent<LookUpAndDown>();
        look.Dog = dog;
        look.Timer = timer;

        DogControlUnit control = dog.AddComponent<DogControlUnit>();
        control.Ojisan = ojisan;
        control.Stick = stick;
        control.Tounge = tounge;
        control.TodoList = todo;
        DogSoundUnit sound = dog.AddComponent<DogSoundUnit>();
        sound.Jumping = Clip("Jumping");
        sound.Running = Clip("Running");
        sound.Panting = Clip("Panting");
        sound.Grab = Clip("Grab");
        sound.Silence = Clip("Silence");
        sound._barkSounds = new List<AudioClip> { Clip("Bark1"), Clip("Bark2"), Clip("Bark3"), Clip("Bark4") };
        dog.AddComponent<AudioSource>();
        dog.AddComponent<CharacterController>();
        dog.AddComponent<Collider>();
        dog.AddComponent<ListenForRestart>();

        // Kinematic, so the engine's gravity leaves the carried stick in place.
        stick.AddComponent<Rigidbody>().isKinematic = true;
        stick.AddComponent<Collider>().enabled = false;
        stick.AddComponent<LandingCheck>();

        OjisanSimulator simulator = ojisan.AddComponent<OjisanSimulator>();
        simulator.Stick = stick;
        simulator.Targets = new List<GameObject> { Make("Target", -5, 3), Make("Target", 0, 3, -2), Make("Target", 5, 3) };
        simulator.LaunchPosition = Make("Hand", 0.5f, 1.5f, 8);
        ojisan.AddComponent<Animator>();
        ojisan.AddComponent<LookAt>().Dog = dog;
        ojisan.AddComponent<Collider>();
        ojisan.AddComponent<DestroyStick>();

        PointsCounter counter = points.AddComponent<PointsCounter>();
        counter.Ojiisan = ojisan;
        counter.Dog = dog;
        points.AddComponent<GUIText>();
        points.AddComponent<FadeOutText>().Interval = 0.03f;

        Timer clock = timer.AddComponent<Timer>();
        clock.ScoreScreen = scoreScreen;
        clock.TimeLeft = 60;
        clock.StartScreenCamera = intro;
        clock.PointsCounter = points;
        timer.AddComponent<GUIText>();
        scoreScreen.AddComponent<GUIText>();
        todo.AddComponent<DogTodoList>();
        todo.AddComponent<GUIText>();

        // The intro state: these four start hidden, so their scripts neither start nor update, and
        // Find skips them until something shows them.
        foreach (GameObject off in new[] { dog, stick, scoreScreen, timer })
            off.SetActive(false);
    }
}
