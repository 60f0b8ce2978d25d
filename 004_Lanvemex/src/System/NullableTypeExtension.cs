using System;

namespace System
{
    /// <summary>
    /// Converts between nullable value types through Convert.ChangeType.
    /// </summary>
    public static class NullableTypeExtension
    {
        /// <summary>
        /// Приводит значение типа <see cref="Nullable{TSource}"/> к значению типа <see cref="Nullable{TDest}"/>
        /// </summary>
        /// <typeparam name="TSource">Тип входного параметра.</typeparam>
        /// <typeparam name="TDest">Тип выходного параметра.</typeparam>
        /// <param name="source">Входной параметр.</param>
        public static Nullable<TDest> ConvertTo<TSource, TDest>(this Nullable<TSource> source)
            where TSource : struct
            where TDest : struct
        {
            if (!source.HasValue)
                return null;

            // ChangeType rounds double to integer conversions to even, so 2.5 becomes 2. It throws
            // OverflowException when the value does not fit the target type.
            return (TDest)Convert.ChangeType(source.Value, typeof(TDest));
        }
    }
}
