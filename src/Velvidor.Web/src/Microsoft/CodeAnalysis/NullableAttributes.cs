/*
 * Declares internal attribute types under the Microsoft.CodeAnalysis and
 * System.Runtime.CompilerServices names used for nullable-reference metadata; each type only
 * stores the byte values passed to its constructor.
 */
namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : System.Attribute { }
}
namespace System.Runtime.CompilerServices
{
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue | System.AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : System.Attribute
    {
        public readonly byte[] NullableFlags;

        /// <summary>
        /// Wraps the single byte in a one-element array, so NullableFlags is an array whichever
        /// constructor runs.
        /// </summary>
        public NullableAttribute(byte c)
        { NullableFlags = new byte[] { c }; }

        /// <summary>
        /// Keeps the given array itself rather than a copy of it.
        /// </summary>
        public NullableAttribute(byte[] c)
        { NullableFlags = c; }
    }

    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Method | System.AttributeTargets.Interface | System.AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : System.Attribute
    {
        public readonly byte Flag;

        public NullableContextAttribute(byte c) { Flag = c; }
    }
}
