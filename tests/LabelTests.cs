/*
 * Tests two behaviours. Tapping a part cube fills the shared title and text labels and plays the
 * part's title narration and then its text. HighlightBehaviour swaps the clicked brain part's
 * material for a glow material. Parts are built with the Part helper and hit by clicking screen
 * points that the main camera maps onto them.
 */
using System.Linq;
using Xunit;

/// <summary>Jobs 8 and 9: part labels with narration, and the brain part highlight.</summary>
public class LabelTests : PlayerTest
{
    const string Label = MainCamera + @"
new LabelTitle
add LabelTitle GUIText
new LabelText
add LabelText GUIText
new Label
add Label LabelBehaviour
";

    /// <summary>
    /// Builds a part cube on the X axis with its own AudioSource and a HeadPartBehaviour. Its title
    /// is the name, its text is "About " plus the name, and both of its clips are named after the
    /// name.
    /// </summary>
    static string Part(string name, float x)
    {
        return "new " + name + " cube\nset " + name + " Transform position " + x + ",0,0\nadd " + name + " AudioSource\nadd " + name + " HeadPartBehaviour\n" +
            "set " + name + " HeadPartBehaviour Title " + name + "\nset " + name + " HeadPartBehaviour Text \"About " + name + "\"\n" +
            "set " + name + " HeadPartBehaviour TitleAudio " + name + "Title:1\nset " + name + " HeadPartBehaviour TextAudio " + name + "Text:2\n";
    }

    [Fact]
    public void TappedPartShowsItsLabelAndNarratesTitleThenText()
    {
        Run(Label + Part("Nose", 0) + "frame\nclick 1024 768\nframe");
        Assert.Equal("Nose", Get("LabelTitle", "GUIText", "text"));
        Assert.Equal("About Nose", Get("LabelText", "GUIText", "text"));
        Assert.Equal("true", Get("Label", "GUITexture", "enabled"));
        Assert.Equal("NoseTitle", Get("Nose", "AudioSource", "clip"));
        Assert.Equal("true", Get("Nose", "AudioSource", "isPlaying"));
        // After 1.1 s the title clip has given way to the text clip on the same AudioSource.
        Run("wait 1.1");
        Assert.Equal("NoseText", Get("Nose", "AudioSource", "clip"));
        // A click in the corner hits no part and clears the label, the text and the sound; two
        // frames run before the checks.
        Run("click 10 10\nframe 2");
        Assert.Equal("false", Get("Label", "GUITexture", "enabled"));
        Assert.Equal("false", Get("LabelTitle", "GUIText", "enabled"));
        Assert.Equal("", Get("LabelText", "GUIText", "text"));
        Assert.Equal("false", Get("Nose", "AudioSource", "isPlaying"));
    }

    [Fact]
    public void TappingAnotherPartStopsTheFirstPartsSound()
    {
        // The camera sees x = 0 at the middle of the screen and x = 3 400 px right of it.
        Run(Label + Part("Nose", 0) + Part("Ear", 3) + "frame\nclick 1024 768\nframe\nclick 1424 768\nframe");
        Assert.Equal("Ear", Get("LabelTitle", "GUIText", "text"));
        Assert.Equal("false", Get("Nose", "AudioSource", "isPlaying"));
        Assert.Equal("true", Get("Ear", "AudioSource", "isPlaying"));
    }

    /// <summary>
    /// Each name serves as the object's name, as the HighlightBehaviour field that points at it,
    /// and as the prefix of its own material field and material.
    /// </summary>
    static readonly string[] Parts = { "leftBasal", "rightBasal", "brainStem", "cerebellum", "leftHemisphere", "rightHemisphere", "corpusCollosum", "hippocampLeft", "hippocampRight", "limbicSystem", "thalamus", "ventricle" };

    [Fact]
    public void ClickedPartIsHighlightedAndTheOthersKeepTheirOwn()
    {
        // The thalamus sits in the middle of the view, the other parts out of it.
        Run(MainCamera + "add Cam HighlightBehaviour\nset Cam HighlightBehaviour highlight Glow\n" + string.Concat(Parts.Select((p, i) =>
            "new " + p + " cube\nset " + p + " Transform position " + (p == "thalamus" ? 0 : 100 + 2 * i) + ",0,0\nset Cam HighlightBehaviour " + p + " " + p +
            "\nset Cam HighlightBehaviour " + p + "Mat " + p + "Mat\n")) + "frame\nclick 1024 768\nframe");
        // The thalamus at x = 0 is under the middle click. The other parts, at 100 + 2 * i (100 to
        // 122), are out of view.
        foreach (string p in Parts)
        {
            Assert.Equal(p == "thalamus" ? "Glow" : p + "Mat", Get(p, "Renderer", "material"));
        }
        // A click on empty screen restores each part's own material.
        Run("click 10 10\nframe");
        Assert.All(Parts, p => Assert.Equal(p + "Mat", Get(p, "Renderer", "material")));
    }
}
