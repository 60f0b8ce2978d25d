/*
 * Holds one clamp configuration and turns it into an XML element and back. Save and Load share the
 * Names list: only the fifteen properties named there are written, and only attributes with those
 * names are read. Every other property keeps whatever it held. Number and StrokeClampType are
 * views over ConfigID and StrokeClampSettingsID, and they are how those two stored values reach
 * the XML.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Vision.AdapterClasses.V2
{
	/// <summary>
	/// One clamp configuration of the machine database (a row of ClampConfig) that
	/// McAttribClampAdapter offers as a choice; its number is the configuration id. Saved as the
	/// adapter's selected configuration, one attribute per value read from the database.
	/// </summary>
	internal sealed class McAttribClampItem : IMcAttribClampItem
	{
		/// <summary>
		/// Reads and writes ConfigID, so the saved Number and ConfigID are one value.
		/// </summary>
		public int Number
		{
			get { return this.ConfigID; }
			set { this.ConfigID = value; }
		}

		public double ClampLengthSide { get; set; }

		public double ClampLengthLower { get; set; }

		public double ClampLengthUpper { get; set; }

		public double ClampFlagLength { get; set; }

		public double ClampYposMin { get; set; }

		public double ClampYposMax { get; set; }

		/// <summary>
		/// Shares its storage with StrokeClampSettingsID. Save writes it as the enum member's name,
		/// which Enum.Parse in Load reads back.
		/// </summary>
		public StrokeClampType StrokeClampType
		{
			get { return this.StrokeClampSettingsID; }
			set { this.StrokeClampSettingsID = value; }
		}

		public bool WithFlag { get; set; }

		public double ClampY0 { get; set; }

		public double XPos1Landscape { get; set; }

		public double XPos2Landscape { get; set; }

		public double XPos3Landscape { get; set; }

		public int ClampTypeId { get; set; }

		public int OriginalNumber { get; set; }

		public int ConfigID { get; set; }

		public int CountYcTracks { get; set; }

		public int MaxCountYcPerTrack { get; set; }

		public int CountClampPosLeft { get; set; }

		public int CountClampPosRight { get; set; }

		public int MotorClampPosLeft { get; set; }

		public int AttribClampCutter { get; set; }

		public int NrLowerClamp { get; set; }

		public int MotorClampPosRight { get; set; }

		/// <summary>
		/// True when both sides have a motor clamp position.
		/// </summary>
		public bool IsMotorDrivenClamp
		{
			// A zero or negative position on either side gives false; for example, left 3 and
			// right 0 is not motor driven.
			get { return this.MotorClampPosLeft > 0 && this.MotorClampPosRight > 0; }
		}

		public bool UseOnlyEverySecondClamp { get; set; }

		public double DistanceBetweenClampPos { get; set; }

		public StrokeClampType StrokeClampSettingsID { get; set; }

		public double DistanceClampToOuterNeedle { get; set; }

		public double DistanceCatchhook1Clamp1 { get; set; }

		public int PositionCatchhook2 { get; set; }

		public string Comment { get; set; }

		/// <summary>
		/// The order here is the attribute order in saved elements. A name added here must match a
		/// public property exactly, case included, or GetProperty returns null in Save and Load.
		/// </summary>
		private static readonly string[] Names =
		{
			nameof(Number), nameof(ClampLengthSide), nameof(ClampLengthLower), nameof(ClampLengthUpper), nameof(ClampFlagLength),
			nameof(ClampYposMin), nameof(ClampYposMax), nameof(StrokeClampType), nameof(WithFlag), nameof(ClampY0),
			nameof(XPos1Landscape), nameof(XPos2Landscape), nameof(XPos3Landscape), nameof(ClampTypeId), nameof(OriginalNumber)
		};

		public XElement Save(IStorageSchema schema, string name)
		{
			XElement node = new XElement(name);
			foreach (string property in Names)
			{
				// Each value goes through reflection and then XAttribute's own formatting, so
				// doubles and bools come out in invariant XML form; for example, ClampYposMin 12.5
				// becomes "12.5".
				node.SetAttributeValue(property, this.GetType().GetProperty(property).GetValue(this));
			}
			return node;
		}

		/// <summary>
		/// Returns false when a value can't be read as its property's type.
		/// </summary>
		public bool Load(XElement node)
		{
			// Properties with no matching attribute keep their current values.
			foreach (XAttribute attribute in node.Attributes())
			{
				// Names are compared ordinally and case-sensitively. An unknown name only adds a
				// warning, and the load goes on.
				if (Array.IndexOf(Names, attribute.Name.LocalName) < 0)
				{
					FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
					continue;
				}
				var property = this.GetType().GetProperty(attribute.Name.LocalName);
				object value;
				try
				{
					// Enum.Parse also accepts a numeric string. Convert.ChangeType reads the
					// invariant culture, so "12.5" gives 12.5, while "12,5" throws FormatException
					// and OriginalNumber="3000000000" throws OverflowException.
					value = property.PropertyType.IsEnum
						? Enum.Parse(property.PropertyType, attribute.Value)
						: Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture);
				}
				catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
				{
					FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, true);
					// Properties already set from earlier attributes keep their new values, so the
					// item is left partly loaded.
					return false;
				}
				property.SetValue(this, value);
			}
			return true;
		}
	}
}
