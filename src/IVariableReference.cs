// This is an interface implemented by all variable references, giving their
// value as an object.

public interface IVariableReference
{
    /// <summary>
    /// The value is returned boxed, so value types are copied into a new object on each call.
    /// </summary>
    object GetObjectValue();
}
