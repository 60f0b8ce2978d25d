using System;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// A needle data is a read-only data collection of the values of an attribute, for a region of a knitting element. 
    /// </summary>
    public interface INeedleDataBase : ILanvemexCloneable<INeedleDataBase>
    {
        /// <summary>
        /// Copies all data of the current buffer to the given array.
        /// </summary>
        /// <param name="array">elements are copied here</param>
        /// <param name="index">at starting at this index</param>
        void CopyTo(Array array, int index);

        /// <summary>
        /// Copies all data of the current buffer to the given array.
        /// </summary>
        /// <param name="array">elements are copied here</param>
        /// <param name="index">at starting at this index</param>
        /// <param name="length">maximum number of elements to copy</param>
        void CopyTo(Array array, int index, Int32 length);

        /// <summary>
        /// Number of the data elements.
        /// </summary>
        Int32 Length { get; }

        /// <summary>
        /// Returns the state of a data element.
        /// </summary>
        /// <param name="position">position of the collection</param>
        /// <returns>true if the data element is no value</returns>
        Boolean IsEmptyAt(Int32 position);

        /// <summary>
        /// true, if all data elements are default.
        /// </summary>
        Boolean IsDefault { get; }

        /// <summary>
        /// Returns the internal collection in a stream.
        /// </summary>
        /// <param name="compress">if true, the data collections is compressed.</param>
        /// <returns>bytestream</returns>
        byte[] ToStream(Boolean compress);                

        /// <summary>
        /// Returns a writeable version of this needle data.
        /// </summary>
        /// <returns></returns>
        INeedleDataBaseRw GetWriteable();
    }
}
