using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;

namespace Lanvemex.Components.UI.Tables
{
	/// <summary>
	/// A number column of the shape line table: it names the input type and unit its values are
	/// given in (the line's size in cm or inch, stitches, steppings, hand knitting), and whether it
	/// belongs to the line's attributes, optional ones included.
	/// </summary>
	public class ShapeLineNumberColumnPropertyWrapper : NumberColumnPropertyWrapper
	{
		public ShapeLineNumberColumnPropertyWrapper(Enum columnIdentification) : base(columnIdentification)
		{
		}

		public ShapeInputType ShapeInputType { get; set; }

		public ShapeInputUnit ShapeInputUnit { get; set; }

		public bool IsAttribute { get; set; }

		public bool IsOptionalAttribute { get; set; }
	}

	/// <summary>
	/// A combo box column of the shape line table's attributes.
	/// </summary>
	public class ShapeLineComboBoxColumnPropertyWrapper : ComboBoxColumnPropertyWrapper
	{
		public ShapeLineComboBoxColumnPropertyWrapper(Enum columnIdentification) : base(columnIdentification)
		{
		}

		public bool IsAttribute { get; set; }
	}

	/// <summary>
	/// A combo box column with a head line (the stitch length table) of the shape line table's
	/// attributes.
	/// </summary>
	public class ShapeLineHeadLineComboBoxColumnPropertyWrapper : HeadLineComboBoxColumnPropertyWrapper
	{
		public ShapeLineHeadLineComboBoxColumnPropertyWrapper(Enum columnIdentification) : base(columnIdentification)
		{
		}

		public bool IsAttribute { get; set; }
	}
}
