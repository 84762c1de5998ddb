using Sirenix.OdinInspector;
using System;
using UnityEngine;

namespace LANNORA
{
    // This is a base class for all variable references.
    //
    // It can refer to either its own constant, or another variable. A value can be
    // got or set from code as read-only or read-write.

    [Serializable]
    public abstract class VariableReference<
        ValueT, VariableT> : IVariableReference
            where VariableT : Variable<ValueT>
    {
        public bool UseConstant;
        public ValueT ConstantValue;
        [ValidateInput(nameof(IsVariableValid), "Null", InfoMessageType.Error)]
        public VariableT Variable;

        protected VariableReference() { }

        /// <summary>
        /// A reference built from a value always uses the constant and ignores Variable.
        /// </summary>
        protected VariableReference(ValueT value)
        {
            UseConstant = true;
            ConstantValue = value;
        }

        public ValueT Value
        {
            get
            {
                // When UseConstant is false, Variable must be assigned. IsAssigned reports whether
                // this holds.
                return UseConstant
                    ? ConstantValue
                    : Variable.Value;
            }
            set
            {
                if (UseConstant)
                    ConstantValue = value;
                else
                    Variable.Value = value;
            }
        }

        public bool IsAssigned { get { return UseConstant || (Variable != null); } }

        /// <summary>
        /// Lets a reference be used wherever a ValueT is expected, and it follows the same rules as
        /// Value.
        /// </summary>
        public static implicit operator ValueT(
            VariableReference<ValueT, VariableT> reference)
        {
            return reference.Value;
        }

        public object GetObjectValue() { return Value; }

        /// <summary>
        /// Used by the Inspector validation on Variable. A null variable is acceptable only while
        /// UseConstant is set.
        /// </summary>
        public bool IsVariableValid(VariableT variable)
        {
            return UseConstant || variable != null;
        }
    }
}
