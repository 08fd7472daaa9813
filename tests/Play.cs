using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

// The engine's stand-in is one static scene, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Types commands into the example's own reader, as the start command does, and reads what it prints.</summary>
class Play
{
    readonly StringWriter text = new StringWriter();

    public Play(params string[] commands) => Game.Run(new StringReader(string.Join("\n", commands)), text);

    public Play Then(params string[] commands)
    {
        foreach (var command in commands) Game.Do(command);
        return this;
    }

    string[] Lines => text.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);

    /// <summary>The log's events without their times.</summary>
    public List<string> Events => Lines.Where(l => char.IsDigit(l[0])).Select(l => l[(l.IndexOf(' ') + 1)..]).ToList();

    public string Last => Lines[^1];

    public double[] Times(string e) => Lines.Where(l => char.IsDigit(l[0]) && l[(l.IndexOf(' ') + 1)..] == e)
        .Select(l => double.Parse(l[..l.IndexOf(' ')], CultureInfo.InvariantCulture)).ToArray();

    /// <summary>When the event last happened.</summary>
    public double When(string e)
    {
        var times = Times(e);
        Assert.True(times.Length > 0, "never: " + e);
        return times[^1];
    }

    public int Count(string e) => Times(e).Length;

    public bool Has(string e) => Count(e) > 0;

    /// <summary>What `where NAME` prints after "NAME at ".</summary>
    public string Where(string name)
    {
        Then("where " + name);
        return Lines.Last(l => l.StartsWith(name + " at "))[(name.Length + 4)..];
    }

    public float Y(string name) => float.Parse(Where(name).Split(", ")[1], CultureInfo.InvariantCulture);

    public void InOrder(params string[] events)
    {
        var all = Events;
        int at = 0;
        foreach (var e in events)
        {
            at = all.IndexOf(e, at);
            Assert.True(at >= 0, "not in order: " + e);
            at++;
        }
    }

    public static void Near(double expected, double actual) => Assert.InRange(actual, expected - 0.05, expected + 0.05);
}
