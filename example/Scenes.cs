// The host's part that the editor would hold: the input settings, and the scenes in build order,
// each built in code with the objects, components and inspector values that the scripts expect.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder starts from an empty scene, since Engine.Load destroys every object before calling
/// it, and each AddComponent runs Awake at once, so objects are built in the order their scripts
/// need.
/// </summary>
public static class Scenes
{
    /// <summary>The one asset that every round scene is handed, so round wins carry between them.</summary>
    public static readonly PlayerRoundAsset roundCheck = new PlayerRoundAsset();
    /// <summary>
    /// Round lengths in seconds, indexed by round minus one: main1 gets 30 and main4 gets 45.
    /// </summary>
    static readonly float[] roundTimes = { 30, 35, 40, 45 };

    /// <summary>
    /// Must run before the first LoadScene: the menu is found by name and the rounds by build
    /// index, with menu at 0 and main1 to main4 at 1 to 4.
    /// </summary>
    public static void Register()
    {
        // Player 1 steers with WASD and player 2 with the arrows; an axis reads +1 for its second
        // key, -1 for its first, and 0 for both or neither.
        Input.DefineAxis("Horizontal1", KeyCode.A, KeyCode.D);
        Input.DefineAxis("Vertical1", KeyCode.S, KeyCode.W);
        Input.DefineAxis("Horizontal2", KeyCode.LeftArrow, KeyCode.RightArrow);
        Input.DefineAxis("Vertical2", KeyCode.DownArrow, KeyCode.UpArrow);
        Input.DefineButton("Fire1", KeyCode.LeftControl);
        Engine.AddScene("menu", Menu);
        for (int round = 1; round <= 4; round++)
        {
            // The copy is needed because all iterations share round: without it every lambda would
            // see 5, the value left after the loop, and Round would index past roundTimes.
            int currRound = round;
            Engine.AddScene("main" + round, () => Round(currRound));
        }
    }

    /// <summary>
    /// An orthographic size of 6 gives a view 12 units high and, at 4:3, 16 wide about the origin,
    /// which Screen draws as 12 rows by 32 columns.
    /// </summary>
    static void MainCamera()
    {
        var cam = new GameObject("Main Camera").AddComponent<Camera>();
        cam.orthographicSize = 6;
        cam.aspect = 4f / 3;
    }

    static void Menu()
    {
        MainCamera();
        new GameObject("Menu", typeof(MenuController), typeof(AudioSource)).GetComponent<AudioSource>().clip = new AudioClip("menu");
    }

    /// <summary>
    /// Listing RectTransform makes it the object's transform; the scripts are added after Text, so
    /// their Awake can already find it.
    /// </summary>
    static Text Label(string name, params System.Type[] scripts)
    {
        var label = new GameObject(name, typeof(RectTransform), typeof(Text));
        foreach (var script in scripts) label.AddComponent(script);
        return label.GetComponent<Text>();
    }

    /// <summary>
    /// Made at the origin with unit scale; the tests expect them later at ±8.5 across and ±6.5
    /// down, one unit thick, just outside the 16 by 12 view.
    /// </summary>
    static Transform Border(string name) => new GameObject(name) { tag = "AntiVirusBorder" }.transform;

    /// <summary>
    /// Gravity scale 0 keeps the body from falling, as Rigidbody2D adds 9.81 times it downward each
    /// step; sorting order 1 draws players over hexes and under the antivirus, since Screen draws
    /// in rising order and later sprites overwrite earlier ones. The axis names built from playerNo
    /// must match those defined in Register.
    /// </summary>
    static GameObject Player(int playerNo, float x, string look, Sprite hex)
    {
        var player = new GameObject("Player" + playerNo, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(AudioSource)) { tag = "Player" };
        player.transform.position = new Vector3(x, 0.5f, 0);
        player.GetComponent<SpriteRenderer>().sprite = new Sprite(look);
        player.GetComponent<SpriteRenderer>().sortingOrder = 1;
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        player.GetComponent<CircleCollider2D>().radius = 0.3f;
        player.GetComponent<AudioSource>().clip = new AudioClip("claim" + playerNo);
        var move = player.AddComponent<PlayerMoveVariant>();
        move.playerNo = playerNo;
        move.horAxis = "Horizontal" + playerNo;
        move.verAxis = "Vertical" + playerNo;
        move.speed = 3;
        move.jumpCooldown = 1;
        var ability = player.AddComponent<TransmissionAbility>();
        ability.playerNo = playerNo;
        ability.playerHex = hex;
        return player;
    }

