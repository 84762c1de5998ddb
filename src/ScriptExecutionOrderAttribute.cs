using System;

/// <summary>
/// The execution order that a script asks for among others: lower runs first.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ScriptExecutionOrderAttribute : Attribute
{
    public int Order { get; }

    public ScriptExecutionOrderAttribute(int order)
    {
        Order = order;
    }
}
