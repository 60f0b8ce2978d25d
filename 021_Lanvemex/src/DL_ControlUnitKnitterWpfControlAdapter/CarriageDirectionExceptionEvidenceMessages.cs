using System.Linq;

namespace DL_ControlUnitKnitterWpfControlAdapter
{
	/// <summary>
	///   <para>The carriage direction does not confirm with the evaluated carriage direction for the pattern color {0}</para>
	/// </summary>
	public sealed class CarriageDirectionMismatch : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>The carriage direction does not confirm with the evaluated carriage direction for the pattern color {0}</summary>
		private const string MessageText = "The carriage direction does not confirm with the evaluated carriage direction for the pattern color {0}";

		private ushort _mainColor;

		/// <summary>
		///   <para>The carriage direction does not confirm with the evaluated carriage direction for the pattern color {0}</para>
		/// </summary>
		public CarriageDirectionMismatch(ushort mainColor, object sender, string result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.CarriageDirectionMismatch, null)
		{
			// The argument order must follow the placeholders: {0} here is mainColor.
			this.AddArgumentsObject(new object[1]
			{
				mainColor
			});
			// MainColor keeps the value typed, so handlers need not unbox it from the argument
			// array.
			this.MainColor = mainColor;
			this.Message = @"The carriage direction does not confirm with the evaluated carriage direction for the pattern color {0}";
			// Each message starts uncleared, so a new report stays active until something clears
			// it.
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResult(result);
		}

		/// <summary>
		///   <para>The carriage direction does not confirm with the evaluated carriage direction for the pattern color {0}</para>
		/// </summary>
		public CarriageDirectionMismatch(ushort mainColor, object sender, System.Collections.Generic.IEnumerable<string> result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.CarriageDirectionMismatch, null)
		{
			this.AddArgumentsObject(new object[1]
			{
				mainColor
			});
			this.MainColor = mainColor;
			this.Message = @"The carriage direction does not confirm with the evaluated carriage direction for the pattern color {0}";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResults(result.ToArray());
		}

