/*
 * Tests the stage-object scripts one at a time: feet, box, conveyor, elevator and switch, on a
 * played stage or a bare scene. Helpers build each object with the fields its script reads. Engine
 * detects no collisions, so each test hands contacts to the sensor objects with SendMessage and
 * then steps or reads positions and velocities. The tag of each trigger collider chooses which
 * case a script takes.
 */
using UnityEngine;
using Xunit;

/// <summary>The stage objects, with trigger contacts delivered as the engine would.</summary>
public class StageObjectTests
{
    /// <summary>
    /// Each call makes a new object at the origin, named and tagged alike.
    /// </summary>
    static Collider Trigger(string tag) => StageScene.Make(tag, tag).AddComponent<Collider>();

    /// <summary>
    /// The feet get an AudioSource so tests can check that a sound was started.
    /// </summary>
    static GameObject Feet(GameObject player)
    {
        GameObject feet = StageScene.Make("Feet");
        feet.AddComponent<AudioSource>();
        StageScene.Add<UnderPlayer>(feet, ("Player", player));
        return feet;
    }

    /// <summary>
    /// The box is placed before the stage loads. A later test expects R to bring it back to this
    /// point.
    /// </summary>
    static GameObject Box(Vector3 at, out GameObject under)
    {
        GameObject box = StageScene.Make("Box", "MovingObject");
        box.transform.position = at;
        box.AddComponent<Rigidbody>();
        StageScene.Add<BoxMove>(box, ("boxPositionObject", StageScene.Make("BoxMarker")));
        StageScene.Add<UnderBox>(under = StageScene.Make("UnderBox"), ("Box", box));
        return box;
    }

    /// <summary>
    /// conveyorForceTemp is the scene value that Conveyor is expected to publish as an x force.
    /// </summary>
    static Conveyor ConveyorOf(float force) => StageScene.Add<Conveyor>(StageScene.Make("Conveyor", "Conveyor"), ("conveyorForceTemp", force));

    [Fact]
    public void FeetJumpRideAndAreCarried()
    {
        GameObject feet = null;
        StageScene scene = StageTests.Play(furnish: s => { feet = Feet(s.player); ConveyorOf(100); });
        Rigidbody body = scene.player.GetComponent<Rigidbody>();
        Collider platform = Trigger("MovingObject");

        Engine.Press(KeyCode.Space);
        feet.SendMessage("OnTriggerStay", Trigger("Floor"));
        // A Space press on a Floor contact is expected to set the upward velocity to 11.
        Assert.Equal(11, body.velocity.y);
        Assert.True(feet.GetComponent<AudioSource>().isPlaying);

        feet.SendMessage("OnTriggerEnter", platform);
        // The platform becomes the grandparent, not the parent, so an object is expected between
        // them.
        Assert.Same(platform.transform, scene.player.transform.parent.parent);
        Vector3 at = scene.player.transform.position;
        platform.transform.position = new Vector3(3, 0, 0);
        // Transform.position adds up the parent chain, so moving the platform by 3 moves the
        // player by 3.
        Assert.Equal(at.x + 3, scene.player.transform.position.x);
        feet.SendMessage("OnTriggerExit", platform);
        Assert.Null(scene.player.transform.parent);

        feet.SendMessage("OnTriggerEnter", Trigger("Conveyor"));
        at = scene.player.transform.position;
        Engine.Step();
        // Force 100 times the step of 0.02 gives velocity 2, and 2 times 0.02 moves the player
        // 0.04, checked to 4 places.
        Assert.Equal(at.x + 100 * 0.02f * 0.02f, scene.player.transform.position.x, 4);
    }

