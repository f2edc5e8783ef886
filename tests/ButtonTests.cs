/*
 * Checks button and link behaviours by building small scenes from runner scripts, tapping the
 * drawn button found by its texture, and then reading printed output, drawn boxes and member
 * values through the PlayerTest helpers. Every script ends with a frame so that buttons are drawn
 * before Tap looks for them. The share test also counts files in the screenshot folder on disk and
 * reads the static countdown flag on DefaultTrackableEventHandler.
 */
using System.IO;
using Xunit;

/// <summary>Jobs 12 to 17: scene buttons, links, info, text labels, share and play.</summary>
public class ButtonTests : PlayerTest
{
    [Theory]
    [InlineData("CloseBehaviour scene", "Close")]
    [InlineData("DiveBehaviour scene", "VR3DMode")]
    [InlineData("NeuronBehaviour scene", "VRMode")]
    [InlineData("VRBehaviour scene", "VRNeuron")]
    [InlineData("ScenesManager sceneName", "Icon")]
    public void TappingASceneButtonLoadsItsScene(string member, string texture)
    {
        // The component is the first word of the member, so "ScenesManager sceneName" gives
        // "ScenesManager". The whole member feeds the set command, which sets the scene field to
        // Brain.
        string component = member.Split(' ')[0];
        // Only ScenesManager takes its button texture from a field. The other components draw the
        // texture given in the case, and Tap then looks that texture up.
        Run("new B\nadd B " + component + "\nset B " + member + " Brain\n" + (component == "ScenesManager" ? "set B ScenesManager texture Icon\n" : "") + "frame");
        Tap(texture);
        Assert.Contains("LoadLevel Brain", output);
        Assert.Empty(UnityEngine.Engine.Objects);
    }

    [Fact]
    public void ScenesManagerWithNoSceneNameLoadsNothing()
    {
        // The texture is still set so that the button is drawn and Tap has something to press.
        // Only the missing scene name differs from the ScenesManager case above.
        Run("new B\nadd B ScenesManager\nset B ScenesManager texture Icon\nframe");
        Tap("Icon");
        Assert.DoesNotContain(output, line => line.StartsWith("LoadLevel"));
    }

    [Fact]
    public void HarmonyLinkOpensTheSponsorsPage()
    {
        Run("new Link\nadd Link HarmonyLink\nframe");
        Tap("harmonylink");
        Assert.Contains("OpenURL http://sponsor.example/brainapp", output);
    }

    [Theory]
    [InlineData("WebBehaviour webLink", "OpenURL http://vendor.example/contact/")]
    [InlineData("PrintBehaviour printTarget", "OpenURL http://www.company.example/downloads/brainapp-target-artwork.pdf")]
    public void TappedObjectOpensItsAddressOnlyWithItsTexture(string member, string opened)
    {
        // The cube at the origin sits in the middle of the view, so a click at 1024 768 hits it.
        // While the case's member is still unset, nothing may open.
        Run(MainCamera + "new Link cube\nadd Link " + member.Split(' ')[0] + "\nframe\nclick 1024 768\nframe");
        Assert.DoesNotContain(output, line => line.StartsWith("OpenURL"));
        // Setting that member to Card is the only change before the second click.
        Run("set Link " + member + " Card\nclick 1024 768\nframe");
        Assert.Contains(opened, output);
    }

    [Fact]
    public void InfoToggleShowsAndHidesThePopupAndTheHelpImageIsDrawn()
    {
        Run("new Popup\nactive Popup false\nnew Info\nadd Info InfoManager\nset Info InfoManager infoPopup Popup\nnew Help\nadd Help InfoBehaviour\nframe");
        Assert.Contains("help", Drawn("Box"));
        Tap("Braini3");
        Assert.Equal("true", Get("Popup", "GameObject", "activeSelf"));
        Tap("bluei");
        Assert.Equal("false", Get("Popup", "GameObject", "activeSelf"));
    }

    [Fact]
    public void EightTextLabelsAlongTheBottom()
    {
        Run("new Text\nadd Text TextBehaviour\nframe");
        Assert.Equal(new[] { "SkinText", "MusclesText", "RespiratoryText", "CirculatoryText", "SkeletonText", "BrainText", "NeuronText", "InfomationText" }, Drawn("Box"));
        // Every drawn label sits on one row: 1536 + 12 - 258 = 1290.
        Assert.All(UnityEngine.Engine.Drawn, d => Assert.Equal(1536 + 12 - 258, d.rect.y));
    }

    [Fact]
    public void ShareSavesAScreenshotAndShowsTheBoxForThreeAndAHalfSeconds()
    {
        string album = Path.Combine(UnityEngine.Application.persistentDataPath, "Brain App");
        // Counting the files first keeps the check valid when earlier runs have left screenshots
        // in the folder.
        int saved = Directory.Exists(album) ? Directory.GetFiles(album).Length : 0;
        Run("new Share\nadd Share ShareBehaviour\nframe");
        // The flag is set before the tap so that the next assertions show sharing clears it.
        DefaultTrackableEventHandler.displayCountdown = true;
        Tap("Share");
        Assert.Equal(new[] { "ScreenshotSaved" }, Drawn("Box"));
        Assert.False(DefaultTrackableEventHandler.displayCountdown);
        Assert.Equal(saved + 1, Directory.GetFiles(album).Length);
        // The box lasts 3.5 s: it is still drawn at 3.4 s and gone at 3.5 s.
        Run("wait 3.4");
        Assert.Equal(new[] { "ScreenshotSaved" }, Drawn("Box"));
        Run("wait 0.1");
        Assert.Empty(Drawn("Box"));
        // A second share, 5 s after the first, starts the timer again: the box is drawn 3 s after
        // that tap and gone by 3.6 s.
        Run("wait 1.5");
        Tap("Share");
        Run("wait 3");
        Assert.Equal(new[] { "ScreenshotSaved" }, Drawn("Box"));
        Run("wait 0.6");
        Assert.Empty(Drawn("Box"));
    }

    [Fact]
    public void PlayButtonPlaysTheObjectsSound()
    {
        Run("new Player\nadd Player AudioSource\nset Player AudioSource clip Heart:2\nadd Player PlayBehaviour\nframe");
        Assert.Equal("false", Get("Player", "AudioSource", "isPlaying"));
        Tap("Play");
        Assert.Equal("true", Get("Player", "AudioSource", "isPlaying"));
    }
}
