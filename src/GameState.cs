/*
 * Names the game's four states and declares the asset variable and serialisable reference types
 * that hold one of them.
 */
using System;
using LANNORA;
using UnityEngine;

public enum GameState
{
    MainMenu,
    Game,
    Credits,
    Quitting
}

[CreateAssetMenu(
    menuName = "Variables/GameState Variable",
    order = 13)]
public class GameStateVariable : Variable<GameState> { }

[Serializable]
public class GameStateVariableReference
    : VariableReference<GameState, GameStateVariable>
{ public GameStateVariableReference() { } }
