/*
 * Holds a grading configuration for a grading data contract: fabric type, shape id, fill element,
 * a map from shape type control ids to control value ids, and three start-data references. Each
 * mutator does nothing when the value is unchanged. Otherwise it logs the old and new value to an
 * open transaction, stores the new value, marks the owning contract modified and raises Changed.
 * Process replays a logged change for undo or redo through those same mutators. Save and Load
 * write and read version 1 of an XML node.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData;

namespace Vision.Patterndata.Data
{
	sealed class TBV : IGradingConfiguration, IDataContractRef, ITableDataPresenter, IModifyEnqueue
	{
		/// <summary>
		/// Member names are used as the XML attribute and element names, and Load maps them back
		/// with Enum.TryParse, so renaming a member changes the file format.
		/// </summary>
		enum FileNodeName : int
		{
			B,
			K = 1,
			W = 2,
			F = 3,
			S = 4,
			S0,
			S1,
			S2,
			S3,
			S4,
			v
		}

		/// <summary>
		/// Owning grading data; Tables reads through it and every change calls its SetModified.
		/// </summary>
		readonly Lanvemex.Vision.Data.PatternData.Grading.GradingData m_dataContract;
		readonly IStartDataRef m_refBody;
		readonly IStartDataRef m_refSleeve;
		readonly IStartDataRef m_refCollarAndBlend;
		/// <summary>
		/// Subscribers to Changed are kept in this weak event rather than in a normal delegate
		/// field.
		/// </summary>
		readonly WeakEvent m_weakEvent = new WeakEvent();
		UnionKeyOrId m_fillElement;
		/// <summary>
		/// Keyed by shape type control id, so each control holds at most one selected value id.
		/// </summary>
		readonly Dictionary<Guid, Guid> m_shapeTypeControlValues = new Dictionary<Guid, Guid>();
		FabricType m_fabricType;
		Guid m_shapeId;

		public TBV(Lanvemex.Vision.Data.PatternData.Grading.GradingData dataContract)
		{
			m_dataContract = dataContract;
			// Each of the three start-data references is built with this configuration passed to
			// it.
			m_refBody = new Lanvemex.Cms.Cofa.StartData(this);
			m_refSleeve = new Lanvemex.Cms.Cofa.StartData(this);
			m_refCollarAndBlend = new Lanvemex.Cms.Cofa.StartData(this);
		}

		public event EventHandler<EventArgs<GradingConfigurationProperties>> Changed
		{
			add { m_weakEvent.Add(value); }
			remove { m_weakEvent.Remove(value); }
		}

		/// <summary>
		/// The tables of the grading data that owns this configuration.
		/// </summary>
		public ITableData Tables => m_dataContract.Tables;

		/// <summary>
		/// Only these three table kinds can be created; every other kind yields false.
		/// </summary>
		public bool CanCreateTable(TableKind kind) => kind == TableKind.Table3DGrade || kind == TableKind.TableLegacyReport || kind == TableKind.Table3Ddraw;

		public FabricType FabricType
		{
			get => m_fabricType;
			set
			{
				// LogChange runs before the assignment so the field still holds the old value
				// being recorded.
				if (m_fabricType != value)
				{
					LogChange(m_fabricType, value, GradingConfigurationProperties.FabricType);

					m_fabricType = value;
					m_dataContract?.SetModified();
					NotifyChanged(GradingConfigurationProperties.FabricType);
				}
			}
		}

		public Guid ShapeId
		{
			get => m_shapeId;
			set
			{
				if (m_shapeId != value)
				{
					LogChange(m_shapeId, value, GradingConfigurationProperties.ShapeId);

					m_shapeId = value;
					m_dataContract?.SetModified();
					NotifyChanged(GradingConfigurationProperties.ShapeId);
				}
			}
		}

		public UnionKeyOrId FillElement
		{
			get => m_fillElement;
			set
			{
				if (m_fillElement != value)
				{
					LogChange(m_fillElement, value, GradingConfigurationProperties.FillElement);

					m_fillElement = value;
					m_dataContract?.SetModified();
					NotifyChanged(GradingConfigurationProperties.FillElement);
				}
			}
		}

		/// <summary>
		/// Enumerates the live dictionary, so the order is the dictionary's own.
		/// </summary>
		public IEnumerable<KeyValuePair<Guid, Guid>> ShapeTypeControlValues => m_shapeTypeControlValues.AsEnumerable();

		/// <summary>
		/// Yields null when no value is stored for the control, never Guid.Empty.
		/// </summary>
		public Guid? GetShapeTypeControlValue(Guid shapeTypeControlId) =>
			m_shapeTypeControlValues.TryGetValue(shapeTypeControlId, out var controlValueId) ? controlValueId : null;

		public void SetShapeTypeControlValue(Guid shapeTypeControlId, Guid controlValueId)
		{
			// Acts on a new key or a changed value; setting the same value again is a no-op with
			// no log and no event.
			if (!m_shapeTypeControlValues.ContainsKey(shapeTypeControlId) || m_shapeTypeControlValues[shapeTypeControlId] != controlValueId)
			{
				// For a new key FirstOrDefault gives the default pair with an empty key, which
				// Process reads as an add; e.g. adding A→X logs (Empty,Empty) → (A,X).
				LogChange(
						m_shapeTypeControlValues.FirstOrDefault(v => v.Key == shapeTypeControlId),
						new KeyValuePair<Guid, Guid>(shapeTypeControlId, controlValueId),
						GradingConfigurationProperties.ShapeTypeControlValues);

				m_shapeTypeControlValues[shapeTypeControlId] = controlValueId;
				m_dataContract?.SetModified();
				NotifyChanged(GradingConfigurationProperties.ShapeTypeControlValues);
			}
		}

		public void RemoveShapeTypeControlValue(Guid shapeTypeControlId)
		{
			if (m_shapeTypeControlValues.ContainsKey(shapeTypeControlId))
			{
				// A removal is logged with the default pair as the new value, e.g. (A,X) →
				// (Empty,Empty).
				LogChange(
					new KeyValuePair<Guid, Guid>(shapeTypeControlId, m_shapeTypeControlValues[shapeTypeControlId]),
					default,
					GradingConfigurationProperties.ShapeTypeControlValues);

				m_shapeTypeControlValues.Remove(shapeTypeControlId);
				m_dataContract?.SetModified();
				NotifyChanged(GradingConfigurationProperties.ShapeTypeControlValues);
			}
		}

		public IStartDataRef StartDataBodyRef => m_refBody;

		public IStartDataRef StartDataSleeveRef => m_refSleeve;

		public IStartDataRef StartDataCollarAndBlendRef => m_refCollarAndBlend;

		public void SetModified() => m_dataContract?.SetModified();

		private void NotifyChanged(GradingConfigurationProperties type) => m_weakEvent.FireEvent(this, new EventArgs<GradingConfigurationProperties>(type));

		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			// Tasks whose Property is not a GradingConfigurationProperties are ignored without
			// error.
			if (dataTaskRef.Property is GradingConfigurationProperties propertyName)
			{
				switch (propertyName)
				{
					case GradingConfigurationProperties.FabricType:
						// Undo takes OldValue and redo takes NewValue; assigning through the
						// property repeats the change check, logging and notification.
						FabricType = ProcessType.Undo == processType ? ((IDataTaskRef<FabricType>)dataTaskRef).OldValue : ((IDataTaskRef<FabricType>)dataTaskRef).NewValue;
						break;

					case GradingConfigurationProperties.ShapeId:
						ShapeId = ProcessType.Undo == processType ? ((IDataTaskRef<Guid>)dataTaskRef).OldValue : ((IDataTaskRef<Guid>)dataTaskRef).NewValue;
						break;

					// Adds are logged with an empty old key and removes with an empty new key.
					// Undo and redo of an add or remove become the opposite Set or Remove call.
					case GradingConfigurationProperties.ShapeTypeControlValues:
						var oldValue = ((IDataTaskRef<KeyValuePair<Guid, Guid>>)dataTaskRef).OldValue;
						var newValue = ((IDataTaskRef<KeyValuePair<Guid, Guid>>)dataTaskRef).NewValue;
						// A logged replace of an existing value has two non-empty keys and sets
						// the old or new value.
						if (oldValue.Key != Guid.Empty || newValue.Key != Guid.Empty)
						{
							// Undo of an add (Empty→A,X) removes A, and redo sets A to X again;
							// undo of a replace (A,X)→(A,Y) sets A back to X.
							if (ProcessType.Undo == processType)
							{
								if (oldValue.Key != Guid.Empty)
									SetShapeTypeControlValue(oldValue.Key, oldValue.Value);
								else if (newValue.Key != Guid.Empty)
									RemoveShapeTypeControlValue(newValue.Key);
							}
							else
							{
								if (newValue.Key != Guid.Empty)
									SetShapeTypeControlValue(newValue.Key, newValue.Value);
								else if (oldValue.Key != Guid.Empty)
									RemoveShapeTypeControlValue(oldValue.Key);
							}
						}
						break;

					case GradingConfigurationProperties.FillElement:
						FillElement = ProcessType.Undo == processType ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue;
						break;

					default:
						// A property with no branch here throws, so a new member needs its own
						// case.
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Only records when a transaction manager instance exists and a transaction is open;
		/// otherwise the change cannot be undone.
		/// </summary>
		private void LogChange<T>(T oldValue, T newValue, Enum enumId)
		{
			TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, enumId);
		}

		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// Version 0 means this component is not stored, and null is returned so no node is
			// added.
			int saveVersion = schema.GetVersion(StorageComponent.GradingConfiguration);
			if (saveVersion == 0)
				return null;

			// The version attribute is written first, and Load returns false when it is missing.
			targetNode.SetAttributeValue(FileNodeName.S2, saveVersion);

			if (saveVersion == 1)
			{
				// Default values are left out of the file; Load does not reset fields whose
				// attribute is absent, so they keep their current values.
				if (m_fabricType != default(FabricType))
					targetNode.SetAttributeValue(FileNodeName.K, m_fabricType);

				if (m_shapeId != Guid.Empty)
					targetNode.SetAttributeValue(FileNodeName.W, m_shapeId);

				if (!m_fillElement.IsEmpty)
					targetNode.SetAttributeValue(FileNodeName.F, m_fillElement);

				targetNode.Add(m_refBody.Save(schema, new XElement(FileNodeName.S.ToString())));
				targetNode.Add(m_refSleeve.Save(schema, new XElement(FileNodeName.S0.ToString())));
				targetNode.Add(m_refCollarAndBlend.Save(schema, new XElement(FileNodeName.S1.ToString())));
				// The B element is written even when the map is empty, with one S3 child per pair
				// holding the key in S4 and the value in v.
				var resultShapeType = new XElement(FileNodeName.B.ToString());
				{
					foreach (var shapeTypeControlValue in m_shapeTypeControlValues)
					{
						var value = new XElement(FileNodeName.S3.ToString());
						value.SetAttributeValue(FileNodeName.S4, shapeTypeControlValue.Key.ToString());
						value.SetAttributeValue(FileNodeName.v, shapeTypeControlValue.Value.ToString());

						resultShapeType.Add(value);
					}
					targetNode.Add(resultShapeType);
				}
			}
			else
			{
				// Any version other than 0 or 1 stops the save with an exception.
				throw new InvalidOperationException($"{GetType().Name} ({this}) Save bad version {saveVersion}");
			}

			if (targetNode.HasAttributes || targetNode.HasElements)
				return targetNode;

			return null;
		}

		public bool Load(XElement node)
		{
			var loadVersion = node.GetXAttribute<int>(FileNodeName.S2);
			if (!loadVersion.HasValue)
				return false;

			// A node of any version other than 1 returns true without reading anything.
			if (loadVersion == 1)
			{
				Guid shapeId, value;
				// Loaded pairs replace the map instead of merging into it.
				m_shapeTypeControlValues.Clear();

				foreach (var attribute in node.Attributes())
				{
					// Unknown attribute names produce a warning and are skipped, not treated as
					// failure.
					if (!System.Enum.TryParse(attribute.Name.LocalName, out FileNodeName enumValue))
					{
						FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.CouldNotConvertToEnum);
						continue;
					}

					switch (enumValue)
					{
						// S2 was already read above; an S3 attribute here is ignored.
						case FileNodeName.S2:
						case FileNodeName.S3:
							break;

						case FileNodeName.W:
							// TryParse writes straight into the field, bypassing the setter, so
							// loading logs nothing, marks nothing modified and raises no Changed;
							// a failed parse records an error and the load continues.
							if (!Guid.TryParse(attribute.Value, out m_shapeId))
							{
								FileReport.AddError(node.Name.LocalName, enumValue, ErrorType.CouldNotCovertToShapeId, false);
							}
							break;

						case FileNodeName.K:
							if (!System.Enum.TryParse(attribute.Value, out m_fabricType))
							{
								FileReport.AddError(node.Name.LocalName, enumValue, ErrorType.CouldNotCovertToFabricType, false);
							}
							break;

						case FileNodeName.F:
							if (!UnionKeyOrId.TryParse(attribute.Value, out m_fillElement))
							{
								FileReport.AddError(node.Name.LocalName, enumValue, ErrorType.CouldNotCovertToFillElement, false);
							}
							break;

						default:
							FileReport.AddWarning(node.Name.LocalName, enumValue.ToString(), WarningType.NotRecognizedElement);
							break;
					}
				}

				foreach (var element in node.Elements())
				{
					if (!System.Enum.TryParse(element.Name.LocalName, out FileNodeName enumValue))
					{
						FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.CouldNotConvertToEnum);
						continue;
					}

					switch (enumValue)
					{
						case FileNodeName.B:
							{
								// Every child of B is read as a pair; a later duplicate key
								// overwrites an earlier one.
								foreach (var cmValue in element.Elements())
								{
									if (!Guid.TryParse(cmValue.Attribute(FileNodeName.S4.ToString()).Value, out shapeId))
									{
										FileReport.AddError(node.Name.LocalName, enumValue, ErrorType.CouldNotCovertToShapeId, false);
										// A bad id ends the whole load with false; pairs already
										// read stay in the map.
										return false;
									}
									else if (!Guid.TryParse(cmValue.Attribute(FileNodeName.v.ToString()).Value, out value))
									{
										FileReport.AddError(node.Name.LocalName, enumValue, ErrorType.CouldNotCovertToShapeId, false);
										return false;
									}

									m_shapeTypeControlValues[shapeId] = value;
								}
								break;
							}
						case FileNodeName.S:
							// A failing start-data load returns false at once and later elements
							// are not read.
							if (!m_refBody.Load(element))
								return false;
							break;

						case FileNodeName.S0:
							if (!m_refSleeve.Load(element))
								return false;
							break;

						case FileNodeName.S1:
							if (!m_refCollarAndBlend.Load(element))
								return false;
							break;

						default:
							FileReport.AddWarning(node.Name.LocalName, enumValue.ToString(), WarningType.NotRecognizedElement);
							break;
					}
				}

				return true;
			}

			return true;
		}
	}
}
