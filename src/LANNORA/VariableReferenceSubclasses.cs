/*
 * Each class here fixes the generic VariableReference to one value type and its matching Variable
 * asset subclass. Each adds only a public parameterless constructor, which chains to the protected
 * base one. That leaves UseConstant false and Variable null, so a fresh reference reports
 * IsAssigned as false. Reading its Value throws until either a Variable asset is set or
 * UseConstant is switched on. None of these classes exposes the base constructor that takes a
 * constant, so a constant has to be set through the fields.
 */
using System;
using UnityEngine;

namespace LANNORA
{
    // The following classes may be serialised in Unity and, as such, must be
    // given concrete types. As such, the following classes wrap the generic
    // variable references.

    [Serializable]
    public class BoolVariableReference
        : VariableReference<bool, BoolVariable>
    { public BoolVariableReference() { } }

    [Serializable]
    public class CameraVariableReference
        : VariableReference<Camera, CameraVariable>
    { public CameraVariableReference() { } }

    [Serializable]
    public class CanvasVariableReference
        : VariableReference<Canvas, CanvasVariable>
    { public CanvasVariableReference() { } }

    /// <summary>
    /// The value type is Color but the asset class is ColourVariable; each VariableT argument must
    /// name the asset subclass exactly.
    /// </summary>
    [Serializable]
    public class ColourVariableReference
        : VariableReference<Color, ColourVariable>
    { public ColourVariableReference() { } }

    [Serializable]
    public class FloatVariableReference
        : VariableReference<float, FloatVariable>
    { public FloatVariableReference() { } }

    [Serializable]
    public class GameObjectVariableReference
        : VariableReference<GameObject, GameObjectVariable>
    { public GameObjectVariableReference() { } }

    [Serializable]
    public class IntVariableReference
        : VariableReference<int, IntVariable>
    { public IntVariableReference() { } }

    /// <summary>
    /// The full UnityEngine.Object name is needed because this file also imports System, where
    /// Object names System.Object.
    /// </summary>
    [Serializable]
    public class ObjectVariableReference
        : VariableReference<UnityEngine.Object, ObjectVariable>
    { public ObjectVariableReference() { } }

    [Serializable]
    public class QuaternionVariableReference
        : VariableReference<Quaternion, QuaternionVariable>
    { public QuaternionVariableReference() { } }

    [Serializable]
    public class StringVariableReference
        : VariableReference<string, StringVariable>
    { public StringVariableReference() { } }

    [Serializable]
    public class Vector2VariableReference
        : VariableReference<Vector2, Vector2Variable>
    { public Vector2VariableReference() { } }

    [Serializable]
    public class Vector3VariableReference
        : VariableReference<Vector3, Vector3Variable>
    { public Vector3VariableReference() { } }

    [Serializable]
    public class Vector4VariableReference
        : VariableReference<Vector4, Vector4Variable>
    { public Vector4VariableReference() { } }
}