    /// <summary>
    /// Only called with 1 to 4, from Register; the round number picks its start time from
    /// roundTimes.
    /// </summary>
    static void Round(int round)
    {
        MainCamera();
        var blankHex = new Sprite(". hex");

        // Prefab takes the template out of the scene, so it gets no Start, Update, triggers or
        // drawing; the flip trigger sends Swap to the hex's behaviours, as an animation event
        // would.
        var hex = Engine.Prefab(new GameObject("Hex", typeof(SpriteRenderer), typeof(HexScript), typeof(HexAnimationControl), typeof(CircleCollider2D), typeof(Animator)) { tag = "Hex" });
        hex.GetComponent<SpriteRenderer>().sprite = blankHex;
        hex.GetComponent<CircleCollider2D>().radius = 0.45f;
        hex.GetComponent<Animator>().events["flip"] = "Swap";

        // Sorting order 2 puts the antivirus on top; its TransmissionAbility hex is the blank one,
        // the sprite the tests expect a reset hex to show.
        var antiVirus = Engine.Prefab(new GameObject("AntiVirus", typeof(SpriteRenderer), typeof(AntiVirus), typeof(TransmissionAbility), typeof(CircleCollider2D), typeof(AudioSource)) { tag = "AntiVirus" });
        antiVirus.GetComponent<SpriteRenderer>().sprite = new Sprite("V antivirus");
        antiVirus.GetComponent<SpriteRenderer>().sortingOrder = 2;
        antiVirus.GetComponent<TransmissionAbility>().playerHex = blankHex;
        antiVirus.GetComponent<AudioSource>().clip = new AudioClip("reset");

        var canvas = new GameObject("UICanvas", typeof(Animator), typeof(WinnerRevealText));
        Label("RoundText", typeof(GetRoundNoFromPRA));
        var scoreText = Label("ScoreText", typeof(GetScoreFromGameController));
        var timerText = Label("TimerText");
        // PowerUpUI is handed the Image on its own object; Screen draws the bar's fill as that
        // object's x scale times ten.
        var bar = new GameObject("PowerUpBar", typeof(RectTransform), typeof(Image), typeof(PowerUpUI));
        bar.GetComponent<PowerUpUI>().progressBar = bar.GetComponent<Image>();
        bar.GetComponent<PowerUpUI>().currentPercentage = 0;

        // The clip is named antivirus, matching the GameSystems sound line that the tests count.
        var systems = new GameObject("GameSystems", typeof(AudioSource));
        systems.GetComponent<AudioSource>().clip = new AudioClip("antivirus");
        // Fields set after AddComponent are in place for Start but not for Awake, which runs
        // inside AddComponent.
        var game = systems.AddComponent<GameController>();
        game.currRound = round;
        game.roundCheck = roundCheck;
        game.player1 = Player(1, -6.5f, "A player 1", new Sprite("1 hex"));
        game.player2 = Player(2, 6.5f, "B player 2", new Sprite("2 hex"));
        game.hex_GO = hex;
        // Hexes start from (-4.75, -4.5), one unit apart both ways, with 0.5 as the alternate
        // rows' spacing from the left.
        game.hexStartPos = new GameObject("HexStart").transform;
        game.hexStartPos.position = new Vector3(-4.75f, -4.5f, 0);
        game.spacebtwnX = game.spacebtwnY = 1;
        game.altRowSpacingFromLeft = 0.5f;
        game.UICanvas = canvas;

        var timer = systems.AddComponent<TimerSystem>();
        timer.TimerText = timerText;
        timer.timeRound1 = roundTimes[0];
        timer.timeRound2 = roundTimes[1];
        timer.timeRound3 = roundTimes[2];
        timer.timeRound4 = roundTimes[3];
        // For round 2 this is roundTimes[1], 35 seconds.
        timer.startTime = roundTimes[round - 1];

        var score = systems.AddComponent<ScoreSystem>();
        score.scoreText = scoreText;
        // ScoreSystem and GameController share the one roundCheck asset.
        score.roundCheck = roundCheck;

        var powerUp = systems.AddComponent<PowerUpSystem>();
        // A bar size of 10: the tests fill it with ten increments.
        powerUp.powerUpBarSize = 10;
        powerUp.powerUpUI = bar;

        var antiVirusController = systems.AddComponent<AntiVirusController>();
        antiVirusController.antiVirusPrefab = antiVirus.transform;
        // Borders are made left, right, top, bottom, the order in which the tests read them back.
        antiVirusController.borderLeft = Border("BorderLeft");
        antiVirusController.borderRight = Border("BorderRight");
        antiVirusController.borderTop = Border("BorderTop");
        antiVirusController.borderBottom = Border("BorderBottom");
    }
}
