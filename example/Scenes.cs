/*
 * Register hands Host one builder per scene index: 0 the menu, 1 the hunt, 2 the simulator. Each
 * builder creates objects by path through N, which parents a new object under one already built,
 * so parents come before children. The builders then fetch objects back through C and Host.Find
 * and store them in the scripts' public fields, so a script's object is made after everything its
 * fields name. Off, At and All return what they were given or made, so calls nest.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes as a Unity scene file would hold them: the objects, names and wired fields the
/// scripts use. Art is blank; prefabs stay out of the scene until instantiated.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Register(0, HuntMenu);
        Host.Register(1, Hunt);
        Host.Register(2, Simulator);
    }

    // Makes the object at the end of path; the part before the last '/' must exist.
    static GameObject N(string path, params Type[] components)
    {
        // The name follows the last slash: "Canvas/Panel_Shop/Right" gives Right under
        // "Canvas/Panel_Shop". With no slash, slash is -1, the whole path is the name and the
        // object stays a root.
        int slash = path.LastIndexOf('/');
        // The constructor lists the object among the roots, and each script among the components
        // goes to Host.Wake as it is added: before the object is parented below and before the
        // builder sets its fields or tag.
        GameObject go = new GameObject(path.Substring(slash + 1), components);
        // Setting parent moves the object from the roots into the parent's children, keeping its
        // zero local position.
        if (slash > 0) go.transform.parent = Host.Find(path.Substring(0, slash)).transform;
        return go;
    }

    static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject At(GameObject go, float x, float z)
    {
        // y is always 0. The world position is set, so a child's Transform converts it into its
        // parent's space.
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    static T C<T>(string path) where T : Component { return Host.Find(path).GetComponent<T>(); }

    static GameObject[] All(string prefix, int count, params Type[] components)
    {
        // Names count from prefix0: All("Canvas/Panel_Game/Slot", 4, ...) makes Slot0 to Slot3.
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++) list[i] = N(prefix + i, components);
        return list;
    }

    static void HuntMenu()
    {
        N("Canvas");
        // This order is what both Panels and LoadingManager's Panel receive: 0 Main, 1 Shop, 2
        // Settings, 3 Levels.
        GameObject[] panels = { N("Canvas/Panel_Main"), N("Canvas/Panel_Shop"), N("Canvas/Panel_Settings"), N("Canvas/Panel_Levels") };
        GameObject[] weapons = All("Canvas/Panel_Shop/Weapon", 4, typeof(Image));
        for (int i = 1; i < 4; i++) Off(weapons[i]);
        N("Canvas/Panel_Shop/Right", typeof(Button));
        Off(N("Canvas/Panel_Shop/Left", typeof(Button)));
        // Buy2 to Buy4 match btn_buy_2 to btn_buy_4 below; each has a Label child reading Buy.
        for (int i = 2; i <= 4; i++)
        {
            N("Canvas/Panel_Shop/Buy" + i, typeof(Button));
            N("Canvas/Panel_Shop/Buy" + i + "/Label", typeof(Text)).GetComponent<Text>().text = "Buy";
        }
        N("Canvas/Money", typeof(Text));
        // Unlike All, these names count from 1, Level1 to Level10, while the array counts from 0.
        // The Level object itself is stored, with its Open button and Done mark starting hidden.
        GameObject[] levels = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Level n's button (its call: LevelDetecter.SetCurrentLevel(n)) and its completed mark.
            string level = "Canvas/Panel_Levels/Level" + (i + 1);
            levels[i] = N(level);
            Off(N(level + "/Open", typeof(Button)));
            N(level + "/Open/Frame");
            Off(N(level + "/Open/Frame/Done"));
        }
        N("Canvas/Panel_Main/License", typeof(Button));
        Off(N("Canvas/Panel_Main/LicenseText", typeof(Text)));
        N("Canvas/Panel_Main/Tutorial", typeof(Button));
        Off(N("Canvas/Panel_Main/TutorialText", typeof(Text)));
        Off(N("Canvas/Panel_Loading"));
        N("LevelDetecter", typeof(LevelDetecter));

        // Made after every object its fields name, since C and Host.Find look them up by path.
        GameObject menu = N("Menu", typeof(DinoHuntMenuManager), typeof(LoadingManager));
        DinoHuntMenuManager m = menu.GetComponent<DinoHuntMenuManager>();
        m.Panels = panels;
        m.weaponImage = weapons;
        m.MyMoneyCount = C<Text>("Canvas/Money");
        m.btn_buy_2 = C<Button>("Canvas/Panel_Shop/Buy2");
        m.btn_buy_3 = C<Button>("Canvas/Panel_Shop/Buy3");
        m.btn_buy_4 = C<Button>("Canvas/Panel_Shop/Buy4");
        m.btn_right_next = C<Button>("Canvas/Panel_Shop/Right");
        m.btn_left_next = C<Button>("Canvas/Panel_Shop/Left");
        m.btns_level = levels;
        m.btns_license = Host.Find("Canvas/Panel_Main/License");
        m.text_license = Host.Find("Canvas/Panel_Main/LicenseText");
        m.text_tut = Host.Find("Canvas/Panel_Main/Tutorial");
        m.tutorial = Host.Find("Canvas/Panel_Main/TutorialText");
        menu.GetComponent<LoadingManager>().Panel = panels;
    }

    static void Hunt()
    {
        // The Player tag lets FindGameObjectWithTag reach the hunter; its spawn places hang under
        // a separate PlayerSpawn object.
        GameObject hunter = N("Player", typeof(PlayerSpawn));
        hunter.tag = "Player";
        Camera cam = N("Player/FirstPersonCharacter", typeof(Camera)).GetComponent<Camera>();
        Shooting shooting = N("Player/FirstPersonCharacter/Shooting", typeof(Shooting), typeof(AudioSource)).GetComponent<Shooting>();
        string[] guns = { "Pistol", "M4", "SVD", "SRC" };
        // Paired by index with guns: Pistol 8 rounds of 35 damage, M4 30 of 20, SVD 10 of 60, SRC
        // 5 of 110, each starting full.
        int[] rounds = { 8, 30, 10, 5 }, damage = { 35, 20, 60, 110 };
        shooting.guns = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Each gun sits directly under Shooting because Weapon reads the camera and reload
            // time from its parent's Shooting.
            shooting.guns[i] = N("Player/FirstPersonCharacter/Shooting/" + guns[i], typeof(Weapon), typeof(Ammo));
            Ammo ammo = shooting.guns[i].GetComponent<Ammo>();
            ammo.Max_ammoCount = ammo.ammoCount = rounds[i];
            ammo.damage = damage[i];
        }
        shooting.cam = cam;
        shooting.audioclip = new[] { new AudioClip(), new AudioClip() };

        N("Canvas");
        N("Canvas/Panel_Game");
        N("Canvas/Panel_Game/AIM", typeof(Button));
        shooting.buttons = All("Canvas/Panel_Game/Slot", 4, typeof(Button));
        shooting.WeaponIcons = All("Canvas/Panel_Game/Icon", 4, typeof(Image));
        N("Canvas/Panel_Game/Pause");
        Off(N("Canvas/Panel_Game/Cross"));
        Off(N("Canvas/Panel_Game/Side1"));
        Off(N("Canvas/Panel_Game/Side2"));
        Off(N("Canvas/Panel_Win"));
        N("Canvas/Panel_Win/Money", typeof(Text));
        Off(N("Canvas/Panel_Loose"));
        // Weapon.Reload reaches this through the active root Canvas and Transform.Find, which
        // finds it though hidden.
        Off(N("Canvas/Reloading"));
        N("Canvas/BotCounter", typeof(Text));

        Loader loader = N("Loader", typeof(Loader)).GetComponent<Loader>();
        // The Level template's LoadTerrain holds both terrain templates.
        loader.Level = Host.Prefab(N("Level", typeof(LoadTerrain)));
        loader.Level.GetComponent<LoadTerrain>().prefs = new[] { Host.Prefab(N("Terrain1")), Host.Prefab(N("Terrain2")) };
        loader.btn_aim = Host.Find("Canvas/Panel_Game/AIM").transform;
        loader.huge_cross = Host.Find("Canvas/Panel_Game/Cross").transform;
        loader.side1 = Host.Find("Canvas/Panel_Game/Side1").transform;
        loader.side2 = Host.Find("Canvas/Panel_Game/Side2").transform;
        loader.pistol = shooting.guns[0];
        loader.tremor = shooting;
        loader.WinMoney = 100;
        loader.PauseIcone = Host.Find("Canvas/Panel_Game/Pause");
        loader.BotCounterText = Host.Find("Canvas/BotCounter");

        DinoSpawner spawner = N("DinoSpawner", typeof(DinoSpawner)).GetComponent<DinoSpawner>();
        spawner.Spawners = All("DinoSpawner/Point", 10);
        // Ten points along z = 40 at x = 10i - 45: Point0 at -45, Point9 at 45.
        for (int i = 0; i < 10; i++) At(spawner.Spawners[i], 10 * i - 45, 40);
        string[] kinds = { "velociraptor", "carnotaurus", "triceratops", "brontosaurus", "parasaurolophus" };
        spawner.Dinos = new GameObject[kinds.Length];
        for (int i = 0; i < kinds.Length; i++)
        {
            // Every kind gets speed 0.05 and collider radius 2, the sphere Physics.Raycast tests
            // for a shot.
            GameObject dino = Host.Prefab(N(kinds[i], typeof(DinoBotController), typeof(Animation), typeof(AudioSource), typeof(Collider)));
            dino.GetComponent<DinoBotController>().speed = 0.05f;
            dino.GetComponent<Collider>().radius = 2;
            spawner.Dinos[i] = dino;
        }
        N("Flurry", typeof(LANRIDORFlurry));
        // The hunter's spawn places, each more than 10 units from every spawn point (z = 40).
        N("PlayerSpawn");
        PlayerSpawn spawn = hunter.GetComponent<PlayerSpawn>();
        spawn.spawnPlace = All("PlayerSpawn/Place", 3);
        // Place0 to Place2 stand at x = -10, 0 and 10 on z = 0; the nearest spawn point, at x = -5
        // or 5, is about 40.3 away.
        for (int i = 0; i < 3; i++) At(spawn.spawnPlace[i], 10 * i - 10, 0);
    }

    static Bar MakeBar(string path)
    {
        Bar bar = N(path, typeof(Bar)).GetComponent<Bar>();
        bar.pmax = 100;
        bar.BarIndicator = N(path + "/Indicator", typeof(Image));
        bar.BarBack = N(path + "/Back", typeof(Image));
        return bar;
    }

    static GameObject Bot(string slot, string kind, float x, float z)
    {
        // The slot carries the position; the bot is its child at the local origin, so both stand
        // at (x, 0, z).
        At(N(slot), x, z);
        GameObject bot = N(slot + "/" + kind, typeof(Animation), typeof(Collider), typeof(BotController));
        bot.tag = "dino";
        bot.GetComponent<Collider>().radius = 2;
        BotController c = bot.GetComponent<BotController>();
        c.distToFollow = 30;
        c.distToAttack = 5;
        c.speedDino = 1;
        c.healthMax = 20;
        // No rotation is set on slot or bot, so the Head's local offset of 1 up and 2 along z is
        // also its world offset. The bot, not the slot, is returned.
        c.heddog = N(slot + "/" + kind + "/Head");
        c.heddog.transform.localPosition = new Vector3(0, 1, 2);
        return bot;
    }

    static void Simulator()
    {
        GameObject manager = N("GameManager", typeof(GameManager), typeof(PlayerController));
        GameObject player = N("velociraptorPlayer", typeof(Animation), typeof(Rigidbody), typeof(Collider), typeof(PlayerTriggerCollider), typeof(optimizeLOD));
        player.tag = "playercat";
        player.GetComponent<optimizeLOD>().on = true;
        player.GetComponent<optimizeLOD>().dist = 150;
        // Jump sits 3 up and 2 ahead of the player's origin; Forward and Center stay at it.
        N("velociraptorPlayer/Jump").transform.localPosition = new Vector3(0, 3, 2);
        N("velociraptorPlayer/Forward");
        N("velociraptorPlayer/Center");
        N("SingleJoyBack", typeof(GUITexture));
        foreach (string sound in new[] { "soundPunch1", "soundDamage", "soundDamage2", "soundDamage3", "soundJump", "soundEat", "soundWin", "soundCoin", "soundDie" })
        {
            N(sound, typeof(AudioSource));
        }

        N("Canvas");
        N("Canvas/GameMenu");
        Off(N("Canvas/GameMenu/btnFood", typeof(Button)));
        N("Canvas/GameMenu/btnMis", typeof(Button));
        N("Canvas/GameMenu/Mission", typeof(Text));
        N("Canvas/MissionInfo", typeof(Text));
        GameObject[] tutorials = All("Canvas/Tutorial", 9, typeof(TutorSc));
        foreach (GameObject tutorial in tutorials) Off(tutorial);
        Off(N("Canvas/PanelWin"));
        Off(N("Canvas/PanelLose"));

        PlayerController pc = manager.GetComponent<PlayerController>();
        pc.player = player;
        pc.turnSpeed = 2;
        pc.attackSpeed = 5;
        pc.jumpSpeed = 3;
        pc.trJump = Host.Find("velociraptorPlayer/Jump").transform;
        pc.trForward = Host.Find("velociraptorPlayer/Forward").transform;
        pc.trCenter = Host.Find("velociraptorPlayer/Center").transform;
        pc.healthMax = pc.energyMax = pc.foodMax = 100;
        // Three bars go under GameMenu and three under PanelWin, which is already hidden when its
        // bars are made.
        pc.barHealth = MakeBar("Canvas/GameMenu/Health");
        pc.barEnergy = MakeBar("Canvas/GameMenu/Energy");
        pc.barFood = MakeBar("Canvas/GameMenu/Food");
        pc.barHealthE = MakeBar("Canvas/PanelWin/HealthE");
        pc.barEnergyE = MakeBar("Canvas/PanelWin/EnergyE");
        pc.barFoodE = MakeBar("Canvas/PanelWin/FoodE");
        pc.counterXP = N("Canvas/GameMenu/XP", typeof(Text)).GetComponent<Text>();
        pc.counterLEVEL = N("Canvas/GameMenu/Level", typeof(Text)).GetComponent<Text>();
        pc.winXP = N("Canvas/PanelWin/WinXP", typeof(Text)).GetComponent<Text>();
        pc.evolveXP = N("Canvas/PanelWin/EvolveXP", typeof(Text)).GetComponent<Text>();
        pc.PTC = player.GetComponent<PlayerTriggerCollider>();
        pc.btnFood = Host.Find("Canvas/GameMenu/btnFood");
        pc.TEXTMISS = C<Text>("Canvas/MissionInfo");
        pc.textmission = Host.Find("Canvas/GameMenu/Mission");
        pc.tutorials = tutorials;
        pc.L1TR = At(N("L1TR"), 0, 0).transform;
        pc.L2TR = At(N("L2TR"), 200, 0).transform;

        // dinos[] as the levels destroy them, each near the start of the level it serves: level 2
        // (at L2TR) keeps the two ankylosaurus at 5 and 6, level 5 the parasaurolophus at 7-10 and
        // level 7 the triceratops at 0-4 (both at L1TR).
        pc.dinos = new GameObject[11];
        for (int i = 0; i < 11; i++)
        {
            // Worked positions: i = 0..4 are triceratops at x = -50..-10, z = 40. i = 5 and 6 are
            // ankylosaurus at x = 200 and 210, z = 20. i = 7..10 are parasaurolophus at x =
            // 20..50, z = 40.
            string kind = i < 5 ? "triceratops" : i < 7 ? "ankylosaurus" : "parasaurolophus";
            bool ankylosaurus = kind == "ankylosaurus";
            pc.dinos[i] = Bot("Dino" + i, kind, 10 * i + (ankylosaurus ? 150 : -50), ankylosaurus ? 20 : 40);
        }
        // The scene's own mission targets, within optimizeLOD's 150 of their level's start: level 1's
        // velociraptor, level 2's third ankylosaurus, then those of levels 3, 4, 6 and 7.
        Bot("Target1", "velociraptor", 0, 20);
        Bot("Target2", "ankylosaurus", 190, 20);
        Bot("Target3", "brontosaurus", -20, 20);
        // Carnotaurus at x = 190, 200, 210, z = 50; stegosaurus at x = 180..220, z = 60;
        // triceratops at x = -20..20, z = 60.
        for (int i = 0; i < 3; i++) Bot("Target4_" + i, "carnotaurus", 190 + 10 * i, 50);
        for (int i = 0; i < 5; i++) Bot("Target6_" + i, "stegosaurus", 180 + 10 * i, 60);
        for (int i = 0; i < 5; i++) Bot("Target7_" + i, "triceratops", 10 * i - 20, 60);
        // The player is never placed and stays at the origin, about 4.2 from the Meat.
        At(N("Meat", typeof(Collider)), 3, 3).tag = "food";
        // The car stands at z = -40, ten units beyond its trigger zone at z = -30.
        GameObject car = At(N("Car", typeof(Collider)), 0, -40);
        car.tag = "car";

        // The small components: the car's trigger zone, a crate, a rotating object, a pinned UI
        // element and an animated model.
        CarTrigger zone = At(N("CarZone", typeof(Collider), typeof(CarTrigger)), 0, -30).GetComponent<CarTrigger>();
        zone.car = car;
        zone.carm = new[] { N("Car/Body", typeof(Renderer)) };
        At(N("Crate", typeof(Rigidbody), typeof(Collider), typeof(RotateOnTriggerEnter)), -5, 5);
        At(N("Rotator", typeof(rotate)), 5, 10);
        // Listing RectTransform makes it the object's transform, since the GameObject constructor
        // puts it in place of a plain Transform.
        N("Canvas/Pinned", typeof(RectTransform), typeof(CreateOnAwake));
        GameObject model = At(N("Model", typeof(Animator), typeof(TestAnim)), -5, 10);
        model.GetComponent<TestAnim>().animator = model.GetComponent<Animator>();

        // Set last, once the panels Win and Lose show exist.
        GameManager gm = manager.GetComponent<GameManager>();
        gm.PL = player;
        gm.panelWin = Host.Find("Canvas/PanelWin");
        gm.panelLose = Host.Find("Canvas/PanelLose");
    }
}
