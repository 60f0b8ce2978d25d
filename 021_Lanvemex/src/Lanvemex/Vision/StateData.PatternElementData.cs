/*
 * Holds the knitting rows of a pattern element. It answers lookups for pattern, machine,
 * configuration and table data by walking up from the element that owns it to that element's
 * parent. Save writes the rows into a versioned XML node, nesting the base row data in a child
 * element, and Load reads them back the same way. Display numbering gives each row its index plus
 * one, and the rows are numbered in parallel.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData;
using System.Xml.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Config;
using System.Resources;
using Lanvemex.Components.Infrastructure;
using MachineData = Lanvemex.Components.Data.PatternData.Machine.IMachineData;
using ConfigData = Lanvemex.Components.Data.PatternData.Config.IConfigurationData;
using ElementData = Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementData;
using StateDataBase = A.StateDataBase;
	using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Vision
{
using PatternElementData = Lanvemex.Components.Data.PatternData.PatternElement.IPatternElementData;

	/// <summary>
	/// Collection of knitting rows for a pattern element
	/// </summary>
	/// <see cref="IRowData"/>
	/// <see cref="IRegionData"/>
	/// <category name="Data Services" />
	/// <subcategory name="Pattern Data">
	///  <description>
	/// This area deals with all 
	/// aspects regarding the pattern representation. 
	/// </description>
	/// </subcategory>
	internal sealed class PatternElementStateData : StateDataBase,
		IPatternElementStateData, 
		IMetaDataPresenter,
		IFilter<IRowData>
	{
        #region IPatternElementStateDataContract implementation		
        /// <summary>
		/// Gets the state kind
		/// </summary>
		public override StateKind StateKind
		{
			get { return StateKind.PatternElement; }
		}

		/// <summary>
		/// Numbers all rows starting at the passed row index.
		/// </summary>
		public override void UpdateVisualRowNumbers(int fromRowIndex)
		{
			// Runs UpdateVisualRowNumber for each index from fromRowIndex up to rows.Count - 1,
			// and nothing runs when fromRowIndex is at or past the end. Each call reads and writes
			// only its own row, so the order of the calls does not change the result. For example,
			// with 5 rows and fromRowIndex 3, rows 3 and 4 get the numbers 4 and 5.
			Parallel.For(fromRowIndex, rows.Count, UpdateVisualRowNumber);
		}

        #endregion IPatternElementStateDataContract implementation	

        #region IKnittingElementStateData implementation

        IPatternElementData IPatternElementStateData.Presenter
		{
			get { return base.Presenter as IPatternElementData; }
		}

		/// <summary>
		/// Gets the meta data of this state data
		/// </summary>
		public new IPatternElementStateDataMetaData MetaData
		{
			// The cast throws if the base holds metadata of another type, so callers get the typed
			// form or an exception, never null from a type mismatch.
			get { return (IPatternElementStateDataMetaData)base.MetaData; }
		}

		IMetaData IMetaDataPresenter.MetaData
		{
			get { return base.MetaData; }
		}

		/// <see cref="IPatternElementStateDataContract.FindPatternData"/>
		public override IPatternData FindPatternData()
		{
			// The `as` cast gives null when the element's parent is not pattern data.
			return Presenter.Presenter as IPatternData;
		}

		/// <see cref="IPatternElementStateDataContract.FindMachineData"/>
		public override MachineData FindMachineData()
		{
			// Gives null when the parent does not present machine data.
			IMachineDataPresenter machineObj = Presenter.Presenter as IMachineDataPresenter;
			if(machineObj == null)
				return null;
			return machineObj.MachineData;
		}

		/// <see cref="IPatternElementStateDataContract.FindConfigurationData"/>
		public override ConfigData FindConfigurationData()
		{
			// Gives null when the parent does not present a configuration.
			IConfigurationDataPresenter config = Presenter.Presenter as IConfigurationDataPresenter;
			if(config == null)
				return null;
			return config.Configuration;
		}

		/// <see cref="IPatternElementStateDataContract.FindTableData"/>
		public override ITableData FindTableData()
		{
			// Motifs and elements without a parent use their own tables. An element under pattern
			// data uses the pattern's tables. An element under a shape uses the shape's own tables
			// when the shape has no parent, and otherwise uses the tables of the shape's parent.
			// Any other parent gives null.
			PatternElementData element = Presenter;

			if (element.PatternElementKind == PatternElementKind.Motif)
				return element.Tables;

			if (element.Presenter == null)
				return element.Tables;

            IPatternData pd = element.Presenter as IPatternData;
            if (pd != null)
				return pd.Tables;

            Lanvemex.Components.Data.PatternData.Shape.IShapeData sd = element.Presenter as Lanvemex.Components.Data.PatternData.Shape.IShapeData;
            if (sd != null)
            {
                if (sd.Presenter == null)
                {
                    return sd.Tables;
                }
                else
                {
                    return ((ITableDataPresenter)sd.Presenter).Tables;
                }
            }
			return null;
		}

		/// <see cref="IPatternElementStateDataContract.FindTableData"/>
		public override ITableData FindTableData(TableKind kind)
		{
			// The kind is ignored here, so every kind resolves through the same lookup as the
			// parameterless overload.
			return FindTableData();
		}

		/// <see cref="IKnittingElementStateDataContract.FindKnittingElementsDataPresenter"/>
		public override IKnittingElementsDataPresenter FindKnittingElementsDataPresenter()
		{
			PatternElementData element = Presenter;
			// Pattern and motif elements hand over their parent, which is null if it is not a
			// knitting-elements presenter. Elements of any other kind are themselves the
			// presenter.
			if(element.PatternElementKind == PatternElementKind.Pattern 
			|| element.PatternElementKind == PatternElementKind.Motif)
				return element.Presenter as IKnittingElementsDataPresenter;
			return element;
		}

		#endregion IKnittingElementStateData implementation

		#region Differences to base class StateDataBase

		internal new PatternElementData Presenter 
		{
			// Casting this to the base type reaches the base property instead of this one, so the
			// getter does not call itself.
			get { return ((StateDataBase)this).Presenter as PatternElementData; } 
			set { base.Presenter = value; }
		}

		/// <summary>
		/// Creates a region belonging to this state data.
		/// </summary>
		public override A.RegionDataBase CreateRegion()
		{
			return new A.KnittingElementRegionData(this);
		}
		#endregion Differences to base class StateDataBase

		#region IO

		/// <summary>
		/// Tags used for store/load
		/// </summary>
		private enum StorageTags
		{
			/// <summary>
			/// content flag, indicates that a rows are associated
			/// </summary>
			b = 0,
			/// <summary>
			/// state version
			/// </summary>
			v = 1
		}

		/// <see cref="IStorableObject.Save"/>
		public override XElement Save(IStorageSchema schema, XElement targetNode) 
		{
			// The schema's state version decides the output. With no state version, nothing is
			// written and null is returned. Otherwise the version attribute is set, and the base
			// row content is nested in a child element only for the row-data version.
			int storageVersion = schema.GetVersion(StorageComponent.State);
			if (storageVersion != PeElementStorageSchema.NoStateVersion)
			{
				targetNode.SetAttributeValue(StorageTags.v, storageVersion);

				if (storageVersion == PeElementStorageSchema.PatternElementRowDataStateVersion)
				{
					targetNode.Add(base.Save(schema, new XElement(StorageTags.b.ToString())));
				}

				return targetNode;
			}

			return null;
		}

		/// <summary>
		/// Load element state from XML
		/// </summary>
		/// <see cref="IStorableObject.Load"/>
		public override bool Load(XElement node)
		{
			// The flag stays true for the whole load and is reset to false before each return.
			MachineSignalForwarded = true;

			// Load the pattern element version
			int? versionAttribute = node.ReadVersion(StorageTags.v);
			// A missing version attribute is not an error: nothing is loaded and the load counts
			// as successful.
			if (versionAttribute == null)
			{
				MachineSignalForwarded = false;
				return true;
			}

			int version = (int)versionAttribute;
			if (version == PeElementStorageSchema.PatternElementRowDataStateVersion)
			{
				foreach(XElement element in node.Elements())
				{
					StorageTags tag;
					// An unknown child name only adds a warning, and a child named like the
					// version tag is recorded as an internal error. In both cases the loop goes
					// on.
					if (!Enum.TryParse(element.Name.LocalName, out tag))
					{
						// Not found, but no error. Equal behaviour (of sub elements) as for PatternData/BusinessObject.
						AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElementOccurrence);
					}
					else if (tag == StorageTags.b)
					{
						// A failure in the base row load ends the load at once with false.
						if (!base.Load(element))
						{
							MachineSignalForwarded = false;
							return false;
						}
					}
					else
					{
						AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.InternalAssertionFailed, false);
					}
				}
			}
			else
			{
				// An unsupported version is recorded as an error, yet Load still returns true.
				AddError(node.Name.LocalName, StorageTags.v.ToString(), ErrorType.UnsupportedVersion, false);
			}

			MachineSignalForwarded = false;
			return true;
		}

		#endregion IO

		#region Overrides for Sanity Check

		/// <see cref="StateDataBase.SanityCheckDesign"/>
		protected override string SanityCheckDesign 
		{
			get 
			{
                return string.Concat("", Presenter.MetaData.Id.ToString(), "");
			}
		}
		#endregion Overrides for Sanity Check		

		private void UpdateVisualRowNumber(int rowIndex)
		{
			// Reads the row's visual number data, or its default when it is unset, and takes a
			// writable copy. It sets the number to index + 1 and stores the copy back, so row 0
			// shows as number 1.
			IControlDataRowNumberVisualRw visual = rows[rowIndex].GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).GetWriteable();
			visual.Number = rowIndex + 1;
			rows[rowIndex].Set(ControlDataKind.RowNumberVisual, visual);
		}
	}

}
