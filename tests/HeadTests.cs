/*
 * Covers moving the head with two-finger touches, the rotate button that turns the head and the
 * eye container, the damped eye trackers and the gyro-driven camera. Most tests drive the scene
 * with runner commands such as touch, gyro, device and wait, then compare printed transforms with
 * Near, which allows 0.05 and wraps angles. One test calls DetectTouchMovement.Calculate directly
 * and reads its static deltas.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 4, 5, 10 and 11: touch, the rotate button, the eyes and the gyro camera.</summary>
public class HeadTests : PlayerTest
{
    /// <summary>
    /// One object carries both touch components, and HeadObject and HeadTransform point back at it.
    /// Pinches and twists therefore move the very object whose transform is read.
    /// </summary>
    const string Head = @"
new Head
add Head DetectTouch
add Head DetectTouchMovement
set Head DetectTouchMovement HeadObject Head
set Head DetectTouchMovement HeadTransform Head
frame";

    [Fact]
    public void PinchMovesTheHeadAlongZAndTwistTurnsItAboutZ()
    {
        // Fingers 200 px apart that were 180 apart, on one line: a pinch and no turn.
        Run(Head + "\ntouch 100 100 -10 0 300 100 10 0\nframe");
        Near("0,0,-1.7", Get("Head", "Transform", "position"));
        Near("0,0,0", Get("Head", "Transform", "eulerAngles"));
        // The line between the fingers turns from -5.71 to 0 degrees: 5.71 * pi / 2 about -Z.
        Run("touch 100 100 0 -10 300 100 0 10\nframe");
        // 5.71 * pi / 2 is about 8.97, and a turn about -Z prints as 360 - 8.97 = 351.03.
        Near("0,0,351.03", Get("Head", "Transform", "eulerAngles"));
        // With hasPinched set and HeadPosition given, three seconds bring the head back from -1.7
        // to 0,0,2.
        Run("set Head DetectTouchMovement hasPinched true\nset Head DetectTouchMovement HeadPosition 0,0,2\nwait 3");
        Near("0,0,2", Get("Head", "Transform", "position"));
    }

    [Fact]
    public void OnlyMovingPairsOfTouchesCount()
    {
        Touch still = new Touch { position = new Vector2(100, 100), deltaPosition = new Vector2(0, 30), phase = TouchPhase.Stationary };
        Touch away = new Touch { position = new Vector2(300, 100), deltaPosition = new Vector2(10, 0), phase = TouchPhase.Moved };
        // Both touches are Stationary, so their nonzero deltaPosition must not count.
        Engine.Touch(still, still);
        DetectTouchMovement.Calculate();
        Assert.Equal(0, DetectTouchMovement.pinchDistanceDelta);
        Assert.Equal(0, DetectTouchMovement.turnAngleDelta);
        // A single moving touch is not a pair and gives no pinch.
        Engine.Touch(away);
        DetectTouchMovement.Calculate();
        Assert.Equal(0, DetectTouchMovement.pinchDistanceDelta);
        // One finger moving away along the line: a pinch, no turn.
        Engine.Touch(new Touch { position = new Vector2(100, 100) }, away);
        DetectTouchMovement.Calculate();
        Assert.Equal(0.85f, DetectTouchMovement.pinchDistanceDelta, 3);
        Assert.Equal(0, DetectTouchMovement.turnAngleDelta);
    }

    [Fact]
    public void RotateButtonTurnsTheHeadAboutXAndTheEyesAboutY()
    {
        Run("new headAR\nnew EyesTargetContainer\nnew Button\nadd Button HeadRotation\nframe");
        Tap("Rotate");
        // The eye container turns at once, before any wait, while the head needs time to reach its
        // angle.
        Near("0,270,0", Get("EyesTargetContainer", "Transform", "localRotation"));
        Run("wait 3");
        Near("270,0,0", Get("headAR", "Transform", "eulerAngles"));
        // A second tap reverses both turns.
        Tap("Rotate");
        Run("wait 3");
        Near("0,0,0", Get("headAR", "Transform", "eulerAngles"));
        Near("0,0,0", Get("EyesTargetContainer", "Transform", "localRotation"));
    }

    [Fact]
    public void EyesTurnTowardTheTargetDamped()
    {
        // The target at 10,0,10 lies 45 degrees about Y from the eye at the origin. Because the
        // turn is damped, one frame is not enough to get there.
        Run("new Target\nset Target Transform position 10,0,10\nnew Eye\nadd Eye LookAtARBehaviour\nset Eye LookAtARBehaviour target Target\nframe");
        Assert.NotEqual("0,45,180", Get("Eye", "Transform", "eulerAngles"));
        Run("wait 5");
        Near("0,45,180", Get("Eye", "Transform", "eulerAngles"));
        // Portrait changes only the Z angle, from 180 to 270.
        Run("device Portrait\nwait 5");
        Near("0,45,270", Get("Eye", "Transform", "eulerAngles"));
    }

    [Theory]
    [InlineData("LandscapeLeft", "285,0,0")]
    [InlineData("Portrait", "0,65,0")]
    public void LookAt3DClampsByOrientation(string orientation, string clamped)
    {
        Run("device " + orientation + "\nnew Target\nset Target Transform position 0,0,10\nnew Eye\nadd Eye LookAt3DBehaviour\nset Eye LookAt3DBehaviour target Target\nframe");
        Near(clamped, Get("Eye", "Transform", "eulerAngles"));
    }

    [Fact]
    public void GyroCameraGetsTwoParentsAndFollowsTheAttitude()
    {
        // The gyro quaternion is given as x y z w. Here 0.7071068 on Y and on W is a 90 degree
        // turn about Y, which the camera shows as 270.
        Run(MainCamera + "add Cam GyroBehaviour\ngyro 0 0.7071068 0 0.7071068\nframe");
        Assert.Equal("GyroCamParent", Get("Cam", "Transform", "parent"));
        Assert.Equal("GyroCamGrandParent", Get("GyroCamParent", "Transform", "parent"));
        Assert.Equal("true", Get("Cam", "Camera", "enabled"));
        // The device turns left about its upright axis, then tips its back camera up: the camera does the same.
        Run("wait 1");
        Near("0,270,0", Get("Cam", "Transform", "eulerAngles"));
        // 0.258819 and 0.9659258 are the sine and cosine of 15 degrees, so this is a 30 degree
        // turn about X, shown as 330.
        Run("gyro 0.258819 0 0 0.9659258\nwait 1");
        Near("330,0,0", Get("Cam", "Transform", "eulerAngles"));
    }

    [Fact]
    public void GyroInLandscapeLeftTiltsTheParentAndTurnsTheCameraAboutZ()
    {
        // No gyro value is given here. The landscape tilt lands on the parent, and the turn about
        // Z lands on the camera.
        Run("orientation LandscapeLeft\n" + MainCamera + "add Cam GyroBehaviour\nwait 1");
        Near("90,180,0", Get("GyroCamParent", "Transform", "eulerAngles"));
        Near("0,0,180", Get("Cam", "Transform", "eulerAngles"));
    }
}
