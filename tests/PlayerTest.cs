using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's scene is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test drives a new scene through the player's command runner.</summary>
public abstract class PlayerTest
{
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

    /// <summary>Taps the middle of the button last drawn with that texture, then runs a frame.</summary>
    protected void Tap(string texture)
    {
        Rect r = Engine.Drawn.Last(d => d.kind == "Button" && d.content == texture).rect;
        runner.Run("click " + (r.x + r.width / 2) + " " + (r.y + r.height / 2));
        runner.Run("frame");
    }

    protected string[] Drawn(string kind)
    {
        return Engine.Drawn.Where(d => d.kind == kind).Select(d => d.content).ToArray();
    }
}
