/*
 * Checks how tracking states drive the scene. DefaultTrackableEventHandler hides a target's
 * children and shows a five-second countdown on the first loss. ARTrackableEventHandler switches
 * the head between facing the camera with live eyes and spinning under touch control, and it tells
 * registered listeners. The test class registers itself as an ITrackableListener and records each
 * call in heard. Tracking changes come from the runner's track command with a state name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 3: the trackable event handlers and the spin after a loss.</summary>
public class TrackingTests : PlayerTest, ITrackableListener
{
    /// <summary>
    /// The head cube is a child of the image target, so the handler's show and hide reach its
    /// renderer and collider.
    /// </summary>
    const string ImageTarget = @"
new ImageTarget
add ImageTarget ImageTargetBehaviour
add ImageTarget DefaultTrackableEventHandler
new Head ImageTarget cube
frame";

    /// <summary>
    /// Wires ARTrackableEventHandler to the head, both eyes and the object carrying HeadRotation.
    /// The head also gets the spin and touch components.
    /// </summary>
    const string HeadAR = MainCamera + @"
new ImageTarget
add ImageTarget ImageTargetBehaviour
add ImageTarget ARTrackableEventHandler
new headAR ImageTarget cube
add headAR RotateBehaviour
add headAR DetectTouch
add headAR DetectTouchMovement
set headAR DetectTouchMovement HeadObject headAR
set headAR DetectTouchMovement HeadTransform headAR
new EyeL
add EyeL LookAtARBehaviour
new EyeR
add EyeR LookAtARBehaviour
new EyesTargetContainer
new Degree
add Degree HeadRotation
set ImageTarget ARTrackableEventHandler HeadAR headAR
set ImageTarget ARTrackableEventHandler EyesARLeft EyeL
set ImageTarget ARTrackableEventHandler EyesARRight EyeR
set ImageTarget ARTrackableEventHandler DegreeRotation Degree
frame";

    readonly List<string> heard = new List<string>();

    public void OnTrackingFound(string target_name) { heard.Add("found " + target_name); }
    public void OnTrackingLost() { heard.Add("lost"); }

    /// <summary>
    /// The handler is looked up on every use, so it always comes from the current scene.
    /// </summary>
    ARTrackableEventHandler Handler { get { return GameObject.Find("ImageTarget").GetComponent<ARTrackableEventHandler>(); } }

    [Fact]
    public void FirstLossCountsDownFiveSecondsThenShowsTheChildren()
    {
        Run(ImageTarget + "\ntrack ImageTarget NOT_FOUND\nframe");
        Assert.Equal("false", Get("Head", "Renderer", "enabled"));
        Assert.Equal("false", Get("Head", "Collider", "enabled"));
        // One countdown texture is shown each second, from ScanningFive down to ScanningOne.
        foreach (string texture in new[] { "ScanningFive", "ScanningFour", "ScanningThree", "ScanningTwo", "ScanningOne" })
        {
            Assert.Equal(new[] { texture }, Drawn("Box"));
            Run("wait 1");
        }
        // After five seconds the box is gone and the head is shown again.
        Assert.Empty(Drawn("Box"));
        Assert.Equal("true", Get("Head", "Renderer", "enabled"));
    }

    [Fact]
    public void FoundSetsTrackingFoundSoThatTriggerKeepsTheChildrenShown()
    {
        Run(ImageTarget + "\ntrack ImageTarget TRACKED");
        Assert.Contains("Trackable ImageTarget found", output);
        Assert.Equal("true", Get("ImageTarget", "DefaultTrackableEventHandler", "TrackingFound"));
        // TriggerTrackableState is called directly; because TrackingFound is set, the next frame
        // keeps the head shown and draws no countdown.
        GameObject.Find("ImageTarget").GetComponent<DefaultTrackableEventHandler>().TriggerTrackableState();
        Run("frame");
        Assert.Equal("true", Get("Head", "Renderer", "enabled"));
        Assert.Empty(Drawn("Box"));
    }

    [Fact]
    public void FoundFacesTheHeadAndLostReturnsTheCameraThenSpins()
    {
        Run(HeadAR);
        Handler.registerListener(this);
        Run("track ImageTarget TRACKED");
        // Finding the target turns the head to face the camera, enables the eyes and HeadRotation,
        // and stops spin and touch control.
        Assert.Equal("0,180,0", Get("headAR", "Transform", "eulerAngles"));
        Assert.Equal("true", Get("EyeL", "LookAtARBehaviour", "enabled"));
        Assert.Equal("false", Get("headAR", "RotateBehaviour", "enabled"));
        Assert.Equal("false", Get("headAR", "DetectTouch", "enabled"));
        Assert.Equal("false", Get("headAR", "DetectTouchMovement", "enabled"));
        Assert.Equal("true", Get("Degree", "HeadRotation", "enabled"));
        // The camera is moved and turned so that a later check can show the loss routine brings it
        // back.
        Run("set Cam Transform position 4,5,6\nset Cam Transform rotation 0,90,0\ntrack ImageTarget NOT_FOUND\nwait 0.4");
        // At 0.4 s the spin is still off. By 0.6 s the eyes are off and turned to 270,180,0, and
        // spin and touch are back on.
        Assert.Equal("false", Get("headAR", "RotateBehaviour", "enabled"));
        Run("wait 0.2");
        Assert.Equal("false", Get("EyeL", "LookAtARBehaviour", "enabled"));
        Assert.Equal("false", Get("EyeR", "LookAtARBehaviour", "enabled"));
        Near("270,180,0", Get("EyeR", "Transform", "eulerAngles"));
        Assert.Equal("true", Get("headAR", "RotateBehaviour", "enabled"));
        Assert.Equal("true", Get("headAR", "DetectTouch", "enabled"));
        Assert.Equal("true", Get("headAR", "DetectTouchMovement", "enabled"));
        Assert.Equal("false", Get("Degree", "HeadRotation", "enabled"));
        // The head spins 20 degrees a second about Y, starting from whatever angle it has.
        float y = float.Parse(Get("headAR", "Transform", "eulerAngles").Split(',')[1]);
        Run("wait 1");
        Near("0," + (y + 20) + ",0", Get("headAR", "Transform", "eulerAngles"));
        Run("wait 2");
        // By 3.6 s after the loss, the camera is back at the MainCamera pose.
        Near("0,0,-10", Get("Cam", "Transform", "position"));
        Near("0,0,0", Get("Cam", "Transform", "eulerAngles"));
        Assert.Equal(new[] { "found ImageTarget", "lost" }, heard);
    }

    [Fact]
    public void QuickRefindStopsTheLossRoutine()
    {
        // Finding the target again 0.2 s after the loss, before the switch, cancels it: a second
        // later the head still has the found state.
        Run(HeadAR + "\ntrack ImageTarget TRACKED\ntrack ImageTarget NOT_FOUND\nwait 0.2\ntrack ImageTarget TRACKED\nwait 1");
        Assert.Equal("true", Get("EyeL", "LookAtARBehaviour", "enabled"));
        Assert.Equal("false", Get("headAR", "RotateBehaviour", "enabled"));
        Assert.Equal("false", Get("headAR", "DetectTouch", "enabled"));
    }

    [Fact]
    public void ListenersAreToldOncePerEntryAndUnregisteringRemovesOne()
    {
        Run(HeadAR);
        Handler.registerListener(this);
        // Registering three times and removing once leaves two entries, and each of them is told
        // separately.
        Handler.registerListener(this);
        Handler.registerListener(this);
        Handler.unregisterListener(this);
        // DETECTED counts as found, and EXTENDED_TRACKED counts as lost.
        Run("track ImageTarget DETECTED\ntrack ImageTarget EXTENDED_TRACKED");
        Assert.Equal(new[] { "found ImageTarget", "found ImageTarget", "lost", "lost" }, heard);
    }

    [Fact]
    public void SpinTurnsTheHeadAboutTheWorldUpAxis()
    {
        // With the head tilted 90 degrees about X, a 30 degree turn about world up changes only
        // the Y angle, and disabling the component stops the turn.
        Run("new Head\nset Head Transform rotation 90,0,0\nadd Head RotateBehaviour\nset Head RotateBehaviour speed 30\nwait 1");
        Near("90,30,0", Get("Head", "Transform", "eulerAngles"));
        Run("set Head RotateBehaviour enabled false\nwait 1");
        Near("90,30,0", Get("Head", "Transform", "eulerAngles"));
    }
}
