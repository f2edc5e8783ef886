using UnityEngine;
using Xunit;

/// <summary>Jobs 1 and 2: the trackable event handlers.</summary>
public class TrackingTests : PlayerTest
{
    const string ImageTarget = @"
new ImageTarget
add ImageTarget ImageTargetBehaviour
add ImageTarget DefaultTrackableEventHandler
new Head ImageTarget cube
frame";

    [Fact]
    public void FirstLossCountsDownFiveSecondsThenShowsTheChildren()
    {
        Run(ImageTarget + "\ntrack ImageTarget NOT_FOUND\nframe");
        Assert.Equal("false", Get("Head", "Renderer", "enabled"));
        Assert.Equal("false", Get("Head", "Collider", "enabled"));
        foreach (string texture in new[] { "ScanningFive", "ScanningFour", "ScanningThree", "ScanningTwo", "ScanningOne" })
        {
            Assert.Equal(new[] { texture }, Drawn("Box"));
            Run("wait 1");
        }
        Assert.Empty(Drawn("Box"));
        Assert.Equal("true", Get("Head", "Renderer", "enabled"));
    }
}
