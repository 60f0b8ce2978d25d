/*
 * Holds the technical settings of a pattern state as keyed entries and writes them to and reads
 * them from XML. The settings are stitch density, grid visibility, colors, steps and offsets,
 * module-frontier display, two-piece mode, first needle, a picking-up element and nested start
 * data. Each property getter first asks ZA whether its DataKey is set. If not, it falls back to a
 * literal default or to a value from the shared IInterProcessData service. Save emits only the
 * keys for which ZA returns true, under schema version 14. Load routes each child element back
 * through the property setters, so defaults never round-trip as stored values.
 */
using A;
using Lanvemex;
using Lanvemex.Components;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Globalization;
using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Every persisted value goes through ZA overloads keyed by DataKey. Each setter passes
	/// SetModified: true together with a message key string, so values applied during Load go
	/// through the same path as edits.
	/// </summary>
	internal sealed class TechnicStateDataMetaData : Lanvemex.Vision.Data.PatternData.MetaData, ITechnicStateDataMetaData, IStateDataBaseMetaData, IMetaData, IDataContract, ILanvemexCloneable<IStateDataBaseMetaData>, IPatternElementStateDataMetaData, IModifyEnqueue
	{
		/// <summary>
		/// Member names are also the XML element names in Save and Load, via ToString and a
		/// case-insensitive Enum.TryParse. Renaming a member changes the saved element name and
		/// stops older files from loading that value. v names the version attribute, not an
		/// element.
		/// </summary>
		private enum DataKey
		{
			StitchDensityNeedles,
			StitchDensityRows,
			IsStitchDensityInInch,
			IsHelpingGridVisible,
			IsIntermediateGridVisible,
			IsMainGridVisible,
			IsGridVisible,
			GridOffsetX,
			GridOffsetY,
			ColorHelpingGrid,
			ColorIntermediateGrid,
			ColorMainGrid,
			StepHelpingGrid,
			StepIntermediateGrid,
			StepMainGrid,
			LastCdVisibilityState,
			LastShownCds,
			ColorModuleFrontiers,
			IsShowModuleFrontiers,
			IsTwoPieces,
			m1,
			WidthReducedCombHook,
			n2,
			n3,
			n4,
			n5,
			v
		}

		/// <summary>
		/// When ZA reports the key unset, the getter returns 16.0, and StitchDensityRows returns
		/// 20.0. A fresh instance therefore reports a 16 by 20 density without having stored
		/// anything.
		/// </summary>
		public double StitchDensityNeedles
		{
			get
			{
				if (!ZA(DataKey.StitchDensityNeedles))
				{
					return 16.0;
				}
				return this.ZA<double>(DataKey.StitchDensityNeedles);
			}
			set
			{
				this.ZA(DataKey.StitchDensityNeedles, value, SetModified: true, "PatternDataStateCommon_MODIFY_StitchDensityNeedles");
			}
		}

		public double StitchDensityRows
		{
			get
			{
				if (!ZA(DataKey.StitchDensityRows))
				{
					return 20.0;
				}
				return this.ZA<double>(DataKey.StitchDensityRows);
			}
			set
			{
				this.ZA(DataKey.StitchDensityRows, value, SetModified: true, "PatternDataStateCommon_MODIFY_StitchDensityRows");
			}
		}

		/// <summary>
		/// The condition is the positive form of the test used above. An unset key yields true, so
		/// density counts as per inch until a value is stored.
		/// </summary>
		public bool IsStitchDensityInInch
		{
			get
			{
				if (ZA(DataKey.IsStitchDensityInInch))
				{
					return this.ZA<bool>(DataKey.IsStitchDensityInInch);
				}
				return true;
			}
			set
			{
				this.ZA(DataKey.IsStitchDensityInInch, value, SetModified: true, "PatternDataStateCommon_MODIFY_IsStitchDensityInInch");
			}
		}

		/// <summary>
		/// With no stored value, the result comes from IInterProcessData, which is resolved through
		/// DependencyInjectionFactory on every such read. Nothing is cached here, so repeated reads
		/// follow whatever that service currently returns.
		/// </summary>
		public bool IsHelpingGridVisible
		{
			get
			{
				if (ZA(DataKey.IsHelpingGridVisible))
				{
					return this.ZA<bool>(DataKey.IsHelpingGridVisible);
				}
				return DependencyInjectionFactory.GetInstance<IInterProcessData>().GetHelpingGridVisible();
			}
			set
			{
				this.ZA(DataKey.IsHelpingGridVisible, value, SetModified: true, "PatternDataStateCommon_MODIFY_IsHelpingGridVisible");
			}
		}

		public bool IsIntermediateGridVisible
		{
			get
			{
				if (ZA(DataKey.IsIntermediateGridVisible))
				{
					return this.ZA<bool>(DataKey.IsIntermediateGridVisible);
				}
				return DependencyInjectionFactory.GetInstance<IInterProcessData>().GetIntermediateGridVisible();
			}
			set
			{
				this.ZA(DataKey.IsIntermediateGridVisible, value, SetModified: true, "PatternDataStateCommon_MODIFY_IsIntermediateGridVisible");
			}
		}

		public bool IsMainGridVisible
		{
			get
			{
				if (ZA(DataKey.IsMainGridVisible))
				{
					return this.ZA<bool>(DataKey.IsMainGridVisible);
				}
				return DependencyInjectionFactory.GetInstance<IInterProcessData>().GetMainGridVisible();
			}
			set
			{
				this.ZA(DataKey.IsMainGridVisible, value, SetModified: true, "PatternDataStateCommon_MODIFY_IsMainGridVisible");
			}
		}

		public bool IsGridVisible
		{
			get
			{
				if (ZA(DataKey.IsGridVisible))
				{
					return this.ZA<bool>(DataKey.IsGridVisible);
				}
				return DependencyInjectionFactory.GetInstance<IInterProcessData>().GetGridVisible();
			}
			set
			{
				this.ZA(DataKey.IsGridVisible, value, SetModified: true, "PatternDataStateCommon_MODIFY_IsGridVisible");
			}
		}

		public DataColor ColorHelpingGrid
		{
			get
			{
				if (ZA(DataKey.ColorHelpingGrid))
				{
					return this.ZA<DataColor>(DataKey.ColorHelpingGrid);
				}
				return DependencyInjectionFactory.GetInstance<IInterProcessData>().GetColorHelpingGrid();
			}
			set
			{
				this.ZA(DataKey.ColorHelpingGrid, value, SetModified: true, "PatternDataStateCommon_MODIFY_ColorHelpingGrid");
			}
		}

		public DataColor ColorIntermediateGrid
		{
			get
			{
				if (ZA(DataKey.ColorIntermediateGrid))
				{
					return this.ZA<DataColor>(DataKey.ColorIntermediateGrid);
				}
				return DependencyInjectionFactory.GetInstance<IInterProcessData>().GetColorIntermediateGrid();
			}
			set
			{
				this.ZA(DataKey.ColorIntermediateGrid, value, SetModified: true, "PatternDataStateCommon_MODIFY_ColorIntermediateGrid");
			}
		}

		public DataColor ColorMainGrid
		{
			get
			{
				if (ZA(DataKey.ColorMainGrid))
				{
					return this.ZA<DataColor>(DataKey.ColorMainGrid);
				}
				return DependencyInjectionFactory.GetInstance<IInterProcessData>().GetColorMainGrid();
			}
			set
			{
				this.ZA(DataKey.ColorMainGrid, value, SetModified: true, "PatternDataStateCommon_MODIFY_ColorMainGrid");
			}
		}

		/// <summary>
		/// The fallback from IInterProcessData is cast to short to match the stored type. The three
		/// Step getters share this shape.
		/// </summary>
		public short StepHelpingGrid
		{
			get
			{
				if (ZA(DataKey.StepHelpingGrid))
				{
					return this.ZA<short>(DataKey.StepHelpingGrid);
				}
				return (short)DependencyInjectionFactory.GetInstance<IInterProcessData>().GetStepHelpingGrid();
			}
			set
			{
				this.ZA(DataKey.StepHelpingGrid, value, SetModified: true, "PatternDataStateCommon_MODIFY_StepHelpingGrid");
			}
		}

		public short StepIntermediateGrid
		{
			get
			{
				if (ZA(DataKey.StepIntermediateGrid))
				{
					return this.ZA<short>(DataKey.StepIntermediateGrid);
				}
				return (short)DependencyInjectionFactory.GetInstance<IInterProcessData>().GetStepIntermediateGrid();
			}
			set
			{
				this.ZA(DataKey.StepIntermediateGrid, value, SetModified: true, "PatternDataStateCommon_MODIFY_StepIntermediateGrid");
			}
		}

		public short StepMainGrid
		{
			get
			{
				if (ZA(DataKey.StepMainGrid))
				{
					return this.ZA<short>(DataKey.StepMainGrid);
				}
				return (short)DependencyInjectionFactory.GetInstance<IInterProcessData>().GetStepMainGrid();
			}
			set
			{
				this.ZA(DataKey.StepMainGrid, value, SetModified: true, "PatternDataStateCommon_MODIFY_StepMainGrid");
			}
		}

		/// <summary>
		/// An unset offset reads as 0 on both axes. Save skips unset offsets, so a zero offset
		/// survives a round trip only if it was explicitly stored.
		/// </summary>
		public short GridOffsetX
		{
			get
			{
				if (ZA(DataKey.GridOffsetX))
				{
					return this.ZA<short>(DataKey.GridOffsetX);
				}
				return 0;
			}
			set
			{
				this.ZA(DataKey.GridOffsetX, value, SetModified: true, "PatternDataStateCommon_MODIFY_GridOffsetX");
			}
		}

		public short GridOffsetY
		{
			get
			{
				if (ZA(DataKey.GridOffsetY))
				{
					return this.ZA<short>(DataKey.GridOffsetY);
				}
				return 0;
			}
			set
			{
				this.ZA(DataKey.GridOffsetY, value, SetModified: true, "PatternDataStateCommon_MODIFY_GridOffsetY");
			}
		}

		public DataColor ColorModuleFrontiers
		{
			get
			{
				if (ZA(DataKey.ColorModuleFrontiers))
				{
					return this.ZA<DataColor>(DataKey.ColorModuleFrontiers);
				}
				return DependencyInjectionFactory.GetInstance<IInterProcessData>().GetDefaultColorModuleFrontier();
			}
			set
			{
				this.ZA(DataKey.ColorModuleFrontiers, value, SetModified: true, "PatternDataStateCommon_MODIFY_ColorModuleFrontiers");
			}
		}

		public bool IsShowModuleFrontiers
		{
			get
			{
				if (ZA(DataKey.IsShowModuleFrontiers))
				{
					return this.ZA<bool>(DataKey.IsShowModuleFrontiers);
				}
				return false;
			}
			set
			{
				this.ZA(DataKey.IsShowModuleFrontiers, value, SetModified: true, "PatternDataStateCommon_MODIFY_IsShowModuleFrontiers");
			}
		}

		public bool IsTwoPieces
		{
			get
			{
				if (ZA(DataKey.IsTwoPieces))
				{
					return this.ZA<bool>(DataKey.IsTwoPieces);
				}
				return false;
			}
			set
			{
				this.ZA(DataKey.IsTwoPieces, value, SetModified: true, "PatternDataStateCommon_MODIFY_IsTwoPieces");
			}
		}

		/// <summary>
		/// Defaults to 2 when unset. Load fills this property from elements named either
		/// WidthReducedCombHook or n3, while Save writes only the WidthReducedCombHook name.
		/// </summary>
		public int WidthReducedCombHook
		{
			get
			{
				if (!ZA(DataKey.WidthReducedCombHook))
				{
					return 2;
				}
				return this.ZA<int>(DataKey.WidthReducedCombHook);
			}
			set
			{
				this.ZA(DataKey.WidthReducedCombHook, value, SetModified: true, "PatternDataStateCommon_MODIFY_WidthReducedCombHook");
			}
		}

		/// <summary>
		/// Stored under the m1 key, so in XML this value appears as an element named m1 rather than
		/// FirstNeedle. An unset key reads as 0.
		/// </summary>
		public int FirstNeedle
		{
			get
			{
				if (!ZA(DataKey.m1))
				{
					return 0;
				}
				return this.ZA<int>(DataKey.m1);
			}
			set
			{
				this.ZA(DataKey.m1, value, SetModified: true, "PatternDataStateCommon_MODIFY_FirstNeedle");
			}
		}

		/// <summary>
		/// Stored under n2. An unset key yields default(UnionKeyOrId). Save writes the value
		/// through XElement.Add, and Load reads it back with UnionKeyOrId.TryParse.
		/// </summary>
		public UnionKeyOrId PickingUpElementKeyOrId
		{
			get
			{
				if (!ZA(DataKey.n2))
				{
					return default(UnionKeyOrId);
				}
				return this.ZA<UnionKeyOrId>(DataKey.n2);
			}
			set
			{
				this.ZA(DataKey.n2, value, SetModified: true, "PatternDataStateCommon_MODIFY_PickingUpElementKeyOrId");
			}
		}

		public Lanvemex.Components.Data.PatternData.Start.IStartDataRef StartData
		{
			get
			{
				// The first read of StartData creates a StartData owned by this instance and stores it
				// with SetModified: true. A plain read can therefore mark the data as modified,
				// and every later read returns that same object.
				if (ZA(DataKey.n4))
				{
					return this.ZA<Lanvemex.Cms.Cofa.StartData>(DataKey.n4);
				}
				Lanvemex.Cms.Cofa.StartData jBV = new Lanvemex.Cms.Cofa.StartData(this);
				this.ZA(DataKey.n4, jBV, SetModified: true, "PatternDataStateCommon_MODIFY_StartData");
				return jBV;
			}
		}

		/// <summary>
		/// Write-only, and it writes the same n4 slot that StartData reads. It replaces any object
		/// the StartData getter created, and later StartData reads fetch that slot as
		/// Lanvemex.Cms.Cofa.StartData.
		/// </summary>
		public Lanvemex.Components.Data.PatternData.Start.IStartDataRef StartDataReference
		{
			set
			{
				this.ZA<Lanvemex.Components.Data.PatternData.Start.IStartDataRef>(DataKey.n4, value, SetModified: true, "PatternDataStateCommon_MODIFY_StartData");
			}
		}

		public TechnicStateDataMetaData()
		{
		}

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// A version of 0 from the schema means nothing is written, and the caller receives
			// null instead of targetNode.
			int num = schema.GetVersion(UOV.TechnicStateData);
			if (num == 0)
			{
				return null;
			}
			// The v attribute is written for every nonzero version. Load uses it to decide whether
			// to read children at all.
			targetNode.SetAttribute(DataKey.v, num);
			// Only version 14 writes child elements. Any other nonzero version returns targetNode
			// carrying just the v attribute.
			if (num == 14)
			{
				// Each block writes its element only when ZA returns true for the key, and names
				// the element after the DataKey. Values still on their fallback are left out, and
				// after loading they resolve from the same literals or service again.
				if (ZA(DataKey.StitchDensityNeedles))
				{
					XElement xElement = new XElement(DataKey.StitchDensityNeedles.ToString());
					xElement.Add(StitchDensityNeedles);
					targetNode.Add(xElement);
				}
				if (ZA(DataKey.StitchDensityRows))
				{
					XElement xElement2 = new XElement(DataKey.StitchDensityRows.ToString());
					xElement2.Add(StitchDensityRows);
					targetNode.Add(xElement2);
				}
				if (ZA(DataKey.IsStitchDensityInInch))
				{
					XElement xElement3 = new XElement(DataKey.IsStitchDensityInInch.ToString());
					xElement3.Add(IsStitchDensityInInch);
					targetNode.Add(xElement3);
				}
				if (ZA(DataKey.IsHelpingGridVisible))
				{
					XElement xElement4 = new XElement(DataKey.IsHelpingGridVisible.ToString());
					xElement4.Add(IsHelpingGridVisible);
					targetNode.Add(xElement4);
				}
				if (ZA(DataKey.IsIntermediateGridVisible))
				{
					XElement xElement5 = new XElement(DataKey.IsIntermediateGridVisible.ToString());
					xElement5.Add(IsIntermediateGridVisible);
					targetNode.Add(xElement5);
				}
				if (ZA(DataKey.IsMainGridVisible))
				{
					XElement xElement6 = new XElement(DataKey.IsMainGridVisible.ToString());
					xElement6.Add(IsMainGridVisible);
					targetNode.Add(xElement6);
				}
				if (ZA(DataKey.IsGridVisible))
				{
					XElement xElement7 = new XElement(DataKey.IsGridVisible.ToString());
					xElement7.Add(IsGridVisible);
					targetNode.Add(xElement7);
				}
				if (ZA(DataKey.GridOffsetX))
				{
					XElement xElement8 = new XElement(DataKey.GridOffsetX.ToString());
					xElement8.Add(GridOffsetX);
					targetNode.Add(xElement8);
				}
				if (ZA(DataKey.GridOffsetY))
				{
					XElement xElement9 = new XElement(DataKey.GridOffsetY.ToString());
					xElement9.Add(GridOffsetY);
					targetNode.Add(xElement9);
				}
				if (ZA(DataKey.ColorHelpingGrid))
				{
					XElement xElement10 = new XElement(DataKey.ColorHelpingGrid.ToString());
					// Colors are written as strings through ToString, and Load reads them back
					// through DataColor.Parse. The two formats must stay compatible, or saved
					// colors will be reported as schema errors on load.
					xElement10.Add(ColorHelpingGrid.ToString());
					targetNode.Add(xElement10);
				}
				if (ZA(DataKey.ColorIntermediateGrid))
				{
					XElement xElement11 = new XElement(DataKey.ColorIntermediateGrid.ToString());
					xElement11.Add(ColorIntermediateGrid.ToString());
					targetNode.Add(xElement11);
				}
				if (ZA(DataKey.ColorMainGrid))
				{
					XElement xElement12 = new XElement(DataKey.ColorMainGrid.ToString());
					xElement12.Add(ColorMainGrid.ToString());
					targetNode.Add(xElement12);
				}
				if (ZA(DataKey.StepHelpingGrid))
				{
					XElement xElement13 = new XElement(DataKey.StepHelpingGrid.ToString());
					xElement13.Add(StepHelpingGrid);
					targetNode.Add(xElement13);
				}
				if (ZA(DataKey.StepIntermediateGrid))
				{
					XElement xElement14 = new XElement(DataKey.StepIntermediateGrid.ToString());
					xElement14.Add(StepIntermediateGrid);
					targetNode.Add(xElement14);
				}
				if (ZA(DataKey.StepMainGrid))
				{
					XElement xElement15 = new XElement(DataKey.StepMainGrid.ToString());
					xElement15.Add(StepMainGrid);
					targetNode.Add(xElement15);
				}
				if (ZA(DataKey.ColorModuleFrontiers))
				{
					XElement xElement16 = new XElement(DataKey.ColorModuleFrontiers.ToString());
					xElement16.Add(ColorModuleFrontiers.ToString());
					targetNode.Add(xElement16);
				}
				if (ZA(DataKey.IsShowModuleFrontiers))
				{
					XElement xElement17 = new XElement(DataKey.IsShowModuleFrontiers.ToString());
					xElement17.Add(IsShowModuleFrontiers);
					targetNode.Add(xElement17);
				}
				if (ZA(DataKey.IsTwoPieces))
				{
					XElement xElement18 = new XElement(DataKey.IsTwoPieces.ToString());
					xElement18.Add(IsTwoPieces);
					targetNode.Add(xElement18);
				}
				if (ZA(DataKey.m1))
				{
					XElement xElement19 = new XElement(DataKey.m1.ToString());
					xElement19.Add(FirstNeedle);
					targetNode.Add(xElement19);
				}
				if (ZA(DataKey.WidthReducedCombHook))
				{
					XElement xElement20 = new XElement(DataKey.WidthReducedCombHook.ToString());
					xElement20.Add(WidthReducedCombHook);
					targetNode.Add(xElement20);
				}
				if (ZA(DataKey.n2))
				{
					XElement xElement21 = new XElement(DataKey.n2.ToString());
					xElement21.Add(PickingUpElementKeyOrId);
					targetNode.Add(xElement21);
				}
				// The ZA(n4) guard matters: calling StartData when n4 is unset would create and
				// store a new object during a save. The start data writes itself into a fresh n4
				// element through its own Save.
				if (ZA(DataKey.n4))
				{
					XElement xElement22 = new XElement(DataKey.n4.ToString());
					targetNode.Add(StartData.Save(schema, xElement22));
					targetNode.Add(xElement22);
				}
				// The n5 element is emitted only when EA is true, and its content is produced by
				// the schema-taking ZA overload.
				if (EA)
				{
					targetNode.Add(ZA(schema, new XElement(DataKey.n5.ToString())));
				}
			}
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			// A node without a v attribute loads nothing and still reports success. Every getter
			// then stays on its fallback.
			int? version = node.GetIntAttribute(DataKey.v);
			if (!version.HasValue)
			{
				return true;
			}
			switch (version.Value)
			{
			case 14:
				// Children are handled one at a time in document order. Only a failed n4 or n5
				// stops the loop early. A repeated element simply overwrites the value set by an
				// earlier one.
				foreach (XElement item in node.Elements())
				{
					// Matching ignores case, so an element named stitchdensityneedles maps to
					// StitchDensityNeedles. Names that are not DataKey members give null and are
					// skipped without any report.
					switch (Enum.TryParse<DataKey>(item.Name.LocalName, true, out var result) ? new DataKey?(result) : null)
					{
					case null:
						break;
					case DataKey.StitchDensityNeedles:
						// Parsing with the invariant culture matches how XElement.Add writes a
						// double. So 16.5 is read from "16.5" whatever the machine culture is.
						if (double.TryParse(item.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double result2))
						{
							StitchDensityNeedles = result2;
						}
						else
						{
							// A parse failure records a schema error and leaves the property at
							// its earlier value, then moves on to the next element.
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_StitchDensityNeedles", ErrorType.Schema, false);
						}
						break;
					case DataKey.StitchDensityRows:
						if (double.TryParse(item.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double result3))
						{
							StitchDensityRows = result3;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_StitchDensityRows", ErrorType.Schema, false);
						}
						break;
					case DataKey.IsStitchDensityInInch:
						// bool.TryParse accepts "true" or "false" in any case, the form
						// XElement.Add writes. Text such as "1" fails and is reported.
						if (bool.TryParse(item.Value, out bool result5))
						{
							IsStitchDensityInInch = result5;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_IsStitchDensityInInch", ErrorType.Schema, false);
						}
						break;
					case DataKey.IsHelpingGridVisible:
						if (bool.TryParse(item.Value, out bool result8))
						{
							IsHelpingGridVisible = result8;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_IsHelpingGridVisible", ErrorType.Schema, false);
						}
						break;
					case DataKey.IsIntermediateGridVisible:
						if (bool.TryParse(item.Value, out bool result9))
						{
							IsIntermediateGridVisible = result9;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_IsIntermediateGridVisible", ErrorType.Schema, false);
						}
						break;
					case DataKey.IsMainGridVisible:
						if (bool.TryParse(item.Value, out bool result13))
						{
							IsMainGridVisible = result13;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_IsMainGridVisible", ErrorType.Schema, false);
						}
						break;
					case DataKey.IsGridVisible:
						if (bool.TryParse(item.Value, out bool result14))
						{
							IsGridVisible = result14;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_IsGridVisible", ErrorType.Schema, false);
						}
						break;
					case DataKey.GridOffsetX:
						// short.TryParse rejects values outside -32768 to 32767; for example
						// "40000" is reported instead of being clamped. This call passes no
						// culture argument.
						if (short.TryParse(item.Value, out short result17))
						{
							GridOffsetX = result17;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_GridOffsetX", ErrorType.Schema, false);
						}
						break;
					case DataKey.GridOffsetY:
						if (short.TryParse(item.Value, out short result18))
						{
							GridOffsetY = result18;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_GridOffsetY", ErrorType.Schema, false);
						}
						break;
					case DataKey.ColorHelpingGrid:
					{
						// DataColor.Parse signals bad text by throwing. The bare catch turns any
						// exception into a schema error and continues with the next element.
						try
						{
							DataColor value2 = DataColor.Parse(item.Value);
							ColorHelpingGrid = value2;
							break;
						}
						catch
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_ColorHelpingGrid", ErrorType.Schema, false);
							break;
						}
					}
					case DataKey.ColorIntermediateGrid:
					{
						try
						{
							DataColor value = DataColor.Parse(item.Value);
							ColorIntermediateGrid = value;
							break;
						}
						catch
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_ColorIntermediateGrid", ErrorType.Schema, false);
							break;
						}
					}
					case DataKey.ColorMainGrid:
					{
						try
						{
							DataColor value3 = DataColor.Parse(item.Value);
							ColorMainGrid = value3;
							break;
						}
						catch
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_ColorMainGrid", ErrorType.Schema, false);
							break;
						}
					}
					case DataKey.StepHelpingGrid:
						if (short.TryParse(item.Value, out short result22))
						{
							StepHelpingGrid = result22;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_StepHelpingGrid", ErrorType.Schema, false);
						}
						break;
					case DataKey.StepIntermediateGrid:
						if (short.TryParse(item.Value, out short result23))
						{
							StepIntermediateGrid = result23;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_StepIntermediateGrid", ErrorType.Schema, false);
						}
						break;
					case DataKey.StepMainGrid:
						if (short.TryParse(item.Value, out short result24))
						{
							StepMainGrid = result24;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "PatternDataStateCommon_MODIFY_StepMainGrid", ErrorType.Schema, false);
						}
						break;
					case DataKey.ColorModuleFrontiers:
					{
						try
						{
							DataColor value7 = DataColor.Parse(item.Value);
							ColorModuleFrontiers = value7;
							break;
						}
						catch
						{
							FileReport.AddError(node.Name.LocalName, DataKey.ColorModuleFrontiers, ErrorType.Schema, false);
							break;
						}
					}
					case DataKey.IsShowModuleFrontiers:
						if (bool.TryParse(item.Value, out bool result29))
						{
							IsShowModuleFrontiers = result29;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, DataKey.IsShowModuleFrontiers, ErrorType.Schema, false);
						}
						break;
					case DataKey.IsTwoPieces:
						if (bool.TryParse(item.Value, out bool result31))
						{
							IsTwoPieces = result31;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, "§ÖÁØÂ§ÿ¿ڷÞۯÊͿ", ErrorType.Schema, false);
						}
						break;
					case DataKey.m1:
						if (int.TryParse(item.Value, out int result32))
						{
							FirstNeedle = result32;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, DataKey.m1, ErrorType.Schema, false);
						}
						break;
					// Both element names feed WidthReducedCombHook. If both appear, whichever
					// comes later in the document wins.
					case DataKey.WidthReducedCombHook:
					case DataKey.n3:
						if (int.TryParse(item.Value, out int result33))
						{
							WidthReducedCombHook = result33;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, DataKey.n3, ErrorType.Schema, false);
						}
						break;
					case DataKey.n2:
						if (UnionKeyOrId.TryParse(item.Value, out UnionKeyOrId result34))
						{
							PickingUpElementKeyOrId = result34;
						}
						else
						{
							FileReport.AddError(node.Name.LocalName, DataKey.n2, ErrorType.Schema, false);
						}
						break;
					// Reading StartData creates and stores a StartData when none exists yet, so the
					// start data always has an object to load into. A failed start-data load
					// returns false at once, and settings applied from earlier elements stay in
					// place.
					case DataKey.n4:
						if (!StartData.Load(item))
						{
							return false;
						}
						break;
					// The n5 element is passed to the element-taking ZA overload. A false result
					// aborts the load the same way a failed start-data load does.
					case DataKey.n5:
						if (!ZA(item))
						{
							return false;
						}
						break;
					// Only DataKey members without their own case reach this branch, which here
					// means an element named v. Names outside the enum take the null case instead.
					default:
						FileReport.AddWarning(node.Name.LocalName, item.Name.LocalName, WarningType.UnknownElement);
						break;
					// These two keys are recognised but ignored. They have no property and are
					// never written by Save.
					case DataKey.LastCdVisibilityState:
					case DataKey.LastShownCds:
						break;
					}
				}
				break;
			// An unsupported version is reported as a schema error, but Load still returns true
			// with nothing read.
			default:
				FileReport.AddError(node.Name.LocalName, "մمհىéԴԤ", ErrorType.Schema, false);
				break;
			}
			// True means no n4 or n5 failure occurred. Individual value errors are only recorded
			// through FileReport.
			return true;
		}

		/// <summary>
		/// The copy is a fresh TechnicStateDataMetaData populated by UC.
		/// </summary>
		public IStateDataBaseMetaData LanvemexClone()
		{
			TechnicStateDataMetaData bHJ = new TechnicStateDataMetaData();
			UC(bHJ);
			return bHJ;
		}

		/// <summary>
		/// The body is empty. The property setters pass SetModified: true to ZA directly rather
		/// than calling this method.
		/// </summary>
		public void SetModified()
		{
		}
	}
}
