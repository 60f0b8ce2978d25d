using System;
using JetBrains.Annotations;

using System.Xaml;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Table item node data contract definition for stitch length item instances
    /// </summary>
    public interface ITableItemRefNodeStitchLengthSecond : ITableItemRefNodeBase
	{
		#pragma warning disable 1591
		#region Methods

		/// <summary>
		/// CopyTo takes a target that must not be null and copies this node's values into that
		/// existing node.
		/// </summary>
		void CopyTo([NotNull] ITableItemRefNodeStitchLengthSecond target);
		#endregion

		#region Properties

		/// <summary>
		/// Nullable, so a node may leave the second stitch length value unset for its region.
		/// </summary>
		short? Value { get; set; }
		#endregion

		#pragma warning restore 1591
		event EventHandler<EventArgs<TableItemRefNodeStitchLengthSecondProperties>> NodeChanged;
	}
}
