/*
 * Runs a boot scene and then stage 1 end to end through Engine, printing what the scripts leave
 * behind. Attempt 0 holds right until PlayerPosition.isPlaying drops. The replay then holds left
 * and compares shadow 0 with the position attempt 0 recorded at the same step. Finally it reaches
 * the goal and clicks Next.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the engine's part: boots the first scene, then plays stage 1 through the real scripts.
Engine.NewScene("Boot");
GameObject counter = StageScene.Make("StageCounter");
StageScene.Add<StageCounter>(counter, ("stageCounter", counter), ("stageNumberAllTemp", 12));
Engine.Load();
Console.WriteLine($"boot loaded scene: {SceneManager.GetActiveScene().name}");

// Stage 1 has a 50-step limit and 3 replays. The constructor starts a new scene, so of the boot
// objects only those kept by DontDestroyOnLoad remain.
StageScene stage = new StageScene(1, 50, 3);
Engine.Load();
stage.buttons.GameStart();
Engine.Hold(KeyCode.RightArrow);
while (PlayerPosition.isPlaying)
{
    Engine.Step();
}
Engine.Release(KeyCode.RightArrow);
Engine.Step();
Console.WriteLine($"attempt 0 over after {PlayerPosition.highestTime} steps; replay shown: {stage.replay.activeSelf}");

stage.buttons.Replay();
Engine.Hold(KeyCode.LeftArrow);
for (int i = 0; i < 4; i++)
{
    Engine.Step(10);
    // One less than timeCounter is the step index looked up in attempt 0's record.
    int step = PlayerPosition.timeCounter - 1;
    Console.WriteLine($"attempt 1 step {step}: player {PlayerPosition.playerPositionNow}, " +
        $"shadow0 {stage.shadows[0].transform.position}, attempt 0 there {PlayerPosition.playerPosition[0, step]}");
}

Engine.Press(KeyCode.UpArrow);
// Engine detects no collisions, so the goal contact is handed to the player, with UpArrow pressed
// for that one step.
stage.player.SendMessage("OnTriggerStay", stage.goalTrigger.GetComponent<Collider>());
Engine.Step();
Console.WriteLine($"isGoal: {PlayerMove.isGoal}, stageNumberHighest: {StageCounter.stageNumberHighest}");
Console.WriteLine($"shown: goal {stage.goal.activeSelf}, next {stage.goalNext.activeSelf}, " +
    $"replay {stage.replay.activeSelf}, retry {stage.retry.activeSelf}");
stage.buttons.GoaltoNext();
Console.WriteLine($"next loaded scene: {SceneManager.GetActiveScene().name}");
