/*
 * Creates every object of one stage and fills the scripts' serialized fields through Engine.Fill,
 * so that the result behaves as a loaded scene once Engine.Load runs Awake and Start. The
 * constructor starts a fresh scene first. Its public fields give tests and the example direct
 * handles on the objects the scripts change. Add returns the filled component so that it can be
 * kept, as buttons is.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a stage's objects as its scene would hold them, in the order the engine steps them: the
/// start points, the shadows (each shows the earlier attempt at the step the player records), the
/// player, the overlay, the HUD and the goal. Sprites are blank placeholders. Engine.Load starts the scene.
/// </summary>
public class StageScene
{
    public readonly ButtonSystem buttons;
    public readonly GameObject replay, retry, goal, goalNext, gameStart;
    public readonly GameObject[] shadows = new GameObject[3];
    public readonly GameObject[] shadowAppearances = new GameObject[3];
    public readonly GameObject player, appearance, marker;
    public readonly Transform[] starts = new Transform[4];
    public readonly GameObject figure, bulb, timer, grayTimer;
    public readonly GameObject[] bites;
    public readonly GameObject goalTrigger;

    /// <summary>
    /// highestTime reaches PlayerPosition as highestTimeTemp, and roopNumberHighest reaches
    /// ButtonSystem and also sizes the HUD's bites.
    /// </summary>
    public StageScene(int stageNumber, int highestTime, int roopNumberHighest)
    {
        Engine.NewScene(stageNumber.ToString());
        for (int i = 0; i < 4; i++)
        {
            starts[i] = Make("start" + (i + 1)).transform;
            // The start points sit 2 apart on x at height 1: start1 is at (0,1,0) and start4 at
            // (6,1,0).
            starts[i].position = new Vector3(2 * i, 1, 0);
        }
        ReplayMove replayMove = Make("Shadows").AddComponent<ReplayMove>();
        for (int i = 0; i < 3; i++)
        {
            shadows[i] = Make("shadow" + i);
            shadowAppearances[i] = Make("shadow" + i + "Appearance");
            // Setting parent keeps the world position, so the appearance then moves with its
            // shadow.
            shadowAppearances[i].transform.parent = shadows[i].transform;
            shadows[i].AddComponent<Animator>();
            Add<ReplayAnimation>(shadows[i], ("whatShadowisThis", i));
            // Fill finds fields by exact name, so the lowercase "appearance" in the second name
            // has to match ReplayMove's field.
            Engine.Fill(replayMove, ("shadow" + i, shadows[i]), ("shadow" + i + "appearance", shadowAppearances[i]));
        }

        player = Make("Player", "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        appearance = Make("PlayerAppearance");
        appearance.transform.parent = player.transform;
        appearance.AddComponent<Animator>();
        appearance.AddComponent<PlayerAnimation>();
        Add<PlayerMove>(player, ("player", player), ("playerAppearance", appearance));
        // marker is assigned inside the argument list, so the public field and PlayerPosition hold
        // the same object whose position tests read.
        Add<PlayerPosition>(player, ("stageNumber", stageNumber), ("highestTimeTemp", highestTime),
            ("timeSlider", Make("TimeSlider").AddComponent<Slider>()), ("playerPositionObj", marker = Make("PlayerMarker")));

        // The four start points go in order, and each overlay button is kept in a public field as
        // it is made. Four sprites go to teachButtonSprite and two to gameStartSprite.
        buttons = Add<ButtonSystem>(Make("Canvas"), ("start1Temp", starts[0]), ("start2Temp", starts[1]),
            ("start3Temp", starts[2]), ("start4Temp", starts[3]), ("player", player),
            ("replay", replay = Button("Replay")), ("retry", retry = Button("Retry")), ("goal", goal = Button("Goal")),
            ("goalNext", goalNext = Button("Next")), ("gameStart", gameStart = Button("GameStart")),
            ("teachButtonSprite", Sprites(4)), ("gameStartSprite", Sprites(2)), ("roopNumberHighestTemp", roopNumberHighest));

        (figure = Make("StudyingBite")).AddComponent<Animator>();
        (bulb = Make("LightBulb")).AddComponent<Animator>();
        (grayTimer = Make("GrayTimer")).AddComponent<Image>();
        // There is one bite more than roopNumberHighest: 3 replays give Bite0 to Bite3, and all of
        // them start hidden.
        bites = new GameObject[roopNumberHighest + 1];
        for (int i = 0; i < bites.Length; i++)
        {
            (bites[i] = Make("Bite" + i)).SetActive(false);
        }
        Add<StudyingShadow>(Make("Hud"), ("StudyingBite", figure), ("LightBulb", bulb), ("Timer", timer = Make("Timer")),
            ("GrayTimer", grayTimer), ("Bites", bites));

        (goalTrigger = Make("GoalDoor", "Goal")).AddComponent<Collider>();
    }

    /// <summary>A new object of the current scene, with that name and tag.</summary>
    public static GameObject Make(string name, string tag = "Untagged") => new GameObject { name = name, tag = tag };

    /// <summary>Adds the component to the object with its scene fields filled.</summary>
    public static T Add<T>(GameObject target, params (string field, object value)[] fields) where T : Component, new() =>
        Engine.Fill(target.AddComponent<T>(), fields);

    /// <summary>
    /// A button carries an Image, whose sprite tests read to see which panel is shown.
    /// </summary>
    static GameObject Button(string name)
    {
        GameObject button = Make(name);
        button.AddComponent<Image>();
        return button;
    }

    /// <summary>
    /// Each entry is a separate Sprite, so Assert.Same can tell which index was put on an Image.
    /// </summary>
    static Sprite[] Sprites(int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite();
        }
        return sprites;
    }
}
