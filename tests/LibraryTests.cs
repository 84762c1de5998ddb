/*
 * Tests LANNORA's events, variables, references and parameter descriptors on their own, apart from
 * Play. Every listener made by Listen appends to one shared log, so the order of notification
 * across listeners reads straight off it. A listener's OnRaised hook lets a test act from inside a
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LANNORA;
using UnityEngine;
using Xunit;

public class LibraryTests : StandInTest
{
    private class Listener : IGameEventListener
    {
        public string Name;
        public List<(string name, object[] parameters)> Log;
        public Action<GameEvent> OnRaised;

        public void OnEventRaised(GameEvent gameEvent, object[] parameters)
        {
            Log.Add((Name, parameters));
            OnRaised?.Invoke(gameEvent);
        }
    }

    private readonly List<(string name, object[] parameters)> log = new List<(string, object[])>();

    /// <summary>
    /// Descriptors get only a type name; their parameter names stay unset.
    /// </summary>
    private static GameEvent Event(params string[] types)
    {
        GameEvent gameEvent = ScriptableObject.CreateInstance<GameEvent>();
        gameEvent.Parameters.AddRange(types.Select(type => new GameEventParameterDescriptor { Type = type }));
        return gameEvent;
    }

    private Listener Listen(GameEvent gameEvent, string name)
    {
        Listener listener = new Listener { Name = name, Log = log };
        gameEvent.RegisterListener(listener);
        return listener;
    }

    [Fact]
    public void Raise_NotifiesEachListenerOnce_LatestFirst_WithTheSameArray()
    {
        GameEvent gameEvent = Event("GameState");
        Listener first = Listen(gameEvent, "first");
        Listen(gameEvent, "second");
        // Registering first again adds no second notification and does not move it, so the order
        // stays latest first.
        gameEvent.RegisterListener(first);
        object[] parameters = { GameState.Game };

        gameEvent.Raise(parameters);

        Assert.Equal(new[] { "second", "first" }, log.Select(l => l.name));
        // Each listener gets the caller's array itself.
        Assert.All(log, l => Assert.Same(parameters, l.parameters));
    }

    [Fact]
    public void Unregister_FromInsideOnEventRaised_SkipsNoOtherListener()
    {
        GameEvent gameEvent = Event();
        Listen(gameEvent, "a");
        Listener b = Listen(gameEvent, "b");
        // b unregisters itself while it is being notified; a, notified after it, still hears this
        // raise.
        b.OnRaised = raised => raised.UnregisterListener(b);
        Listen(gameEvent, "c");

        gameEvent.Raise();
        gameEvent.Raise();

        // Latest first gives c, b, a; the second raise leaves out only b.
        Assert.Equal(new[] { "c", "b", "a", "c", "a" }, log.Select(l => l.name));
    }

    [Fact]
    public void Raise_RefusesWhatItsDescriptorsDoNotAllow_AndNotifiesNobody()
    {
        void Refused(string type, params object[] parameters)
        {
            GameEvent gameEvent = Event(type);
            Listen(gameEvent, "listener");
            Assert.Throws<ArgumentException>(() => gameEvent.Raise(parameters));
        }

        // A missing parameter, a string given for a GameState, and a type name that resolves to
        // nothing are each refused before any listener runs.
        Refused("GameState");
        Refused("GameState", "Game");
        Refused("NoSuchType", GameState.Game);
        Assert.Empty(log);

        // A value whose type derives from the named type is accepted.
        GameEvent derivedAccepted = Event("System.Enum");
        Listen(derivedAccepted, "listener");
        derivedAccepted.Raise(GameState.Game);
        Assert.Single(log);
    }

    [Fact]
    public void Variable_StartsFromTheSavedValue_AndLeavesItAsItWas_WhichOnlyEditsOutsidePlaySet()
    {
        // Set walks up to Variable<int> to reach its private serialisedValue, the value the asset
        // holds as saved.
        IntVariable variable = StandIn.Set(ScriptableObject.CreateInstance<IntVariable>(), ("serialisedValue", 5));
        object Saved() => typeof(Variable<int>).GetField("serialisedValue", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(variable);

        Assert.Equal(5, variable.Value);
        variable.Value = 7;

        Assert.Equal(7, variable.Value);
        // During play, writing Value leaves the saved field unchanged.
        Assert.Equal(5, Saved());

        Application.Quit();
        // After play ends, Value reads the saved field again, and writes go into it.
        Assert.Equal(5, variable.Value);
        variable.Value = 9;
        Assert.Equal(9, Saved());
    }

    [Fact]
    public void Reference_ReadsAndWritesItsConstantOrItsVariable()
    {
        IntVariable variable = ScriptableObject.CreateInstance<IntVariable>();
        IntVariableReference toVariable = new IntVariableReference { Variable = variable };
        // UseConstant makes reads and writes use ConstantValue, so the variable keeps 4.
        IntVariableReference constant = new IntVariableReference { UseConstant = true, Variable = variable };

        toVariable.Value = 4;
        constant.Value = 5;

        Assert.Equal(4, variable.Value);
        Assert.Equal(4, (int)toVariable);
        Assert.Equal(5, constant.ConstantValue);
        Assert.Equal(5, constant.GetObjectValue());
        Assert.True(toVariable.IsAssigned && toVariable.IsVariableValid(variable));
        // A constant reference counts as assigned even when it has no valid variable.
        Assert.True(constant.IsAssigned && constant.IsVariableValid(null));
    }

    [Fact]
    public void Reference_WithNeitherConstantNorVariable_IsUnassigned_AndCannotBeRead()
    {
        IntVariableReference reference = new IntVariableReference();

        Assert.False(reference.IsAssigned);
        Assert.False(reference.IsVariableValid(null));
        Assert.Throws<NullReferenceException>(() => reference.Value);
    }

    [Fact]
    public void Descriptor_ResolvesTypeNames_AndDrawsAnErrorWhereItCannot()
    {
        string Draw(GameEventParameterDescriptor descriptor, string value)
        {
            // DrawType is private; it takes the value and a label and gives back the text it was
            // handed.
            return (string)typeof(GameEventParameterDescriptor).GetMethod("DrawType", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(descriptor, new object[] { value, new GUIContent() });
        }

        GameEventParameterDescriptor descriptor = new GameEventParameterDescriptor();

        Assert.Null(Draw(descriptor, null));
        Assert.Equal("UnityScene", Draw(descriptor, "UnityScene"));
        // After drawing UnityScene the descriptor resolves that name to its type; after NoSuchType
        // it resolves to null.
        Assert.Equal(typeof(UnityScene), descriptor.GetAssemblyType());
        Assert.Equal("NoSuchType", Draw(descriptor, "NoSuchType"));
        Assert.Null(descriptor.GetAssemblyType());
        // The null value and NoSuchType each write an error through the help box; UnityScene,
        // which resolves, writes none.
        Assert.Equal(new[] { "Error: No type is named \"\"", "Error: No type is named \"NoSuchType\"" }, Lines);
    }
}
