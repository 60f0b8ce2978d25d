using System.Collections.Generic;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Yarn Color Set
    /// </summary>
    public partial interface IControlDataYcs : IEnumerable<IControlDataYc>, IControlDataBase
    {
        /// <summary>
        /// Creates a new YC.
        /// </summary>
        /// <returns>YC</returns>
        new IControlDataYcRw CreateYc();

        /// <summary>
        /// Returns YC matching the given index
        /// </summary>
        /// <param name="colorId">yarn carrier color => yc color</param>
        /// <returns>YC</returns>
        IControlDataYc GetYC(Key16 colorId);

        /// <summary>
        /// Returns YC matching the given index
        /// </summary>
        /// <param name="index">index in yc container</param>
        /// <returns>YC</returns>
        new IControlDataYc GetAt(int index);

        /// <summary>
        /// Takes the read-only IControlDataYc. The result is an index that can be passed to GetAt.
        /// </summary>
        new int IndexOf(IControlDataYc item);

        /// <summary>
        /// Count on number of YCs in this container.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// List of YC movements, which were recognized in the first 25 colors, but which are not supported by the system.
        /// ie. YC color / row
        /// </summary>
        IEnumerable<KeyValuePair<Key16, Key32>> NotMovedYCs { get; }

        /// <summary>
        /// Saves the position of the YC for all YCs that are attached to a border in a trackable state.
        /// These are necessary to detect the border in the state read.
        /// ie. YC color / row / position
        /// </summary>
        [CanBeNull]
        IEnumerable<KeyValuePair<Key16, int>> YcBorderTrackingPositions { get; }

        /// <summary>
        /// Returns the editable container. It is an IList, so entries can be added and removed
        /// there, which this enumerable view cannot do.
        /// </summary>
        new IControlDataYcsRw GetWriteable();
    }

    // ReSharper disable once IdentifierTypo
    [System.Runtime.InteropServices.Guid("CFC08DE1-95F7-4787-A6DA-61E848B245CD")]
    public partial interface IControlDataYcsRw : IList<IControlDataYcRw>, IControlDataBaseRw
    {
        /// <summary>
        /// Creates a new YC.
        /// </summary>
        /// <returns>YC</returns>
        new IControlDataYcRw CreateYc();

        /// <summary>
        /// Returns YC matching the given index
        /// </summary>
        /// <param name="colorId">yarn carrier color => yc color</param>
        /// <returns>YC</returns>
        IControlDataYc GetYC(Key16 colorId);

        /// <summary>
        /// Returns YC matching the given index
        /// </summary>
        /// <param name="index">index in yc container</param>
        /// <returns>YC</returns>
        new IControlDataYc GetAt(int index);

        /// <summary>
        /// Searches by the read-only interface, although the list holds IControlDataYcRw entries.
        /// </summary>
        new int IndexOf(IControlDataYc item);

        /// <summary>
        /// List of YC movements, which were recognized in the first 25 colors, but which are not supported by the system.
        /// ie. yarn carrier color / 16-bit row compressed Key /  32-bit row UID 
        /// </summary>
        IEnumerable<KeyValuePair<Key16, Key32>> NotMovedYCs { get; }

        /// <summary>
        /// Save an entry in <see cref="NotMovedYCs"/>.
        /// </summary>
        void SetNotMovedYC(Key16 colorId, Key32 rowUid);

        /// <summary>
        /// Removes all entries from NotMovedYCs.
        /// </summary>
        void ClearNotMovedYCs();

        /// <summary>
        /// Saves the position of the YC for all YCs that are attached to a border in a trackable state.
        /// These are necessary to detect the border in the state read.
        /// ie. yarn carrier color / 16-bit row compressed Key / 32-bit row UID 
        /// </summary>
        [CanBeNull]
        IEnumerable<KeyValuePair<Key16, int>> YcBorderTrackingPositions { get; }

        /// <summary>
        /// Save an entry in <see cref="YcBorderTrackingPositions"/>.
        /// For all YCs that are attached to a border in a trackable state.
        /// These are necessary to detect the border in the state read.
        /// </summary>
        /// <param name="colorId">yarn carrier color</param>
        /// <param name="position">position of the YC on the machine</param>
        void SetYcBorderTrackingPosition(Key16 colorId, int position);

        /// <summary>
        /// Removes all entries from YcBorderTrackingPositions.
        /// </summary>
        void ClearYcBorderTrackingPositions();
    }
}
