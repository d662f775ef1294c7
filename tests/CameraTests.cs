/*
 * Drives the camera scene through the host and checks the poses and state of its cameras. xUnit
 * makes a new instance for each test, so the constructor builds the scene and runs Host.Frame of
 * time again ahead of every test. Input comes from Host.Drag, Host.Pinch and Tap. Results are read
 * from transforms, from the scripts' fields and from Status. Poses are mostly compared as
 * two-decimal text, and tests that need the intro over first run 9 seconds.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
    public CameraTests()
    {
        Scenes.Camera();
        Host.Run(Host.Frame);
    }

    /// <summary>
    /// Calls OnClick by name rather than through the UI, then runs 0.1 s before any check reads the
    /// result.
    /// </summary>
    static void Tap()
    {
        GameObject.Find("RoamButton").SendMessage("OnClick");
        Host.Run(0.1f);
    }

    /// <summary>
    /// Looked up on every read, so each assertion sees the status the last Tap left.
    /// </summary>
    static StatusControl.ActionStatus Status => Find<StatusControl>("ControlObject").Status;

    [Fact]
    public void RoamToggleShowsRoamAndMovesTheCameraToTheReference()
    {
        StatusSwitch button = Find<StatusSwitch>("RoamButton");
        Tap();
        Assert.Equal(StatusControl.ActionStatus.ROMA, Status);
        Assert.True(button.roam.activeSelf);
        Assert.False(button.addUI.activeSelf);
        Assert.Equal("(4.00, 1.50, -6.00)", GameObject.Find("Main Camera").transform.position.ToString());
        Tap();
        Assert.Equal(StatusControl.ActionStatus.NONE, Status);
        Assert.False(button.roam.activeSelf);
        Assert.True(button.addUI.activeSelf);
    }

    [Fact]
    public void OrbitCameraCirclesTheTargetAndZooms()
    {
        FingerControl orbit = Find<FingerControl>("Orbit Camera");
        Host.Drag(1, 0, 600, 10);
        // From the yaw of 165 that an ignored drag leaves in the bottom-fifteen-percent test, a
        // last argument of 10 turns 50 degrees, where 1 turns 5 there.
        Assert.Equal(215, orbit.transform.eulerAngles.y, 2);
        Vector3 offset = orbit.transform.position - orbit.target.position;
        // The orbit keeps a distance of 10 from its target while turning, checked to three places.
        Assert.Equal(10, Mathf.Sqrt(offset.x * offset.x + offset.y * offset.y + offset.z * offset.z), 3);
        Host.Pinch(200, 800, 60);
        Assert.Equal(7, orbit.distance, 2);
        orbit.changeInsideOff();
        Assert.False(orbit.GetComponent<Camera>().enabled);
        orbit.changeInsideOn();
        Assert.True(orbit.GetComponent<Camera>().enabled);
    }

    [Fact]
    public void FirstSceneOrbitStartsBehindTheCarAndZoomsInStepsOfThree()
    {
        // Nine seconds passes the hand-over, which the fly-in test brackets between 8.4 s, script
        // off, and 8.6 s, script on.
        Host.Run(9);
        FirstFingerControl orbit = Find<FirstFingerControl>("First Camera");
        Assert.Equal("(11.00, 180.00, 0.00)", orbit.transform.eulerAngles.ToString());
        Host.Pinch(200, 300, 1);
        // 4, 7 and 151, the distances these tests see, are each one more than a multiple of three,
        // which fits zooming in steps of three.
        Assert.Equal(7, orbit.distance);
        for (int i = 0; i < 5000; i++)
        {
            orbit.Maddspeed();
        }
        // addspeed is private, so it is read by reflection; after 5000 calls it still equals
        // exactly 0.4 as a boxed float.
        Assert.Equal(0.4f, typeof(FirstFingerControl).GetField("addspeed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(orbit));
    }

    [Fact]
    public void InCarLookTurnsWithinItsLimitsAndStaysInPlace()
    {
        Transform inside = GameObject.Find("Inside Camera").transform;
        Vector3 before = inside.position;
        Host.Drag(1, -1, 600, 100);
        // The 100-long drag runs past the limits, leaving 30 pitch and 60 yaw; the unchanged
        // position shows the look only rotates.
        Assert.Equal("(30.00, 60.00, 0.00)", inside.localRotation.eulerAngles.ToString());
        Assert.Equal(before.ToString(), inside.position.ToString());
    }

    [Fact]
    public void RoamWalkTurnsByAFifthOfTheAnglesAtEyeHeight()
    {
        Transform main = GameObject.Find("Main Camera").transform;
        Tap();
        Host.Drag(1, -1, 600, 10);
        // Yaw 10 is a fifth of the 50 degrees the same drag gives the orbit camera.
        Assert.Equal("(4.80, 10.00, 0.00)", main.eulerAngles.ToString());
        Assert.Equal(1.5f, main.position.y);
        main.position = new Vector3(9, 9, 9);
        main.GetComponent<CameraRotate>().ResetAll();
        Assert.Equal(GameObject.Find("RoamStart").transform.position.ToString(), main.position.ToString());
    }

    [Fact]
    public void RoamStartsFromTheTurnTheCameraHadWhenEnabled()
    {
        Host.Run(9);
        CameraRotate roam = Find<CameraRotate>("Main Camera");
        roam.transform.rotation = Quaternion.Euler(-2, 120, 0);
        // The off and on toggle comes after the rotation is set, so the turn present at
        // re-enabling is the one the asserts expect.
        roam.enabled = false;
        roam.enabled = true;
        Tap();
        // A pitch of -2 reads back as 358 because eulerAngles gives angles in 0..360.
        Assert.Equal("(358.00, 120.00, 0.00)", roam.transform.eulerAngles.ToString());
        Assert.Equal("(15.00, 30.00, 0.00)", GameObject.Find("First Camera").transform.eulerAngles.ToString());
    }

    [Fact]
    public void IntroFlyInMovesAfterThreeSecondsAndHandsOverAtEightAndAHalf()
    {
        Transform first = GameObject.Find("First Camera").transform;
        Host.Run(2.9f);
        Assert.Equal(Vector3.zero.ToString(), first.position.ToString());
        Host.Run(5.2f);
        // By 8.1 s the fly-in has reached its end pose, yet FirstFingerControl is still off at 8.4
        // s.
        Assert.Equal("(0.00, 3.00, -10.00)", first.position.ToString());
        Assert.Equal("(15.00, 30.00, 0.00)", first.eulerAngles.ToString());
        Host.Run(0.3f);
        Assert.False(first.GetComponent<FirstFingerControl>().enabled);
        Host.Run(0.2f);
        Assert.True(first.GetComponent<FirstFingerControl>().enabled);
        Assert.True(first.GetComponent<FirstCameraRotate>().enabled);
    }

    [Fact]
    public void JoystickHandlersAreOnAfterStartAndOffOnceDisabled()
    {
        MoveController controller = Find<MoveController>("Joystick");
        // Handlers are matched by delegate Target, so these checks find the controller's own
        // methods in EasyJoystick's static lists.
        Assert.Contains(EasyJoystick.MoveHandlers, h => h.Target == controller);
        Assert.Contains(EasyJoystick.MoveEndHandlers, h => h.Target == controller);
        controller.enabled = false;
        Assert.DoesNotContain(EasyJoystick.MoveHandlers, h => h.Target == controller);
        Assert.DoesNotContain(EasyJoystick.MoveEndHandlers, h => h.Target == controller);
    }

    [Fact]
    public void StatusGatesWhichCamerasAct()
    {
        Transform orbit = GameObject.Find("Orbit Camera").transform;
        Transform main = GameObject.Find("Main Camera").transform;
        Host.Drag(1, 1, 600, 10);
        Assert.Equal("(0.00, 0.00, 0.00)", main.eulerAngles.ToString());
        Tap();
        Host.Drag(1, 0, 600, 10);
        Assert.Equal(215, orbit.eulerAngles.y, 2);
        Tap();
        // Between the 215 check and this one only the tap back and its 0.1 s run pass, yet the yaw
        // is 50 degrees further on.
        Assert.Equal(265, orbit.eulerAngles.y, 2);
    }

    [Fact]
    public void PitchIsClamped()
    {
        Host.Drag(0, -10, 600, 20);
        Assert.Equal(80, GameObject.Find("Orbit Camera").transform.eulerAngles.x, 2);
        Tap();
        Host.Drag(0, -1, 600, 100);
        Assert.Equal(16, GameObject.Find("Main Camera").transform.eulerAngles.x, 2);
    }

    [Fact]
    public void DragsInTheBottomFifteenPercentAreIgnored()
    {
        // At Screen.height 1080 the bottom 15% ends at 162, so y 161 falls inside it and 163 just
        // outside.
        Host.Drag(1, 1, 161, 10);
        Assert.Equal(165, GameObject.Find("Orbit Camera").transform.eulerAngles.y, 2);
        Assert.Equal("(0.00, 0.00, 0.00)", GameObject.Find("Inside Camera").transform.localRotation.eulerAngles.ToString());
        Host.Drag(1, 0, 163, 1);
        Assert.Equal(170, GameObject.Find("Orbit Camera").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void ZoomStaysWithinItsBounds()
    {
        Host.Run(9);
        FingerControl orbit = Find<FingerControl>("Orbit Camera");
        FirstFingerControl first = Find<FirstFingerControl>("First Camera");
        Host.Pinch(100, 900, 200);
        Assert.InRange(orbit.distance, 2.95f, 3.0001f);
        Assert.Equal(4, first.distance);
        Host.Pinch(900, 100, 200);
        Assert.InRange(orbit.distance, 7.9999f, 8.05f);
        Assert.Equal(151, first.distance);
    }
}
