using System;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// A needle data is a collection of the values of an attribute, for a region 
    /// of a knitting element. 
    /// </summary>
    public interface INeedleDataBaseRw : ILanvemexCloneable<INeedleDataBaseRw>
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
        /// Reverses the whole needle data.
        /// </summary>
        void Reverse();

        /// <summary>
        /// Reverses the specified data range.
        /// </summary>
        /// <param name="index">Start of the reverse sequence</param>
        /// <param name="length">Number of elements</param>
        void Reverse(Int32 index, Int32 length);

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
        /// Sets a data element to no value.
        /// </summary>
        /// <param name="position">position of the collection</param>
        void SetEmptyAt(Int32 position);

        /// <summary>
        /// Deletes some data elements from the collection.
        /// </summary>
        /// <param name="pos">position of the first deleted element</param>
        /// <param name="count">how many elenments are deleted</param>
        void Delete(Int32 pos, Int32 count);

        /// <summary>
        /// Replace data from sourceData to the target
        /// </summary>
        /// <param name="index">start to replace destination</param>
        /// <param name="sourceData">source to copy from (all elements)</param>
        /// <returns>true if source is in the target range</returns>
        Boolean CopyFrom(Int32 index, INeedleDataBase sourceData);

        /// <summary>
        /// Replace data from sourceData to the target
        /// </summary>
        /// <param name="index">start to replace destination</param>
        /// <param name="sourceData">source to copy from</param>
        /// <param name="fromIndex">source start position</param>
        /// <param name="length">number of elements to copy</param>
        /// <returns>true if source is in the target range</returns>
        Boolean CopyFrom(Int32 index, INeedleDataBase sourceData, Int32 fromIndex, Int32 length);

        /// <summary>
        /// Returns the internal collection in a stream.
        /// </summary>
        /// <param name="compress">if true, the data collections is compressed.</param>
        /// <returns>bytestream</returns>
        byte[] ToStream(Boolean compress);

        /// <summary>
        /// Sets new data in this buffer.
        /// </summary>
        /// <param name="newData">respective stream buffer or encoded byte[] depending on the phase.</param>
        void Set(Array newData);

        /// <summary>
        /// Indicates if something was changed in the needledata.
        /// </summary>
        Boolean IsModified { get; }
    }
}
