/*
 * Two attribute types that each keep the strings given to their constructor, unchanged, in a
 * read-only Parameters array.
 */
using System;

namespace LANNORA
{
    public class InputGameEventAttribute : Attribute
    {
        public string[] Parameters { get; }

        /// <summary>
        /// With no arguments, params passes an empty array.
        /// </summary>
        public InputGameEventAttribute(params string[] parameters)
        {
            Parameters = parameters;
        }
    }

    public class OutputGameEventAttribute : Attribute
    {
        public string[] Parameters { get; }

        public OutputGameEventAttribute(params string[] parameters)
        {
            Parameters = parameters;
        }
    }
}
