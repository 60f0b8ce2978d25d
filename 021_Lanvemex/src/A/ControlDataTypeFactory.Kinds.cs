using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// The control data of the kinds that ControlDataTypeFactory creates (XGD ... KBD). Their one caller
	/// creates each fresh, of its kind, for Load to fill in (TableItemRefKnittingRange, TableItemRefRangeAttribute); each keeps what
	/// ControlDataBase keeps: its empty flag, saved as the template attributes under the
	/// schema's version of its kind (none in the schema: not saved) and loaded back; two are equal when
	/// of one kind with the same flag.
	/// </summary>
	internal abstract class KindOnlyControlData : ControlDataBase
	{
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int version = schema.GetVersion(Kind);
			if (version == 0)
				return null;
			SaveTemplateAttributes(version, targetNode);
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			int? version = node.ReadVersion((System.Enum)null);
			if (!version.HasValue)
				return false;
			LoadTemplateAttributes(version.Value, node);
			return true;
		}

		/// <summary>No value of the kind is known, so no text is taken.</summary>
		public override bool Parse(string text)
		{
			return false;
		}

		public override bool EqualsValue(int value)
		{
			return false;
		}

		public override bool Equals(object obj)
		{
			var other = obj as KindOnlyControlData;
			return other != null && other.Kind == Kind && other.IsEmpty == IsEmpty;
		}

		public override int GetHashCode()
		{
			return IsEmpty ? 0 : (int)Kind;
		}
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.AlignmentPosition"/> (ControlDataTypeFactory).</summary>
	internal sealed class XGD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.AlignmentPosition;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.Alphabet"/> (ControlDataTypeFactory).</summary>
	internal sealed class NGD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.Alphabet;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.AlphabetBarcode"/> (ControlDataTypeFactory).</summary>
	internal sealed class ZGD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.AlphabetBarcode;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.AlphabetBarcodePosition"/> (ControlDataTypeFactory).</summary>
	internal sealed class EGD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.AlphabetBarcodePosition;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.AlphabetPosition"/> (ControlDataTypeFactory).</summary>
	internal sealed class FGD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.AlphabetPosition;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.AngleDistribution"/> (ControlDataTypeFactory).</summary>
	internal sealed class IGD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.AngleDistribution;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.AutoDummyRequest"/> (ControlDataTypeFactory).</summary>
	internal sealed class MGD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.AutoDummyRequest;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.AutomaticTensionSetValue"/> (ControlDataTypeFactory).</summary>
	internal sealed class GGD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.AutomaticTensionSetValue;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.AutomaticTension"/> (ControlDataTypeFactory).</summary>
	internal sealed class UGD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.AutomaticTension;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.Barcode"/> (ControlDataTypeFactory).</summary>
	internal sealed class OGD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.Barcode;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.BoundaryCheck"/> (ControlDataTypeFactory).</summary>
	internal sealed class CUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.BoundaryCheck;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.BoundaryCheckCat2"/> (ControlDataTypeFactory).</summary>
	internal sealed class PUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.BoundaryCheckCat2;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.BoundaryCutReplaceCat2"/> (ControlDataTypeFactory).</summary>
	internal sealed class AUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.BoundaryCutReplaceCat2;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.CheckAreaInfo"/> (ControlDataTypeFactory).</summary>
	internal sealed class VUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.CheckAreaInfo;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.Comment"/> (ControlDataTypeFactory).</summary>
	internal sealed class WUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.Comment;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.CPoint"/> (ControlDataTypeFactory).</summary>
	internal sealed class EUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.CPoint;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.CustomBarcode"/> (ControlDataTypeFactory).</summary>
	internal sealed class FUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.CustomBarcode;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.CutPosition"/> (ControlDataTypeFactory).</summary>
	internal sealed class SUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.CutPosition;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.CutQueue"/> (ControlDataTypeFactory).</summary>
	internal sealed class LUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.CutQueue;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.Cut"/> (ControlDataTypeFactory).</summary>
	internal sealed class IUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.Cut;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.DensityExtent"/> (ControlDataTypeFactory).</summary>
	internal sealed class QUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.DensityExtent;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.DensityPatch"/> (ControlDataTypeFactory).</summary>
	internal sealed class MUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.DensityPatch;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.DensityPatchCheck"/> (ControlDataTypeFactory).</summary>
	internal sealed class GUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.DensityPatchCheck;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.DensityPatchMask"/> (ControlDataTypeFactory).</summary>
	internal sealed class OUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.DensityPatchMask;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.DensityPatchPosition"/> (ControlDataTypeFactory).</summary>
	internal sealed class BUD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.DensityPatchPosition;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.DensityQueue"/> (ControlDataTypeFactory).</summary>
	internal sealed class WOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.DensityQueue;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.Density"/> (ControlDataTypeFactory).</summary>
	internal sealed class HOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.Density;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.DimensionalStabilizationPatchPosition"/> (ControlDataTypeFactory).</summary>
	internal sealed class COD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.DimensionalStabilizationPatchPosition;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.DimensionalStabilizationPatch"/> (ControlDataTypeFactory).</summary>
	internal sealed class DOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.DimensionalStabilizationPatch;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.DotCorrection"/> (ControlDataTypeFactory).</summary>
	internal sealed class JOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.DotCorrection;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.DotPosition"/> (ControlDataTypeFactory).</summary>
	internal sealed class YOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.DotPosition;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.DotQueue"/> (ControlDataTypeFactory).</summary>
	internal sealed class NOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.DotQueue;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.EasyInkAdjustAutomaticWhiteColumn"/> (ControlDataTypeFactory).</summary>
	internal sealed class EOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.EasyInkAdjustAutomaticWhiteColumn;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.EasyInkAdjustBarDataCommon"/> (ControlDataTypeFactory).</summary>
	internal sealed class SOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.EasyInkAdjustBarDataCommon;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.EasyInkAdjustBarData"/> (ControlDataTypeFactory).</summary>
	internal sealed class LOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.EasyInkAdjustBarData;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.EasyInkAdjustInkFeedingAmount"/> (ControlDataTypeFactory).</summary>
	internal sealed class IOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.EasyInkAdjustInkFeedingAmount;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.EasyInkAdjust"/> (ControlDataTypeFactory).</summary>
	internal sealed class MOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.EasyInkAdjust;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.LastMountGap"/> (ControlDataTypeFactory).</summary>
	internal sealed class KOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.LastMountGap;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.FixedInkDensity"/> (ControlDataTypeFactory).</summary>
	internal sealed class GOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.FixedInkDensity;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.Jinken"/> (ControlDataTypeFactory).</summary>
	internal sealed class OOD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.Jinken;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.Joint"/> (ControlDataTypeFactory).</summary>
	internal sealed class WBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.Joint;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.MeasurementPatch"/> (ControlDataTypeFactory).</summary>
	internal sealed class HBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.MeasurementPatch;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.MeasurementQueue"/> (ControlDataTypeFactory).</summary>
	internal sealed class ABD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.MeasurementQueue;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.NGW"/> (ControlDataTypeFactory).</summary>
	internal sealed class DBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.NGW;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.OriginPosition"/> (ControlDataTypeFactory).</summary>
	internal sealed class RBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.OriginPosition;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.OriginQueue"/> (ControlDataTypeFactory).</summary>
	internal sealed class XBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.OriginQueue;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.Origin"/> (ControlDataTypeFactory).</summary>
	internal sealed class ZBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.Origin;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.PlateCylinderPhase"/> (ControlDataTypeFactory).</summary>
	internal sealed class EBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.PlateCylinderPhase;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.PrintDataExtent"/> (ControlDataTypeFactory).</summary>
	internal sealed class SBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.PrintDataExtent;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.PrintDataMask"/> (ControlDataTypeFactory).</summary>
	internal sealed class FBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.PrintDataMask;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.RegPositionPatternData"/> (ControlDataTypeFactory).</summary>
	internal sealed class IBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.RegPositionPatternData;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.RegPositionPatternDataPosition"/> (ControlDataTypeFactory).</summary>
	internal sealed class MBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.RegPositionPatternDataPosition;
	}

	/// <summary>The control data of kind <see cref="ControlDataKind.ScanningDeviationCheckPosition"/> (ControlDataTypeFactory).</summary>
	internal sealed class KBD : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.ScanningDeviationCheckPosition;
	}
}
