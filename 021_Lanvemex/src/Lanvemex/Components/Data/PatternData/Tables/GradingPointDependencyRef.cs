/*
 * Holds one dependency between grading points: a kind, an orientation and two Key16 slots whose
 * meaning depends on the kind. It is saved to and loaded from XML attributes named after the
 * AttributeType members, and version 3 is the only layout written or read. Setters that change a
 * value do three things in order: record an undo entry when a replayer is set, flag the replayer
 * modified, then raise Changed. Process replays undo and redo entries through those same setters.
 * The kind-specific accessors expose the two slots only while the kind matches.
 */
#region Using Directives

using System;
using System.Xml.Linq;
using System.Collections.Generic;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;

#endregion

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// The dependency between grading points.
	/// </summary>
	internal sealed partial class GradingPointDependencyRef : IGradingPointDependencyRef
	{
		#region Protected Constants

		/// <summary>
		/// The member names are written as XML attribute names through ToString and read back with
		/// Enum.TryParse, so renaming a member changes the file format.
		/// </summary>
		enum AttributeType
		{
			//	1. Document structure and wireup strings.

			t0, // Kind
			t1, // Orientation
			t2, // Key1
			t3, // Key2
			/// <summary>
			/// Holds the schema version. Load reads it first through ReadVersion and skips it in
			/// the attribute loop.
			/// </summary>
			v = 4,
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// This is null while the model is bare, and it is set at construction or later through
		/// Enqueue. While it is null, setters record no undo entry and flag nothing modified, but
		/// they still raise Changed.
		/// </summary>
		IModifyEnqueue? _replayer;

		// Properties

		GradingPointDependendyKind _kind;
		GradingPointDependencyOrientation _orientation;

		/// <summary>
		/// Under Mirror these hold the mirrored point and the axis point; under Axis they hold the
		/// two axis points; under Position only the first slot is used. DependentGradingPointKey
		/// and MainGradingPointKey read and write them with no kind check.
		/// </summary>
		Key16 _gradingPoint1 = Key16.Empty;
		Key16 _gradingPoint2 = Key16.Empty;

		#endregion

		#region Private Point Members

		/// <summary>
		/// Backs the Changed event. Handlers are added and removed here, and OnChanged fires them.
		/// </summary>
		readonly WeakEvent _weakEvent = new WeakEvent();

		#endregion

		#region Constructors, Importer

		public GradingPointDependencyRef(IModifyEnqueue? replayer, GradingPointDependendyKind kind)
		{
			_replayer = replayer;

			// Assigned to the field directly, so construction records no undo entry and raises no
			// Changed.
			_kind = kind;
		}

		#region Saving

		/// <summary>
		/// Version 2 writes nothing and returns null. Version 3 fills targetNode and returns it.
		/// Any other version throws, after the version attribute has already been set on the node.
		/// </summary>
		public XElement? Save(IStorageSchema schema, XElement targetNode)
		{
			Int32 version = schema.GetVersion(StorageComponent.GradingPointDependencyRef);

			// < Version 3 (test pilot models)

			if (version == 2)
				return null;

			targetNode.SetAttributeValue(AttributeType.v.ToString(), version);

			// Version 3

			if (version == 3)
			{
				// Enums are stored as their names, which is the form Enum.TryParse in Load
				// expects. Keys go out through SetAttributeValue and come back through
				// Key16.TryParse.
				targetNode.SetAttributeValue(AttributeType.t0.ToString(), this.Kind);
				targetNode.SetAttributeValue(AttributeType.t1.ToString(), this.Orientation);
				targetNode.SetAttributeValue(AttributeType.t2.ToString(), _gradingPoint1);
				targetNode.SetAttributeValue(AttributeType.t3.ToString(), _gradingPoint2);
			}
			else throw new NotSupportedException($"Invalid export version '{version}' in '{this.GetType().Namespace}':'{this.GetType().Name}'.");

			return targetNode;
		}
		#endregion
		#region Loading

		/// <returns>True, if loaded without errors; false, if there are errors.</returns>
		public Boolean Load(XElement node)
		{
			Int32? schemaVersion = node.ReadVersion(AttributeType.v);

			// A missing version is the only case that makes Load return false.
			if (!schemaVersion.HasValue)
			{
				FileReport.AddError(node.Name.LocalName, node.Name.ToString(), FileReport.ErrorType.or_root, false);
				return false;
			}

			// Only version 3 is read. Any other version is reported to the file report, the fields
			// are left as they were, and the method still returns true.
			switch (schemaVersion.Value)
			{
				// Current Version

				case 3:
				{
					// Read the properties.

					foreach (XAttribute attribute in node.Attributes())
					{
						// An attribute whose name matches no AttributeType member gives a warning
						// and is skipped.
						if (!Enum.TryParse(attribute.Name.LocalName, out AttributeType attributeType))
						{
							FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, FileReport.WarningType.UnknownAttribute);
							continue;
						}

						switch (attributeType)
						{
							case AttributeType.v:

								// Version already read.

								break;

							case AttributeType.t0:

								{
									// A kind that fails to parse is reported, and the current kind
									// is kept.
									if (!Enum.TryParse(attribute.Value, out GradingPointDependendyKind value))
									{
										FileReport.AddError(node.Name.LocalName, attributeType, FileReport.ErrorType.or_element, false);
										break;
									}

									// This goes through the Kind setter. A loaded kind that
									// differs from the constructor's therefore raises Changed, and
									// it also records undo and flags modified if a replayer is
									// already set.
									this.Kind = value;
								}
								break;

							case AttributeType.t1:

								{
									if (!Enum.TryParse(attribute.Value, out GradingPointDependencyOrientation value))
									{
										FileReport.AddError(node.Name.LocalName, attributeType, FileReport.ErrorType.or_element, false);
										break;
									}

									this.Orientation = value;
								}
								break;

							case AttributeType.t2:
								{
									// Keys are written straight to the fields, with no kind check,
									// undo or event. This means they load correctly even when t2
									// or t3 comes before t0 in the attribute order.
									if (!Key16.TryParse(attribute.Value, out Key16 value))
									{
										FileReport.AddError(node.Name.LocalName, attributeType, FileReport.ErrorType.or_element, false);
										break;
									}

									_gradingPoint1 = value;
								}
								break;

							case AttributeType.t3:
								{
									if (!Key16.TryParse(attribute.Value, out Key16 value))
									{
										FileReport.AddError(node.Name.LocalName, attributeType, FileReport.ErrorType.or_element, false);
										break;
									}

									_gradingPoint2 = value;
								}
								break;

							default: FileReport.AddWarning(node.Name.LocalName, attributeType.ToString(), FileReport.WarningType.UnknownAttribute); break;
						}
					}
					break;
				}

				default: FileReport.AddError(node.Name.LocalName, AttributeType.v.ToString(), FileReport.ErrorType.or_root, false); break;
			}

			return true;
		}
		#endregion

		#region When Model is bare, notify about changes for Load-Import.

		/// <summary>
		/// Sets the replayer that receives the local changes.
		/// While no replayer is set (replayer = null), the model is bare.
		/// </summary>
		internal void Enqueue(IModifyEnqueue replayer) { _replayer = replayer; }

		#endregion
		#endregion
		#region IGradingPointRef
		#region Properties

		/// <summary>
		/// True exactly while _replayer is null. Enqueue ends this state.
		/// </summary>
		public Boolean IsBare => _replayer == null;

		public event EventHandler<EventArgs<GradingPointDependencyRefProperties>>? Changed
		{
			add { _weakEvent.Add(value); }
			remove { _weakEvent.Remove(value); }
		}
		#endregion
		#region IGradingPointDependencyRef Properties

		public GradingPointDependendyKind Kind
		{
			get => _kind;
			// Only code inside this class can change the kind: Load, CopyTo and Process.
			private set
			{
				if (_kind != value)
				{
					// The undo entry is recorded before the assignment, so it captures the old
					// kind as well as the new one.
					RegisterDataTaskForUndoIfTransactionIsOpen(_kind, value, GradingPointDependencyRefProperties.Kind);

					_kind = value;

					_replayer?.SetModified();

					this.OnChanged(GradingPointDependencyRefProperties.Kind);
				}
			}
		}

		/// <summary>
		/// The id of the grading point the dependency refers to (kept as set).
		/// </summary>
		public Guid ReferencedPointId { get; set; }

		/// <summary>
		/// The row of the point the dependency couples to (kept as set).
		/// </summary>
		public int SetDependentRowIdx { get; set; }

		/// <summary>
		/// The key of the shape the dependency is relevant for (kept as set).
		/// </summary>
		public Key16 RelevantShapeKey { get; set; }

		public int VarAllowedDependendyId { get; set; }

		public string RelativeId { get; set; }

		/// <summary>
		/// An alias for Orientation, so it follows the same undo, modified and Changed path.
		/// </summary>
		public GradingPointDependencyOrientation DependencyOrientation
		{
			get => this.Orientation;
			set => this.Orientation = value;
		}

		public int DependencyPointTableLocalKey
		{
			// Goes through KindPositionGradingPoint. The setter has an effect only while the kind
			// is Position, and in any other case the getter falls back to new Key16(0).
			get => this.KindPositionGradingPoint ?? new Key16(0);
			set => this.KindPositionGradingPoint = new Key16(value);
		}

		public string ReferencedKeywordKey { get; set; }

		public GradingPointDependencyOrientation Orientation
		{
			get => _orientation;
			set
			{
				if (_orientation != value)
				{
					// Register for undo / redo with the current data task.
					RegisterDataTaskForUndoIfTransactionIsOpen(_orientation, value, GradingPointDependencyRefProperties.Orientation);

					_orientation = value;

					_replayer?.SetModified();

					this.OnChanged(GradingPointDependencyRefProperties.Orientation);
				}
			}
		}



		#region Kind == GradingPointDependendyKind.Mirror

		/// <summary>
		/// The getter yields null unless the kind is Mirror. The setter ignores a null value, a
		/// different kind, and a value whose Key equals the current one.
		/// </summary>
		public Key16? KindMirrorGradingPointMirrored
		{
			get => _kind == GradingPointDependendyKind.Mirror ? _gradingPoint1 : null;
			set
			{
				if (_kind == GradingPointDependendyKind.Mirror && value.HasValue && _gradingPoint1.Key != value.Value.Key)
				{
					// T is inferred as Key16? here, which matches the IDataTaskRef<Key16?> cast
					// that Process uses for this entry.
					RegisterDataTaskForUndoIfTransactionIsOpen(_gradingPoint1, value, GradingPointDependencyRefProperties.KindMirrorGradingPointMirrored);

					_gradingPoint1 = value.Value;

					_replayer?.SetModified();

					this.OnChanged(GradingPointDependencyRefProperties.KindMirrorGradingPointMirrored);
				}
			}
		}

		public Key16? KindMirrorGradingPointAxis
		{
			get => _kind == GradingPointDependendyKind.Mirror ? _gradingPoint2 : null;
			set
			{
				if (_kind == GradingPointDependendyKind.Mirror && value.HasValue && _gradingPoint2.Key != value.Value.Key)
				{
					RegisterDataTaskForUndoIfTransactionIsOpen(_gradingPoint2, value, GradingPointDependencyRefProperties.KindMirrorGradingPointAxis);

					_gradingPoint2 = value.Value;

					_replayer?.SetModified();

					this.OnChanged(GradingPointDependencyRefProperties.KindMirrorGradingPointAxis);
				}
			}
		}
		#endregion
		#region Kind == GradingPointDependendyKind.Axis

		/// <summary>
		/// Same rules as the Mirror pair, but gated on Axis. Example: with kind Position, setting
		/// this to any key leaves _gradingPoint1 unchanged.
		/// </summary>
		public Key16? KindAxisGradingPoint1
		{
			get => _kind == GradingPointDependendyKind.Axis ? _gradingPoint1 : null;
			set
			{
				if (_kind == GradingPointDependendyKind.Axis && value.HasValue && _gradingPoint1.Key != value.Value.Key)
				{
					RegisterDataTaskForUndoIfTransactionIsOpen(_gradingPoint1, value, GradingPointDependencyRefProperties.KindAxisGradingPoint1);

					_gradingPoint1 = value.Value;

					_replayer?.SetModified();

					this.OnChanged(GradingPointDependencyRefProperties.KindAxisGradingPoint1);
				}
			}
		}

		public Key16? KindAxisGradingPoint2
		{
			get => _kind == GradingPointDependendyKind.Axis ? _gradingPoint2 : null;
			set
			{
				if (_kind == GradingPointDependendyKind.Axis && value.HasValue && _gradingPoint2.Key != value.Value.Key)
				{
					RegisterDataTaskForUndoIfTransactionIsOpen(_gradingPoint2, value, GradingPointDependencyRefProperties.KindAxisGradingPoint2);

					_gradingPoint2 = value.Value;

					_replayer?.SetModified();

					this.OnChanged(GradingPointDependencyRefProperties.KindAxisGradingPoint2);
				}
			}
		}

		#endregion
		#region Kind = GradingPointDependendyKind.Position

		/// <summary>
		/// Position uses only the first slot, so _gradingPoint2 has no accessor under this kind.
		/// </summary>
		public Key16? KindPositionGradingPoint
		{
			get => _kind == GradingPointDependendyKind.Position ? _gradingPoint1 : null;
			set
			{
				if (_kind == GradingPointDependendyKind.Position && value.HasValue && _gradingPoint1.Key != value.Value.Key)
				{
					RegisterDataTaskForUndoIfTransactionIsOpen(_gradingPoint1, value, GradingPointDependencyRefProperties.KindPositionGradingPoint);

					_gradingPoint1 = value.Value;

					_replayer?.SetModified();

					this.OnChanged(GradingPointDependencyRefProperties.KindPositionGradingPoint);
				}
			}
		}
		#endregion

		/// <summary>
		/// The contour point and the main point of a FabricPieceContour dependency: the two shared
		/// keys, set as they are given (the grading point item sets them on a dependency it has
		/// just created, before adding it).
		/// </summary>
		public Key16 DependentGradingPointKey
		{
			// Writes the field directly, with no kind check, no undo entry and no Changed event.
			get => _gradingPoint1;
			set => _gradingPoint1 = value;
		}

		public Key16 MainGradingPointKey
		{
			get => _gradingPoint2;
			set => _gradingPoint2 = value;
		}
		#endregion
		#region Copy Overrides

		/// <summary>
		/// The target must be a GradingPointDependencyRef, or the cast throws.
		/// </summary>
		public void CopyTo(IGradingPointDependencyRef target)
		{
			var toSet = (GradingPointDependencyRef)target;

			// The kind is set first, because the target's kind-specific setters only accept a key
			// once its kind matches. Example: a Mirror source copied into an Axis target becomes
			// Mirror here, and only then can its keys be copied.
			toSet.Kind = _kind;
			toSet.Orientation = _orientation;

			// Kinds other than Mirror, Axis and Position copy no keys. A key equal to the target's
			// current one is skipped by the setter, so nothing is recorded for it.
			switch (_kind)
			{
				case GradingPointDependendyKind.Mirror:

					toSet.KindMirrorGradingPointMirrored = _gradingPoint1;
					toSet.KindMirrorGradingPointAxis = _gradingPoint2;

					break;

				case GradingPointDependendyKind.Axis:

					toSet.KindAxisGradingPoint1 = _gradingPoint1;
					toSet.KindAxisGradingPoint2 = _gradingPoint2;

					break;

				case GradingPointDependendyKind.Position:

					toSet.KindPositionGradingPoint = _gradingPoint1;

					break;
			}
		}

		#endregion
		#region OnChanged Overrides

		/// <summary>
		/// Fires with this instance as the sender and the changed property as the argument.
		/// </summary>
		private void OnChanged(GradingPointDependencyRefProperties gradingPointDependencyRefProperties) => _weakEvent.FireEvent(this, new EventArgs<GradingPointDependencyRefProperties>(gradingPointDependencyRefProperties));

		#endregion
		#region Register Methods

		/// <summary>
		/// Notify the current data task for undo / redo, if a data task is currently open.
		/// </summary>
		private void RegisterDataTaskForUndoIfTransactionIsOpen<T>(T value1, T value2, Enum dataTaskRefPropertyGroup)
		{
			// Only models with a replayer record undo entries. TransactionManager.Instance may
			// be null, and then nothing is recorded.
			if (_replayer is not null)
				TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, value1, value2, dataTaskRefPropertyGroup);
		}

		#endregion
		#region Processing

		/// <summary>
		/// Undo applies OldValue and redo applies NewValue, both through the public or private
		/// setters.
		/// </summary>
		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			// Entries whose property is not a GradingPointDependencyRefProperties are ignored.
			if (dataTaskRef.Property is GradingPointDependencyRefProperties property)
			{
				switch (property)
				{
					case GradingPointDependencyRefProperties.Kind: this.Kind = (processType == ProcessType.Undo ? ((IDataTaskRef<GradingPointDependendyKind>)dataTaskRef).OldValue : ((IDataTaskRef<GradingPointDependendyKind>)dataTaskRef).NewValue); break;

					case GradingPointDependencyRefProperties.Orientation: this.Orientation = (processType == ProcessType.Undo ? ((IDataTaskRef<GradingPointDependencyOrientation>)dataTaskRef).OldValue : ((IDataTaskRef<GradingPointDependencyOrientation>)dataTaskRef).NewValue); break;

					// Key entries go through the kind-gated setters, so one only takes effect
					// while the current kind matches. When undoing a kind change together with a
					// key change, the kind has to be restored before the key entry is applied.
					case GradingPointDependencyRefProperties.KindMirrorGradingPointMirrored: KindMirrorGradingPointMirrored = (processType == ProcessType.Undo ? ((IDataTaskRef<Key16?>)dataTaskRef).OldValue : ((IDataTaskRef<Key16?>)dataTaskRef).NewValue); break;

					case GradingPointDependencyRefProperties.KindMirrorGradingPointAxis: KindMirrorGradingPointAxis = (processType == ProcessType.Undo ? ((IDataTaskRef<Key16?>)dataTaskRef).OldValue : ((IDataTaskRef<Key16?>)dataTaskRef).NewValue); break;

					case GradingPointDependencyRefProperties.KindAxisGradingPoint1: KindAxisGradingPoint1 = (processType == ProcessType.Undo ? ((IDataTaskRef<Key16?>)dataTaskRef).OldValue : ((IDataTaskRef<Key16?>)dataTaskRef).NewValue); break;

					case GradingPointDependencyRefProperties.KindAxisGradingPoint2: KindAxisGradingPoint2 = (processType == ProcessType.Undo ? ((IDataTaskRef<Key16?>)dataTaskRef).OldValue : ((IDataTaskRef<Key16?>)dataTaskRef).NewValue); break;

					case GradingPointDependencyRefProperties.KindPositionGradingPoint: KindPositionGradingPoint = (processType == ProcessType.Undo ? ((IDataTaskRef<Key16?>)dataTaskRef).OldValue : ((IDataTaskRef<Key16?>)dataTaskRef).NewValue); break;

					// A property member with no case here throws, so adding a property means
					// adding a case.
					default: throw new NotSupportedException();
				}
			}
		}

		#endregion
		#endregion
	}
}
