/*
 * Contract for an auxiliary take-down node of one design region: an open instruction, a rotation
 * speed, a pressure and a system number. All of them are nullable, and NodeChanged reports
 * changes.
 */
using System;
using JetBrains.Annotations;

using System.Xaml;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// Table item node data contract definition for auxiliary take down item instances
	/// </summary>
	public interface ITableItemRefNodeTakeDownAuxiliary : ITableItemRefNodeBase
	{
		#pragma warning disable 1591
		#region Methods

		void CopyTo([NotNull] ITableItemRefNodeTakeDownAuxiliary target);
		#endregion

		#region Properties

 		TakeDownAuxiliaryOpenInstruction? TakeDownAuxiliaryOpenInstruction { get; set; }
 		/// <summary>
 		/// Byte values range from 0 to 255, and null means the node holds no value.
 		/// </summary>
 		byte? RotationSpeed { get; set; }
 		byte? Pressure { get; set; }
 		byte? SystemNumber { get; set; }
		#endregion

		#pragma warning restore 1591
		event EventHandler<EventArgs<TableItemRefNodeTakeDownAuxiliaryProperties>> NodeChanged;
	}
}
