// The start: does the host's part for the scripts of src/. It builds the scenes "Mainmenu" and
// "Gameplays" in code when they are loaded, runs frames, and turns typed commands into clicks,
// keys, moves and contacts. See README.md for the commands and the objects of each scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    /// <summary>
    /// Read by the command loop in Main and by "frames"; cleared by "quit" and by
    /// Application.quitting, and set again by Begin.
    /// </summary>
    static bool running = true;

    /// <summary>
    /// Runs once, before Program is first used, so each handler is registered only once however
    /// often Begin is called.
    /// </summary>
    static Program() {
        SceneManager.sceneLoaded += scene => {
            // Any scene name other than "Mainmenu" gets the gameplay scene. PlayerLoop clears the
            // old scene's objects before the load, so each build starts from an empty object list.
            if (scene.name == "Mainmenu") BuildMainmenu(); else BuildGameplays();
        };
        // Application.Quit only raises this event. A quit therefore stops reading after the
        // current command, and stops a running "frames" loop at its next step.
        Application.quitting += () => running = false;
    }

    public static void Main() {
        Begin();
        // Stops at the end of standard input or once running is false; each line is one command.
        for (string line; running && (line = Console.ReadLine()) != null;)
            Execute(line);
    }

    // Loads "Mainmenu", as the program does when it starts.
    public static void Begin() {
        // Lets the program start over after a quit, since Main's loop and "frames" both stop while
        // this is false.
        running = true;
        SceneManager.LoadScene(0);
        // Frame performs a pending scene load only at its very end, after Update, so this frame
        // just builds the menu. Its scripts get Start at the beginning of the next frame, which is
        // the first command's frame.
        PlayerLoop.Frame(null);
    }

    // One command, handled as the input of one frame ("frames N": N frames with no input).
    public static void Execute(string line) {
        // Runs of spaces count as one separator; tabs do not separate words.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // Each case yields an action that the frame calls after Start and before Update. Find runs
        // then too, so objects made by that frame's Start are found. A wrong word count or a
        // failed guard falls to null. For example, "click Menu Play" sends Play with no argument,
        // "click Menu Level 3" passes the int 3, and "click Menu Level 0.5" passes the float 0.5.
        // KeyCode parsing is case-sensitive, so "key R" works and "key r" is unknown. The gizmos
        // case copies the object list first, because adding to a List during its foreach throws.
        Action input = (w[0], w.Length) switch {
            ("click", 3) => () => Find(w[1])?.SendMessage(w[2]),
            ("click", 4) when Numbers(w[3..]) => () => Find(w[1])?.SendMessage(w[2], int.TryParse(w[3], out int n) ? n : (object)Number(w[3])),
            ("key", 2) when Enum.TryParse(w[1], out KeyCode key) => () => Input.released.Add(key),
            ("move", 5) when Numbers(w[2..]) => () => { var o = Find(w[1]); if (o) o.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); },
            ("trigger", 3) => () => Contact(w[1], w[2], true),
            ("collide", 3) => () => Contact(w[1], w[2], false),
            ("gizmos", 1) => () => { foreach (var o in PlayerLoop.objects.Where(o => o.activeSelf).ToList()) o.SendMessage("OnDrawGizmos", null, SendMessageOptions.DontRequireReceiver); },
            ("show", 1) => () => { foreach (var o in PlayerLoop.objects.Where(o => o.activeSelf)) Show(o); },
            ("show", 2) => () => { var o = Find(w[1]); if (o) Show(o); },
            ("status", 1) => Status,
            ("quit", 1) => () => running = false,
            _ => null
        };
        // No case above matches "frames", so its input is null and it is caught here first. It
        // runs N frames with no input and stops early on quit. "frames 0" or a negative N runs
        // none, and "frames x" is reported as unknown.
        if (w[0] == "frames" && w.Length == 2 && int.TryParse(w[1], out int frames)) {
            for (int i = 0; i < frames && running; i++) PlayerLoop.Frame(null);
        } else if (input == null) {
            // An unknown command runs no frame.
            Console.WriteLine("unknown command: " + line);
        } else {
            // Every other command costs exactly one frame.
            PlayerLoop.Frame(input);
        }
    }

    /// <summary>
    /// Called only on words that Numbers has accepted, so it does not throw. The invariant culture
    /// makes "." the decimal point on any locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    static bool Numbers(string[] s) => s.All(v => float.TryParse(v, CultureInfo.InvariantCulture, out _));

    // Any object of the scene by name, shown or hidden.
    static GameObject Find(string name) {
        // Destroyed objects leave the list at the end of their frame, so they are not found. On a
        // repeated name, the earliest object made wins.
        var o = PlayerLoop.objects.FirstOrDefault(o => o.name == name);
        if (o == null) Console.WriteLine("unknown object: " + name);
        return o;
    }

    // A physics contact reaches both objects, and only while both are shown with enabled colliders.
    static void Contact(string a, string b, bool trigger) {
        GameObject x = Find(a), y = Find(b);
        // The bool conversion is false for null and for destroyed objects; Find has already
        // printed the unknown name.
        if (!x || !y) return;
        // GetComponent<Collider> also matches a BoxCollider, and gives the first collider added.
        Collider cx = x.GetComponent<Collider>(), cy = y.GetComponent<Collider>();
        if (!x.activeSelf || !y.activeSelf || cx == null || cy == null || !cx.enabled || !cy.enabled) {
            Console.WriteLine("no contact: " + a + " " + b);
        } else if (trigger) {
            // Each side gets the other's collider. DontRequireReceiver keeps objects without a
            // handler silent.
            x.SendMessage("OnTriggerEnter", cy, SendMessageOptions.DontRequireReceiver);
            y.SendMessage("OnTriggerEnter", cx, SendMessageOptions.DontRequireReceiver);
        } else {
            // Each side gets a new Collision that names the other object.
            x.SendMessage("OnCollisionEnter", new Collision(y), SendMessageOptions.DontRequireReceiver);
            y.SendMessage("OnCollisionEnter", new Collision(x), SendMessageOptions.DontRequireReceiver);
        }
    }

    static void Show(GameObject o) {
        // Gives one part per recognised component, in the order the components were added; the
        // others give null and are dropped. A BoxCollider matches the Collider case. Example:
        // "Coin1 active=True position=(0.00, 0.00, 10.00) collider=True".
        var parts = o.components.Select(c => c switch {
            Text t => "text=\"" + t.text + "\"",
            Image i => "color=" + i.color + " sprite=" + i.sprite?.name,
            Button b => "interactable=" + b.interactable,
            Rigidbody r => "kinematic=" + r.isKinematic + " velocity=" + r.velocity,
            Collider k => "collider=" + k.enabled,
            Renderer r => "texture=" + r.material.mainTexture?.name,
            Animation a => "clip=" + a.playing,
            _ => null
        }).Where(p => p != null);
        Console.WriteLine(string.Join(" ", new[] { o.name, "active=" + o.activeSelf, "position=" + o.transform.position }.Concat(parts)));
    }

    static void Status() {
        // Lists only the keys set during this run, since GetInt gives 0 for a missing key and
        // would hide the difference.
        var prefs = new[] { "lvl", "coin", "sound" }.Where(PlayerPrefs.HasKey).Select(k => k + "=" + PlayerPrefs.GetInt(k));
        Console.WriteLine("scene=" + SceneManager.GetActiveScene().name + " level=" + MainmenuScript.Currentlvl
            + " timeScale=" + Time.timeScale.ToString(CultureInfo.InvariantCulture) + " pause=" + AudioListener.pause
            + " volume=" + AudioListener.volume + " prefs={" + string.Join(", ", prefs) + "} steeringWheel="
            + RCC_Settings.instance.useSteeringWheelForSteering + " accelerometer=" + RCC_Settings.instance.useAccelerometerForSteering);
    }

    /// <summary>
    /// The GameObject constructor adds the object to the scene list. If made inactive, it gets no
    /// Start until shown.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0, bool active = true) {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Returns the component; its object holds only a Transform and T.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

    // With a collider, so that contacts reach it.
    static GameObject Solid(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0, bool active = true) {
        var o = Make(name, tag, x, y, z, active);
        o.AddComponent<BoxCollider>();
        return o;
    }

    static void BuildMainmenu() {
        // The objects here are made in this order, which is the order in which Start and Update
        // reach their scripts each frame.
        var menu = Add<MainmenuScript>("Menu");
        menu.Mainmenu = Make("MainmenuPanel");
        menu.lvlselection = Make("LevelSelection", active: false);
        menu.quit = Make("QuitPanel", active: false);
        menu.Seeting = Make("Settings", active: false);
        menu.LoadingScreen = Make("Loading", active: false);
        var sound = Add<SoundScript>("Sound");
        sound.sound_on = Make("SoundOn");
        sound.sound_off = Make("SoundOff", active: false);
        var cam = Add<Cameramove>("MenuCam");
        cam.gameObject.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 2, -8);
        cam.Target = Make("MenuCar").transform;
        cam.rotationangle = 0.5f;
    }

    static void BuildGameplays() {
        // Made first, so that it picks the level's car before the cars' own Start runs.
        var players = Add<PlayerActiveScript>("PlayerActive");
        var functions = Add<FunctionScript>("Functions");
        var gameplay = Make("Gameplay", active: false);
        var fail = Make("LevelFail", active: false);
        var complete = Make("LevelComplete", active: false);
        functions.gameplay = gameplay;
        functions.lvlfail = fail;
        functions.Startpanel = Make("StartPanel");
        functions.Pausepanel = Make("PausePanel", active: false);
        functions._ControlSwitch = Add<Button>("ControlSwitch");
        functions._ControlSwitch.gameObject.AddComponent<Image>();
        // These names are what "show" prints for an Image's sprite.
        functions._Steering = new Sprite { name = "Steering" };
        functions._RightLeft = new Sprite { name = "RightLeft" };
        functions._Tilt = new Sprite { name = "Tilt" };

        var timer = Add<TimerScript>("Timer");
        timer.GamePlay_panel = gameplay;
        timer.Levelfail_panel = fail;
        timer.lvl_completePanel = complete;
        // The timer's Text sits on the Timer object itself.
        timer.timer = timer.gameObject.AddComponent<Text>();

        // The fail panel's image is opaque black; its ButtonScript starts when the panel shows.
        fail.AddComponent<Image>().color = new Color32(0, 0, 0, 255);
        var failButtons = fail.AddComponent<ButtonScript>();
        failButtons.lvlfail = fail;
        failButtons.Restart = Add<Button>("Restart");
        failButtons.Restart.interactable = false;

        var mute = Add<mutesounds>("Sound");
        mute.SoundOn = Make("SoundOn");
        mute.Soundoff = Make("SoundOff", active: false);
        Add<RCCResetScene>("Reset");

        // Places of one level: stop k at x = 30k, its passenger 3 units on, the end stop at x = 150,
        // the limo passengers by it, 4 units from the target.
        List<GameObject> civil = new(), stop1 = new(), stop2 = new(), stop3 = new(), stop4 = new(), end = new(),
            targets = new(), levels = new(), riders2 = new(), riders3 = new(), riders4 = new();
        // Placed at x = 151 to 154, hidden and tagged "Limopassenger"; only the first has a
        // default clip. The same four objects serve every level's target and both cars.
        var limoPassengers = Enumerable.Range(1, 4).Select(i => Passenger("LimoPassenger" + i, "Limopassenger", 150 + i, false)).ToList();
        limoPassengers[0].GetComponent<Animation>().clip = "maleWalk";
        // Each per-level list grows in level order. Stops 2, 3 and 4 start at levels 3, 4 and 11,
        // so those lists hold 13, 12 and 5 entries; for example, stop4[0] is level 11's stop.
        for (int n = 1; n <= 15; n++) {
            stop1.Add(Solid("Stop1-" + n, "Parking", 30));
            civil.Add(Passenger("Passenger1-" + n, "Civil", 33));
            if (n >= 3) { stop2.Add(Solid("Stop2-" + n, "Parking2", 60)); riders2.Add(Passenger("Passenger2-" + n, "Civil2", 63)); }
            if (n >= 4) { stop3.Add(Solid("Stop3-" + n, "Parking3", 90)); riders3.Add(Passenger("Passenger3-" + n, "Civil3", 93)); }
            if (n >= 11) { stop4.Add(Solid("Stop4-" + n, "Parking4", 120)); riders4.Add(Passenger("Passenger4-" + n, "Civil4", 123)); }
            end.Add(Solid("EndStop-" + n, "EndParking", 150));
            levels.Add(Make("Level-" + n, active: false));
            var target = Solid("Target-" + n, x: 150, z: 4).AddComponent<TargetObjectScript>();
            target.LvlComplete = complete;
            target.Gameplay = gameplay;
            (target.Limopassenger1, target.Limopassenger2, target.Limopassenger3, target.Limopassenger4) =
                (limoPassengers[0], limoPassengers[1], limoPassengers[2], limoPassengers[3]);
            targets.Add(target.gameObject);
        }

        // Gate point k at z = 40k; its gates 2 units either side of it and 3 units from their targets.
        // Gates 0 to 3 are the pairs, 4 to 7 their targets.
        var gates = new List<GameObject>[8];
        var gatePoints = new Transform[4];
        // For k = 2, the point is at z = 80, Gate2a at x = -2 and Gate2b at x = 2, with their
        // targets at x = -5 and 5. Only point 1's gates carry tags, and every gate gets a
        // Rigidbody.
        for (int k = 1; k <= 4; k++) {
            float z = 40 * k;
            gatePoints[k - 1] = Make("GatePoint" + k, z: z).transform;
            gates[k - 1] = new List<GameObject> { Solid("Gate" + k + "a", k == 1 ? "P1G1" : "Untagged", -2, 0, z), Solid("Gate" + k + "b", k == 1 ? "P1G2" : "Untagged", 2, 0, z) };
            gates[k - 1].ForEach(g => g.AddComponent<Rigidbody>());
            gates[k + 3] = new List<GameObject> { Make("Gate" + k + "aTarget", x: -5, z: z), Make("Gate" + k + "bTarget", x: 5, z: z) };
        }
        // Sits at the origin and holds only point 1's pair.
        Solid("GateStop").AddComponent<GateScript>().Point1Gates = gates[0];

        var cutIn = Add<Camera>("CutInCam");
        cutIn.gameObject.AddComponent<CamScript>();
        var lerp = Add<lerp_cam>("CamLerp");
        // The same cut-in camera serves the lerp and both cars' controllers.
        lerp.lerpCam = cutIn;
        lerp.initialPos = Make("LerpFrom", y: 10, z: -10).transform;
        lerp.target = Make("LerpTo", y: 3, z: -4).transform;
        lerp.startPos = Make("LerpStart", y: 2, z: -6).transform;

        var coins = Add<Text>("Coins");
        coins.text = "0";
        Solid("Coin1", "Coin", z: 10);
        Solid("Coin2", "Coin", z: 20);

        // Every list given here is the same instance for both cars, so a change that one car's
        // scripts make to a list is seen by the other.
        GameObject Car(string name, float x) {
            var car = Solid(name, "Player", x);
            car.AddComponent<Rigidbody>();
            var control = car.AddComponent<PlayerController>();
            (control.Civil, control.ParkingS1, control.ParkingS2, control.ParkingS3, control.ParkingS4, control.EndParking) = (civil, stop1, stop2, stop3, stop4, end);
            (control.TargetObjects, control.lvlsobjects, control.Limopassengers) = (targets, levels, limoPassengers);
            (control.Parking2Passengers, control.Parking3Passengers, control.Parking4Passengers) = (riders2, riders3, riders4);
            control.Player = control.Playerobject = car;
            control.LerpCam = cutIn;
            control.Camera = cutIn.gameObject;
            var gateKeeper = car.AddComponent<PlayerScript>();
            gateKeeper.CoinCounter = coins;
            gateKeeper.player = car;
            // Both scripts share one array of gate points.
            control.PG = gateKeeper.PG = gatePoints;
            (control.Point1Gates, control.Point2Gates, control.Point3Gates, control.Point4Gates) = (gates[0], gates[1], gates[2], gates[3]);
            (control.P1GT, control.P2GT, control.P3GT, control.P4GT) = (gates[4], gates[5], gates[6], gates[7]);
            (gateKeeper.Point1Gates, gateKeeper.Point2Gates, gateKeeper.Point3Gates, gateKeeper.Point4Gates) = (gates[0], gates[1], gates[2], gates[3]);
            (gateKeeper.P1GT, gateKeeper.P2GT, gateKeeper.P3GT, gateKeeper.P4GT) = (gates[4], gates[5], gates[6], gates[7]);
            return car;
        }
        // The Limo is at x = 0 and the Hummer at x = 5, both shown. Only the Limo gets a Renderer,
        // so "show" prints a texture for it alone.
        players.Limo = Car("Limo", 0);
        players.Hummer = Car("Hummer", 5);
        players.limo_text = players.Limo;
        players.Limo.AddComponent<Renderer>();
        players.LimoCam = Add<RCCHoodCamera>("LimoCam").gameObject;
        players.HummerCam = Add<RCCWheelCamera>("HummerCam").gameObject;
        players.LimoCam.AddComponent<Camera>();
        players.HummerCam.AddComponent<Camera>();
        // Index 0 is the Limo's start and index 1 the Hummer's.
        players.lvlpos = new[] { Make("LimoStart", z: -20).transform, Make("HummerStart", x: 10, z: -20).transform };
        players.LimoTexture = new List<Texture> { new Texture { name = "LimoTexture1" }, new Texture { name = "LimoTexture2" } };

        var water = Solid("Water", x: -50).AddComponent<WaterScript>();
        (water.gameplay, water.lvlfail) = (gameplay, fail);
        // The car's bumper meets civilians; a boarding passenger meets the car itself.
        var bumper = Solid("Bumper").AddComponent<CivilCollisionScript>();
        (bumper.Gameplaypanel, bumper.lvlfailpanel) = (gameplay, fail);
        Solid("Pedestrian", "Civil", z: 5);

        var brakes = Add<RCC_AIBrakeZonesContainer>("BrakeZones");
        for (int i = 1; i <= 2; i++) {
            var zone = Solid("BrakeZone" + i, x: 20 * i, z: 60);
            zone.AddComponent<RCC_AIBrakeZone>();
            // For i = 1 the zone sits at x = 20, z = 60 with size (4, 2, 6); for i = 2 it sits at
            // x = 40 with size (8, 2, 12).
            zone.GetComponent<BoxCollider>().size = new Vector3(4 * i, 2, 6 * i);
            brakes.brakeZones.Add(zone.transform);
        }
    }

    // A waiting passenger: idle until picked up, with an Animation and a collider.
    static GameObject Passenger(string name, string tag, float x, bool active = true) {
        // Hidden passengers, such as the limo ones, get no Start until shown.
        var o = Solid(name, tag, x, active: active);
        o.AddComponent<Animation>();
        return o;
    }
}