		public ushort MainColor
		{
			get
			{
				return this._mainColor;
			}
			private set
			{
				this._mainColor = value;
			}
		}
	}

	/// <summary>
	///   <para>The carriage direction of the knitting element in row {0} at needle position {1} does not confirm with the evaluated carriage direction for the pattern color {2}</para>
	/// </summary>
	public sealed class CarriageDirectionMismatchInElement : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>The carriage direction of the knitting element in row {0} at needle position {1} does not confirm with the evaluated carriage direction for the pattern color {2}</summary>
		private const string MessageText = "The carriage direction of the knitting element in row {0} at needle position {1} does not confirm with the evaluated carriage direction for the pattern color {2}";

		private int _rowNumber;

		private int _errorPos;

		private ushort _patternColor;

		/// <summary>
		///   <para>The carriage direction of the knitting element in row {0} at needle position {1} does not confirm with the evaluated carriage direction for the pattern color {2}</para>
		/// </summary>
		public CarriageDirectionMismatchInElement(int rowNumber, int errorPos, ushort patternColor)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.CarriageDirectionMismatchInElement, null)
		{
			// Order is row, needle position, color to fill {0}, {1}, {2}; changing the order
			// changes the text shown.
			this.AddArgumentsObject(new object[3]
			{
				rowNumber,
				errorPos,
				patternColor
			});
			this.RowNumber = rowNumber;
			this.ErrorPos = errorPos;
			this.PatternColor = patternColor;
			this.Message = @"The carriage direction of the knitting element in row {0} at needle position {1} does not confirm with the evaluated carriage direction for the pattern color {2}";
			this.IsCleared = false;
		}

		public int RowNumber
		{
			get
			{
				return this._rowNumber;
			}
			private set
			{
				this._rowNumber = value;
			}
		}

		public int ErrorPos
		{
			get
			{
				return this._errorPos;
			}
			private set
			{
				this._errorPos = value;
			}
		}

		public ushort PatternColor
		{
			get
			{
				return this._patternColor;
			}
			private set
			{
				this._patternColor = value;
			}
		}
	}

	/// <summary>
	///   <para>Yarn carrier color {0} is not defined in the yarn carrier table</para>
	/// </summary>
	public sealed class YarnCarrierColorIsNotDefinedInTable : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>Yarn carrier color {0} is not defined in the yarn carrier table</summary>
		private const string MessageText = "Yarn carrier color {0} is not defined in the yarn carrier table";

		private ushort _mainColor;

		/// <summary>
		///   <para>Yarn carrier color {0} is not defined in the yarn carrier table</para>
		/// </summary>
		public YarnCarrierColorIsNotDefinedInTable(ushort mainColor, object sender, string result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.YarnCarrierColorIsNotDefinedInTable, null)
		{
			this.AddArgumentsObject(new object[1]
			{
				mainColor
			});
			this.MainColor = mainColor;
			this.Message = @"Yarn carrier color {0} is not defined in the yarn carrier table";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResult(result);
		}

		/// <summary>
		///   <para>Yarn carrier color {0} is not defined in the yarn carrier table</para>
		/// </summary>
		public YarnCarrierColorIsNotDefinedInTable(ushort mainColor, object sender, System.Collections.Generic.IEnumerable<string> result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.YarnCarrierColorIsNotDefinedInTable, null)
		{
			this.AddArgumentsObject(new object[1]
			{
				mainColor
			});
			this.MainColor = mainColor;
			this.Message = @"Yarn carrier color {0} is not defined in the yarn carrier table";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResults(result.ToArray());
		}

		public ushort MainColor
		{
			get
			{
				return this._mainColor;
			}
			private set
			{
				this._mainColor = value;
			}
		}
	}

	/// <summary>
	///   <para>For the technical yarn {0} is no yarn carrier defined in the yarn carrier table</para>
	/// </summary>
	public sealed class NoYarnCarrierDefinedForTechYarnColor : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>For the technical yarn {0} is no yarn carrier defined in the yarn carrier table</summary>
		private const string MessageText = "For the technical yarn {0} is no yarn carrier defined in the yarn carrier table";

		private ushort _mainColor;

		/// <summary>
		///   <para>For the technical yarn {0} is no yarn carrier defined in the yarn carrier table</para>
		/// </summary>
		public NoYarnCarrierDefinedForTechYarnColor(ushort mainColor, object sender, string result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.NoYarnCarrierDefinedForTechYarnColor, null)
		{
			this.AddArgumentsObject(new object[1]
			{
				mainColor
			});
			this.MainColor = mainColor;
			this.Message = @"For the technical yarn {0} is no yarn carrier defined in the yarn carrier table";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResult(result);
		}

		/// <summary>
		///   <para>For the technical yarn {0} is no yarn carrier defined in the yarn carrier table</para>
		/// </summary>
		public NoYarnCarrierDefinedForTechYarnColor(ushort mainColor, object sender, System.Collections.Generic.IEnumerable<string> result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.NoYarnCarrierDefinedForTechYarnColor, null)
		{
			this.AddArgumentsObject(new object[1]
			{
				mainColor
			});
			this.MainColor = mainColor;
			this.Message = @"For the technical yarn {0} is no yarn carrier defined in the yarn carrier table";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResults(result.ToArray());
		}

		public ushort MainColor
		{
			get
			{
				return this._mainColor;
			}
			private set
			{
				this._mainColor = value;
			}
		}
	}

	/// <summary>
	///   <para>The ProcessUnitCarriageDirection was not called with the correct rows</para>
	/// </summary>
	public sealed class IncorrectCarriageDirectionProcessUnit : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>The ProcessUnitCarriageDirection was not called with the correct rows</summary>
		private const string MessageText = "The ProcessUnitCarriageDirection was not called with the correct rows";

		/// <summary>
		///   <para>The ProcessUnitCarriageDirection was not called with the correct rows</para>
		/// </summary>
		public IncorrectCarriageDirectionProcessUnit()
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.IncorrectCarriageDirectionProcessUnit, null)
		{
			this.AddArgumentsObject(new object[0]);
			this.Message = @"The ProcessUnitCarriageDirection was not called with the correct rows";
			this.IsCleared = false;
		}
	}

	/// <summary>
	///   <para>Evaluated yarn carrier for color {0} could not be found in internal data</para>
	/// </summary>
	public sealed class YarnCarrierNotFound : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>Evaluated yarn carrier for color {0} could not be found in internal data</summary>
		private const string MessageText = "Evaluated yarn carrier for color {0} could not be found in internal data";

		private ushort _patternColor;

		/// <summary>
		///   <para>Evaluated yarn carrier for color {0} could not be found in internal data</para>
		/// </summary>
		public YarnCarrierNotFound(ushort patternColor, object sender, string result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.YarnCarrierNotFound, null)
		{
			this.AddArgumentsObject(new object[1]
			{
				patternColor
			});
			this.PatternColor = patternColor;
			this.Message = @"Evaluated yarn carrier for color {0} could not be found in internal data";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResult(result);
		}

		/// <summary>
		///   <para>Evaluated yarn carrier for color {0} could not be found in internal data</para>
		/// </summary>
		public YarnCarrierNotFound(ushort patternColor, object sender, System.Collections.Generic.IEnumerable<string> result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.YarnCarrierNotFound, null)
		{
			this.AddArgumentsObject(new object[1]
			{
				patternColor
			});
			this.PatternColor = patternColor;
			this.Message = @"Evaluated yarn carrier for color {0} could not be found in internal data";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResults(result.ToArray());
		}

		public ushort PatternColor
		{
			get
			{
				return this._patternColor;
			}
			private set
			{
				this._patternColor = value;
			}
		}
	}

	/// <summary>
	///   <para>Yarn carrier for color {0} could not be evaluated</para>
	/// </summary>
	public sealed class NoYarnCarrierForPatternColorDefined : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>Yarn carrier for color {0} could not be evaluated</summary>
		private const string MessageText = "Yarn carrier for color {0} could not be evaluated";

		private ushort _patternColor;

		/// <summary>
		///   <para>Yarn carrier for color {0} could not be evaluated</para>
		/// </summary>
		public NoYarnCarrierForPatternColorDefined(ushort patternColor, object sender, string result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.NoYarnCarrierForPatternColorDefined, null)
		{
			this.AddArgumentsObject(new object[1]
			{
				patternColor
			});
			this.PatternColor = patternColor;
			this.Message = @"Yarn carrier for color {0} could not be evaluated";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResult(result);
		}

		/// <summary>
		///   <para>Yarn carrier for color {0} could not be evaluated</para>
		/// </summary>
		public NoYarnCarrierForPatternColorDefined(ushort patternColor, object sender, System.Collections.Generic.IEnumerable<string> result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.NoYarnCarrierForPatternColorDefined, null)
		{
			this.AddArgumentsObject(new object[1]
			{
				patternColor
			});
			this.PatternColor = patternColor;
			this.Message = @"Yarn carrier for color {0} could not be evaluated";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResults(result.ToArray());
		}

		public ushort PatternColor
		{
			get
			{
				return this._patternColor;
			}
			private set
			{
				this._patternColor = value;
			}
		}
	}

	/// <summary>
	///   <para>Missing yarn carrier color in knitting row</para>
	/// </summary>
	public sealed class MissingYarnCarrierColorInKnittingRow : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>Missing yarn carrier color in knitting row</summary>
		private const string MessageText = "Missing yarn carrier color in knitting row";

		/// <summary>
		///   <para>Missing yarn carrier color in knitting row</para>
		/// </summary>
		public MissingYarnCarrierColorInKnittingRow(object sender, string result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.MissingYarnCarrierColorInKnittingRow, null)
		{
			this.AddArgumentsObject(new object[0]);
			this.Message = @"Missing yarn carrier color in knitting row";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResult(result);
		}

		/// <summary>
		///   <para>Missing yarn carrier color in knitting row</para>
		/// </summary>
		public MissingYarnCarrierColorInKnittingRow(object sender, System.Collections.Generic.IEnumerable<string> result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.MissingYarnCarrierColorInKnittingRow, null)
		{
			this.AddArgumentsObject(new object[0]);
			this.Message = @"Missing yarn carrier color in knitting row";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResults(result.ToArray());
		}
	}

	/// <summary>
	///   <para>No matching yarncarrier for given direction found</para>
	/// </summary>
	public sealed class NoMatchingYarnCarrierFoundError : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>No matching yarncarrier for given direction found</summary>
		private const string MessageText = "No matching yarncarrier for given direction found";

		/// <summary>
		///   <para>No matching yarncarrier for given direction found</para>
		/// </summary>
		public NoMatchingYarnCarrierFoundError(object sender, string result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.NoMatchingYarnCarrierFoundError, null)
		{
			this.AddArgumentsObject(new object[0]);
			this.Message = @"No matching yarncarrier for given direction found";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResult(result);
		}

		/// <summary>
		///   <para>No matching yarncarrier for given direction found</para>
		/// </summary>
		public NoMatchingYarnCarrierFoundError(object sender, System.Collections.Generic.IEnumerable<string> result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", CarriageDirectionEvidenceMessages.NoMatchingYarnCarrierFoundError, null)
		{
			this.AddArgumentsObject(new object[0]);
			this.Message = @"No matching yarncarrier for given direction found";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResults(result.ToArray());
		}
	}

}
