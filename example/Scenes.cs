/*
 * Builds each scene's objects in code when SceneManager raises sceneLoaded, picking a builder from
 * the scene name, and records every object made in the shared built list so Screen can print them.
 * Register has to run before the first load, since Build only sees loads after it is subscribed.
 * The builders share small helpers that create an object at a world position, add colliders,
 * sounds and scripts, and set the scripts' public fields directly. Screen then walks built in
 * creation order and reports the objects still active.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code when SceneManager loads them, with every field set as the inspector
/// would. Sprites and clips are blank placeholders with a name.
/// </summary>
public static class Scenes
{
    /// <summary>Every object the builders made, in the order made, for the screen line.</summary>
    public static readonly List<GameObject> built = new List<GameObject>();

    public static void Register()
    {
        // Removing first keeps a repeated Register from subscribing Build twice, which would build
        // every object twice per load.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
    }

    private static void Build(Scene scene, LoadSceneMode mode)
    {
        // Each load starts the list afresh, so the screen line only lists the new scene's objects;
        // a scene name matching no case leaves it empty.
        built.Clear();
        if (scene.name == "MainScene")
        {
            BuildMain();
        }
        else if (scene.name == "stageSelect")
        {
            BuildStageSelect();
        }
        else if (scene.name.StartsWith("Stage"))
        {
            // A name such as "Stage3" gives Substring(5) "3" and BuildStage(3); any other text
            // after "Stage" makes int.Parse throw a FormatException.
            BuildStage(int.Parse(scene.name.Substring(5)));
        }
    }

    /// <summary>The screen: each object active in hierarchy, its position, and its sprite or text.</summary>
    public static string Screen()
    {
        // Objects that are destroyed compare equal to null through Object's == operator, so they
        // drop out here along with inactive ones.
        IEnumerable<string> shown = built.Where(g => g != null && g.activeInHierarchy).Select(g =>
        {
            // An Image's sprite name wins over text; an object with neither gets no quoted part.
            string text = g.GetComponent<Image>()?.sprite?.name ?? g.GetComponent<TextMeshProUGUI>()?.text;
            // Positions print with two decimals, e.g. sunny starts as "sunny (-1.00, 0.40)".
            return $"{g.name} ({g.transform.position.x:0.00}, {g.transform.position.y:0.00})" + (text == null ? "" : $" \"{text}\"");
        });
        return SceneManager.GetActiveScene().name + " | " + string.Join(" | ", shown);
    }

    private static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        // A null parent leaves the object at the root.
        gameObject.transform.SetParent(parent?.transform);
        built.Add(gameObject);
        return gameObject;
    }

    private static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>
    /// At 1000 samples a second the sample count is seconds times 1000, so the clip's length comes
    /// back as the seconds given, e.g. 1.2 s gives 1200 samples.
    /// </summary>
    private static AudioClip Clip(string name, float seconds = 0.2f) =>
        AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

    private static Collider2D Box(GameObject gameObject, float width, float height, bool trigger, string tag = null)
    {
        Collider2D box = gameObject.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        // A null tag keeps the object's current tag.
        gameObject.tag = tag ?? gameObject.tag;
        return box;
    }

    private static void Switcher(GameObject gameObject, int destScene)
    {
        SceneSwitcher switcher = gameObject.AddComponent<SceneSwitcher>();
        switcher.destScene = destScene;
        switcher.buttonClickSound = Clip("buttonClick");
    }

    /// <summary>
    /// Three children one unit apart centred on x: i = 1 gives x - 1, i = 3 gives x + 1.
    /// </summary>
    private static void Stars(GameObject parent, float x, float y)
    {
        for (int i = 1; i <= 3; i++)
        {
            Make("activatedStar" + i, x + i - 2, y, parent);
        }
    }

    private static void BuildMain()
    {
        GameObject canvas = Make("StoryCanvas", 0, 0);
        StoryDisplay story = canvas.AddComponent<StoryDisplay>();
        story.storyText = Make("storyText", 0, -3, canvas).AddComponent<Image>();
        story.storyImage = Make("storyImage", 0, 1, canvas).AddComponent<Image>();
        story.storyTexts = new[] { Art("storyText1"), Art("storyText2"), Art("storyText3") };
        story.imageList = new[] { Art("storyImage1"), Art("storyImage2"), Art("storyImage3") };
        // The object named Story gets the canvas, while StartButton switches to scene 1, the
        // number the stage buttons' back button's counterpart leads from.
        Make("Story", -3, -4).AddComponent<storyDisplayControiller>().canvas = canvas;
        Switcher(Make("StartButton", 3, -4), 1);
    }

    private static void BuildStageSelect()
    {
        for (int stage = 1; stage <= 5; stage++)
        {
            // x = stage * 3 - 9 spaces the buttons 3 apart from -6 for stage 1 to 6 for stage 5,
            // each with its stars one unit below.
            GameObject button = Make("Stage" + stage, stage * 3 - 9, 0);
            button.AddComponent<scoreManager>().currentStage = stage;
            Stars(button, stage * 3 - 9, -1);
            // Stage N's button switches to scene N + 1, e.g. Stage1 to 2, since 0 and 1 are taken
            // by the back and start buttons' targets.
            Switcher(button, stage + 1);
        }
        Switcher(Make("BackButton", -8, -4), 0);
    }

    /// <summary>
    /// The collider tags the player with its own name, "sunny" or "moony"; the Animator's "dead"
    /// state runs while the bool "is_Dead" is true and lasts 0.5 s. The script is added last, so
    /// the other components are already on the object when it wakes.
    /// </summary>
    private static T Player<T>(string name, float x) where T : MonoBehaviour, new()
    {
        GameObject player = Make(name, x, 0.4f);
        player.AddComponent<Rigidbody2D>();
        Box(player, 0.8f, 0.8f, false, name);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>().AddState("dead", "is_Dead", 0.5f);
        return player.AddComponent<T>();
    }

    private static GameObject Platform(string name, float x, float y, float width, float height)
    {
        GameObject platform = Make(name, x, y);
        // Putting the object on the Platform layer lets a Raycast masked to that layer hit it.
        platform.layer = LayerMask.NameToLayer("Platform");
        Box(platform, width, height, false);
        return platform;
    }

    /// <summary>A floor button: a trigger with the Animator its script triggers.</summary>
    private static GameObject Button(string name, float x)
    {
        // At y 0.25 with height 0.5 the button spans 0 to 0.5, sitting on the floor's top at 0.
        GameObject button = Make(name, x, 0.25f);
        Box(button, 0.6f, 0.5f, true);
        button.AddComponent<Animator>();
        return button;
    }

    /// <summary>
    /// Every tile is a solid 1.5 by 0.5 slab at height 4.
    /// </summary>
    private static GameObject Tile(string name, float x) => Platform(name, x, 4, 1.5f, 0.5f);

    /// <summary>One layout for every stage; the README gives it.</summary>
    private static void BuildStage(int stage)
    {
        // Centred at x 10 and 50 wide, the floor spans -15 to 35 with its top at y 0, under every
        // object placed from -10 to 31.
        Platform("Floor", 10, -0.5f, 50, 1);

        // At y 0.4 the 0.8 box spans 0 to 0.8, so each player starts resting on the floor.
        player_move sunny = Player<player_move>("sunny", -1);
        sunny.maxSpeed = 5;
        sunny.jumpPower = 7;
        sunny.jumpSound = Clip("sunnyJump");
        sunny.coinCollectSound = Clip("sunnyCoin");
        sunny.underwaterSound = Clip("sunnyUnderwater", 1);
        player_move_2 moony = Player<player_move_2>("moony", 1);
        moony.maxSpeed = 5;
        moony.jumpPower = 7;
        moony.jumpSound = Clip("moonyJump");
        moony.coinCollectSound = Clip("moonyCoin");
        moony.underwaterSound = Clip("moonyUnderwater", 1);

        for (int i = 1; i <= 2; i++)
        {
            // Sunny's coins land at x 5 and 7, moony's at 6 and 8, each a trigger tagged with its
            // owner's coin tag.
            Box(Make("sunnyCoin" + i, 3 + 2 * i, 0.4f), 0.5f, 0.5f, true, "sunnyCoin").gameObject.AddComponent<sunnyCoin>();
            Box(Make("moonyCoin" + i, 4 + 2 * i, 0.4f), 0.5f, 0.5f, true, "moonyCoin").gameObject.AddComponent<moonyCoin>();
        }
        Box(Make("greenWater", -10, 0.25f), 2, 0.5f, true, "greenWater");
        Box(Make("sunnyWater", -6, 0.25f), 2, 0.5f, true, "sunnyWater");
        Box(Make("moonyWater", 28, 0.25f), 2, 0.5f, true, "moonyWater");
        // The wind trigger is 1.5 wide and 4 tall, centred at (31, 2), so it spans y 0 to 4.
        GameObject wind = Make("Wind", 31, 2);
        Box(wind, 1.5f, 4, true);
        wind.AddComponent<WindEffect>();

        Button("DayNightButton", -3).AddComponent<ButtonController>().dayNightChangeSound = Clip("dayNightChange");
        Make("DayBackground", 10, 5).AddComponent<DayBackgroundController>();

        GameObject doorObject = Make("Door", 10, 1);
        Box(doorObject, 2, 2, true);
        doorObject.AddComponent<SpriteRenderer>();
        // The door's "activeDoor" state lasts 1 s while the bool "setActiveDoor" is true; its
        // activeDoorSound is set to 1.2 s.
        doorObject.AddComponent<Animator>().AddState("activeDoor", "setActiveDoor", 1);
        Door door = doorObject.AddComponent<Door>();
        door.doorClosedSprite = Art("doorClosed");
        door.doorOpenedSprite = Art("doorOpened");
        door.openDoorSound = Clip("openDoor");
        door.activeDoorSound = Clip("activeDoor", 1.2f);

        TextMeshProUGUI timerText = Make("Timer", 0, 6).AddComponent<TextMeshProUGUI>();
        // Timer and StageManager are both given this same text component.
        timerText.gameObject.AddComponent<Timer>().timerText = timerText;

        GameObject popUp = Make("popUp", 0, 0);
        popUpManager popUps = popUp.AddComponent<popUpManager>();
        popUps.gameOverPanel = Make("GameOverPanel", 0, 0, popUp);
        popUps.pausePanel = Make("PausePanel", 0, 0, popUp);
        popUps.stageClearPanel = Make("StageClearPanel", 0, 0, popUp);
        // The three stars sit under StageClearPanel, at x -1 to 1 and y 1.
        Stars(popUps.stageClearPanel, 0, 1);

        StageManager manager = Make("StageManager", 0, 0).AddComponent<StageManager>();
        manager.timerText = timerText;
        manager.timeLimit = 60;
        manager.currentStage = stage;
        manager.popUpInstance = popUps;
        // The door is given this manager so it can reach the stage state.
        door.stageManager = manager;

        // Each tile is paired with a floor button at the same x, from 13 to 25 in steps of 2, and
        // the button's script field points at that tile's script.
        leftRightTile leftRight = Tile("leftRightTile", 13).AddComponent<leftRightTile>();
        leftRight.rightTileSound = Clip("rightTile");
        Button("leftRightTileButton", 13).AddComponent<leftRightTileButton>().tileScript = leftRight;
        upDownTile upDown = Tile("upDownTile", 15).AddComponent<upDownTile>();
        upDown.upTileSound = Clip("upTile");
        Button("upDownTileButton", 15).AddComponent<upDownTileButton>().tileScript = upDown;
        openCloseDoor openClose = Tile("openCloseDoor", 17).AddComponent<openCloseDoor>();
        openClose.upTileSound = Clip("openCloseDoor");
        Button("openCloseDoorButton", 17).AddComponent<openCloseDoorButton>().doorScript = openClose;
        stage5RedTile red = Tile("stage5RedTile", 19).AddComponent<stage5RedTile>();
        red.stage5RedTileSound = Clip("stage5RedTile");
        Button("stage5RedButton", 19).AddComponent<stage5RedButton>().tileScript = red;
        Stage5PurpleTile purple = Tile("Stage5PurpleTile", 21).AddComponent<Stage5PurpleTile>();
        purple.purpleTileSound = Clip("purpleTile");
        Button("Stage5PurpleButton", 21).AddComponent<Stage5PurpleButton>().purpleTile = purple;
        Stage5YellowTile yellow = Tile("Stage5YellowTile", 23).AddComponent<Stage5YellowTile>();
        yellow.yellowTileSound = Clip("yellowTile");
        Button("Stage5YellowButton", 23).AddComponent<Stage5YellowButton>().yellowTile = yellow;
        stage5GreenTile green = Tile("stage5GreenTile", 25).AddComponent<stage5GreenTile>();
        green.greenTileSound = Clip("greenTile");
        Button("stage5GreenButton", 25).AddComponent<stage5GreenButton>().greenTile = green;
    }
}
