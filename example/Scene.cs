/*
 * Builds, in code, every object and inspector value the game's components expect from the scene:
 * the GameMaker and AppManager root, spawn points, ball and car templates, tagged goal and wall
 * colliders, the UI tree and the audio manager. Build returns the Scene holding the pieces the
 * host drives, and Screen reads back which panels are open.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The host's part: builds what the game's scene holds, with the inspector's values, in place of
/// the engine loading it.
/// </summary>
public class Scene
{
    public GameMaker gm;
    public UIMgr ui;
    public AudioMgr audio;
    public LeftJoystick joystick;
    public Collider blueGoal, redGoal, wall, pingWall;
    public GameObject[] weathers;

    /// <summary>
    /// The parent is set before the active flag, and the component is added last. With active
    /// false, the part stays hidden even under an active parent; a null parent leaves it at the
    /// root.
    /// </summary>
    public static T Part<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    static Transform Point(string name, float x, float z)
    {
        Transform t = new GameObject(name).transform;
        // All points sit at height 0.5; x runs along the field between the goals at ±25, and z
        // runs across it.
        t.position = new Vector3(x, 0.5f, z);
        return t;
    }

    static Collider Tagged(string name, string tag, float x)
    {
        // Colliders lie on the field's x axis, each tagged; Program hands the goal ones to the
        // ball as OnTriggerEnter arguments.
        Collider c = Part<Collider>(name);
        c.gameObject.tag = tag;
        c.transform.position = new Vector3(x, 0.5f, 0);
        return c;
    }

    public static Scene Build()
    {
        Engine.Reset();
        var s = new Scene();
        var root = new GameObject("GameMaker");
        GameMaker gm = s.gm = root.AddComponent<GameMaker>();
        root.AddComponent<AppManager>();
        // Six seats: players, playerPoss and UserNicks are all six long, and AppManager makes
        // MaxPlayer - 1 = 5 AI infos.
        gm.MaxPlayer = 6;
        gm.teamColor = new[] { Color.red, Color.blue };
        gm.players = new PlayerCtrl[6];
        // The joystick starts hidden; Program reads its active flag after time over.
        s.joystick = Part<LeftJoystick>("Joystick", null, false);
        gm.joyStick = s.joystick.gameObject;
        gm.ballTransform = Point("BallSpawn", 0, 0);
        gm.playerPoss = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            // Seats 0-2 are at x = -8 and seats 3-5 at x = 8, with z = (i % 3 - 1) * 6 giving -6,
            // 0, 6; for example, seat 4 spawns at (8, 0.5, 0).
            gm.playerPoss[i] = Point("Spawn" + i, i < 3 ? -8 : 8, (i % 3 - 1) * 6);
        }
        // Index 0 is red at x = -24 and index 1 is blue at 24, each one unit inside its goal post
        // and goal collider at ±25.
        gm.goalPoss = new[] { Point("RedGoalPoint", -24, 0), Point("BlueGoalPoint", 24, 0) };
        gm.redGoalPost = Point("RedGoalPost", -25, 0);
        gm.blueGoalPost = Point("BlueGoalPost", 25, 0);
        gm.popS = new[] { new GameObject("Firework0"), new GameObject("Firework1") };
        foreach (GameObject pop in gm.popS)
        {
            pop.SetActive(false);
        }

        GameObject ball = Engine.MakePrefab(new GameObject("Ball"));
        ball.tag = "Ball";
        // Program reads this Rigidbody's velocity and passes this Collider in its touch messages,
        // so both must be on the ball.
        ball.AddComponent<Rigidbody>().drag = 1f;
        ball.AddComponent<Collider>();
        ball.AddComponent<BallView>();
        gm.initBall = ball;

        GameObject car = Engine.MakePrefab(new GameObject("Car"));
        car.tag = "Car";
        car.AddComponent<Collider>();
        PlayerCtrl ctrl = car.AddComponent<PlayerCtrl>();
        ctrl.mRigidBody = car.AddComponent<Rigidbody>();
        ctrl.mRigidBody.drag = 2f;
        ctrl.headRenderer = Part<MeshRenderer>("Head", car.transform);
        ctrl.ItsMe = new GameObject("ItsMe");
        ctrl.ItsMe.transform.parent = car.transform;
        ctrl.ItsMe.SetActive(false);
        gm.ply = car;

        s.blueGoal = Tagged("BlueGoal", "BGoal", 25);
        s.redGoal = Tagged("RedGoal", "RGoal", -25);
        s.wall = Tagged("Wall", "Wall", 0);
        s.pingWall = Tagged("PingWall", "PingWall", 0);

        UIMgr ui = s.ui = Part<UIMgr>("UI");
        Transform uiT = ui.transform;
        // Nicks, scores and timer sit under gameUIObjects, so one flag shows or hides them
        // together, and Screen reports them as one.
        ScoreUI score = ui.scoreUI = Part<ScoreUI>("ScoreUI", uiT);
        score.gameUIObjects = new GameObject("GameUI");
        score.gameUIObjects.transform.parent = score.transform;
        Transform gameUI = score.gameUIObjects.transform;
        score.UserNicks = new Text[6];
        for (int i = 0; i < 6; i++)
        {
            score.UserNicks[i] = Part<Text>("Nick" + i, gameUI);
        }
        score.RedTeamScore = Part<TextMeshProUGUI>("RedScore", gameUI);
        score.BlueTeamScore = Part<TextMeshProUGUI>("BlueScore", gameUI);
        score.TimerText = Part<TextMeshProUGUI>("Timer", gameUI);
        score.timeOverOb = new GameObject("TimeOver");
        score.GoalObject = new GameObject("GoalPopup");
        // The goal popup starts hidden; Program prints its flag right after a goal and again two
        // seconds later.
        score.GoalObject.SetActive(false);

        ui.popUI = Part<PopupUI>("Popups", uiT);
        ResultPopupUI result = ui.popUI.resultPopup = Part<ResultPopupUI>("ResultPopup", ui.popUI.transform);
        result.redNicks = Part<Text>("RedNicks", result.transform);
        result.blueNicks = Part<Text>("BlueNicks", result.transform);
        result.redTotal = Part<TextMeshProUGUI>("RedTotal", result.transform);
        result.blueTotal = Part<TextMeshProUGUI>("BlueTotal", result.transform);
        JoinPopUI join = ui.popUI.joinPop = Part<JoinPopUI>("JoinPopup", ui.popUI.transform, false);
        join.statusText = Part<Text>("Status", join.transform);
        join.countText = Part<Text>("Count", join.transform);
        join.countDownText = Part<Text>("CountDown", join.transform);

        ui.mainUI = Part<MainUI>("Main", uiT);
        ui.camCtrl = Part<CameraCtrl>("GameCamera");
        ui.nickCtrlUI = Part<CreateNickUI>("CreateNick", uiT);
        ui.goldUI = Part<RefreshGoldComponent>("Gold", uiT);
        ui.goldUI.goldText = Part<Text>("GoldText", ui.goldUI.transform);
        ui.gachaUI = Part<GachaUI>("Gacha", uiT);
        ui.gachaUI.goldText = Part<Text>("GachaGold", ui.gachaUI.transform);
        // The same array goes to UIMgr and to Screen: index 0 is rain and index 1 is snow.
        s.weathers = ui.Weathers = new[] { new GameObject("Rain"), new GameObject("Snow") };

        s.audio = Part<AudioMgr>("Audio");
        s.audio.gameObject.AddComponent<AudioSource>();
        // Clip order follows AudioMgr.SndIdx, which Play uses as the index. The AudioSource goes
        // on this same object because Play finds it with GetComponent.
        s.audio.clips = new[] { new AudioClip { name = "StartGame" }, new AudioClip { name = "Cheer" } };
        Part<DgMgr>("Dg");
        Part<IAPMgr>("IAP");
        Part<Inhouse>("Inhouse").ad = Part<Image>("Ad");
        return s;
    }

    static string Open(GameObject panel)
    {
        // This uses activeInHierarchy, so a panel under a hidden parent reads closed; the camera
        // and gold use activeSelf.
        return panel.activeInHierarchy ? "open" : "closed";
    }

    /// <summary>
    /// What the screen shows now, a line a part.
    /// </summary>
    public string Screen()
    {
        ScoreUI score = ui.scoreUI;
        // If both weathers are active, rain is reported; if neither is, clear.
        string text = "main " + Open(ui.mainUI.gameObject) + ", game UI " + Open(score.gameUIObjects)
            + ", result " + Open(ui.popUI.resultPopup.gameObject) + ", nick panel " + Open(ui.nickCtrlUI.gameObject)
            + ", game camera " + (ui.camCtrl.gameObject.activeSelf ? "on" : "off") + "\n"
            + "gold " + (ui.goldUI.gameObject.activeSelf ? ui.goldUI.goldText.text : "hidden")
            + ", weather " + (weathers[0].activeSelf ? "rain" : weathers[1].activeSelf ? "snow" : "clear");
        return text;
    }
}
