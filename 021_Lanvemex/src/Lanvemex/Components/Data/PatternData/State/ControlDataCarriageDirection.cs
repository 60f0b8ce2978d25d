using System;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.State {
	/// <summary>
	/// provides a read accessor to Carriage Direction instruction
	/// </summary>
	public interface IControlDataCarriageDirection : IControlDataBase {
		/// <summary>
		/// Get a writeable version of the same object
		/// </summary>
		new IControlDataCarriageDirectionRw GetWriteable();

		/// <summary>Gets the carriage direction instruction.</summary>
		IControlDataEnums.CarriageDirection CarriageDirectionInstruction { get; }
	}

	/// <summary>
	/// provides a write accessor to Carriage Direction instruction
	/// </summary>
	[System.Runtime.InteropServices.Guid("8B7CD972-A965-4238-911F-9D0E3A7FA2DA")]
	public interface IControlDataCarriageDirectionRw : IControlDataBaseRw {
		/// <summary>Gets or sets the carriage direction instruction.</summary>
		IControlDataEnums.CarriageDirection CarriageDirectionInstruction { get; set; }
	}
}
