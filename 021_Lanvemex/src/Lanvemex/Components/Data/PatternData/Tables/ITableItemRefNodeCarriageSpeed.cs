using System;
using JetBrains.Annotations;

using System.Xaml;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// Table item node data contract definition for carriage speed item instances
	/// </summary>
	public interface ITableItemRefNodeCarriageSpeed : ITableItemRefNodeBase
	{
		#pragma warning disable 1591
		#region Methods

		/// <summary>
		/// CopyTo takes a target that must not be null and copies this node's values into that
		/// existing node.
		/// </summary>
		void CopyTo([NotNull] ITableItemRefNodeCarriageSpeed target);
		#endregion

		#region Properties

		/// <summary>
		/// Nullable, so a node may leave the carriage speed unset for its region.
		/// </summary>
		ushort? Speed { get; set; }
		#endregion

		#pragma warning restore 1591
		event EventHandler<EventArgs<TableItemRefNodeCarriageSpeedProperties>> NodeChanged;
	}
}
