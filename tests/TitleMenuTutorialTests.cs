/*
 * Tests for the title screen, the floor and stage menus and the tutorial, each building a small
 * scene in code with StageScene helpers, loading it through Engine, then driving it by key
 * presses, frame steps and direct trigger messages. Most tests check the resulting state: the
 * active scene name, which objects are active, animator flags and transforms. Some set static
 * StageCounter fields, which persist between tests. Time.timeScale is also global, so the test
 * that sets it to 0 restores it to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The title, the menu and the tutorial.</summary>
public class TitleMenuTutorialTests
{
    /// <summary>
    /// Name of the active scene, read after each step or call to see whether a load has happened
    /// yet.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Makes a named object and attaches a fresh T. It returns the GameObject rather than the
    /// component, so it can fill fields that take objects, and tests read the component back with
    /// GetComponent.
    /// </summary>
    static GameObject With<T>(string name) where T : Component, new()
    {
        GameObject made = StageScene.Make(name);
        made.AddComponent<T>();
        return made;
    }

    /// <summary>A title scene whose player presses the key inside the door.</summary>
    static Collider OpenDoor(KeyCode key)
    {
        // Press comes before the trigger message, so the door's stay handler runs with the key
        // already down. The player gets the "Player" tag, and VisibleGoal carries the Animator
        // whose flag the door sets.
        Engine.NewScene("Title");
        Collider player = StageScene.Make("Player", "Player").AddComponent<Collider>();
        GameObject door = StageScene.Make("Door");
        StageScene.Add<StartDoorAnimation>(door, ("player", player.gameObject), ("visibleGoal", With<Animator>("VisibleGoal")));
        Engine.Load();
        Engine.Press(key);
        door.SendMessage("OnTriggerStay", player);
        // Returned so callers can check that the door hid the player.
        return player;
    }

    [Fact]
    public void StartButtonLoadsTheTutorialAfterOneAndAHalfSeconds()
    {
        Engine.NewScene("Title");
        GameObject getInto = With<Animator>("GetInto");
        TitleButton button = StageScene.Add<TitleButton>(With<AudioSource>("StartButton"), ("getInto", getInto));
        Engine.Load();

        // StartGame sets the animator flag and starts the sound at once, but the load itself is
        // delayed.
        button.StartGame();
        Assert.True(getInto.GetComponent<Animator>().GetBool("StartTrigger"));
        Assert.True(button.GetComponent<AudioSource>().isPlaying);
        // After 74 steps the title is still active, and the 75th step loads the tutorial, scene
        // "0".
        Engine.Step(74);
        Assert.Equal("Title", Scene);
        Engine.Step();
        Assert.Equal("0", Scene);
    }

    [Fact]
    public void TitleDoorHidesThePlayerAndLoadsTheMenu()
    {
        Collider player = OpenDoor(KeyCode.UpArrow);
        Assert.False(player.gameObject.activeSelf);
        Assert.True(GameObject.Find("VisibleGoal").GetComponent<Animator>().GetBool("openingTrigger"));
        // A hundred steps carry the delay to the menu load.
        Engine.Step(100);
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void DoorLoadWaitsForItsScaledTime()
    {
        OpenDoor(KeyCode.W);
        // With timeScale at 0, 200 steps add no time, so the scene stays on the title.
        Time.timeScale = 0;
        Engine.Step(200);
        Assert.Equal("Title", Scene);
        // Scale restored before counting; 99 steps still fall short and the 100th loads the menu,
        // matching the unpaused case above.
        Time.timeScale = 1;
        Engine.Step(99);
        Assert.Equal("Title", Scene);
        Engine.Step();
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void TitleHintsFollowTheKeysAndTheDoor()
    {
        Engine.NewScene("Title");
        GameObject up = StageScene.Make("UpHint"), sides = StageScene.Make("SideHint");
        Collider door = StageScene.Make("Door").AddComponent<Collider>(), wall = StageScene.Make("Wall").AddComponent<Collider>();
        GameObject player = StageScene.Make("Player");
        StageScene.Add<StartUpArrow>(player, ("upAllow", up), ("RLAllow", sides), ("Door", door.gameObject));
        Engine.Load();
        // At load the side hint shows and the up hint is hidden; an idle step changes nothing, and
        // a left press hides the side hint.
        Assert.True(sides.activeSelf);
        Assert.False(up.activeSelf);

        Engine.Step();
        Assert.True(sides.activeSelf);
        Engine.Press(KeyCode.LeftArrow);
        Engine.Step();
        Assert.False(sides.activeSelf);

        // Touching the wall leaves the up hint off. Only contact with the door shows it, and
        // leaving the wall meanwhile does not clear it; leaving the door hides it again.
        player.SendMessage("OnTriggerEnter", wall);
        Assert.False(up.activeSelf);
        player.SendMessage("OnTriggerEnter", door);
        player.SendMessage("OnTriggerExit", wall);
        Assert.True(up.activeSelf);
        player.SendMessage("OnTriggerExit", door);
        Assert.False(up.activeSelf);
    }

    [Fact]
    public void TitleShadowTrailsThePlayer99StepsLate()
    {
        Engine.NewScene("Title");
        GameObject player = StageScene.Make("Player"), start = StageScene.Make("Start");
        // The shadow starts at (-5,0,0) while the player begins at the origin moving +1 on x.
        start.transform.position = new Vector3(-5, 0, 0);
        Rigidbody body = player.AddComponent<Rigidbody>();
        body.velocity = new Vector3(1, 0, 0);
        GameObject shadow = StageScene.Make("Shadow"), look = With<Animator>("ShadowLook");
        StageScene.Add<StartShadowMove>(shadow, ("player", player), ("shadowAnim", look), ("start", start));
        Engine.Load();

        // For 99 steps the shadow waits at the start point. On step 100 it takes the player's
        // position from 99 steps earlier, the origin, faces 180° about y, and its moving flag is
        // set.
        Engine.Step(99);
        Assert.Equal(start.transform.position, shadow.transform.position);
        Engine.Step();
        Assert.Equal(Vector3.zero, shadow.transform.position);
        Assert.Equal(Quaternion.Euler(0, 180, 0), look.transform.rotation);
        Assert.True(look.GetComponent<Animator>().GetBool("isMovingShadow0"));

        body.velocity = Vector3.zero;
        // Once the player stops, 100 more steps bring the shadow onto the player's rest position
        // and clear the moving flag.
        Engine.Step(100);
        Assert.Equal(player.transform.position, shadow.transform.position);
        Assert.False(look.GetComponent<Animator>().GetBool("isMovingShadow0"));
    }

    [Fact]
    public void FloorMenuStepsBetweenFloorsWithinRangeAndEasesTheCamera()
    {
        Engine.NewScene("Menu");
        // Floors "0F", "1F" and "2F" at y 0, 10 and 20; worldNumberTotal 3 caps the menu at floor
        // 2.
        for (int floor = 0; floor < 3; floor++)
        {
            StageScene.Make(floor + "F").transform.position = new Vector3(0, 10 * floor, 0);
        }
        GameObject camera = StageScene.Make("Camera"), upHint = StageScene.Make("UpHint"), downHint = StageScene.Make("DownHint");
        camera.transform.position = new Vector3(1, 0, -10);
        StageScene.Add<MenuCamera>(StageScene.Make("Menu"), ("worldNumberTotal", 3), ("camera", camera),
            ("UpAllow", upHint), ("DownAllow", downHint), ("smoothTime", 0.1f));
        Engine.Load();

        // Down on floor 0 is ignored: the camera stays at (1,0,-10), the down hint is off and the
        // up hint is on.
        Engine.Press(KeyCode.DownArrow);
        Engine.Step();
        Assert.Equal(new Vector3(1, 0, -10), camera.transform.position);
        Assert.False(downHint.activeSelf);
        Assert.True(upHint.activeSelf);

        Engine.Press(KeyCode.UpArrow);
        Engine.Step();
        // One step after pressing up, the camera is partway between y 0 and 10, so it eases rather
        // than jumps.
        Assert.InRange(camera.transform.position.y, 0.1f, 9.9f);
        Engine.Step(50);
        // 51 steps in all bring y to 10 within two decimals, and the down hint appears.
        Assert.Equal(10, camera.transform.position.y, 2);
        Assert.True(downHint.activeSelf);

        // Three more up presses from floor 1 stop at floor 2. The camera settles at y 20, keeps x
        // 1 and z -10, and the up hint goes off.
        for (int press = 0; press < 3; press++)
        {
            Engine.Press(KeyCode.UpArrow);
            Engine.Step();
        }
        Engine.Step(50);
        Assert.Equal(1, camera.transform.position.x);
        Assert.Equal(20, camera.transform.position.y, 2);
        Assert.Equal(-10, camera.transform.position.z);
        Assert.False(upHint.activeSelf);
    }

    [Fact]
    public void FloorBackgroundShowsOnceItsFloorIsReached()
    {
        Engine.NewScene("Menu");
        // Highest world reached is 1, so floor 1 shows its background while floor 2 shows its
        // placeholder.
        StageCounter.worldNumberHighest = 1;
        GameObject[] backgrounds = new GameObject[3], placeholders = new GameObject[3];
        for (int floor = 1; floor <= 2; floor++)
        {
            backgrounds[floor] = StageScene.Make("Background" + floor);
            StageScene.Add<MenuBackGround>(backgrounds[floor], ("thisBGNumber", floor), ("nullBackGround", placeholders[floor] = StageScene.Make("Null" + floor)));
        }
        Engine.Load();
        Assert.True(backgrounds[1].activeSelf && placeholders[2].activeSelf);
        Assert.False(placeholders[1].activeSelf || backgrounds[2].activeSelf);
    }

    [Fact]
    public void StageSelectShowsUnlockedStagesAndLoadsTheChosenScene()
    {
        Engine.NewScene("Menu");
        // Of twelve stages only the first three are unlocked. Buttons are found by the names "1"
        // to "12", and exactly buttons 1–3 end up active.
        StageCounter.stageNumberAll = 12;
        StageCounter.stageNumberHighest = 3;
        GameObject[] buttons = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            buttons[i] = StageScene.Make((i + 1).ToString());
        }
        StageSelect select = StageScene.Add<StageSelect>(StageScene.Make("StageSelect"));
        Engine.Load();
        for (int i = 0; i < 12; i++)
        {
            Assert.Equal(i < 3, buttons[i].activeSelf);
        }
        for (int stage = 1; stage <= 12; stage++)
        {
            // StartStage1 to StartStage12 are called by reflection; each loads the scene named by
            // its number.
            typeof(StageSelect).GetMethod("StartStage" + stage).Invoke(select, null);
            Assert.Equal(stage.ToString(), Scene);
        }
        // The tutorial is scene "0", and Title and Menu load the scenes of those names.
        select.StartTutorial();
        Assert.Equal("0", Scene);
        select.Title();
        Assert.Equal("Title", Scene);
        select.Menu();
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void TutorialDoorsLeadOnAndTheLastLoadsTheNextScene()
    {
        GameObject first = null, last = null;
        // Stage 0 is played with two doors added: the first leads to the last, placed at (10,0,0).
        StageScene scene = StageTests.Play(stage: 0, furnish: s =>
        {
            (last = With<AudioSource>("LastDoor")).transform.position = new Vector3(10, 0, 0);
            StageScene.Add<TutorialSceneDoor>(last, ("player", s.player));
            StageScene.Add<TutorialDoor>(first = With<AudioSource>("FirstDoor"), ("player", s.player), ("nextDoor", last));
        });
        Collider player = scene.player.GetComponent<Collider>();

        // Up inside the first door moves the player to the next door's position and plays its
        // sound.
        Engine.Press(KeyCode.UpArrow);
        first.SendMessage("OnTriggerStay", player);
        Assert.Equal(new Vector3(10, 0, 0), scene.player.transform.position);
        Assert.True(first.GetComponent<AudioSource>().isPlaying);
        // A step between the two presses, then W inside the last door loads scene "0.1".
        Engine.Step();
        Engine.Press(KeyCode.W);
        last.SendMessage("OnTriggerStay", player);
        Assert.Equal("0.1", Scene);
        Assert.True(last.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TutorialHintAndCamerasFollowThePlayer()
    {
        Engine.NewScene("0");
        GameObject hint = StageScene.Make("Hint"), speaker = With<Animator>("Speaker");
        GameObject security = StageScene.Make("SecurityCamera"), main = StageScene.Make("MainCamera");
        GameObject speaking = StageScene.Make("SpeakingZone"), turnLeft = StageScene.Make("TurnLeft"), turnRight = StageScene.Make("TurnRight");
        GameObject follow = StageScene.Make("FollowZone");
        follow.transform.position = new Vector3(30, 1, 0);
        StageScene.Add<SpeakingCamera>(speaking, ("teachingObj", hint), ("speakingCamera", speaker));
        StageScene.Add<CameraLeftRight>(turnLeft, ("securityCamera", security), ("isCameraRight", true));
        StageScene.Add<CameraLeftRight>(turnRight, ("securityCamera", security), ("isCameraRight", false));
        StageScene.Add<FollowCamera>(follow, ("mainCamera", main));
        Engine.Load();
        // The tagged player is made after Load, then fed to each zone by trigger messages.
        Collider player = StageScene.Make("Player", "Player").AddComponent<Collider>();

        Assert.False(hint.activeSelf);
        // Staying in the speaking zone shows the hint and sets the speaker's flag; exiting clears
        // both.
        speaking.SendMessage("OnTriggerStay", player);
        Assert.True(hint.activeSelf && speaker.GetComponent<Animator>().GetBool("isPlayerThere"));
        speaking.SendMessage("OnTriggerExit", player);
        Assert.False(hint.activeSelf || speaker.GetComponent<Animator>().GetBool("isPlayerThere"));

        turnLeft.SendMessage("OnTriggerEnter", player);
        // The left zone, with isCameraRight true, sets the security camera's x scale to -0.35, and
        // the right zone sets +0.35.
        Assert.Equal(new Vector3(-0.35f, 0.35f, 1), security.transform.localScale);
        turnRight.SendMessage("OnTriggerEnter", player);
        Assert.Equal(new Vector3(0.35f, 0.35f, 1), security.transform.localScale);
        follow.SendMessage("OnTriggerEnter", player);
        // Entering the follow zone at (30,1,0) puts the main camera at (32,4,-20), an offset of
        // (2,3,-20) from the zone.
        Assert.Equal(new Vector3(32, 4, -20), main.transform.position);
    }
}