    [Fact]
    public void ABoxOnThePlayerBlocksJumpsUntilItLeaves()
    {
        GameObject feet = null, under = null;
        StageScene scene = StageTests.Play(furnish: s => { feet = Feet(s.player); Box(new Vector3(0, 3, 0), out under); });
        Rigidbody body = scene.player.GetComponent<Rigidbody>();
        Collider top = Trigger("PosPlayer");
        // The sensor is parented to the player, as a trigger on the player's top would be.
        top.transform.parent = scene.player.transform;

        under.SendMessage("OnTriggerEnter", top);
        Engine.Press(KeyCode.Space);
        feet.SendMessage("OnTriggerStay", Trigger("Floor"));
        // While a box rests on the player, the same jump input must not set the velocity to 11.
        Assert.NotEqual(11, body.velocity.y);

        under.SendMessage("OnTriggerExit", top);
        // When the box leaves, it is also unparented.
        Assert.Null(GameObject.Find("Box").transform.parent);
        feet.SendMessage("OnTriggerStay", Trigger("Floor"));
        Assert.Equal(11, body.velocity.y);

        body.velocity = Vector3.zero;
        // No step has run since the press, so Space still reads as down, and only isPlaying being
        // false keeps the velocity at 0.
        PlayerPosition.isPlaying = false;
        feet.SendMessage("OnTriggerStay", Trigger("Floor"));
        Assert.Equal(0, body.velocity.y);
    }

    [Fact]
    public void BoxIsDampedInPlayCarriedAndHeldAtItsStartOutOfPlay()
    {
        GameObject box = null, under = null;
        StageScene scene = StageTests.Play(furnish: s => box = Box(new Vector3(5, 1, 0), out under));
        Rigidbody body = box.GetComponent<Rigidbody>();

        body.velocity = new Vector3(10, 0, 3);
        Engine.Step();
        // Starting from vx 10, the box ends the step at 7 and z is zeroed. y gets only gravity:
        // -40 times 0.02 is -0.8.
        Assert.Equal(7, body.velocity.x, 4);
        Assert.Equal(0, body.velocity.z);
        Assert.Equal(-40 * 0.02f, body.velocity.y, 4);
        // The marker is expected 0.2 above where the box started, not where the step moved it.
        Assert.Equal(new Vector3(5, 1.2f, 0), GameObject.Find("BoxMarker").transform.position);

        Collider platform = Trigger("MovingObject");
        under.SendMessage("OnTriggerEnter", platform);
        Assert.Same(platform.transform, box.transform.parent.parent);
        under.SendMessage("OnTriggerExit", platform);
        Assert.Null(box.transform.parent);

        // R pressed for one step puts the box back at its start with zero velocity.
        Engine.Press(KeyCode.R);
        Engine.Step();
        Assert.Equal(new Vector3(5, 1, 0), box.transform.position);
        Assert.Equal(Vector3.zero, body.velocity);
    }

    [Fact]
    public void BoxMovesByEachStepsConveyorForceWhileThePlayersPushBuildsUp()
    {
        // This is a bare scene, with isPlaying set by hand because no GameStart is clicked. The
        // rider is a plain body without the player scripts, so its velocity shows the conveyor's
        // push alone.
        Engine.NewScene("1");
        PlayerPosition.isPlaying = true;
        GameObject rider = StageScene.Make("Rider");
        Rigidbody riderBody = rider.AddComponent<Rigidbody>();
        GameObject feet = Feet(rider);
        GameObject box = Box(Vector3.zero, out GameObject under);
        ConveyorOf(100);
        Engine.Load();

        // Both cross from one belt onto the next, leaving the first after touching the second.
        Collider belt = Trigger("Conveyor"), next = Trigger("Conveyor");
        foreach (GameObject sensor in new[] { feet, under })
        {
            sensor.SendMessage("OnTriggerEnter", belt);
            sensor.SendMessage("OnTriggerEnter", next);
            // Exiting the first belt while still on the second must leave the conveyor effect on.
            sensor.SendMessage("OnTriggerExit", belt);
        }
        for (int step = 1; step <= 3; step++)
        {
            Engine.Step();
            // The box's x goes 0.04, 0.08, 0.12, so it moves the same amount each step. The
            // rider's velocity builds 2, 4, 6.
            Assert.Equal(step * 100 * 0.02f * 0.02f, box.transform.position.x, 4);
            Assert.Equal(step * 100 * 0.02f, riderBody.velocity.x, 4);
        }
    }

