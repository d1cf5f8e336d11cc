using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, with what the scene files would hold: the objects, their
/// scripts and the fields the scene sets. Every piece of art is a blank placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>The play scenes, in the order of ModelID.</summary>
    public static readonly string[] PlayScenes = { "1Level", "2EndLess", "3Impossible", "4Zenmode", "5SpaceMode", "6FreeMode", "7ChallengeMode", "8CityMode", "9DroneMode", "10TableMode" };

    /// <summary>The layer of the course pieces, which the bottle's ground probes look for.</summary>
    public const int GroundLayer = 8;

    public static void Register()
    {
        Engine.RegisterScene("MainMenu", MainMenu);
        foreach (string name in PlayScenes)
        {
            string scene = name;
            Engine.RegisterScene(scene, () => PlayScene((ModelID)Array.IndexOf(PlayScenes, scene)));
        }
    }

    static GameObject Make(string name, Transform parent, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static Text MakeText(string name, Transform parent, float x, float y)
    {
        return Make(name, parent, x, y).AddComponent<Text>();
    }

    static GameObject MakeCanvas(string name)
    {
        GameObject canvas = new GameObject(name, typeof(RectTransform), typeof(Canvas));
        ((RectTransform)canvas.transform).rect = new Rect(0, 0, 1080, 1920);
        return canvas;
    }

    static void MainMenu()
    {
        // GameManager keeps this object for the whole run, and InitializeGame lives on it.
        new GameObject("GameManager", typeof(GameManager), typeof(InitializeGame));
        GameObject music = new GameObject("MusicBackGround");
        MusicBackGround m = music.AddComponent<MusicBackGround>();
        m.MusicBg = music.AddComponent<AudioSource>();
        m.SoundOnMusicOn = new Sprite("SoundOnMusicOn");
        m.SoundOffMusicOn = new Sprite("SoundOffMusicOn");
        m.SoundOnMusicOff = new Sprite("SoundOnMusicOff");
        m.SoundOffMusicOff = new Sprite("SoundOffMusicOff");
        m._alert = new AudioClip("alert");
        m._win = new AudioClip("win");
        m._buyBottle = new AudioClip("buyBottle");
        m._fail = new AudioClip("fail");
        m._coin = new AudioClip("coin");
        MainCamera();
        Services();
        MenuUI(MakeCanvas("Canvas").transform, true);
    }

    static GameObject MainCamera()
    {
        GameObject camera = new GameObject("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 1, -10);
        return camera;
    }

    static void Services()
    {
        new GameObject("Services", typeof(ShowAdmob), typeof(GoogleAnalyticsV3), typeof(NativeShare));
    }

    /// <summary>
    /// The menu: its buttons, the mode, flips and level texts (shown in the MainMenu, kept in a
    /// hidden panel in the play scenes), the shop of twenty slots and the panel of ten modes.
    /// </summary>
    static void MenuUI(Transform canvas, bool showInfo)
    {
        GameObject menu = Make("Menu", canvas);
        MainMenuController c = menu.AddComponent<MainMenuController>();
        c.btnExit = Make("btnExit", menu.transform, 100, 1800);
        c.btnSoundMusic = Make("btnSoundMusic", menu.transform, 980, 1800);
        c.btnShop = Make("btnShop", menu.transform, 140, 120);
        c.btnRate = Make("btnRate", menu.transform, 300, 120);
        c.btnMoreGame = Make("btnMoreGame", menu.transform, 460, 120);
        c.btnScreeenShoot = Make("btnScreenShot", menu.transform, 620, 120);
        c.btnChangeMode = Make("btnChangeMode", menu.transform, 780, 120);
        c.btnShare = Make("btnShare", menu.transform, 940, 120);
        c.SoundMusic = Make("SoundMusic", c.btnSoundMusic.transform, 980, 1800).AddComponent<Image>();
        c.LisSprite = new Sprite[10];
        for (int i = 0; i < 10; i++)
            c.LisSprite[i] = new Sprite(InitializeGame.ModeNames[i] + "Wall");

        GameObject info = Make("Info", menu.transform);
        info.SetActive(showInfo);
        c.Wall = Make("Wall", info.transform, 540, 960).AddComponent<Image>();
        c.txtNameMode = MakeText("NameMode", info.transform, 540, 1500);
        c.txtScore = MakeText("Score", info.transform, 540, 1400);
        c.txtIsLevel = MakeText("IsLevel", info.transform, 440, 1300);
        c.txtHieghtScore = MakeText("HieghtScore", info.transform, 640, 1300);
        MoveObj cloud = Make("Cloud", info.transform).AddComponent<MoveObj>();
        cloud.Time = 4;
        cloud.First = new Vector3(-200, 1650, 0);
        cloud.Second = new Vector3(1280, 1650, 0);
        cloud.type = iTween.EaseType.linear;
        WinMove title = Make("Title", info.transform, 540, 1600).AddComponent<WinMove>();
        title.Y = 40;
        title.Time = 1;
        title.type = iTween.EaseType.easeInOutBack;

        c.panelShop = Make("Shop", menu.transform, 540, 960);
        c.panelShop.SetActive(false);
        c.ShopWall = Make("ShopWall", c.panelShop.transform, 540, 960).AddComponent<Image>();
        c.listTextBottle = new List<Text>();
        c.listImageBottle = new List<GameObject>();
        for (int i = 0; i < 20; i++)
        {
            GameObject slot = Make("Slot" + i, c.panelShop.transform, 180 + i % 4 * 240, 1600 - i / 4 * 300);
            GameObject bottle = Make("Bottle" + i, slot.transform, 180 + i % 4 * 240, 1600 - i / 4 * 300);
            bottle.AddComponent<Image>().sprite = new Sprite("Bottle" + i);
            c.listImageBottle.Add(bottle);
            c.listTextBottle.Add(MakeText("Price" + i, slot.transform, 180 + i % 4 * 240, 1500 - i / 4 * 300));
        }

        c.PanelChangeMode = Make("ChangeMode", menu.transform, 540, 960);
        c.PanelChangeMode.SetActive(false);
        c.ChangeModeWall = Make("ChangeModeWall", c.PanelChangeMode.transform, 540, 960).AddComponent<Image>();
        c.ListbtnChangeMode = new GameObject[10];
        for (int i = 0; i < 10; i++)
            c.ListbtnChangeMode[i] = Make("Mode" + i, c.PanelChangeMode.transform, 540, 3100 - i * 150);
        c.IMAGEMODES = Make("ImageModes", menu.transform, 780, 200);
    }

    /// <summary>
    /// A placeholder piece: a box whose top is at the piece's position, tagged GroundBox, with its
    /// GroundController. For _3_6 and _8_10 both sit on the first child, as CreateMapNew expects.
    /// </summary>
    static GameObject Piece(TypeGround type)
    {
        GameObject root = new GameObject(type.ToString());
        GameObject ground = root;
        if (type == TypeGround._3_6 || type == TypeGround._8_10)
            ground = Make("Top", root.transform);
        Ground(ground, 2).AddComponent<GroundController>();
        return Engine.Prefab(root);
    }

    /// <summary>A box to land on, its top at the object's position.</summary>
    static GameObject Ground(GameObject go, float height)
    {
        go.tag = "GroundBox";
        go.layer = GroundLayer;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.center = new Vector3(0, -height / 2, 0);
        box.size = new Vector3(1.2f, height, 2);
        return go;
    }

    static void PlayScene(ModelID mode)
    {
        MainCamera().AddComponent<CameraFollow>();
        Services();
        GameObject canvas = MakeCanvas("Canvas");
        GameController game = new GameObject("GameController").AddComponent<GameController>();
        game.txtScore = MakeText("Score", canvas.transform, 540, 1800);
        game.txtIsLevel = MakeText("IsLevel", canvas.transform, 440, 1700);
        game.txtHieghtScore = MakeText("HieghtScore", canvas.transform, 640, 1700);
        game.txtTries = MakeText("Tries", canvas.transform, 540, 1600);
        game.txtAnim = MakeText("Message", canvas.transform, 540, 1200);
        foreach (TypeGround type in Enum.GetValues(typeof(TypeGround)))
        {
            string field = type.ToString().StartsWith("_") ? type.ToString() : type + "GO";
            typeof(GameController).GetField(field).SetValue(game, Piece(type));
        }

        GameObject bottle = new GameObject("Bottle");
        bottle.tag = "Bottle";
        Rigidbody rb = bottle.AddComponent<Rigidbody>();
        // With this mass a drag of a few hundred pixels carries the bottle to the next piece.
        rb.mass = 60;
        rb.drag = 1;
        rb.angularDrag = 0;
        BoxCollider body = bottle.AddComponent<BoxCollider>();
        body.center = new Vector3(0, 0.75f, 0);
        body.size = new Vector3(0.5f, 1.5f, 0.5f);
        bottle.AddComponent<AddForceForObject>();
        bottle.AddComponent<AddForceFromMouse>();
        CheckEvenForBottle check = bottle.AddComponent<CheckEvenForBottle>();
        check.groundCheck = new Transform[] { Make("GroundCheck", bottle.transform).transform };
        check.groundCheckRadius = new Vector3(0.2f, 0.05f, 0.2f);
        check.whatIsGround = 1 << GroundLayer;
        check.patical = Make("WinEffect", bottle.transform);
        check.patical.SetActive(false);

        // The floor below the course: landing on it is a miss.
        GameObject floor = new GameObject("Floor");
        floor.tag = "Plane";
        floor.transform.position = new Vector3(500, -3, 0.5f);
        BoxCollider floorBox = floor.AddComponent<BoxCollider>();
        floorBox.center = new Vector3(0, -0.5f, 0);
        floorBox.size = new Vector3(5000, 1, 50);

        GameObject ui = MakeCanvas("UI");
        MenuUI(ui.transform, false);
        new GameObject("LoadUI").AddComponent<LoadUIController>().UI = Engine.Prefab(ui);
        new GameObject("ShowRecord").AddComponent<ShowRecord>().tempBottle = Engine.Prefab(new GameObject("RecordBottle"));
        SuggestController suggest = new GameObject("Suggest").AddComponent<SuggestController>();
        suggest.ImageSuggest = Engine.Prefab(new GameObject("Hint", typeof(Image)));
        suggest.PanelFirst = canvas.transform;

        if (mode == ModelID.CityMode)
            Wind(canvas.transform);
        if (mode == ModelID.DroneMode)
            Drone();
    }

    /// <summary>The wind blows along +x from high above the course, so it reaches a flying bottle.</summary>
    static void Wind(Transform canvas)
    {
        WindController wind = new GameObject("Wind").AddComponent<WindController>();
        wind.textWind = MakeText("WindStrength", canvas, 540, 1500);
        wind.windTransformPosition = Make("WindOrigin", null, 0, 100);
        wind.windTransformPosition.transform.rotation = Quaternion.Euler(0, 90, 0);
        wind.windTransformRotation = Make("WindArrow", canvas, 900, 1500);
        wind.GioXuoi = Make("GioXuoi", canvas, 980, 1500);
        wind.GioNguoc = Make("GioNguoc", canvas, 820, 1500);
    }

    /// <summary>A flying platform and the three paths it may take.</summary>
    static void Drone()
    {
        Ground(new GameObject("Drone"), 0.2f).AddComponent<GroundMove>();
        Path("Drone", new Vector3(1.5f, 1, 0.5f), new Vector3(4.5f, 1, 0.5f));
        Path("Drone2", new Vector3(1.5f, 3, 0.5f), new Vector3(4.5f, 3, 0.5f), new Vector3(3, 3.7f, 0.5f));
        Path("Drone3", new Vector3(3, 0.5f, 0.5f), new Vector3(3, 3.5f, 0.5f));
    }

    static void Path(string name, params Vector3[] nodes)
    {
        iTweenPath path = new GameObject("Path " + name).AddComponent<iTweenPath>();
        path.pathName = name;
        path.nodes = new List<Vector3>(nodes);
    }
}
