using Lanvemex.Components.Data;
using Lanvemex.Components.Data.FileIO;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Measurement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Tables.BasicTypes;
using Lanvemex.Components.Data.ProjectData;
using Lanvemex.Components.Data.ProjectData.Nswag;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Lanvemex.Vision.Data.PatternData.Grading
{
	internal sealed class GradingData: IGradingData, IDataContractRef, IDataContract, ITableDataPresenter, IModifyEnqueue, ILanvemexCloneable<IGradingData>
	{
		/// <summary>
		/// Handlers are held through a WeakEvent, so subscribing alone does not keep the subscriber
		/// alive.
		/// </summary>
		public event EventHandler<EventArgs<GradingDataProperties>> Changed { add { changed.Add(value); } remove { changed.Remove(value); }  }
		private readonly TableData dataTables;
		private readonly global::Vision.Patterndata.Data.TBV gradingConfiguration;
		private readonly GradingPropertiesData gradingProperties;
		private readonly Lanvemex.Vision.GradingSpecificationData.GradingDefinitionItem gradingDefinition;
		private readonly WeakEvent changed = new WeakEvent();

		private IShapeData shapeData;

		public IGradingConfiguration GradingConfiguration { get { return gradingConfiguration; } }
		public IGradingPropertiesData GradingProperties { get { return gradingProperties; } }
		public IGradingDefinition GradingDefinition { get { return gradingDefinition; } }
		public ITableData Tables { get { return dataTables; } }
		/// <summary> Dies ist die Referenz für welche Schnittgröße der Schnitt erzeugt wurde. </summary>
		private Guid selectedShapeSizeId;

		public GradingData(IShapeData shape)
		{
			this.shapeData = shape;
			// The tables and the grading parts are built with this as their owner. For that reason
			// they are readonly and are never replaced when loading.
			this.dataTables = new TableData((ITableDataPresenter)this);
			this.gradingConfiguration = new global::Vision.Patterndata.Data.TBV(this);
			this.gradingProperties = new GradingPropertiesData(this);
			this.gradingDefinition = new Lanvemex.Vision.GradingSpecificationData.GradingDefinitionItem(this);
		}

		public void SaveFile(string fileName)
		{
			var iStorageSchema = new RecreatableItemAttribute();
			var isInnerElement = iStorageSchema.IsInnerElementMode;
			var doc = new XDocument(new XDeclaration(SerializationHelper.XmlVersion, SerializationHelper.XmlEncoding, SerializationHelper.XmlStandalone));
			SerializationHelper.AppendLDLicenseData(doc);
			// The root element name must match RootMode.GradingData for files to load back. Load
			// itself does not check the root name.
			doc.Add(Save(iStorageSchema, new XElement(nameof(RootMode.GradingData))));
			doc.Save(fileName);
		}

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

		public XElement? Save(IStorageSchema schema, XElement targetNode)
		{
			var mode = schema.Mode;
			if (mode == StorageSchemaMode.None)
			{
				return null;
			}
			targetNode.SetAttributeValue(GradingDataMember.SchemaMode.ToString(), (int)mode);
			switch (mode)
			{
				case StorageSchemaMode.Default:
					{
						// Only the Default schema mode writes content. None writes nothing and
						// returns null, and any other mode throws.
						targetNode.SetAttributeValue(nameof(GradingData.SelectedShapeSizeId), SelectedShapeSizeId);

						targetNode.Add(Tables.Save(schema, new XElement(XName.Get(GradingDataMember.Tables.ToString()))));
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

		public bool Load(XElement node)
		{
			// Older files store the schema under the Mode attribute. SchemaMode is checked first,
			// and Mode is only used as a fallback.
			int? schemaMode = node.GetAttributeValue<int>(GradingDataMember.SchemaMode.ToString());
			if (schemaMode == null)
			{
				schemaMode = node.GetAttributeValue<int>(GradingDataMember.Mode.ToString());
			}
			switch (schemaMode)
			{
				default:
					{
						// Without either attribute the node is reported and rejected before
						// anything is read. Every known mode value is read the same way, because
						// only the default branch exists.
						if (schemaMode == null)
						{
							node.Document.WriteErrorReport(node.CreateXSource(), node.GetXPath(), ErrorType.GradingDataNotValid);
							return false;
						}
						foreach (XAttribute attribute in node.Attributes())
						{
							if (!Enum.TryParse(attribute.Name.ToString(), out GradingDataMember member))
							{
								node.Document.WriteWarningReport(node.CreateXSource(), attribute.Name.ToString(), WarningType.XmlValueUnknownAttributeIgnored);
							}
							else
							{
								switch (member)
								{
									default:
										{
											node.Document.WriteWarningReport(node.CreateXSource(), member.ToString(), WarningType.XmlValueUnknownAttributeIgnored);
										}
										break;
									case GradingDataMember.SelectedShapeSizeId:
										{
											// On a parse failure TryParse sets the field to
											// Guid.Empty. No change notification or undo entry is
											// raised, because the field is written directly rather
											// than through the property.
											if (!Guid.TryParse(attribute.Value, out selectedShapeSizeId))
											{
												node.Document.WriteErrorReport(node.CreateXSource(), member, ErrorType.GradingDataNotValid);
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
								node.Document.WriteWarningReport(node.CreateXSource(), xNode.Name.ToString(), WarningType.XmlValueElementIgnored);
							}
							else
							{
								switch (element)
								{
									case GradingDataMember.Tables:
										// A failed child load returns false at once. Children that
										// were already loaded keep their new state, and later
										// elements are never read.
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
									// Legacy ordering: the stored keys are renumbered into each
									// table's Index, measurements and formulas counting separately
									// from 0. Keys found in neither table are skipped and use up
									// no number. With the sequence 5,9,7, where 5 and 7 are
									// measurements and 9 a formula, 5 gets 0, 7 gets 1 and 9 gets
									// 0.
									case GradingDataMember.TableMeasurementSequence:
										{
											var sequence = new List<Key16>();
											foreach (XElement item in xNode.Elements())
											{
												// A value that is not a ushort is reported and left
												// out, so the entries after it move up one position.
												if (!ushort.TryParse(item.Value, out ushort value))
												{
													node.Document.WriteErrorReport(node.CreateXSource(), element.ToString(), ErrorType.GradingDataNotValid);
												}
												else
												{
													sequence.Add(new Key16(value));
												}
											}
											// This relies on the Tables element having been loaded
											// already. If TableMeasurementSequence comes before
											// Tables in the file, the indices are set on tables
											// that Tables will load afterwards.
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
										node.Document.WriteWarningReport(node.CreateXSource(), element.ToString(), WarningType.XmlValueElementIgnored);
										break;
								}
							}
						}

						// Legacy picture files are only picked up when a shape is attached. A
						// clone built with a null shape never loads them.
						if (shapeData != null)
						{
							var picPath = Path.Combine(shapeData.DataRootDirectory, ".gradingpictures.png");
							if (File.Exists(picPath))
							{
								using FileStream stream = new FileStream(picPath, FileMode.Open);
								dataTables.GradingPicturesTable.FontImage = new Bitmap(stream);
							}

							var picPath2 = Path.Combine(shapeData.DataRootDirectory, ".gradingpictures2.png");
							if (File.Exists(picPath2))
							{
								using FileStream stream = new FileStream(picPath2, FileMode.Open);
								dataTables.GradingPicturesTable.BackImage = new Bitmap(stream);
							}
						}
						break;
					}
			}
			return true;
		}

		/// <summary>
		/// The clone is made by a round trip through XML. It has no shape attached, so SetModified
		/// on it does nothing and no legacy pictures are loaded.
		/// </summary>
		IGradingData? ILanvemexCloneable<IGradingData>.LanvemexClone()
		{
			var iStorageSchema = new RecreatableItemAttribute();
			var isInnerElement = iStorageSchema.IsInnerElementMode;
			var node = new XElement(SerializationHelper.RootName);
			var xElement = Save(iStorageSchema, node);
			GradingData g = new GradingData(null);
			g.Load(node);
			return g;
		}

		public void SetModified()
		{
			// Changes are only marked on the owning shape when one is attached.
			shapeData?.SetModified();
		}

		public bool CanCreateTable(TableKind kind)
		{
			switch (kind)
			{
				default: return true;
			}
		}

		public ITableRefMeasurement TableMeasurement => dataTables.TableOfRef<ITableRefMeasurement>(TableKind.Measurement);
		public ITableRefStitchDensity TableStitchDensity => dataTables.TableOfRef<ITableRefStitchDensity>(TableKind.TableRefStitchDensity);

		public ITableRefGradingPoint TableGradingPoint => dataTables.TableOfRef<ITableRefGradingPoint>(TableKind.TableRefGradingPoint);

		public ITableRefGradingPointGrouping TableGradingPointGrouping => dataTables.TableOfRef<ITableRefGradingPointGrouping>(TableKind.TableRefGradingPointGrouping);

		public ITableRefFabricPiece TableFabricPiece => dataTables.TableOfRef<ITableRefFabricPiece>(TableKind.TableRefFabricPiece);

		public ITableRefControlDimensioning TableControlDimensioning => dataTables.TableOfRef<ITableRefControlDimensioning>(TableKind.TableRefControlDimensioning);
		public ITableRefKnittingRange TableKnittingRange => dataTables.TableOfRef<ITableRefKnittingRange>(TableKind.KnittingRangeType);
		public ITableRefFormula TableFormula => dataTables.TableOfRef<ITableRefFormula>(TableKind.Formula);

		public ITableRefDimensioning TableDimensioning => dataTables.TableOfRef<ITableRefDimensioning>(TableKind.TableRefDimensioning);
		public Guid SelectedShapeSizeId
		{
			get { return selectedShapeSizeId; }
			set
			{
				if (selectedShapeSizeId != value)
				{
					// The undo entry is recorded before the field changes, so it captures the old
					// value.
					SetValue(selectedShapeSizeId, value, GradingDataProperties.SelectedShapeSizeId);
					selectedShapeSizeId = value;
					if (Application.IsLdClientInstance)
					{
						EventAggregator.Publish(new GradingDataChangedMessage(this, GradingDataChangedMessage.ChangeKind.SelectedShapeSizeIdChanged, value));
					}
					shapeData?.SetModified();
					OnChanged(GradingDataProperties.SelectedShapeSizeId);
				}
			}
		}

		[Obsolete("Wird zukünfig als Index in den Tabellen direkt geführt")]
		public Key16[] TableMeasurementSequence { get { return new Key16[0]; } set { } }
		internal void _SetShapeData(IShapeData value)
		{
			shapeData = value;
		}

		private void OnChanged(GradingDataProperties value)
		{
			changed.Raise(this, new EventArgs<GradingDataProperties>(value));
		}

		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			var property = dataTaskRef.Property as GradingDataProperties?;
			if (property.HasValue)
			{
				switch (property.Value)
				{
					// Any other property of this type is a programming error. A dataTaskRef whose
					// Property is not a GradingDataProperties is ignored silently.
					default: throw new InvalidOperationException();
					// When the step is executed, the undo value is restored. Any other process
					// type applies Value. The assignment goes through the setter, so undo and redo
					// also notify and mark the shape as modified.
					case GradingDataProperties.SelectedShapeSizeId: SelectedShapeSizeId = processType == ProcessType.Execute ? ((IDataTaskRef<Guid>)dataTaskRef).UndoValue : ((IDataTaskRef<Guid>)dataTaskRef).Value; break;
				}
			}
		}

		private void SetValue<T>(T previous, T current, Enum p)
		{
			TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, previous, current, p);
		}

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
