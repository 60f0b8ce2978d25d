using System;
using JetBrains.Annotations;

using System.Xaml;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// Table item node data contract definition for cycle item instances
	/// </summary>
	public interface ITableItemRefNodeCycle : ITableItemRefNodeBase
	{
		#pragma warning disable 1591
		#region Methods

		/// <summary>
		/// CopyTo takes a target that must not be null and copies this node's values into that
		/// existing node.
		/// </summary>
		void CopyTo([NotNull] ITableItemRefNodeCycle target);
		#endregion

		#region Properties

		/// <summary>
		/// Nullable, so a node may leave the cycle value unset for its region.
		/// </summary>
		[CanBeNull]
		ushort? Value { get; set; }
		#endregion

		#pragma warning restore 1591
		event EventHandler<EventArgs<TableItemRefNodeCycleProperties>> NodeChanged;
	}
}
