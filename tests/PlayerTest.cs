using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's scene is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test drives a new scene through the player's command runner.</summary>
public abstract class PlayerTest
{
    /// <summary>The main camera, 10 units in front of the origin, looking at it.</summary>
    protected const string MainCamera = @"
new Cam
add Cam Camera
set Cam GameObject tag MainCamera
set Cam Transform position 0,0,-10
";

    protected readonly List<string> output = new List<string>();
    protected readonly Runner runner;

    protected PlayerTest()
    {
        runner = new Runner(output.Add);
    }

    protected void Run(string script)
    {
        runner.RunScript(script);
    }

    /// <summary>The printed value of a member, through the player's get.</summary>
    protected string Get(string name, string component, string member)
    {
        runner.Run("get \"" + name + "\" " + component + " " + member);
        string line = output.Last();
        Assert.DoesNotContain("error", line);
        return line.Substring(line.IndexOf(" = ") + 3);
    }

    /// <summary>Taps the middle of the button last drawn with that texture in the next frame, then runs one more.</summary>
    protected void Tap(string texture)
    {
        Rect r = Engine.Drawn.Last(d => d.kind == "Button" && d.content == texture).rect;
        runner.Run("click " + (r.x + r.width / 2) + " " + (r.y + r.height / 2));
        runner.Run("frame 2");
    }

    /// <summary>Each number of a printed vector or rotation, within 0.05 (angles modulo 360).</summary>
    protected void Near(string expected, string actual)
    {
        float[] e = expected.Split(',').Select(float.Parse).ToArray(), a = actual.Split(',').Select(float.Parse).ToArray();
        Assert.True(e.Length == a.Length && e.Zip(a, (x, y) => Mathf.Abs(Mathf.DeltaAngle(x, y)) < 0.05f).All(ok => ok), expected + " != " + actual);
    }

    protected string[] Drawn(string kind)
    {
        return Engine.Drawn.Where(d => d.kind == kind).Select(d => d.content).ToArray();
    }
}
