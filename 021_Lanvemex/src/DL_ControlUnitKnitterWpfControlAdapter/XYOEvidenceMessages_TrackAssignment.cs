using System.Linq;

namespace DL_ControlUnitKnitterWpfControlAdapter
{
	/// <summary>
	///   <para>Track Assignement is OK</para>
	/// </summary>
	public sealed class TrackAssignmentIsOk : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>Track Assignement is OK</summary>
		private const string MessageText = "Track Assignement is OK";

		/// <summary>
		///   <para>Track Assignement is OK</para>
		/// </summary>
		public TrackAssignmentIsOk()
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.TrackAssignmentIsOk, null)
		{
			this.AddArgumentsObject(new object[0]);
			this.Message = @"Track Assignement is OK";
			this.IsCleared = false;
		}
	}

	/// <summary>
	///   <para>Magazin color {0} found beginning in Row {1}</para>
	/// </summary>
	public sealed class MagazinColorSerialized : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>Magazin color {0} found beginning in Row {1}</summary>
		private const string MessageText = "Magazin color {0} found beginning in Row {1}";

		private int _color;

		private int _row;

		/// <summary>
		///   <para>Magazin color {0} found beginning in Row {1}</para>
		/// </summary>
		public MagazinColorSerialized(int color, int row, object sender, string result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.MagazinColorSerialized, null)
		{
			// color fills {0} and row fills {1}.
			this.AddArgumentsObject(new object[2]
			{
				color,
				row
			});
			this.Color = color;
			this.Row = row;
			this.Message = @"Magazin color {0} found beginning in Row {1}";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResult(result);
		}

		/// <summary>
		///   <para>Magazin color {0} found beginning in Row {1}</para>
		/// </summary>
		public MagazinColorSerialized(int color, int row, object sender, System.Collections.Generic.IEnumerable<string> result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.MagazinColorSerialized, null)
		{
			this.AddArgumentsObject(new object[2]
			{
				color,
				row
			});
			this.Color = color;
			this.Row = row;
			this.Message = @"Magazin color {0} found beginning in Row {1}";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResults(result.ToArray());
		}

		public int Color
		{
			get
			{
				return this._color;
			}
			private set
			{
				this._color = value;
			}
		}

		public int Row
		{
			get
			{
				return this._row;
			}
			private set
			{
				this._row = value;
			}
		}
	}

	/// <summary>
	///   <para>Yarn color {0} found beginning in Row {1}</para>
	/// </summary>
	public sealed class TechnicalColorSerialized : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>Yarn color {0} found beginning in Row {1}</summary>
		private const string MessageText = "Yarn color {0} found beginning in Row {1}";

		private int _color;

		private int _row;

		/// <summary>
		///   <para>Yarn color {0} found beginning in Row {1}</para>
		/// </summary>
		public TechnicalColorSerialized(int color, int row, object sender, string result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.TechnicalColorSerialized, null)
		{
			this.AddArgumentsObject(new object[2]
			{
				color,
				row
			});
			this.Color = color;
			this.Row = row;
			this.Message = @"Yarn color {0} found beginning in Row {1}";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResult(result);
		}

		/// <summary>
		///   <para>Yarn color {0} found beginning in Row {1}</para>
		/// </summary>
		public TechnicalColorSerialized(int color, int row, object sender, System.Collections.Generic.IEnumerable<string> result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.TechnicalColorSerialized, null)
		{
			this.AddArgumentsObject(new object[2]
			{
				color,
				row
			});
			this.Color = color;
			this.Row = row;
			this.Message = @"Yarn color {0} found beginning in Row {1}";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResults(result.ToArray());
		}

		public int Color
		{
			get
			{
				return this._color;
			}
			private set
			{
				this._color = value;
			}
		}

		public int Row
		{
			get
			{
				return this._row;
			}
			private set
			{
				this._row = value;
			}
		}
	}

	/// <summary>
	///   <para>The Technical Color {0} has no Yarn Carrier Assigned</para>
	/// </summary>
	public sealed class TechnicalColorHasNoYarnCarrierAssigned : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>The Technical Color {0} has no Yarn Carrier Assigned</summary>
		private const string MessageText = "The Technical Color {0} has no Yarn Carrier Assigned";

		private int _color;

		/// <summary>
		///   <para>The Technical Color {0} has no Yarn Carrier Assigned</para>
		/// </summary>
		public TechnicalColorHasNoYarnCarrierAssigned(int color)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.TechnicalColorHasNoYarnCarrierAssigned, null)
		{
			this.AddArgumentsObject(new object[1]
			{
				color
			});
			this.Color = color;
			this.Message = @"The Technical Color {0} has no Yarn Carrier Assigned";
			this.IsCleared = false;
		}

		public int Color
		{
			get
			{
				return this._color;
			}
			private set
			{
				this._color = value;
			}
		}
	}

	/// <summary>
	///   <para>The Plating Color {0} references Yarn color {1}</para>
	/// </summary>
	public sealed class PlatingColorReferencesYarnColor : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>The Plating Color {0} references Yarn color {1}</summary>
		private const string MessageText = "The Plating Color {0} references Yarn color {1}";

		private string _platingColor;

		private int _yarnColor;

		/// <summary>
		///   <para>The Plating Color {0} references Yarn color {1}</para>
		/// </summary>
		public PlatingColorReferencesYarnColor(string platingColor, int yarnColor)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.PlatingColorReferencesYarnColor, null)
		{
			this.AddArgumentsObject(new object[2]
			{
				platingColor,
				yarnColor
			});
			this.PlatingColor = platingColor;
			this.YarnColor = yarnColor;
			this.Message = @"The Plating Color {0} references Yarn color {1}";
			this.IsCleared = false;
		}

		public string PlatingColor
		{
			get
			{
				return this._platingColor;
			}
			private set
			{
				this._platingColor = value;
			}
		}

		public int YarnColor
		{
			get
			{
				return this._yarnColor;
			}
			private set
			{
				this._yarnColor = value;
			}
		}
	}

	/// <summary>
	///   <para>The Multisystem Color {0} references Yarn color {1}</para>
	/// </summary>
	public sealed class MultisystemColorReferencesYarnColor : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>The Multisystem Color {0} references Yarn color {1}</summary>
		private const string MessageText = "The Multisystem Color {0} references Yarn color {1}";

		private string _multisystemColor;

		private int _yarnColor;

		/// <summary>
		///   <para>The Multisystem Color {0} references Yarn color {1}</para>
		/// </summary>
		public MultisystemColorReferencesYarnColor(string multisystemColor, int yarnColor)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.MultisystemColorReferencesYarnColor, null)
		{
			this.AddArgumentsObject(new object[2]
			{
				multisystemColor,
				yarnColor
			});
			this.MultisystemColor = multisystemColor;
			this.YarnColor = yarnColor;
			this.Message = @"The Multisystem Color {0} references Yarn color {1}";
			this.IsCleared = false;
		}

		public string MultisystemColor
		{
			get
			{
				return this._multisystemColor;
			}
			private set
			{
				this._multisystemColor = value;
			}
		}

		public int YarnColor
		{
			get
			{
				return this._yarnColor;
			}
			private set
			{
				this._yarnColor = value;
			}
		}
	}

	/// <summary>
	///   <para>The Plating Color {0} references Magazin color {1}</para>
	/// </summary>
	public sealed class PlatingColorReferencesMagazinColor : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>The Plating Color {0} references Magazin color {1}</summary>
		private const string MessageText = "The Plating Color {0} references Magazin color {1}";

		private string _platingColor;

		private int _magazinColor;

		/// <summary>
		///   <para>The Plating Color {0} references Magazin color {1}</para>
		/// </summary>
		public PlatingColorReferencesMagazinColor(string platingColor, int magazinColor)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.PlatingColorReferencesMagazinColor, null)
		{
			this.AddArgumentsObject(new object[2]
			{
				platingColor,
				magazinColor
			});
			this.PlatingColor = platingColor;
			this.MagazinColor = magazinColor;
			this.Message = @"The Plating Color {0} references Magazin color {1}";
			this.IsCleared = false;
		}

		public string PlatingColor
		{
			get
			{
				return this._platingColor;
			}
			private set
			{
				this._platingColor = value;
			}
		}

		public int MagazinColor
		{
			get
			{
				return this._magazinColor;
			}
			private set
			{
				this._magazinColor = value;
			}
		}
	}

	/// <summary>
	///   <para>The Multisystem Color {0} references Magazin color {1}</para>
	/// </summary>
	public sealed class MultisystemColorReferencesMagazinColor : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>The Multisystem Color {0} references Magazin color {1}</summary>
		private const string MessageText = "The Multisystem Color {0} references Magazin color {1}";

		private string _multisystemColor;

		private int _magazinColor;

		/// <summary>
		///   <para>The Multisystem Color {0} references Magazin color {1}</para>
		/// </summary>
		public MultisystemColorReferencesMagazinColor(string multisystemColor, int magazinColor)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.MultisystemColorReferencesMagazinColor, null)
		{
			this.AddArgumentsObject(new object[2]
			{
				multisystemColor,
				magazinColor
			});
			this.MultisystemColor = multisystemColor;
			// Writes the magazin color through the YarnColor setter; the backing field is
			// _magazinColor.
			this.YarnColor = magazinColor;
			this.Message = @"The Multisystem Color {0} references Magazin color {1}";
			this.IsCleared = false;
		}

		public string MultisystemColor
		{
			get
			{
				return this._multisystemColor;
			}
			private set
			{
				this._multisystemColor = value;
			}
		}

		public int YarnColor
		{
			get
			{
				return this._magazinColor;
			}
			private set
			{
				this._magazinColor = value;
			}
		}
	}

	/// <summary>
	///   <para>Yarn Carrier {0} passes an outside form Area during Knit in in Row {1}</para>
	/// </summary>
	public sealed class YarnCarrierPassesOutsideArea : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		/// <summary>Yarn Carrier {0} passes an outside form Area during Knit in in Row {1}</summary>
		private const string MessageText = "Yarn Carrier {0} passes an outside form Area during Knit in in Row {1}";

		private string _yarnCarrierName;

		private int _row;

		/// <summary>
		///   <para>Yarn Carrier {0} passes an outside form Area during Knit in in Row {1}</para>
		/// </summary>
		public YarnCarrierPassesOutsideArea(string yarnCarrierName, int row, object sender, string result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.YarnCarrierPassesOutsideArea, null)
		{
			this.AddArgumentsObject(new object[2]
			{
				yarnCarrierName,
				row
			});
			this.YarnCarrierName = yarnCarrierName;
			this.Row = row;
			this.Message = @"Yarn Carrier {0} passes an outside form Area during Knit in in Row {1}";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResult(result);
		}

		/// <summary>
		///   <para>Yarn Carrier {0} passes an outside form Area during Knit in in Row {1}</para>
		/// </summary>
		public YarnCarrierPassesOutsideArea(string yarnCarrierName, int row, object sender, System.Collections.Generic.IEnumerable<string> result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.TrackAssignmentVerificationExecutorViaCpsCommand", TrackAssignmentEvidenceMessages.YarnCarrierPassesOutsideArea, null)
		{
			// The same argument order as the string overload keeps the text the same for both.
			this.AddArgumentsObject(new object[2]
			{
				yarnCarrierName,
				row
			});
			this.YarnCarrierName = yarnCarrierName;
			this.Row = row;
			this.Message = @"Yarn Carrier {0} passes an outside form Area during Knit in in Row {1}";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResults(result.ToArray());
		}

		public string YarnCarrierName
		{
			get
			{
				return this._yarnCarrierName;
			}
			private set
			{
				this._yarnCarrierName = value;
			}
		}

		public int Row
		{
			get
			{
				return this._row;
			}
			private set
			{
				this._row = value;
			}
		}
	}

}
