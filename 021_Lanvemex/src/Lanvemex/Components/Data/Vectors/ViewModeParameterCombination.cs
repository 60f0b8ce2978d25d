/*
 * Holds the three view-mode layers (background, foreground and middle horizontal) and answers
 * whether any layer shows a given table kind or colour mode. Background and middle use the general
 * ViewModeParameter, while the foreground keeps its side-specific enum. Instances are copied with
 * LanvemexClone, compared by value with IsEqual, and stored as one XML element whose attributes
 * Save writes and Load reads back by name.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Vectors
{
	[System.Diagnostics.DebuggerDisplay("ViewModeParameterCombination BG = {Background} FG = {Foreground} MH = {MiddleHorizontal}")]
	public class ViewModeParameterCombination : ILanvemexCloneable<ViewModeParameterCombination>
	{
		#region Public Methods

		/// <summary>
		/// Returns true when any of the three layers reports the given kind through GetTableKind.
		/// The foreground goes through the GetTableKind of its own enum type.
		/// </summary>
		public bool Contains(TableKind kind)
		{
			return kind == this.Background.GetTableKind() || kind == this.Foreground.GetTableKind() ||
				kind == this.MiddleHorizontal.GetTableKind();
		}

		#endregion

		#region Public Properties

		public ViewModeParameter Background { get; set; }

		public ViewModeForegroundParameter Foreground { get; set; }

		public ViewModeParameter MiddleHorizontal { get; set; }

		/// <summary>
		/// The foreground is compared with its own enum; the other two layers are compared with
		/// KnittingElementColors.
		/// </summary>
		public bool HasKnittingElementColors
		{
			get
			{
				return this.Background == ViewModeParameter.KnittingElementColors ||
					   this.Foreground == ViewModeForegroundParameter.KnittingElementColors ||
					   this.MiddleHorizontal == ViewModeParameter.KnittingElementColors;
			}
		}

		/// <summary>
		/// This counts only the first stitch-length modes, so a foreground of
		/// StitchLengthSecondColorsNeedleFront gives false here and true in HasStitchLengthSecond.
		/// Layers are checked in order, and the first match returns.
		/// </summary>
		public bool HasStitchLength
		{
			get
			{
				switch (this.Background)
				{
					case ViewModeParameter.StitchLengthColorsControl:
					case ViewModeParameter.StitchLengthColorsNeedle:
					case ViewModeParameter.StitchLengthColorsNeedleControl:
						return true;

					default:
						break;
				}
				// The foreground needs both Front and Rear members listed, since it is not reduced
				// to the general mode here.
				switch (this.Foreground)
				{
					case ViewModeForegroundParameter.StitchLengthColorsNeedleFront:
					case ViewModeForegroundParameter.StitchLengthColorsNeedleRear:
					case ViewModeForegroundParameter.StitchLengthColorsControlFront:
					case ViewModeForegroundParameter.StitchLengthColorsControlRear:
					case ViewModeForegroundParameter.StitchLengthColorsNeedleControlFront:
					case ViewModeForegroundParameter.StitchLengthColorsNeedleControlRear:
						return true;

					default:
						break;
				}
				switch (this.MiddleHorizontal)
				{
					case ViewModeParameter.StitchLengthColorsControl:
					case ViewModeParameter.StitchLengthColorsNeedle:
					case ViewModeParameter.StitchLengthColorsNeedleControl:
						return true;

					default:
						return false;
				}
			}
		}

		public bool HasStitchLengthSecond
		{
			get
			{
				switch (this.Background)
				{
					case ViewModeParameter.StitchLengthSecondColorsControl:
					case ViewModeParameter.StitchLengthSecondColorsNeedle:
					case ViewModeParameter.StitchLengthSecondColorsNeedleControl:
						return true;

					default:
						break;
				}
				switch (this.Foreground)
				{
					case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleFront:
					case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleRear:
					case ViewModeForegroundParameter.StitchLengthSecondColorsControlFront:
					case ViewModeForegroundParameter.StitchLengthSecondColorsControlRear:
					case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleControlFront:
					case ViewModeForegroundParameter.StitchLengthSecondColorsNeedleControlRear:
						return true;

					default:
						break;
				}
				switch (this.MiddleHorizontal)
				{
					case ViewModeParameter.StitchLengthSecondColorsControl:
					case ViewModeParameter.StitchLengthSecondColorsNeedle:
					case ViewModeParameter.StitchLengthSecondColorsNeedleControl:
						return true;

					default:
						return false;
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// All three properties are enums, so the copy shares no state with this instance.
		/// </summary>
		public ViewModeParameterCombination LanvemexClone()
		{
			var instance = new ViewModeParameterCombination();

			instance.Background = this.Background;
			instance.Foreground = this.Foreground;
			instance.MiddleHorizontal = this.MiddleHorizontal;

			return instance;
		}

		/// <summary>
		/// A null argument gives false rather than throwing. Equals is not overridden, so == on two
		/// instances still compares references.
		/// </summary>
		public bool IsEqual(ViewModeParameterCombination obj)
		{
			return obj != null && this.Background == obj.Background && this.Foreground == obj.Foreground &&
				   this.MiddleHorizontal == obj.MiddleHorizontal;
		}

		#endregion

		#region Private Definitions

		/// <summary>
		/// Member names double as XML names: the first is the element name and the rest are
		/// attribute names, so renaming a member changes the stored format.
		/// </summary>
		private enum XmlAttributeIndex
		{
			ViewModeParameterCombination,
			Background,
			Foreground,
			MiddleHorizontal
		}

		#endregion

		#region Save/Load

		public XElement Save()
		{
			XElement element;

			element = new XElement(XmlAttributeIndex.ViewModeParameterCombination.ToString());
			// SetAttributeValue turns each enum into its member name, the form that Load parses
			// back.
			element.SetAttributeValue(XmlAttributeIndex.Background.ToString(), this.Background);
			element.SetAttributeValue(XmlAttributeIndex.Foreground.ToString(), this.Foreground);
			element.SetAttributeValue(XmlAttributeIndex.MiddleHorizontal.ToString(), this.MiddleHorizontal);

			return element;
		}

		public void Load(XElement element)
		{
			// The element name is not checked. Unknown attribute names, the
			// ViewModeParameterCombination name itself, and values that do not parse are skipped,
			// so the matching property keeps its current value, and a missing attribute leaves
			// that layer unchanged.
			foreach (var attribute in element.Attributes())
			{
				// Enum.TryParse here is case-sensitive, so attribute names must match the member
				// names exactly.
				if (Enum.TryParse<XmlAttributeIndex>(attribute.Name.LocalName, out XmlAttributeIndex index))
				{
					switch (index)
					{
						case XmlAttributeIndex.Background:
							if (Enum.TryParse<ViewModeParameter>(attribute.Value, out ViewModeParameter pBackground))
							{
								this.Background = pBackground;
							}
							break;

						case XmlAttributeIndex.Foreground:
							if (Enum.TryParse<ViewModeForegroundParameter>(attribute.Value, out ViewModeForegroundParameter pForeground))
							{
								this.Foreground = pForeground;
							}
							break;

						case XmlAttributeIndex.MiddleHorizontal:
							if (Enum.TryParse<ViewModeParameter>(attribute.Value, out ViewModeParameter pMiddleHorizontal))
							{
								this.MiddleHorizontal = pMiddleHorizontal;
							}
							break;
					}
				}
			}
		}

		#endregion
	}
}