    [Fact]
    public void ConveyorPublishesItsSceneForce()
    {
        Engine.NewScene("1");
        ConveyorOf(120);
        Engine.Load();
        Assert.Equal(new Vector3(120, 0, 0), Conveyor.conveyorForce);
    }

    [Fact]
    public void ElevatorTakesThePlayerToItsPair()
    {
        GameObject elevator = null;
        StageScene scene = StageTests.Play(furnish: s =>
        {
            GameObject pair = StageScene.Make("Elevator2");
            pair.transform.position = new Vector3(20, 5, 0);
            (elevator = StageScene.Make("Elevator1")).AddComponent<AudioSource>();
            StageScene.Add<Elevator>(elevator, ("player", s.player), ("otherElevator", pair));
        });

        // W, with the player's own collider staying in the elevator, moves the player to the
        // pair's position (20,5,0) and starts the sound.
        Engine.Press(KeyCode.W);
        elevator.SendMessage("OnTriggerStay", scene.player.GetComponent<Collider>());
        Assert.Equal(new Vector3(20, 5, 0), scene.player.transform.position);
        Assert.True(elevator.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void SwitchIsOnWhileThePlayerOrABoxStays()
    {
        Engine.NewScene("1");
        GameObject door = StageScene.Make("Door"), on = StageScene.Make("On"), off = StageScene.Make("Off");
        GameObject plate = StageScene.Make("Switch");
        plate.AddComponent<AudioSource>();
        StageScene.Add<Switch>(plate, ("switchOnOffObject", door), ("OnSwitch", on), ("OffSwitch", off));
        Engine.Load();
        Collider box = Trigger("MovingObject");

        // A MovingObject contact counts as a box, and entering starts the switch's sound.
        plate.SendMessage("OnTriggerEnter", box);
        Assert.True(plate.GetComponent<AudioSource>().isPlaying);
        plate.SendMessage("OnTriggerStay", box);
        // While it is on, only On shows. On exit, On hides and both Off and the door show again.
        Assert.True(on.activeSelf);
        Assert.False(off.activeSelf || door.activeSelf);
        plate.SendMessage("OnTriggerExit", box);
        Assert.False(on.activeSelf);
        Assert.True(off.activeSelf && door.activeSelf);
    }

    [Fact]
    public void ElevatorAndSwitchIgnoreOtherTagsAndTheElevatorWaitsForPlay()
    {
        GameObject elevator = null, plate = null, door = null;
        StageScene scene = StageTests.Play(furnish: s =>
        {
            (elevator = StageScene.Make("Elevator1")).AddComponent<AudioSource>();
            StageScene.Add<Elevator>(elevator, ("player", s.player), ("otherElevator", StageScene.Make("Elevator2")));
            (plate = StageScene.Make("Switch")).AddComponent<AudioSource>();
            StageScene.Add<Switch>(plate, ("switchOnOffObject", door = StageScene.Make("Door")),
                ("OnSwitch", StageScene.Make("On")), ("OffSwitch", StageScene.Make("Off")));
        });
        Vector3 start = scene.player.transform.position;
        Collider floor = Trigger("Floor");

        // Floor contacts must move no one, make no sound and leave the door shown. After isPlaying
        // goes false, even the player's own contact is ignored.
        Engine.Press(KeyCode.UpArrow);
        elevator.SendMessage("OnTriggerStay", floor);
        plate.SendMessage("OnTriggerEnter", floor);
        plate.SendMessage("OnTriggerStay", floor);
        PlayerPosition.isPlaying = false;
        elevator.SendMessage("OnTriggerStay", scene.player.GetComponent<Collider>());

        Assert.Equal(start, scene.player.transform.position);
        Assert.False(elevator.GetComponent<AudioSource>().isPlaying || plate.GetComponent<AudioSource>().isPlaying);
        Assert.True(door.activeSelf);
    }
}
