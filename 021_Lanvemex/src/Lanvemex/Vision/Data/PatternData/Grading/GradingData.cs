/*
 * Holds the grading part of a shape's pattern data and moves it to and from XML. The tables,
 * configuration, properties and definition are each built in the constructor with this object
 * passed to them. Save writes a schema-mode attribute, the selected shape size id and one child
 * element per part. Load reads the mode, takes the size id, hands each known child element to its
 * part, can renumber table entries from a sequence element, and then loads picture files from the
 * shape's working directory. Changes to the selected size id are recorded for undo, published,
 * mark the shape modified and raise Changed, and Process replays them.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Development;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Lanvemex.Vision.Data.PatternData.Grading
{
	internal sealed partial class GradingData: IGradingData, IDataContractRef, IDataContract, ITableDataPresenter, IModifyEnqueue, ILanvemexCloneable<IGradingData>
	{
		/// <summary>
		/// Subscriptions are kept in the changed field instead of a generated delegate, and
		/// OnChanged raises them through it.
		/// </summary>
		public event EventHandler<EventArgs<GradingDataProperties>> Changed { add { changed.Add(value); } remove { changed.Remove(value); }  }
		private readonly TableData dataTables;
		private readonly global::Vision.Patterndata.Data.TBV gradingConfiguration;
		private readonly GradingPropertiesData gradingProperties;
		private readonly Lanvemex.Vision.GradingSpecificationData.GradingDefinitionItem gradingDefinition;
		private readonly WeakEvent changed = new WeakEvent();

		/// <summary>
		/// May be null, as in the instance LanvemexClone builds, so every use is null-checked.
		/// </summary>
		private IShapeData shapeData;

		public IGradingConfiguration GradingConfiguration { get { return gradingConfiguration; } }
		public IGradingPropertiesData GradingProperties { get { return gradingProperties; } }
		public IGradingDefinition GradingDefinition { get { return gradingDefinition; } }
		/// <summary> The gauge of the grading definition, which the template manager loads the gauge dependent tables by. </summary>
		public Lanvemex.Components.Data.PatternData.Machine.IMcAttribGauges Gauge { get { return new Lanvemex.Vision.Gauges.McAttribGauges { GaugeId = (byte)gradingDefinition.GaugeId }; } }
		public ITableData Tables { get { return dataTables; } }
		/// <summary> Dies ist die Referenz für welche Schnittgröße der Schnitt erzeugt wurde. </summary>
		private Guid selectedShapeSizeId;

		/// <summary>
		/// The shape may be null; the four parts are created here once and are readonly, so loading
		/// fills them in place rather than replacing them.
		/// </summary>
		public GradingData(IShapeData shape)
		{
			this.shapeData = shape;
			this.dataTables = new TableData((ITableDataPresenter)this);
			this.gradingConfiguration = new global::Vision.Patterndata.Data.TBV(this);
			this.gradingProperties = new GradingPropertiesData(this);
			this.gradingDefinition = new Lanvemex.Vision.GradingSpecificationData.GradingDefinitionItem(this);
		}

		/// <summary>
		/// Takes the given shape as the owner of this grading data, as a shape does with the grading
		/// it copies from a source shape.
		/// </summary>
		public void Fill(IShapeData shape)
		{
			this.shapeData = shape;
		}

		/// <summary>
		/// The latest schema is loaded first so that Save writes with the current component
		/// versions; its return value is not used.
		/// </summary>
		public void SaveFile(string fileName)
		{
			var iStorageSchema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
			_ = iStorageSchema.LoadLatestSchema();
			var doc = new XDocument(new XDeclaration("1.0", "utf-8", string.Empty));
			doc.WriteHeader();
			// The root element name must be GradingData for files to load back. Load
			// itself does not check the root name.
			doc.Add(Save(iStorageSchema, new XElement(nameof(GradingData))));
			doc.Save(fileName);
		}

		/// <summary>
		/// A missing file gives false without touching any data; errors from parsing the XML are
		/// not caught here.
		/// </summary>
		public bool LoadFile(string fileName)
		{
			if (File.Exists(fileName))
			{
				return Load(XDocument.Load(fileName).Root!);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// A schema version of 0 means grading data is not stored, so null is returned and
		/// targetNode is left without attributes. Only version 1 is written, and any other version
		/// throws NotSupportedException with the type name and mode.
		/// </summary>
		public XElement? Save(IStorageSchema schema, XElement targetNode)
		{
			var mode = schema.GetVersion(StorageComponent.GradingData);
			if (mode == 0)
			{
				return null;
			}
			targetNode.SetAttributeValue(GradingDataMember.SchemaMode.ToString(), (int)mode);
			switch (mode)
			{
				case 1:
					{
						targetNode.SetAttributeValue(nameof(GradingData.SelectedShapeSizeId), SelectedShapeSizeId);

						// The tables are added when they hold a table, as a table set without a table doesn't load.
						var tables = Tables.Save(schema, new XElement(XName.Get(GradingDataMember.Tables.ToString())));
						if (tables.HasElements)
						{
							targetNode.Add(tables);
						}
						// Properties, definition and configuration are always added, even when
						// they hold nothing.
						targetNode.Add(GradingProperties.Save(schema, new XElement(XName.Get(GradingDataMember.GradingProperties.ToString()))));
						targetNode.Add(GradingDefinition.Save(schema, new XElement(XName.Get(GradingDataMember.GradingDefinition.ToString()))));
						targetNode.Add(GradingConfiguration.Save(schema, new XElement(XName.Get(GradingDataMember.GradingConfiguration.ToString()))));
						break;
					}
				default:
					throw new NotSupportedException(GetType().Name + ": " + mode);
			}
			return targetNode;
		}

		/// <summary>
		/// Problems are attached to the node as errors or warnings, and false is returned only when
		/// the mode is missing or a part fails to load.
		/// </summary>
		public bool Load(XElement node)
		{
			int? schemaMode = node.GetXAttribute<int>(GradingDataMember.SchemaMode);
			if (schemaMode == null)
			{
				// Files that have no SchemaMode attribute carry the mode under the Mode name
				// instead.
				schemaMode = node.GetXAttribute<int>(GradingDataMember.Mode);
			}
			switch (schemaMode)
			{
				// Every non-null mode takes this single path, so any number is accepted here,
				// unlike in Save.
				default:
					{
						if (schemaMode == null)
						{
							node.AddError(node.Name.LocalName, ErrorType.GradingDataNotValid);
							return false;
						}
						foreach (XAttribute attribute in node.Attributes())
						{
							// Attribute names are matched against the GradingDataMember names, so
							// an unknown name only adds a warning.
							if (!Enum.TryParse(attribute.Name.ToString(), out GradingDataMember member))
							{
								node.AddWarning(attribute.Name.ToString(), WarningType.XmlValueUnknownAttributeIgnored);
							}
							else
							{
								switch (member)
								{
									// BaseShapeSizeIndexGuid and the element-only members are
									// ignored with a warning when they appear as attributes.
									default:
										{
											node.AddWarning(member.ToString(), WarningType.XmlValueUnknownAttributeIgnored);
										}
										break;
									case GradingDataMember.SelectedShapeSizeId:
										{
											// This writes the field directly, so loading records
											// no undo step, publishes nothing and raises no
											// Changed event. On a parse failure TryParse leaves
											// Guid.Empty and loading goes on after the error.
											if (!Guid.TryParse(attribute.Value, out selectedShapeSizeId))
											{
												node.AddError(member, ErrorType.GradingDataNotValid);
											}
											break;
										}
									case GradingDataMember.SchemaMode:
									case GradingDataMember.Mode:
										break;
								}
							}
						}
						foreach (XElement xNode in node.Elements())
						{
							if (!Enum.TryParse(xNode.Name.ToString(), out GradingDataMember element))
							{
								node.AddWarning(xNode.Name.ToString(), WarningType.XmlValueElementIgnored);
							}
							else
							{
								switch (element)
								{
									// The first part that fails stops the load with false, and the
									// parts already loaded keep their new content.
									case GradingDataMember.Tables:
										if (!dataTables.Load(xNode))
										{
											return false;
										}
										break;
									case GradingDataMember.GradingConfiguration:
										if (!gradingConfiguration.Load(xNode))
										{
											return false;
										}
										break;
									case GradingDataMember.GradingProperties:
										if (!gradingProperties.Load(xNode))
										{
											return false;
										}
										break;
									case GradingDataMember.GradingDefinition:
										if (!gradingDefinition.Load(xNode))
										{
											return false;
										}
										break;
									// Each child holds a ushort key, and the order of the children
									// gives the indexes. For example, keys 5, 9, 7, where 5 and 7
									// are measurements and 9 is a formula, give 5 index 0, 7 index
									// 1 and 9 index 0. Keys in neither table are skipped. Elements
									// load in document order, so this needs the Tables element to
									// come first, and Save never writes it.
									case GradingDataMember.TableMeasurementSequence:
										{
											var sequence = new List<Key16>();
											foreach (XElement item in xNode.Elements())
											{
												if (!ushort.TryParse(item.Value, out ushort value))
												{
													// A value that is not a ushort adds an error and is
													// left out of the sequence; the other values still
													// count.
													node.AddError(element.ToString(), ErrorType.GradingDataNotValid);
												}
												else
												{
													sequence.Add(new Key16(value));
												}
											}
											ITableRefMeasurement measurements = dataTables.TableOfRef<ITableRefMeasurement>(TableKind.Measurement);
											ITableRefFormula formulas = dataTables.TableOfRef<ITableRefFormula>(TableKind.Formula);
											int measurementIndex = 0;
											int formulaIndex = 0;
											foreach (Key16 key in sequence)
											{
												if (measurements.ContainsKey(key))
												{
													measurements[key].Index = measurementIndex++;
												}
												else if (formulas.ContainsKey(key))
												{
													formulas[key].Index = formulaIndex++;
												}
											}
											break;
										}
									default:
										node.AddWarning(element.ToString(), WarningType.XmlValueElementIgnored);
										break;
								}
							}
						}

						// Without a shape there is no working directory, so the pictures are
						// skipped.
						if (shapeData != null)
						{
							var picPath = Path.Combine(shapeData.WorkingDirectory, ".gradingpictures.png");
							if (File.Exists(picPath))
							{
								using FileStream stream = new FileStream(picPath, FileMode.Open);
								gradingDefinition.Image1 = new Bitmap(stream);
							}

							var picPath2 = Path.Combine(shapeData.WorkingDirectory, ".gradingpictures2.png");
							if (File.Exists(picPath2))
							{
								using FileStream stream = new FileStream(picPath2, FileMode.Open);
								gradingDefinition.Image2 = new Bitmap(stream);
							}
						}
						break;
					}
			}
			return true;
		}

		/// <summary>
		/// Copies by saving into a detached element and loading a new instance from it.
		/// </summary>
		IGradingData? ILanvemexCloneable<IGradingData>.LanvemexClone()
		{
			var iStorageSchema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
			_ = iStorageSchema.LoadLatestSchema();
			var node = new XElement(nameof(GradingData));
			var xElement = Save(iStorageSchema, node);
			// With no shape, the copy loads no pictures and its SetModified does nothing until a
			// shape is set through Fill or _SetShapeData.
			GradingData g = new GradingData(null);
			g.Load(node);
			return g;
		}

		public void SetModified()
		{
			shapeData?.SetModified();
		}

		/// <summary>
		/// Every table kind may be created.
		/// </summary>
		public bool CanCreateTable(TableKind kind)
		{
			switch (kind)
			{
				default: return true;
			}
		}

		/// <summary>
		/// Each of these properties looks its table up by kind on every access instead of caching
		/// it.
		/// </summary>
		public ITableRefMeasurement TableMeasurement => dataTables.TableOfRef<ITableRefMeasurement>(TableKind.Measurement);
		public ITableRefStitchDensity TableStitchDensity => dataTables.TableOfRef<ITableRefStitchDensity>(TableKind.StitchDensity);

		public ITableRefGradingPoint TableGradingPoint => dataTables.TableOfRef<ITableRefGradingPoint>(TableKind.GradingPoint);

		public ITableRefGradingPointGrouping TableGradingPointGrouping => dataTables.TableOfRef<ITableRefGradingPointGrouping>(TableKind.GradingPointGrouping);

		public ITableRefFabricPiece TableFabricPiece => dataTables.TableOfRef<ITableRefFabricPiece>(TableKind.FabricPiece);

		public ITableRefControlDimensioning TableControlDimensioning => dataTables.TableOfRef<ITableRefControlDimensioning>(TableKind.ControlDimensioning);
		public ITableRefKnittingRange TableKnittingRange => dataTables.TableOfRef<ITableRefKnittingRange>(TableKind.KnittingRangeType);

		// The asset references that the shape's gradient file collects (see IShapeLineReferenceSet).
		public IEnumerable<KnittingRangeAssetReference> KnittingRanges { get; } = new List<KnittingRangeAssetReference>();
		public IEnumerable<FabricPieceAssetReference> FabricPieces { get; } = new List<FabricPieceAssetReference>();
		public GradingConfigurationAssetReferences Configuration { get; } = new GradingConfigurationAssetReferences();
		public MeasurementParameterReferences MeasurementParameter { get; } = new MeasurementParameterReferences();
		public ITableRefFormula TableFormula => dataTables.TableOfRef<ITableRefFormula>(TableKind.Formula);

		public ITableRefDimensioning TableDimensioning => dataTables.TableOfRef<ITableRefDimensioning>(TableKind.Dimensioning);
		/// <summary>
		/// The setter first records the old and new values in an open transaction, then assigns. It
		/// publishes a message only when there is a current team member, marks the shape modified,
		/// and raises Changed last. Setting the same value does none of this.
		/// </summary>
		public Guid SelectedShapeSizeId
		{
			get { return selectedShapeSizeId; }
			set
			{
				if (selectedShapeSizeId != value)
				{
					SetValue(selectedShapeSizeId, value, GradingDataProperties.SelectedShapeSizeId);
					selectedShapeSizeId = value;
					if (TeamMember.CurrentTeamMember != null)
					{
						EventAggregator.Publish(new GradingDataChangedMessage(this, GradingDataChangedMessage.ChangeKind.SelectedShapeSizeIdChanged, value));
					}
					shapeData?.SetModified();
					OnChanged(GradingDataProperties.SelectedShapeSizeId);
				}
			}
		}

		/// <summary>
		/// The getter always returns an empty array and the setter discards its value; the indexes
		/// now come from the tables, as Load sets them.
		/// </summary>
		[Obsolete("Wird zukünfig als Index in den Tabellen direkt geführt")]
		public Key16[] TableMeasurementSequence { get { return new Key16[0]; } set { } }
		/// <summary>
		/// Does the same as Fill.
		/// </summary>
		internal void _SetShapeData(IShapeData value)
		{
			shapeData = value;
		}

		private void OnChanged(GradingDataProperties value)
		{
			changed.FireEvent(this, new EventArgs<GradingDataProperties>(value));
		}

		/// <summary>
		/// Replays a recorded change, taking the old value on undo and the new one otherwise.
		/// Properties that are not GradingDataProperties are ignored, and any GradingDataProperties
		/// value other than SelectedShapeSizeId throws.
		/// </summary>
		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			var property = dataTaskRef.Property as GradingDataProperties?;
			if (property.HasValue)
			{
				switch (property.Value)
				{
					default: throw new InvalidOperationException();
					case GradingDataProperties.SelectedShapeSizeId: SelectedShapeSizeId = processType == ProcessType.Undo ? ((IDataTaskRef<Guid>)dataTaskRef).OldValue : ((IDataTaskRef<Guid>)dataTaskRef).NewValue; break;
				}
			}
		}

		/// <summary>
		/// When there is no TransactionManager instance, nothing is recorded.
		/// </summary>
		private void SetValue<T>(T previous, T current, Enum p)
		{
			TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, previous, current, p);
		}

		/// <summary>
		/// The names double as XML attribute and element names, so renaming a member breaks reading
		/// existing files.
		/// </summary>
		private enum GradingDataMember
		{
			TableMeasurementSequence,
			SelectedShapeSizeId,
			BaseShapeSizeIndexGuid,
			Tables,
			GradingConfiguration,
			GradingProperties,
			GradingDefinition,
			SchemaMode,
			Mode,
		}
	}
}
