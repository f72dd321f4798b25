/*
 * Plays whole stages built by StageScene and checks the scripts' shared statics and the objects
 * they show. Play fixes the stage total at 12, builds the stage, lets a test add objects before
 * Load and clicks GameStart. Goal presses UpArrow and hands the goal contact to the player for one
 * step. Statics carry from one test to the next, so tests set the ones they depend on first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>A stage as example/StageScene builds it, played through the real scripts.</summary>
public class StageTests
{
    /// <summary>Builds a stage of the twelve, with what furnish adds, loads it and clicks GameStart.</summary>
    internal static StageScene Play(int stage = 1, int highestTime = 10, int roopNumberHighest = 3,
        System.Action<StageScene> furnish = null)
    {
        // The stage total is set before the stage is built, so it is 12 whatever an earlier test
        // left.
        StageCounter.stageNumberAll = 12;
        StageScene scene = new StageScene(stage, highestTime, roopNumberHighest);
        // furnish runs once the stage's objects exist but before Load, so its components get Awake
        // and Start with the rest.
        furnish?.Invoke(scene);
        Engine.Load();
        scene.buttons.GameStart();
        return scene;
    }

    static void Goal(StageScene scene)
    {
        Engine.Press(KeyCode.UpArrow);
        scene.player.SendMessage("OnTriggerStay", scene.goalTrigger.GetComponent<Collider>());
        Engine.Step();
    }

    [Fact]
    public void PlayerMovesFacesAndGivesUp()
    {
        StageScene scene = Play();
        Rigidbody body = scene.player.GetComponent<Rigidbody>();
        Animator animator = scene.appearance.GetComponent<Animator>();
        Assert.Equal(scene.starts[0].position, scene.player.transform.position);

        Engine.Hold(KeyCode.RightArrow);
        Engine.Step();
        // After one step holding right, vx is 5 and y has only gravity's -0.8. The appearance
        // turns to 180 on y.
        Assert.Equal(5, body.velocity.x);
        Assert.Equal(-40 * 0.02f, body.velocity.y, 4);
        Assert.Equal(Quaternion.Euler(0, 180, 0), scene.appearance.transform.rotation);
        Assert.True(animator.GetBool("isMovingWorker"));

        Engine.Release(KeyCode.RightArrow);
        Engine.Hold(KeyCode.A);
        Engine.Step();
        Assert.Equal(-5, body.velocity.x);
        // A counts as left: vx is -5 and the yaw is back to 0.
        Assert.Equal(Quaternion.Euler(0, 0, 0), scene.appearance.transform.rotation);

        Engine.Release(KeyCode.A);
        Engine.Step();
        Assert.Equal(0, body.velocity.x);
        Assert.False(animator.GetBool("isMovingWorker"));

        Engine.Press(KeyCode.R);
        // After R, two steps are expected to bring roopCounter to the replay limit, stop play,
        // show Retry and halt the body.
        Engine.Step(2);
        Assert.Equal(ButtonSystem.roopNumberHighest, PlayerPosition.roopCounter);
        Assert.False(PlayerPosition.isPlaying);
        Assert.True(scene.retry.activeSelf);
        Assert.Equal(Vector3.zero, body.velocity);
    }

    [Fact]
    public void GoalStopsPlayAndUnlocksTheNextStage()
    {
        StageCounter.stageNumberHighest = 0;
        StageScene scene = Play();
        Goal(scene);
        Assert.True(PlayerMove.isGoal);
        Assert.False(PlayerPosition.isPlaying);
        // Starting from 0, clearing stage 1 raises the highest stage to 2.
        Assert.Equal(2, StageCounter.stageNumberHighest);
    }

    [Fact]
    public void ClearingAnEarlierStageUnlocksNothing()
    {
        // With the highest at 3 or 12, clearing stage 1 must leave it unchanged.
        foreach (int highest in new[] { 3, 12 })
        {
            StageCounter.stageNumberHighest = highest;
            Goal(Play());
            Assert.Equal(highest, StageCounter.stageNumberHighest);
        }
    }

    [Fact]
    public void PositionsAreRecordedUntilTheTimeLimit()
    {
        // These values are left over from an earlier attempt. Entering stage 2 is expected to
        // reset both to 0 and raise the highest stage from 0 to 2.
        PlayerPosition.timeCounter = 7;
        PlayerPosition.roopCounter = 2;
        StageCounter.stageNumberHighest = 0;
        StageScene scene = Play(stage: 2);
        Slider slider = scene.player.GetComponent<PlayerPosition>().timeSlider;
        Assert.Equal((10, 0, 0, 2, 2, 10f), (PlayerPosition.highestTime, PlayerPosition.timeCounter, PlayerPosition.roopCounter,
            StageCounter.stageNumberNow, StageCounter.stageNumberHighest, slider.maxValue));

        Vector3 start = scene.player.transform.position;
        Engine.Step();
        Assert.Equal(start, PlayerPosition.playerPosition[0, 0]);
        // The marker is expected 0.2 above the recorded start, and the slider counts one step.
        Assert.Equal(new Vector3(start.x, start.y + 0.2f, start.z), scene.marker.transform.position);
        Assert.Equal(1, slider.value);

        // With highestTime 10, play continues after 9 steps. The 10th step ends the attempt and
        // timeCounter returns to 0.
        Engine.Step(8);
        Assert.True(PlayerPosition.isPlaying);
        Engine.Step();
        Assert.False(PlayerPosition.isPlaying);
        Assert.Equal(0, PlayerPosition.timeCounter);
    }

    [Fact]
    public void ShadowsReplayTheEarlierAttempts()
    {
        // Six steps outrun the 5-step limit, so the next step must leave shadow 0 where it was.
        StageScene scene = Play(highestTime: 5);
        Engine.Hold(KeyCode.RightArrow);
        for (int attempt = 1; attempt <= 3; attempt++)
        {
            Engine.Step(6);
            Vector3 stopped = scene.shadows[0].transform.position;
            Engine.Step();
            Assert.Equal(stopped, scene.shadows[0].transform.position);
            for (int i = 0; i < 3; i++)
            {
                // Before Replay, only shadows from earlier rounds show: none in the first round,
                // shadow 0 in the second.
                Assert.Equal(i < attempt - 1, scene.shadows[i].activeSelf);
                Assert.False(scene.shadows[i].GetComponent<Animator>().GetBool("isMovingShadow" + i));
            }

            scene.buttons.Replay();
            Engine.Step(2);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(i < attempt, scene.shadows[i].activeSelf);
                if (i < attempt)
                {
                    // Shadow i replays the attempt i+1 before the newest. After round 3, shadow 0
                    // shows attempt 2 at step 1 and shadow 2 shows attempt 0.
                    Assert.Equal(PlayerPosition.playerPosition[attempt - 1 - i, 1], scene.shadows[i].transform.position);
                    Assert.Equal(Quaternion.Euler(0, 180, 0), scene.shadowAppearances[i].transform.rotation);
                    Assert.True(scene.shadows[i].GetComponent<Animator>().GetBool("isMovingShadow" + i));
                }
            }
        }
    }

    [Fact]
    public void OverlayStartsFrozenAndLeadsToTheNextAttemptOrScene()
    {
        // The stage is built without Play, so the overlay starts with only GameStart shown, using
        // gameStartSprite[1], and time frozen. A step therefore records nothing.
        StageCounter.stageNumberAll = 12;
        StageScene scene = new StageScene(1, 10, 3);
        Engine.Load();
        Image replayImage = scene.replay.GetComponent<Image>();
        Assert.False(scene.replay.activeSelf || scene.retry.activeSelf || scene.goal.activeSelf);
        Assert.True(scene.gameStart.activeSelf);
        Assert.Same(scene.buttons.gameStartSprite[1], scene.gameStart.GetComponent<Image>().sprite);
        Assert.Equal(0, Time.timeScale);
        Engine.Step();
        Assert.Equal(0, PlayerPosition.timeCounter);

        scene.buttons.GameStart();
        Assert.Equal(1, Time.timeScale);
        Assert.False(scene.gameStart.activeSelf);
        Engine.Step(10);
        Assert.True(scene.replay.activeSelf);
        Assert.Same(scene.buttons.teachButtonSprite[0], replayImage.sprite);

        scene.buttons.Replay();
        Engine.Step();
        Assert.False(scene.replay.activeSelf);
        Assert.Same(scene.buttons.teachButtonSprite[1], replayImage.sprite);

        // SceneManager only records names, so Retry, GoaltoMenu and GoaltoNext can be checked one
        // after another: scene 1, then Menu, then 2.
        scene.buttons.Retry();
        Assert.Equal("1", SceneManager.GetActiveScene().name);
        scene.buttons.GoaltoMenu();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        scene.buttons.GoaltoNext();
        Assert.Equal("2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AnEndedAttemptShowsGoalRetryOrReplay()
    {
        // With the highest stage at 1, clearing stage 1 shows Goal and Next. Clearing stage 12,
        // the last, shows Goal without Next.
        StageCounter.stageNumberHighest = 1;
        StageScene scene = Play();
        Goal(scene);
        Assert.True(scene.goal.activeSelf && scene.goalNext.activeSelf);

        StageCounter.stageNumberHighest = 12;
        scene = Play(stage: 12);
        Goal(scene);
        Assert.True(scene.goal.activeSelf);
        Assert.False(scene.goalNext.activeSelf);

        // With one replay allowed, the first timeout shows Replay and sets
        // StudyingShadow.isFinish. The second timeout shows Retry.
        scene = Play(roopNumberHighest: 1);
        Engine.Step(10);
        Assert.True(scene.replay.activeSelf && StudyingShadow.isFinish);
        Assert.False(scene.retry.activeSelf);
        scene.buttons.Replay();
        Engine.Step(10);
        Assert.True(scene.retry.activeSelf);

        // Pressing R ends the attempt with only Retry shown.
        scene = Play();
        Engine.Press(KeyCode.R);
        Engine.Step();
        Assert.True(scene.retry.activeSelf);
        Assert.False(scene.replay.activeSelf || scene.goal.activeSelf);
    }

    [Fact]
    public void ReplayStartsEachAttemptAtItsOwnStartPoint()
    {
        // highestTime 1 ends each attempt in one step. Replay then places the player at
        // starts[attempt], so at start2 after the first attempt.
        StageScene scene = Play(highestTime: 1);
        for (int attempt = 1; attempt <= 3; attempt++)
        {
            Engine.Step();
            scene.buttons.Replay();
            Assert.Equal(scene.starts[attempt].position, scene.player.transform.position);
        }
    }

    [Fact]
    public void StartPanelShowsSpriteZeroWithoutReplaysAndTheTitleIsNotFrozen()
    {
        // With no replays and isTitle filled before Load, sprite 0 shows and time is not frozen.
        StageScene scene = new StageScene(1, 10, 0);
        Engine.Fill(scene.buttons, ("isTitle", true));
        Engine.Load();
        Assert.Same(scene.buttons.gameStartSprite[0], scene.gameStart.GetComponent<Image>().sprite);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HudBlinksBetweenAttemptsAndTimesTheLastOne()
    {
        // With a 10-step limit and one replay, the bulb's speed starts at 5 and every bite is
        // shown.
        StageScene scene = Play(highestTime: 10, roopNumberHighest: 1);
        Animator bulb = scene.bulb.GetComponent<Animator>();
        Assert.Equal(5, bulb.GetFloat("LBAnimSpeed"));
        Assert.All(scene.bites, bite => Assert.True(bite.activeSelf));

        Engine.Step();
        Assert.True(scene.figure.activeSelf && scene.bulb.activeSelf && bulb.GetBool("LightBulbAnim"));
        Assert.False(scene.timer.activeSelf || bulb.GetBool("LightBulbBlinkingAnim"));
        // Once the 10-step limit passes, the bulb switches from lit to blinking.
        Engine.Step(10);
        Assert.True(bulb.GetBool("LightBulbBlinkingAnim"));
        Assert.False(bulb.GetBool("LightBulbAnim"));

        scene.buttons.Replay();
        Engine.Step(4);
        Assert.True(scene.timer.activeSelf);
        Assert.False(scene.figure.activeSelf || scene.bulb.activeSelf);
        // Four of the last attempt's 10 steps leave the gray timer at 0.4, and the figure's
        // whoStudy is expected to be 1.
        Assert.Equal(0.4f, scene.grayTimer.GetComponent<Image>().fillAmount, 4);
        Assert.Equal(1, scene.figure.GetComponent<Animator>().GetInteger("whoStudy"));
    }
}
