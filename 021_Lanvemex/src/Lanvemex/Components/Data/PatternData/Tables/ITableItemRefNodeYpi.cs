/*
 * Contract for a ypi node of one design region: engaging widths and height offsets to the left and
 * right, all nullable.
 */
using System;
using JetBrains.Annotations;

using System.Xaml;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Table item node data contract definition for ypi item instances
    /// </summary>
    public interface ITableItemRefNodeYpi : ITableItemRefNodeBase
	{
		#pragma warning disable 1591
		#region Methods

		void CopyTo([NotNull] ITableItemRefNodeYpi target);
		#endregion

		#region Properties

 		short? EngagingWidthLeft { get; set; }
 		short? EngagingWidthRight { get; set; }
 		/// <summary>
 		/// Offsets are signed bytes (-128 to 127), while widths are 16-bit shorts.
 		/// </summary>
 		sbyte? HeightOffsetToLeft { get; set; }
 		sbyte? HeightOffsetToRight { get; set; }
		#endregion

		#pragma warning restore 1591
		event EventHandler<EventArgs<TableItemRefNodeYpiProperties>> NodeChanged;
	}
}
