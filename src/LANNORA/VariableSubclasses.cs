/*
 * Each class closes Variable<T> over one value type so it can exist as an asset. Its
 * CreateAssetMenu attribute adds an entry under LANNORA/Variables in Unity's Assets > Create menu.
 * The order values, not declaration order, sort the entries: GameObject 0, Object 1, Bool 2, Int
 * 3, Float 4, String 5, Vector2 to Vector4 6 to 8, Quaternion 9, Colour 10, Canvas 11, Camera 12.
 * The matching reference classes take these class names as their VariableT arguments.
 */
using UnityEngine;

namespace LANNORA
{
    // The following classes may be serialised in Unity and, as such, must be
    // given concrete types. As such, the following classes wrap a Variable<T>
    // object.

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/Bool Variable",
        order = 2)]
    public class BoolVariable : Variable<bool> { }

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/Camera Variable",
        order = 12)]
    public class CameraVariable : Variable<Camera> { }

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/Canvas Variable",
        order = 11)]
    public class CanvasVariable : Variable<Canvas> { }

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/Colour Variable",
        order = 10)]
    public class ColourVariable : Variable<Color> { }

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/Float Variable",
        order = 4)]
    public class FloatVariable : Variable<float> { }

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/GameObject Variable",
        order = 0)]
    public class GameObjectVariable : Variable<GameObject> { }

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/Int Variable",
        order = 3)]
    public class IntVariable : Variable<int> { }

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/Object Variable",
        order = 1)]
    public class ObjectVariable : Variable<UnityEngine.Object> { }

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/Quaternion Variable",
        order = 9)]
    public class QuaternionVariable : Variable<Quaternion> { }

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/String Variable",
        order = 5)]
    public class StringVariable : Variable<string> { }

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/Vector2 Variable",
        order = 6)]
    public class Vector2Variable : Variable<Vector2> { }

    [CreateAssetMenu(
        menuName = "LANNORA/Variables/Vector3 Variable",
        order = 7)]
    public class Vector3Variable : Variable<Vector3> { }

    /// <summary>
    /// Order 8 puts Vector4 right after Vector3 (7) and before Quaternion (9).
    /// </summary>
    [CreateAssetMenu(
        menuName = "LANNORA/Variables/Vector4 Variable",
        order = 8)]
    public class Vector4Variable : Variable<Vector4> { }
}
