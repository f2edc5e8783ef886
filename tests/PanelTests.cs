/*
 * Tests two ways of toggling the body layers. ToggleHeadSystemsPanel draws eight bottom buttons,
 * plays a click sound and ties the skeleton, the brain and the outer layers together. UIBehaviour
 * draws six buttons over layers assigned through its fields. Both scripts build on the same layer
 * objects. A button's texture changes with its state, so each Tap names the texture drawn after
 * the previous tap.
 */
using Xunit;

/// <summary>Jobs 6 and 7: the layer panel and the immediate-mode layer buttons.</summary>
public class PanelTests : PlayerTest
{
    /// <summary>
    /// Six layer objects found by name, plus the image target whose handler logs tracking. Only the
    /// skeleton and the nervous system carry Animation, which holds the skull and brain clips.
    /// </summary>
    const string Layers = @"
new ImageTarget
add ImageTarget ImageTargetBehaviour
add ImageTarget DefaultTrackableEventHandler
new Body
new ""Male Musculature""
new ""Male Respiratory""
new ""Circulatory system""
new ""Male Skeleton""
add ""Male Skeleton"" Animation
new ""Male Nervous system""
add ""Male Nervous system"" Animation
";

    const string Panel = Layers + @"
new Panel
add Panel AudioSource
set Panel AudioSource clip click
add Panel ToggleHeadSystemsPanel
frame";

    string Active(string name) { return Get(name, "GameObject", "activeSelf"); }

    /// <summary>
    /// Enumerable.First throws when no object has that name, which fails the test.
    /// </summary>
    static UnityEngine.GameObject GameObject(string name) { return System.Linq.Enumerable.First(UnityEngine.Engine.Objects, o => o.name == name); }

    [Fact]
    public void PanelDrawsEightButtonsAlongTheBottomAndTogglesAnOuterLayer()
    {
        Run(Panel);
        Assert.Equal(new[] { "ASkin", "AMuscles", "ARespiratory", "ACirculatory", "ASkeletonA", "CSkeletonB", "BrainFixA", "BrainOpenB" }, Drawn("Button"));
        // The screen is 1536 high, so every button lies in the bottom 256 pixels.
        Assert.All(UnityEngine.Engine.Drawn, d => Assert.True(d.rect.y > 1536 - 256));
        Tap("ASkin");
        // Hiding the skin uncovers the musculature but leaves the skeleton and the nervous system
        // hidden.
        Assert.Equal("false", Active("Body"));
        Assert.Equal("true", Active("Male Musculature"));
        Assert.Equal("false", Active("Male Skeleton"));
        Assert.Equal("false", Active("Male Nervous system"));
        Assert.Equal("true", Get("Panel", "AudioSource", "isPlaying"));
        Assert.Equal("CSkin", Drawn("Button")[0]);
        Tap("CSkin");
        Assert.Equal("true", Active("Body"));
    }

    [Fact]
    public void SkeletonAndBrainHideTheOuterLayersAndEachOtherUnlessTheSkullIsOpen()
    {
        Run(Panel);
        Tap("ASkin");
        // After the skin tap, the brain button is drawn as BrainFixC. Showing the brain hides the
        // musculature and the skeleton, and the output logs a tracking loss.
        Tap("BrainFixC");
        Assert.Equal("true", Active("Male Nervous system"));
        Assert.Equal("false", Active("Male Musculature"));
        Assert.Equal("false", Active("Male Skeleton"));
        Assert.Contains("Trackable ImageTarget lost", output);
        Tap("CSkeletonA");
        Assert.Equal("true", Active("Male Skeleton"));
        Assert.Equal("false", Active("Male Nervous system"));
        // With the skeleton shown, CSkeletonB plays SkullOpen. With the skull open, the brain is
        // then shown alongside the skeleton instead of hiding it.
        Tap("CSkeletonB");
        Assert.Equal("SkullOpen", Get("Male Skeleton", "Animation", "playing"));
        Tap("BrainFixC");
        Assert.Equal("true", Active("Male Nervous system"));
        Assert.Equal("true", Active("Male Skeleton"));
        Tap("BrainOpenB");
        Assert.Equal("BrainOpen", Get("Male Nervous system", "Animation", "playing"));
        // Showing the skin closes both clips: rewound and frozen.
        Tap("CSkin");
        UnityEngine.Animation brain = GameObject("Male Nervous system").animation;
        Assert.Equal(0, brain["BrainOpen"].time + brain["BrainOpen"].speed);
        Assert.Equal(20, brain["BrainClose"].time);
        Assert.Equal("false", Active("Male Skeleton"));
        Assert.Equal("false", Active("Male Nervous system"));
    }

    /// <summary>
    /// The same layers, with each of UIBehaviour's six fields pointing at one of them by name.
    /// </summary>
    const string Buttons = Layers + @"
new UI
add UI UIBehaviour
set UI UIBehaviour skin Body
set UI UIBehaviour muscles ""Male Musculature""
set UI UIBehaviour respiratory ""Male Respiratory""
set UI UIBehaviour circulatory ""Circulatory system""
set UI UIBehaviour skeleton ""Male Skeleton""
set UI UIBehaviour brain ""Male Nervous system""
frame";

    [Fact]
    public void SixButtonsHideAndShowTheLayers()
    {
        Run(Buttons);
        // The skeleton and brain buttons start in their C form, and the skeleton starts hidden.
        Assert.Equal(new[] { "ASkin", "AMuscles", "ARespiratory", "ACirculatory", "CSkeletonA", "CBrainA" }, Drawn("Button"));
        Assert.Equal("false", Active("Male Skeleton"));
        // AMuscles hides the musculature and redraws its button as CMuscles, which shows it again.
        Tap("AMuscles");
        Assert.Equal("false", Active("Male Musculature"));
        Tap("CMuscles");
        Assert.Equal("true", Active("Male Musculature"));
        // Showing the skeleton hides the outer layers; Body and Circulatory system are checked
        // here.
        Tap("CSkeletonA");
        Assert.Equal("true", Active("Male Skeleton"));
        Assert.Equal("false", Active("Body"));
        Assert.Equal("false", Active("Circulatory system"));
    }

    [Fact]
    public void SkullAndBrainStatesPlayTheirClips()
    {
        Run(Buttons);
        Tap("CSkeletonA");
        Tap("ASkeletonA");
        Assert.Equal("SkullOpen", Get("Male Skeleton", "Animation", "playing"));
        Assert.Equal("true", Active("Male Skeleton"));
        // Showing the brain plays SkullClose and hides the skeleton.
        Tap("CBrainA");
        Assert.Equal("SkullClose", Get("Male Skeleton", "Animation", "playing"));
        Assert.Equal("false", Active("Male Skeleton"));
        Assert.Equal("true", Active("Male Nervous system"));
        Tap("ABrainA");
        Assert.Equal("BrainOpen", Get("Male Nervous system", "Animation", "playing"));
        // Showing the skin hides the nervous system again.
        Tap("CSkin");
        Assert.Equal("true", Active("Body"));
        Assert.Equal("false", Active("Male Nervous system"));
    }
}
