/*
 * Holds two values as an immutable pair with value semantics. The constructor fixes both fields,
 * and Equals and GetHashCode compare and hash them with each type's default equality comparer, so
 * equal pairs hash alike and can serve as dictionary keys.
 */
namespace App
{
    internal sealed class Pair<TFirst, TSecond>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TFirst first;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TSecond second;

        public TFirst First => first;

        public TSecond Second => second;

        [global::System.Diagnostics.DebuggerHidden]
        public Pair(TFirst first, TSecond second)
        {
            this.first = first;
            this.second = second;
        }

        [global::System.Diagnostics.DebuggerHidden]
        public override global::System.Boolean Equals(global::System.Object obj)
        {
            // True for the same reference, or for another Pair with the same type arguments whose
            // two fields both compare equal; a null or differently typed obj fails the cast and
            // gives false.
            return (object)this == (object?)(obj as Pair<TFirst, TSecond>) || ((object)(obj as Pair<TFirst, TSecond>) != null && global::System.Collections.Generic.EqualityComparer<TFirst>.Default.Equals(this.first, ((obj as Pair<TFirst, TSecond>)).first) && global::System.Collections.Generic.EqualityComparer<TSecond>.Default.Equals(this.second, ((obj as Pair<TFirst, TSecond>)).second));
        }

        [global::System.Diagnostics.DebuggerHidden]
        public override global::System.Int32 GetHashCode()
        {
            // Folds the first value's hash and then the second's into a fixed seed using one
            // multiplier, so swapping the two values usually changes the result.
            return ((unchecked(1041594335 * -1521134295) + global::System.Collections.Generic.EqualityComparer<TFirst>.Default.GetHashCode(this.first)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<TSecond>.Default.GetHashCode(this.second));
        }

        [global::System.Diagnostics.DebuggerHidden]
        public override global::System.String ToString()
        {
            // Each value's ToString result, or null for a null value, fills the resource format
            // string.
            return global::System.String.Format((global::System.IFormatProvider?)null, global::App.ResourceStrings.GetString(30978), (object)((this.first) is null ? null : this.first.ToString())!, (object)((this.second) is null ? null : this.second.ToString())!);
        }
    }
}
