using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new play, as Unity does: a clean world and fresh statics. What the game
/// writes is kept in Output.
/// </summary>
public abstract class StandInTest
{
    private readonly StringWriter output = new StringWriter();

    protected StandInTest()
    {
        StandIn.Reset();
        ((HashSet<int>)typeof(AutoSceneLoader).GetField("loadedScenes", BindingFlags.Static | BindingFlags.NonPublic)
            .GetValue(null)).Clear();
        Console.SetOut(output);
    }

    protected string[] Lines => output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

    /// <summary>The start's game, begun on its main menu, with what that wrote left out.</summary>
    protected Play Begun()
    {
        Play play = new Play();
        play.Begin();
        output.GetStringBuilder().Clear();
        return play;
    }
}
