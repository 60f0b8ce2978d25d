using System;
using JetBrains.Annotations;

using System.Xaml;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// Table item node data contract definition for reclaiming item instances
	/// </summary>
	public interface ITableItemRefNodeReclaiming : ITableItemRefNodeBase
	{
		#pragma warning disable 1591
		#region Methods

		/// <summary>
		/// CopyTo takes a target that must not be null and copies this node's values into that
		/// existing node.
		/// </summary>
		void CopyTo([NotNull] ITableItemRefNodeReclaiming target);
		#endregion

		#region Properties

 		/// <summary>
 		/// Nullable here, while ITableItemRefReclaiming.GetValue returns short, so that getter
 		/// always yields a value for a region.
 		/// </summary>
 		short? Value { get; set; }
		#endregion

		#pragma warning restore 1591
		event EventHandler<EventArgs<TableItemRefNodeReclaimingProperties>> NodeChanged;
	}
}
