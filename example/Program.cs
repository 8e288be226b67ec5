// The host: does the engine's part for the game in src/. It registers the scenes in build order, builds each
// scene's objects as the scene would hold them, loads Splash and runs the commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers the game's scenes with Host and turns text commands into host calls; the tests call
/// Start and Command directly instead of Main.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // Host.quit is checked before each read, so once a command quits the application no
        // further line is read; the end of input also ends the run.
        while (!Host.quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>
    /// Resets all host state first, so calling it again starts a fresh run. The order of the Add
    /// calls fixes each scene's build index: Splash 0, MainMenu 1, LevelSelection 2, BusSelection
    /// 3, then Level1 at 4 through Level15 at 18. Application.LoadLevel(int) looks scenes up by
    /// this index.
    /// </summary>
    public static void Start()
    {
        Host.Reset();
        Host.scenes.Clear();
        Host.scenes.Add(("Splash", BuildSplash));
        Host.scenes.Add(("MainMenu", BuildMainMenu));
        Host.scenes.Add(("LevelSelection", BuildLevelSelection));
        Host.scenes.Add(("BusSelection", BuildBusSelection));
        for (int n = 1; n <= 15; n++)
        {
            // A C# for loop shares one variable across all its iterations, so without this copy
            // every lambda would see the final value 16 and build the same level.
            int level = n;
            Host.scenes.Add(("Level" + n, () => BuildLevel(level)));
        }
        Host.Load("Splash");
    }

    public static void Command(string line)
    {
        // Blank or all-space lines give no words and are skipped.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            // Invariant culture makes "0.1" parse the same whatever the machine's locale; the host
            // then runs frames of 1/32 s until the time is covered.
            case "wait": Host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "press": Host.Press(Enum.Parse<KeyCode>(words[1])); break;
            case "enter": Host.Contact(words[1], words[2], true); break;
            case "exit": Host.Contact(words[1], words[2], false); break;
            case "look": foreach (var l in Host.Look()) Console.WriteLine(l); break;
            // Any other first word is read as Type.Method, followed by integer arguments:
            // "LevelSelectionScript.LevelButtonClicked 4" taps LevelButtonClicked(4) on the first
            // live LevelSelectionScript. Every argument is parsed as an int, and a first word with
            // no dot makes name[1] throw.
            default:
                var name = words[0].Split('.');
                Host.Tap(name[0], name[1], words.Skip(1).Select(w => (object)int.Parse(w)).ToArray());
                break;
        }
    }

    /// <summary>
    /// The GameObject constructor registers the object with Host, so it belongs to whichever scene
    /// is being built. An object created inactive is hidden from GameObject.Find, and its scripts
    /// get Awake and Start only in a later frame once it is active.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static Text Label(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

    static AudioSource Sound(string name) => Obj(name).AddComponent<AudioSource>();

    static void BuildSplash()
    {
        var ads = Obj("Ads");
        ads.AddComponent<AdsController>();
        ads.AddComponent<AdmobScript>();
        ads.AddComponent<UnityAdsHelper>();
        Obj("Splash").AddComponent<Splash>();
        Obj("SpinnerClockWise").AddComponent<SplashRotationClockWise>();
        Obj("SpinnerAntiClockWise").AddComponent<SplashRotationAntiClockWise>();
    }

    static void BuildMainMenu()
    {
        Sound("buttonclick");
        var menu = Obj("MainMenu").AddComponent<MainMenuScriptNew>();
        menu.MainMenuButtons = Obj("MainMenuButtons");
        menu.RateUsDialog = Obj("RateUsDialog");
        menu.ExitDialog = Obj("ExitDialog");
        // Dialogs start inactive; the menu script shows them.
        menu.SettingDialouge = Obj("SettingDialog", null, false);
        menu.loading = Obj("Loading", null, false);
    }

    static void BuildLevelSelection()
    {
        Sound("buttonclick");
        var locks = Obj("Locks");
        for (int i = 1; i <= 15; i++)
            Obj("Lock" + i, locks);
        Obj("LevelSelection").AddComponent<LevelSelectionScript>().loading = Obj("Loading", null, false);
    }

    static void BuildBusSelection()
    {
        Sound("buttonclick");
        var bus = Obj("BusSelection").AddComponent<BusSelectionScriptNew>();
        bus.loading = Obj("Loading", null, false);
        bus.cashText = Label("Cash");
        bus.BuyButton = Obj("Buy", null, false);
        bus.Locked = Obj("locked", null, false);
        // Prices run from 1000 to 11000 in steps of 1000; the tests expect the second bus to cost
        // 1000 and the last one 11000.
        bus.busPrices = Enumerable.Range(1, 11).Select(i => i * 1000).ToArray();
        bus.BusPriceText = Label("BusPrice");
        bus.BuyDialog = Obj("BuyDialog", null, false);
        bus.NotEnoughCashDialog = Obj("NotEnoughCashDialog", null, false);
        bus.leftButton = Obj("Left");
        bus.rightButton = Obj("Right");
        bus.VideoButton = Obj("FreeCash");
        for (int i = 5; i <= 16; i++)
            typeof(BusSelectionScriptNew).GetField("Bus" + i).SetValue(bus, Obj("Bus" + i));
        bus.PurchaseDoneDial = Obj("PurchaseDoneDialog", null, false);
        bus.unlockAll = Obj("unlockall");
    }

    static void BuildLevel(int level)
    {
        Sound("buttonclick");
        // The gameplay music is already playing when the level starts.
        Sound("GPSound").Play();
        Sound("LevelFailsound");
        Sound("LevelCompleteSound");
        Label("LevelEnd");
        Obj("Skip");
        var bus = Obj("Bus");
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<VehicleStandardInput>();
        bus.AddComponent<VehicleNitro>();
        var body = Obj("BusBody", bus);
        // The body carries the tag and the collider that the bus presents to triggers; the command
        // "enter Booster BusBody" passes this collider.
        body.tag = "cubetag";
        body.AddComponent<Collider>();
        var booster = Obj("Booster");
        booster.AddComponent<Collider>();
        booster.AddComponent<Forcescript>().targert = bus.transform;

        var pauseDialog = Obj("PauseDialog", null, false);
        var game = Obj("Gameplay").AddComponent<GameplayScript>();
        // Order matters: index 0 is left, 1 right, 2 the steering wheel, 3 nitro and 4 pause, as
        // read just below and in the pause menu's fields.
        game.GameButtons = new[] { Obj("LeftButton"), Obj("RightButton"), Obj("SteeringWheel"), Obj("NitroButton"), Obj("PauseButton") };
        game.nitrobutton = game.GameButtons[3];
        game.nitrobuttonsound = Sound("NitroSound");
        game.TimeText = Label("Time");
        // Level 1 gets 60 seconds and level 15 gets 200.
        game.LevelTime = 50 + 10 * level;
        game.GameCompleteDialog = Obj("GameCompleteDialog", null, false);
        game.RewardText = Label("Reward", game.GameCompleteDialog);
        game.GameFailDialog = Obj("GameFailDialog", null, false);
        // Gameplay and the pause menu share this one dialog object.
        game.pausedialouge = pauseDialog;

        var pause = Obj("PauseMenu").AddComponent<PauseMenuScript>();
        pause.PauseDialog = pauseDialog;
        pause.buttonsTick = Obj("ButtonsTick", pauseDialog);
        pause.steeringTick = Obj("SteeringTick", pauseDialog);
        pause.TiltTick = Obj("TiltTick", pauseDialog);
        pause.LeftButton = game.GameButtons[0];
        pause.RightButton = game.GameButtons[1];
        pause.Steering = game.GameButtons[2];
    }
}
