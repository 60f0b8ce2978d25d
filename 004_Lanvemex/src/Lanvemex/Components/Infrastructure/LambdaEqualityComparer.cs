/*
 * Builds an EqualityComparer from two delegates, so hash-based collections and LINQ set operators
 * can compare items by custom rules.
 */
namespace Lanvemex.Components.Infrastructure
{
    public class LambdaEqualityComparer<T> : global::System.Collections.Generic.EqualityComparer<T>
    {
        #region Delegates

        public delegate bool ComparerMethod<in TType>(TType x, TType y);

        public delegate int GetHashCodeMethod<in TType>(TType x);

        #endregion Delegates

        public LambdaEqualityComparer(ComparerMethod<T> comparer, GetHashCodeMethod<T> hasher)
        {
            // The two delegates must agree: items the comparer calls equal must get the same hash,
            // or lookups will miss them.
            Comparer = comparer;
            Hasher = hasher;
        }

        /// <summary>
        /// Replacing a delegate while the comparer backs a populated set or dictionary breaks
        /// lookups of existing entries.
        /// </summary>
        public ComparerMethod<T> Comparer { get; set; }

        public GetHashCodeMethod<T> Hasher { get; set; }

        public override bool Equals(T x, T y) => Comparer(x, y);

        public override int GetHashCode(T obj) => Hasher(obj);
    }
}
