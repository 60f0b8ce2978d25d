/*
 * Models one element of a single shape. It holds the element's stepping, mirror, raster, z-order
 * and display settings, plus an ordered list of keys into the owner's shape line table. Most
 * setters follow the same path: skip an equal value, record the old and new value with the
 * transaction manager, store the field, optionally publish a message on the event aggregator, mark
 * the owner modified, and raise Changed. Process replays recorded values through those same
 * setters for undo and redo. LanvemexClone, CopyForDuplicate and ReplaceWithDuplicate copy an
 * element with its lines and marks and insert it under fresh line keys, while Save and Load map
 * the state to XML schema version 2 and omit values equal to their defaults.
 */
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Lanvemex.Vision.Stores.PatternStore;
using A;
using Lanvemex.Vision.PatternData.Shape;


namespace Dalranix.Cps.Vision.Components.PatternData
{
	[DebuggerDisplay("Key = {Key.Key}, Type = {shapeElementType}")]
	internal sealed partial class ShapeElement : IShapeElement, IDataContractRef, IDataContract, ILanvemexCloneable<IShapeElement>, IModifyEnqueue
	{
        /// <summary>The element's points, to which a template connects its attachments: the list it keeps.</summary>
        private readonly ShapePointList shapePoints = new ShapePointList();

        /// <summary>
        /// Exposes only the values of the point list; the list itself is never replaced, because
        /// the field is readonly.
        /// </summary>
        public IEnumerable<ShapePoint> ShapePoints => shapePoints.Values;

		/// <summary>
		/// Ordered keys of this element's lines in the owning single shape's line table; the setter
		/// swaps in a new list rather than editing this one, and Load appends to it.
		/// </summary>
		private List<Key16> shapeLineKeys = new List<Key16>();

		/// <summary>
		/// Owned sub-object built with this element as owner; LanvemexClone copies it into the
		/// clone's own instance, and Save and Load write and read it as a child element.
		/// </summary>
		private readonly global::A.DefaultShapeLineValuesTable defaultShapeLineValues;

		/// <summary>
		/// Holds the handlers added through the Changed event; OnChanged fires them and
		/// LanvemexClone does not copy them.
		/// </summary>
		private readonly WeakEvent changedEvent = new WeakEvent();

		private readonly global::A.SteppingPresetRef steppingPreset;

		private readonly global::A.ShapeElementAnchorRef elementAnchor;

		private readonly ShapeElementFillOptions fillOptions;

		private readonly ISteppingTextPositionsRef steppingTextPositions;

		/// <summary>
		/// Owner of this element; null for clones until ReplaceSingleShape sets it. The setters
		/// guard it with ?., but ShapeLinesRef, CopyForDuplicate, FindFreeKey and
		/// ReplaceWithDuplicate dereference it directly.
		/// </summary>
		private SingleShape singleShape;

		/// <summary>
		/// Identity of the element within its single shape; FindFreeKey compares the Key part of
		/// this value across the owner's elements.
		/// </summary>
		private Key16 key;

		private string name = string.Empty;

		private ShapeElementType shapeElementType;

		private bool isClockwiseTurningForLeftLines;

		private bool isClockwiseTurningForRightLines;

		/// <summary>
		/// The initial values of this field and the ones below it are the defaults that Save leaves
		/// out, so a freshly built element that loads a file lacking an attribute keeps these
		/// values.
		/// </summary>
		private ShapeMirrorType mirrorType = ShapeMirrorType.NotMirrored;

		private ShapeSteppingDirection lineMirrorDirection = ShapeSteppingDirection.Automatic;

		private int stepWidthNarrowing;

		private int stepWidthWidening;

		private bool isStepHeightEvenNarrowing;

		private bool isStepHeightEvenWidening;

		private bool isCurveBindOffAllowed;

		private int minStepHeightNarrowing;

		private int minStepHeightWidening;

		private int ribWidth;

		private bool isThumbnailFixed;

		private byte[] thumbnail;

		private ShapeElementRaster shapeRasterType;

		private int zIndex;

		private int zIndexFadeOut;

		/// <summary>
		/// Defaults to true, so Save writes h1 only when rasterizing is turned off.
		/// </summary>
		private bool isRasteringEnabled = true;

		private bool isVisible = true;

		private bool isLocked;

		private ShapeElementReferencePosition startHeightSteppingCalculation;

		/// <summary>
		/// Starts at 1; Save writes h2 only when the value differs from 1.
		/// </summary>
		private ushort startRowHeightFactor = 1;

		/// <summary>
		/// Kept below startRowHeightFactor by the StartRowHeightFactor setter, which lowers it to
		/// factor minus one when needed.
		/// </summary>
		private ushort startRowHeightFactorOffset;

		private bool isImitatedNeckProcessing;

		/// <summary>
		/// Each sub-object receives this element as its owner, so the element must exist before
		/// them; the owner is the only field taken from outside.
		/// </summary>
		public ShapeElement(SingleShape owningSingleShape)
		{
			singleShape = owningSingleShape;
			fillOptions = new ShapeElementFillOptions(this);
			defaultShapeLineValues = new global::A.DefaultShapeLineValuesTable(this);
			elementAnchor = new global::A.ShapeElementAnchorRef(this);
			steppingPreset = new global::A.SteppingPresetRef(this);
			steppingTextPositions = new global::WeaveDesigner.PatternData.Shape.SteppingTextPositionsRef(this);
		}

		/// <summary>
		/// Applies one recorded data task: Undo assigns its OldValue and any other process type
		/// assigns its NewValue, always through the public setter of the named property.
		/// </summary>
		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			// A task whose Property is null or belongs to another enum type gives no value here,
			// and the method does nothing.
			var shapeElementProperties = dataTaskRef.Property as ShapeElementProperties?;
			if (shapeElementProperties.HasValue)
			{
				switch (shapeElementProperties.Value)
				{
					case ShapeElementProperties.ShapeLineKeys:
						// This is the undo/redo entry point. Undo restores the old value and
						// the other process type applies the new value. Assigning through the
						// public setters records a new data task and raises change notifications
						// again.
						ShapeLineKeys = ((processType == ProcessType.Undo) ? ((IDataTaskRef<Key16[]>)dataTaskRef).OldValue : ((IDataTaskRef<Key16[]>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.Key:
						Key = ((processType == ProcessType.Undo) ? ((IDataTaskRef<Key16>)dataTaskRef).OldValue : ((IDataTaskRef<Key16>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.ShapeElementType:
						ShapeElementType = ((processType == ProcessType.Undo) ? ((IDataTaskRef<ShapeElementType>)dataTaskRef).OldValue : ((IDataTaskRef<ShapeElementType>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.IsClockwiseTurningForLeftLines:
						IsClockwiseTurningForLeftLines = ((processType == ProcessType.Undo) ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.IsClockwiseTurningForRightLines:
						IsClockwiseTurningForRightLines = ((processType == ProcessType.Undo) ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.IsImitatedNeckProcessing:
						IsImitatedNeckProcessing = ((processType == ProcessType.Undo) ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.MirrorType:
						MirrorType = ((processType == ProcessType.Undo) ? ((IDataTaskRef<ShapeMirrorType>)dataTaskRef).OldValue : ((IDataTaskRef<ShapeMirrorType>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.LineMirrorDirection:
						LineMirrorDirection = ((processType == ProcessType.Undo) ? ((IDataTaskRef<ShapeSteppingDirection>)dataTaskRef).OldValue : ((IDataTaskRef<ShapeSteppingDirection>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.StepWidthNarrowing:
						StepWidthNarrowing = ((processType == ProcessType.Undo) ? ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.StepWidthWidening:
						StepWidthWidening = ((processType == ProcessType.Undo) ? ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.MinStepHeightNarrowing:
						MinStepHeightNarrowing = ((processType == ProcessType.Undo) ? ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.MinStepHeightWidening:
						MinStepHeightWidening = ((processType == ProcessType.Undo) ? ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.RibWidth:
						RibWidth = ((processType == ProcessType.Undo) ? ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.ZIndex:
						ZIndex = ((processType == ProcessType.Undo) ? ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.ZIndexFadeOut:
						ZIndexFadeOut = ((processType == ProcessType.Undo) ? ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.IsStepHeightEvenNarrowing:
						IsStepHeightEvenNarrowing = ((processType == ProcessType.Undo) ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.IsStepHeightEvenWidening:
						IsStepHeightEvenWidening = ((processType == ProcessType.Undo) ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.IsCurveBindOffAllowed:
						IsCurveBindOffAllowed = ((processType == ProcessType.Undo) ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.ShapeRasterType:
						ShapeRasterType = ((processType == ProcessType.Undo) ? ((IDataTaskRef<ShapeElementRaster>)dataTaskRef).OldValue : ((IDataTaskRef<ShapeElementRaster>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.IsRasteringEnabled:
						IsRasteringEnabled = ((processType == ProcessType.Undo) ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.IsVisible:
						IsVisible = ((processType == ProcessType.Undo) ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.IsLocked:
						IsLocked = ((processType == ProcessType.Undo) ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.StartHeightSteppingCalculation:
						StartHeightSteppingCalculation = ((processType == ProcessType.Undo) ? ((IDataTaskRef<ShapeElementReferencePosition>)dataTaskRef).OldValue : ((IDataTaskRef<ShapeElementReferencePosition>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.StartRowHeightFactor:
						StartRowHeightFactor = ((processType == ProcessType.Undo) ? ((IDataTaskRef<ushort>)dataTaskRef).OldValue : ((IDataTaskRef<ushort>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.StartRowHeightFactorOffset:
						StartRowHeightFactorOffset = ((processType == ProcessType.Undo) ? ((IDataTaskRef<ushort>)dataTaskRef).OldValue : ((IDataTaskRef<ushort>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.ThumbnailImage:
						Thumbnail = ((processType == ProcessType.Undo) ? ((IDataTaskRef<byte[]>)dataTaskRef).OldValue : ((IDataTaskRef<byte[]>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.IsThumbnailFixed:
						IsThumbnailFixed = ((processType == ProcessType.Undo) ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue);
						break;

					case ShapeElementProperties.Name:
						Name = ((processType == ProcessType.Undo) ? ((IDataTaskRef<string>)dataTaskRef).OldValue : ((IDataTaskRef<string>)dataTaskRef).NewValue);
						break;

					// Properties that have no case here, such as StoppingLinesSum, are only raised
					// as notifications and cannot be replayed.
					default:
						throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Records an old and new value pair for Process to replay. The pair is recorded only when
		/// a transaction manager exists and the manager adds tasks while a transaction is open;
		/// otherwise the change is not recorded for undo.
		/// </summary>
		private void EnqueueDataTask<T>(T oldValue, T newValue, Enum property)
		{
			ITransactionManager transactionManager = TransactionManager.Instance;
			// Without a transaction manager, the change still takes effect in the caller, but no
			// undo entry is kept.
			if (transactionManager == null)
			{
				return;
			}
			transactionManager.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, property);
		}

		/// <summary>
		/// Both the getter and the setter copy the array, so callers can never change the stored
		/// list through the array they hold.
		/// </summary>
		public Key16[] ShapeLineKeys
		{
			get
			{
				return shapeLineKeys.ToArray();
			}
			set
			{
				// Compares element by element in order: the same keys in a different order count
				// as a change. A null value throws from SequenceEqual before anything is stored.
				if (!shapeLineKeys.SequenceEqual(value))
				{
					EnqueueDataTask(shapeLineKeys.ToArray(), value, ShapeElementProperties.ShapeLineKeys);
					shapeLineKeys = value.ToList();
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.ShapeLineKeys);
					// Changing the line list also raises StoppingLinesSum, so listeners to that
					// derived value refresh without a separate call.
					OnChanged(ShapeElementProperties.StoppingLinesSum);
				}
			}
		}

		/// <summary>
		/// A lazy iterator: the owner's table and the key list are read when enumeration runs, not
		/// when the property is read.
		/// </summary>
		public IEnumerable<ITableItemRefShapeLine> ShapeLinesRef
		{
			get
			{
				// With no line table, the sequence is empty rather than failing.
				ITableRefShapeLine table = singleShape.TableShapeLine;
				if (table == null)
				{
					yield break;
				}
				foreach (Key16 shapeLineKey in shapeLineKeys)
				{
					// A key that is missing from the table is skipped, so the result can hold
					// fewer lines than ShapeLineKeys has keys.
					ITableItemRefShapeLine shapeLine = table.ContainsKey(shapeLineKey) ? table[shapeLineKey] : null;
					if (shapeLine != null)
					{
						yield return shapeLine;
					}
				}
			}
		}

		public IDefaultShapeLineValues DefaultShapeLineValues => defaultShapeLineValues;

		/// <summary>
		/// Builds an element with no owner and copies the fields directly, bypassing the setters,
		/// so no undo task or Changed event results. The auto-properties, the base uniform, the
		/// tension ratio, the positions, the center line distance, the segments and the points are
		/// not copied.
		/// </summary>
		public IShapeElement LanvemexClone()
		{
			var shapeElement = new ShapeElement(null);
			shapeElement.key = key;
			shapeElement.shapeElementType = shapeElementType;
			shapeElement.isClockwiseTurningForLeftLines = isClockwiseTurningForLeftLines;
			shapeElement.isClockwiseTurningForRightLines = isClockwiseTurningForRightLines;
			shapeElement.mirrorType = mirrorType;
			shapeElement.lineMirrorDirection = lineMirrorDirection;
			shapeElement.stepWidthNarrowing = stepWidthNarrowing;
			shapeElement.stepWidthWidening = stepWidthWidening;
			shapeElement.isStepHeightEvenNarrowing = isStepHeightEvenNarrowing;
			shapeElement.isStepHeightEvenWidening = isStepHeightEvenWidening;
			shapeElement.isCurveBindOffAllowed = isCurveBindOffAllowed;
			shapeElement.minStepHeightNarrowing = minStepHeightNarrowing;
			shapeElement.minStepHeightWidening = minStepHeightWidening;
			shapeElement.ribWidth = ribWidth;
			shapeElement.isImitatedNeckProcessing = isImitatedNeckProcessing;
			shapeElement.shapeRasterType = shapeRasterType;
			shapeElement.zIndex = zIndex;
			shapeElement.zIndexFadeOut = zIndexFadeOut;
			shapeElement.isRasteringEnabled = isRasteringEnabled;
			shapeElement.startHeightSteppingCalculation = startHeightSteppingCalculation;
			shapeElement.startRowHeightFactor = startRowHeightFactor;
			shapeElement.startRowHeightFactorOffset = startRowHeightFactorOffset;
			// The thumbnail bytes are cloned so that the two elements never share one array.
			shapeElement.thumbnail = ((thumbnail != null) ? ((byte[])thumbnail.Clone()) : null);
			shapeElement.isThumbnailFixed = isThumbnailFixed;
			shapeElement.isVisible = isVisible;
			shapeElement.isLocked = isLocked;
			shapeElement.name = name;
			// The sub-objects copy into the instances that the clone's constructor created, which
			// already name the clone as their owner.
			elementAnchor.CopyTo(shapeElement.ElementAnchorRef);
			fillOptions.CopyTo(shapeElement.FillOptionsRef);
			steppingTextPositions.CopyTo(shapeElement.SteppingTextPositionsRef);
			defaultShapeLineValues.CopyTo(shapeElement.defaultShapeLineValues);
			steppingPreset.CopyTo(shapeElement.steppingPreset);
			// A new list holding the same keys: the clone still points at the original's lines
			// until ReplaceWithDuplicate rekeys them.
			shapeElement.shapeLineKeys = shapeLineKeys.ToList();
			return shapeElement;
		}

		/// <summary>
		/// Returns an unowned copy of this element, together with copies of its lines, for
		/// ReplaceWithDuplicate. The copied lines are not added to any table, but the copied marks
		/// are already added to the owner's mark table.
		/// </summary>
		public Tuple<IShapeElement, ITableItemRefShapeLine[]> CopyForDuplicate()
		{
			ShapeElement duplicate = (ShapeElement)LanvemexClone();
			// The duplicate's key is emptied here and not given a new value by this method;
			// because the clone has no owner, the setter's SetModified call does nothing.
			duplicate.Key = Key16.Empty;
			// Both tables come from this element's owner, since the clone has none.
			ITableRefShapeLine shapeLineTable = singleShape.TableShapeLine;
			List<ITableItemRefShapeLine> list = new List<ITableItemRefShapeLine>();
			ITableRefShapeMark shapeMarkTable = singleShape.TableShapeMark;
			Key16[] duplicateShapeLineKeys = duplicate.ShapeLineKeys;
			for (int i = 0; i < duplicateShapeLineKeys.Length; i++)
			{
				Key16 shapeLineKey = duplicateShapeLineKeys[i];
				// Every key in the list must resolve in the line table; a key that does not
				// resolve ends the copy with InvalidOperationException.
				ITableItemRefShapeLine shapeLine = shapeLineTable.ContainsKey(shapeLineKey) ? shapeLineTable[shapeLineKey] : null;
				if (shapeLine != null)
				{
					ITableItemRefShapeLine shapeLineCopy = shapeLine.LanvemexClone();
					// The check runs on the copy, but the loop below reads the mark keys from the
					// source line.
					if (shapeLineCopy.ShapeMarkKeys.Any())
					{
						List<Key16> markKeys = new List<Key16>();
						// Each mark gets a new key, and its copy is added to the table straight
						// after, before the next key is requested.
						Key16[] marksAssigned = shapeLine.ShapeMarkKeys;
						for (int j = 0; j < marksAssigned.Length; j++)
						{
							Key16 markKey = marksAssigned[j];
							ITableItemRefShapeMark shapeMark = shapeMarkTable[markKey];
							ITableItemRefShapeMark shapeMarkCopy = shapeMark.LanvemexClone();
							shapeMarkCopy.Key = shapeMarkTable.GetNextFreeKey();
							markKeys.Add(shapeMarkCopy.Key);
							bool added = shapeMarkTable.Add(shapeMarkCopy);
						}
						shapeLineCopy.ShapeMarkKeys = markKeys.ToArray();
					}
					list.Add(shapeLineCopy);
				}
				else
				{
					// Reached when a listed line key has no entry in the table.
					throw new InvalidOperationException();
				}
			}
			return new Tuple<IShapeElement, ITableItemRefShapeLine[]>(duplicate, list.ToArray());
		}

		/// <summary>
		/// Handlers receive this element as the sender and the changed property in the arguments.
		/// Equal-value assignments raise nothing, except for IsImitatedNeckProcessing.
		/// </summary>
		public event EventHandler<EventArgs<ShapeElementProperties>> Changed
		{
			add
			{
				changedEvent.Add(value);
			}
			remove
			{
				changedEvent.Remove(value);
			}
		}

		/// <summary>
		/// Exposes the concrete owner through the interface; the value is null for an unowned
		/// clone.
		/// </summary>
		public ISingleShape SingleShape => singleShape;

		/// <summary>
		/// Only repoints the owner: no undo task, no modified flag and no Changed event result.
		/// </summary>
		public void ReplaceSingleShape(SingleShape newSingleShape)
		{
			singleShape = newSingleShape;
		}

		/// <summary>
		/// Forwards to the owner; it does nothing while the element has no owner.
		/// </summary>
		public void SetModified()
		{
			singleShape?.SetModified();
		}

		/// <summary>
		/// Key changes are recorded for undo and published, but the key is not checked against the
		/// other elements; FindFreeKey offers an unused one.
		/// </summary>
		public Key16 Key
		{
			get
			{
				return key;
			}
			set
			{
				if (!key.Equals(value))
				{
					EnqueueDataTask(key, value, ShapeElementProperties.Key);
					key = value;
					// The aggregator message goes out before the owner is marked modified and
					// before the Changed handlers run.
					PublishChanged(ShapeElementChangedMessage.ChangeKind.Key, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.Key);
				}
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				if (value != name)
				{
					EnqueueDataTask(name, value, ShapeElementProperties.Name);
					name = value;
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.Name);
				}
			}
		}

		/// <summary>
		/// Setting the type also re-derives the raster type, so one assignment can record two undo
		/// entries and raise two sets of notifications.
		/// </summary>
		public ShapeElementType ShapeElementType
		{
			get
			{
				return shapeElementType;
			}
			set
			{
				if (shapeElementType != value)
				{
					EnqueueDataTask(shapeElementType, value, ShapeElementProperties.ShapeElementType);
					shapeElementType = value;
					// Runs before the type message is published, so the raster change message and
					// its Changed event come first. For example, Base to Neck moves the raster
					// type from SewingPlan to RectPoints.
					UpdateRasterType(value);
					PublishChanged(ShapeElementChangedMessage.ChangeKind.Type, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.ShapeElementType);
				}
			}
		}

		/// <summary>The outline the element's free marks are placed on: the element holds none here.</summary>
		public IShapeOutline Outline => null;

		/// <summary>
		/// This property and the four after it are plain storage: Save does not write them,
		/// LanvemexClone does not copy them, and setting them records no undo entry and raises no
		/// event.
		/// </summary>
		public bool IsUserMade { get; set; }

		public IllustratorMirror IllustratorMirror { get; set; }

		public int RotationAngle { get; set; }

		public int AnchorRotationAngle { get; set; }

		public OrientationType OrientationType { get; set; }

		/// <summary>
		/// True only for Gore, Dart and Hole; computed each time from the current type.
		/// </summary>
		public bool IsIncreasing
		{
			get
			{
				if (shapeElementType == ShapeElementType.Gore || shapeElementType == ShapeElementType.Dart || shapeElementType == ShapeElementType.Hole)
				{
					return true;
				}
				return false;
			}
		}

		public bool IsClockwiseTurningForLeftLines
		{
			get
			{
				return isClockwiseTurningForLeftLines;
			}
			set
			{
				if (isClockwiseTurningForLeftLines != value)
				{
					EnqueueDataTask(isClockwiseTurningForLeftLines, value, ShapeElementProperties.IsClockwiseTurningForLeftLines);
					isClockwiseTurningForLeftLines = value;
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.IsClockwiseTurningForLeftLines);
				}
			}
		}

		public bool IsClockwiseTurningForRightLines
		{
			get
			{
				return isClockwiseTurningForRightLines;
			}
			set
			{
				if (isClockwiseTurningForRightLines != value)
				{
					EnqueueDataTask(isClockwiseTurningForRightLines, value, ShapeElementProperties.IsClockwiseTurningForRightLines);
					isClockwiseTurningForRightLines = value;
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.IsClockwiseTurningForRightLines);
				}
			}
		}

		/// <summary>
		/// Unlike its neighbours, this setter has no equality check, so every assignment records an
		/// undo entry, marks the owner modified and raises Changed, even when the value is
		/// unchanged. It publishes no aggregator message.
		/// </summary>
		public bool IsImitatedNeckProcessing
		{
			get
			{
				return isImitatedNeckProcessing;
			}
			set
			{
				EnqueueDataTask(isImitatedNeckProcessing, value, ShapeElementProperties.IsImitatedNeckProcessing);
				isImitatedNeckProcessing = value;
				singleShape?.SetModified();
				OnChanged(ShapeElementProperties.IsImitatedNeckProcessing);
			}
		}

		/// <summary>
		/// MirrorType and LineMirrorDirection publish the same Mirror change kind, so aggregator
		/// listeners cannot tell which of the two changed from the kind alone.
		/// </summary>
		public ShapeMirrorType MirrorType
		{
			get
			{
				return mirrorType;
			}
			set
			{
				if (mirrorType != value)
				{
					EnqueueDataTask(mirrorType, value, ShapeElementProperties.MirrorType);
					mirrorType = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.Mirror, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.MirrorType);
				}
			}
		}

		/// <summary>
		/// Normally derived from the element type by UpdateRasterType; Load can also set it from
		/// its own attribute.
		/// </summary>
		public ShapeElementRaster ShapeRasterType
		{
			get
			{
				return shapeRasterType;
			}
			// The setter is internal; outside code changes the raster by setting ShapeElementType.
			internal set
			{
				if (shapeRasterType != value)
				{
					EnqueueDataTask(shapeRasterType, value, ShapeElementProperties.ShapeRasterType);
					shapeRasterType = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.Raster, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.ShapeRasterType);
				}
			}
		}

		/// <summary>
		/// Publishes the Mirror change kind, the same kind as MirrorType.
		/// </summary>
		public ShapeSteppingDirection LineMirrorDirection
		{
			get
			{
				return lineMirrorDirection;
			}
			set
			{
				if (lineMirrorDirection != value)
				{
					EnqueueDataTask(lineMirrorDirection, value, ShapeElementProperties.LineMirrorDirection);
					lineMirrorDirection = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.Mirror, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.LineMirrorDirection);
				}
			}
		}

		public ISteppingPresetRef SteppingPreset => steppingPreset;

		/// <summary>
		/// The narrowing and widening step widths share the StepWidth change kind.
		/// </summary>
		public int StepWidthNarrowing
		{
			get
			{
				return stepWidthNarrowing;
			}
			set
			{
				if (stepWidthNarrowing != value)
				{
					EnqueueDataTask(stepWidthNarrowing, value, ShapeElementProperties.StepWidthNarrowing);
					stepWidthNarrowing = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.StepWidth, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.StepWidthNarrowing);
				}
			}
		}

		public int StepWidthWidening
		{
			get
			{
				return stepWidthWidening;
			}
			set
			{
				if (stepWidthWidening != value)
				{
					EnqueueDataTask(stepWidthWidening, value, ShapeElementProperties.StepWidthWidening);
					stepWidthWidening = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.StepWidth, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.StepWidthWidening);
				}
			}
		}

		/// <summary>
		/// This flag, its widening partner, both minimum step heights and
		/// StartHeightSteppingCalculation all publish the StepHeight change kind.
		/// </summary>
		public bool IsStepHeightEvenNarrowing
		{
			get
			{
				return isStepHeightEvenNarrowing;
			}
			set
			{
				if (isStepHeightEvenNarrowing != value)
				{
					EnqueueDataTask(isStepHeightEvenNarrowing, value, ShapeElementProperties.IsStepHeightEvenNarrowing);
					isStepHeightEvenNarrowing = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.StepHeight, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.IsStepHeightEvenNarrowing);
				}
			}
		}

		public bool IsStepHeightEvenWidening
		{
			get
			{
				return isStepHeightEvenWidening;
			}
			set
			{
				if (isStepHeightEvenWidening != value)
				{
					EnqueueDataTask(isStepHeightEvenWidening, value, ShapeElementProperties.IsStepHeightEvenWidening);
					isStepHeightEvenWidening = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.StepHeight, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.IsStepHeightEvenWidening);
				}
			}
		}

		public bool IsCurveBindOffAllowed
		{
			get
			{
				return isCurveBindOffAllowed;
			}
			set
			{
				if (isCurveBindOffAllowed != value)
				{
					EnqueueDataTask(isCurveBindOffAllowed, value, ShapeElementProperties.IsCurveBindOffAllowed);
					isCurveBindOffAllowed = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.IsNotCurveBindOff, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.IsCurveBindOffAllowed);
				}
			}
		}

		public int MinStepHeightNarrowing
		{
			get
			{
				return minStepHeightNarrowing;
			}
			set
			{
				if (minStepHeightNarrowing != value)
				{
					EnqueueDataTask(minStepHeightNarrowing, value, ShapeElementProperties.MinStepHeightNarrowing);
					minStepHeightNarrowing = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.StepHeight, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.MinStepHeightNarrowing);
				}
			}
		}

		public int MinStepHeightWidening
		{
			get
			{
				return minStepHeightWidening;
			}
			set
			{
				if (minStepHeightWidening != value)
				{
					EnqueueDataTask(minStepHeightWidening, value, ShapeElementProperties.MinStepHeightWidening);
					minStepHeightWidening = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.StepHeight, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.MinStepHeightWidening);
				}
			}
		}

		public int RibWidth
		{
			get
			{
				return ribWidth;
			}
			set
			{
				if (ribWidth != value)
				{
					EnqueueDataTask(ribWidth, value, ShapeElementProperties.RibWidth);
					ribWidth = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.RibWidth, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.RibWidth);
				}
			}
		}

		/// <summary>
		/// ZIndex and ZIndexFadeOut share the ZIndex change kind.
		/// </summary>
		public int ZIndex
		{
			get
			{
				return zIndex;
			}
			set
			{
				if (zIndex != value)
				{
					EnqueueDataTask(zIndex, value, ShapeElementProperties.ZIndex);
					zIndex = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.ZIndex, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.ZIndex);
				}
			}
		}

		public int ZIndexFadeOut
		{
			get
			{
				return zIndexFadeOut;
			}
			set
			{
				if (zIndexFadeOut != value)
				{
					EnqueueDataTask(zIndexFadeOut, value, ShapeElementProperties.ZIndexFadeOut);
					zIndexFadeOut = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.ZIndex, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.ZIndexFadeOut);
				}
			}
		}

		/// <summary>
		/// Publishes the Raster change kind, the same kind as ShapeRasterType.
		/// </summary>
		public bool IsRasteringEnabled
		{
			get
			{
				return isRasteringEnabled;
			}
			set
			{
				if (isRasteringEnabled != value)
				{
					EnqueueDataTask(isRasteringEnabled, value, ShapeElementProperties.IsRasteringEnabled);
					isRasteringEnabled = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.Raster, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.IsRasteringEnabled);
				}
			}
		}

		/// <summary>
		/// Visibility, the lock flag, the name, the thumbnail and the clockwise flags raise only
		/// Changed; they publish no aggregator message.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				return isVisible;
			}
			set
			{
				if (isVisible != value)
				{
					EnqueueDataTask(isVisible, value, ShapeElementProperties.IsVisible);
					isVisible = value;
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.IsVisible);
				}
			}
		}

		public bool IsLocked
		{
			get
			{
				return isLocked;
			}
			set
			{
				if (isLocked != value)
				{
					EnqueueDataTask(isLocked, value, ShapeElementProperties.IsLocked);
					isLocked = value;
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.IsLocked);
				}
			}
		}

		public ShapeElementReferencePosition StartHeightSteppingCalculation
		{
			get
			{
				return startHeightSteppingCalculation;
			}
			set
			{
				if (startHeightSteppingCalculation != value)
				{
					EnqueueDataTask(startHeightSteppingCalculation, value, ShapeElementProperties.StartHeightSteppingCalculation);
					startHeightSteppingCalculation = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.StepHeight, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.StartHeightSteppingCalculation);
				}
			}
		}

		/// <summary>
		/// Recorded as its own undo entry; any resulting offset change records a second entry and
		/// raises its own notifications before this property's own.
		/// </summary>
		public ushort StartRowHeightFactor
		{
			get
			{
				return startRowHeightFactor;
			}
			set
			{
				if (startRowHeightFactor != value)
				{
					EnqueueDataTask(startRowHeightFactor, value, ShapeElementProperties.StartRowHeightFactor);
					startRowHeightFactor = value;
					// Keeps the offset strictly below the factor. For example, with factor 3 and
					// offset 4, the offset becomes 2. With factor 5 and offset 2, the offset stays
					// 2.
					if (value <= StartRowHeightFactorOffset)
					{
						StartRowHeightFactorOffset = (ushort)(value - 1);
					}
					PublishChanged(ShapeElementChangedMessage.ChangeKind.StartRowHeight, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.StartRowHeightFactor);
				}
			}
		}

		/// <summary>
		/// Setting the offset does not check it against the factor; only the factor setter enforces
		/// the bound.
		/// </summary>
		public ushort StartRowHeightFactorOffset
		{
			get
			{
				return startRowHeightFactorOffset;
			}
			set
			{
				if (startRowHeightFactorOffset != value)
				{
					EnqueueDataTask(startRowHeightFactorOffset, value, ShapeElementProperties.StartRowHeightFactorOffset);
					startRowHeightFactorOffset = value;
					PublishChanged(ShapeElementChangedMessage.ChangeKind.StartRowHeight, ShapeElementChangedMessage.PropertyKind.Normal);
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.StartRowHeightFactorOffset);
				}
			}
		}

		/// <summary>
		/// The getter hands out the stored array itself, not a copy.
		/// </summary>
		public byte[] Thumbnail
		{
			get
			{
				return thumbnail;
			}
			set
			{
				// A reference comparison: a new array with the same bytes still counts as a change
				// and records an undo entry.
				if (thumbnail != value)
				{
					EnqueueDataTask(thumbnail, value, ShapeElementProperties.ThumbnailImage);
					thumbnail = value;
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.ThumbnailImage);
				}
			}
		}

		public bool IsThumbnailFixed
		{
			get
			{
				return isThumbnailFixed;
			}
			set
			{
				if (isThumbnailFixed != value)
				{
					EnqueueDataTask(isThumbnailFixed, value, ShapeElementProperties.IsThumbnailFixed);
					isThumbnailFixed = value;
					singleShape?.SetModified();
					OnChanged(ShapeElementProperties.IsThumbnailFixed);
				}
			}
		}

		/// <summary>
		/// Sets the two values one after the other, so up to two undo entries and two Changed
		/// events result.
		/// </summary>
		/// <summary>
		/// The base uniform value, the tension ratio and the positions that the .shp import gives
		/// the element (IShapeElement members no piece of the element holds): kept as set.
		/// </summary>
		private int baseUniform;

		public void SetBaseUniform(int uniform) => baseUniform = uniform;

		public double UTensionRatio { get; set; }

		public IList<Position<int>> Positions { get; } = new List<Position<int>>();

		/// <summary>
		/// The thumbnail is stored first, so handlers of its Changed event still see the previous
		/// fixed flag.
		/// </summary>
		public void SetThumbnail(byte[] newThumbnail, bool isFixed)
		{
			Thumbnail = newThumbnail;
			IsThumbnailFixed = isFixed;
		}

		/// <summary>
		/// Decodes the stored bytes again on every read, and returns null when there is no
		/// thumbnail.
		/// </summary>
		public BitmapSource ThumbnailImage
		{
			get
			{
				byte[] thumbnailBytes = Thumbnail;
				if (thumbnailBytes != null)
				{
					// Only the first frame of the encoded image is returned.
					return BitmapDecoder.Create(new MemoryStream(thumbnailBytes), BitmapCreateOptions.None, BitmapCacheOption.None).Frames[0];
				}
				return null;
			}
		}

		/// <summary>
		/// Maps each element type to a raster type through the ShapeRasterType setter, so an actual
		/// change records an undo entry and raises notifications.
		/// </summary>
		private void UpdateRasterType(ShapeElementType type)
		{
			switch (type)
			{
				case ShapeElementType.Base:
				case ShapeElementType.Gore:
				case ShapeElementType.Dart:
				case ShapeElementType.Inside:
				case ShapeElementType.GoreInvers:
					ShapeRasterType = ShapeElementRaster.SewingPlan;
					break;

				case ShapeElementType.Neck:
				case ShapeElementType.Hole:
					ShapeRasterType = ShapeElementRaster.RectPoints;
					break;

				// Only the seven listed types are mapped; any other value throws after the caller
				// has already stored the type.
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Like the other sub-object properties, this returns the instance owned since
		/// construction; it is never replaced.
		/// </summary>
		public IShapeElementAnchorRef ElementAnchorRef => elementAnchor;

		public ISteppingTextPositionsRef SteppingTextPositionsRef => steppingTextPositions;

		/// <summary>
		/// A new instance per element; Save does not write it and LanvemexClone does not copy it.
		/// </summary>
		public ShapeElementSegments FollowingSegments { get; } = new ShapeElementSegments();

		public IShapeElementFillOptionsRef FillOptionsRef => fillOptions;

		/// <summary>The distance of a gore's centre line cells; kept as set.</summary>
		public int CenterLineDistance { get; set; }

		/// <summary>
		/// Returns the smallest key number from 1 upward that no other element of the owner uses.
		/// This element is skipped, so its own number counts as free. For example, if the others
		/// hold 1, 2 and 4, the result is 3.
		/// </summary>
		internal Key16 FindFreeKey()
		{
			ushort num = 1;
			// The loop stops at the first free number. If 1 through 65534 are all in use, it ends
			// with 65535, and that value is returned as is.
			for (; num < ushort.MaxValue; num++)
			{
				bool flag = true;
				foreach (IShapeElement shapeElement in singleShape.AllShapeElements)
				{
					// Compared by reference, so a different instance holding the same key still
					// blocks that number.
					if (shapeElement != this)
					{
						Key16 elementKey = shapeElement.Key;
						if (elementKey.Key == num)
						{
							flag = false;
							break;
						}
					}
				}
				if (flag)
				{
					break;
				}
			}
			return new Key16(num);
		}

		/// <summary>
		/// Inserts a result of CopyForDuplicate into this element's owner. The copied lines are
		/// added to the line table under new keys where they would clash, and then the element
		/// itself is added.
		/// </summary>
		internal void ReplaceWithDuplicate(Tuple<IShapeElement, ITableItemRefShapeLine[]> duplicate)
		{
			ShapeElement duplicateElement = (ShapeElement)duplicate.Item1;
			ITableItemRefShapeLine[] duplicateLines = duplicate.Item2;
			ITableRefShapeLine targetShapeLineTable = singleShape.TableShapeLine;
			// When none of the duplicate's line keys is also in this element's list, the lines are
			// added with their keys unchanged and the key list is left as is.
			if (!duplicateElement.ShapeLineKeys.Any(shapeLineKeys.Contains))
			{
				EnumerableTExtension.ForEach(duplicateLines, delegate (ITableItemRefShapeLine shapeLine)
				{
					bool added = targetShapeLineTable.Add(shapeLine);
				});
			}
			else
			{
				// Lines are handled per start row. Within a row, the lowest key takes a new free
				// main number with sub number 0, and the rest keep their sub number under that
				// main number.
				List<Key16> addedShapeLineKeys = new List<Key16>();
				List<Key16> duplicateShapeLineKeys = duplicateLines.Select((ITableItemRefShapeLine x) => x.Key).ToList();
				// For example, lines keyed main 5 sub 1 and main 5 sub 2 on the same row become
				// main 9 sub 0 and main 9 sub 2 if 9 is the free main number returned.
				foreach (IGrouping<ushort, ITableItemRefShapeLine> group in duplicateLines.GroupBy((ITableItemRefShapeLine x) => (ushort)x.LineData.RowStart))
				{
					IOrderedEnumerable<ITableItemRefShapeLine> orderedShapeLines = group.OrderBy((ITableItemRefShapeLine x) => x.Key.Key);
					bool isFirst = true;
					ushort newGroup = 1;
					foreach (ITableItemRefShapeLine shapeLine in orderedShapeLines)
					{
						// Only marks left without any line are deleted from each line before it is
						// rekeyed and added.
						shapeLine.RemoveAssignedMarks(deleteOnlyOrphanedMarks: true);
						if (isFirst)
						{
							// Requested once per row group, before that group's first line is
							// added.
							newGroup = targetShapeLineTable.GetFreeMainKey().GetTableMainNumber();
							shapeLine.Key = shapeLine.Key.CreateKey16FromMainAndSubKey(newGroup, 0);
							isFirst = false;
						}
						else
						{
							// Lines after the first keep their own sub number, so two lines in a
							// group with equal sub numbers would get the same key.
							ushort index = shapeLine.Key.GetTableSubNumber();
							shapeLine.Key = shapeLine.Key.CreateKey16FromMainAndSubKey(newGroup, index);
						}
						bool added = targetShapeLineTable.Add(shapeLine);
						addedShapeLineKeys.Add(shapeLine.Key);
					}
				}
				// Rebuilds the key list: the old keys of the copied lines are removed and the new
				// keys are appended at the end. Keys of lines that were not copied keep their
				// places.
				List<Key16> tmpShapeLineKeys = duplicateElement.ShapeLineKeys.ToList();
				duplicateShapeLineKeys.ForEach(delegate (Key16 shapeLineKey)
				{
					bool removed = tmpShapeLineKeys.Remove(shapeLineKey);
				});
				// Appending follows the order of row groups and keys, which can differ from the
				// original order of the list.
				addedShapeLineKeys.ForEach(delegate (Key16 shapeLineKey)
				{
					tmpShapeLineKeys.Add(shapeLineKey);
				});
				duplicateElement.ShapeLineKeys = tmpShapeLineKeys.ToArray();
			}
			// The element is added last, after its lines are in the table.
			singleShape.AddShapeElement(duplicateElement);
		}

		/// <summary>
		/// The sender and the event arguments are passed as a two-item array in that order.
		/// </summary>
		private void OnChanged(ShapeElementProperties changedProperty)
		{
			changedEvent.FireEvent(new object[2]
			{
				this,
				new EventArgs<ShapeElementProperties>(changedProperty)
			});
		}

		/// <summary>
		/// The message is built only when the aggregator has subscribers, so publishing costs
		/// nothing when no one listens.
		/// </summary>
		private void PublishChanged(ShapeElementChangedMessage.ChangeKind change, ShapeElementChangedMessage.PropertyKind prop)
		{
			if (EventAggregator.HasHandlers)
			{
				EventAggregator.Publish(new ShapeElementChangedMessage(this, change, prop), false, "Shape Element changed");
			}
		}

		/// <summary>
		/// Always writes with the latest schema that StorageSchema loads, under a root element
		/// named ShapeElement; an existing file is overwritten by XDocument.Save.
		/// </summary>
		public void SaveFile(string filename)
		{
			StorageSchema schema = new StorageSchema();
			bool isInitialized = schema.LoadLatestSchema();
			XDocument xDocument = new XDocument(new XDeclaration("ShapeElement", "utf-8", "yes"), Array.Empty<object>());
			xDocument.WriteHeader();
			xDocument.Add(Save(schema, new XElement("ShapeElement")));
			xDocument.Save(filename);
		}

		/// <summary>
		/// Loads into this existing instance and returns false when the file is missing or Load
		/// rejects the root. Malformed XML throws from XDocument.Load rather than returning false.
		/// </summary>
		public bool LoadFile(string fileName)
		{
			if (!File.Exists(fileName))
			{
				return false;
			}
			// A false result can still leave fields partly set by the attributes and elements read
			// before the failure.
			if (!Load(XDocument.Load(fileName).Root))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The version attribute is always written; the rest is written only for version 2, and any
		/// other schema version throws. Most scalar settings appear as attributes only when they
		/// differ from their field defaults.
		/// </summary>
		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int version = schema.GetVersion(StorageComponent.ShapeElement);
			XElement xElement = targetNode;
			// Written first, so Load can read the version before anything else.
			xElement.SetAttribute(XmlKey.e4, version);
			// Any other schema version falls through to the ArgumentException at the end.
			if (version == 2)
			{
				xElement.SetAttribute(XmlKey.e1, key);
				// The raster type is written separately below, after the element type, so Load
				// applies it after re-deriving the raster from the type.
				if (shapeElementType != default(ShapeElementType))
				{
					xElement.SetAttribute(XmlKey.e2, shapeElementType);
				}
				if (mirrorType != ShapeMirrorType.NotMirrored)
				{
					xElement.SetAttribute(XmlKey.e5, mirrorType);
				}
				if (lineMirrorDirection != ShapeSteppingDirection.Automatic)
				{
					xElement.SetAttribute(XmlKey.e6, lineMirrorDirection);
				}
				if (stepWidthNarrowing != 0)
				{
					xElement.SetAttribute(XmlKey.f3, stepWidthNarrowing);
				}
				if (stepWidthWidening != 0)
				{
					xElement.SetAttribute(XmlKey.f4, stepWidthWidening);
				}
				if (isStepHeightEvenNarrowing)
				{
					xElement.SetAttribute(XmlKey.f5, isStepHeightEvenNarrowing);
				}
				if (isCurveBindOffAllowed)
				{
					xElement.SetAttribute(XmlKey.f6, isCurveBindOffAllowed);
				}
				if (minStepHeightNarrowing != 0)
				{
					xElement.SetAttribute(XmlKey.f7, minStepHeightNarrowing);
				}
				if (ribWidth != 0)
				{
					xElement.SetAttribute(XmlKey.f8, ribWidth);
				}
				if (isStepHeightEvenWidening)
				{
					xElement.SetAttribute(XmlKey.f9, isStepHeightEvenWidening);
				}
				if (minStepHeightWidening != 0)
				{
					xElement.SetAttribute(XmlKey.g1, minStepHeightWidening);
				}
				// The fixed flag is written only together with a thumbnail, so a fixed flag
				// without a thumbnail is lost on save.
				if (thumbnail != null)
				{
					xElement.SetAttribute(XmlKey.g3, isThumbnailFixed);
					xElement.SetAttribute(XmlKey.g4, Convert.ToBase64String(thumbnail));
				}
				if (shapeRasterType != default(ShapeElementRaster))
				{
					xElement.SetAttribute(XmlKey.g5, shapeRasterType);
				}
				if (zIndex != 0)
				{
					xElement.SetAttribute(XmlKey.g7, zIndex);
				}
				if (startHeightSteppingCalculation != default(ShapeElementReferencePosition))
				{
					xElement.SetAttribute(XmlKey.g8, startHeightSteppingCalculation);
				}
				if (zIndexFadeOut != 0)
				{
					xElement.SetAttribute(XmlKey.h4, zIndexFadeOut);
				}
				if (isImitatedNeckProcessing)
				{
					xElement.SetAttribute(XmlKey.h5, isImitatedNeckProcessing);
				}
				// Child order: anchor, one e8 element per line key in list order, default line
				// values, stepping text positions, stepping preset, fill options.
				xElement.Add(elementAnchor.Save(schema, new XElement(XmlKey.f1.ToString())));
				// Each key is written as the text of its own element; Load appends them back in
				// the same order.
				foreach (Key16 item in shapeLineKeys)
				{
					XElement xElement2 = new XElement(XmlKey.e8.ToString());
					xElement2.Value = item.ToString();
					xElement.Add(xElement2);
				}
				if (!isRasteringEnabled)
				{
					xElement.SetAttribute(XmlKey.h1, isRasteringEnabled);
				}
				if (startRowHeightFactor != 1)
				{
					xElement.SetAttribute(XmlKey.h2, startRowHeightFactor);
				}
				if (StartRowHeightFactorOffset != 0)
				{
					xElement.SetAttribute(XmlKey.h3, startRowHeightFactorOffset);
				}
				if (isClockwiseTurningForLeftLines)
				{
					xElement.SetAttribute(XmlKey.h6, isClockwiseTurningForLeftLines);
				}
				if (isClockwiseTurningForRightLines)
				{
					xElement.SetAttribute(XmlKey.h7, isClockwiseTurningForRightLines);
				}
				// targetNode and xElement are the same element, so these three attributes land on
				// the same node as the rest.
				if (!isVisible)
				{
					targetNode.SetAttribute(XmlKey.h8, isVisible);
				}
				if (isLocked)
				{
					targetNode.SetAttribute(XmlKey.h9, isLocked);
				}
				if (!string.IsNullOrEmpty(name))
				{
					targetNode.SetAttribute(XmlKey.i1, name);
				}
				if (defaultShapeLineValues != null)
				{
					xElement.Add(defaultShapeLineValues.Save(schema, new XElement(XmlKey.f2.ToString())));
				}
				xElement.Add(steppingTextPositions.Save(schema, new XElement(XmlKey.n0.ToString())));
				xElement.Add(steppingPreset.Save(schema, new XElement(XmlKey.g2.ToString())));
				xElement.Add(fillOptions.Save(schema, new XElement(XmlKey.g9.ToString())));
				return xElement;
			}
			// Reached for any schema version other than 2.
			throw new ArgumentException(string.Concat(GetType().Name, ".Save(): unexpected version number '", version));
		}

		/// <summary>
		/// Fills this instance from a version 2 node by writing the fields directly, bypassing the
		/// setters, so most steps record no undo entry and raise no event. Bad values are reported
		/// to FileReport and skipped; a failing sub-object load stops the method with false.
		/// </summary>
		public bool Load(XElement node)
		{
			int? version = node.GetXAttribute<int>(XmlKey.e4);
			if (!version.HasValue)
			{
				// A node without a version attribute is rejected before any field is touched.
				return false;
			}
			// Any other version is reported as a downgrade error, and the method still returns
			// true without reading anything.
			if (version.Value == 2)
			{
				// Attributes are applied in document order, so a later attribute can override what
				// an earlier one set.
				foreach (XAttribute item in node.Attributes())
				{
					// Attribute names map to XmlKey by member name, so renaming an enum member
					// changes the file format.
					if (!Enum.TryParse(item.Name.LocalName, out XmlKey xmlKey))
					{
						FileReport.AddWarning(node.Name.LocalName, item.Name.LocalName, WarningType.UnknownAttribute);
						continue;
					}
					switch (xmlKey)
					{
						case XmlKey.e4:
							continue;
						// The version attribute and v carry nothing to store here.
						case XmlKey.v:
							continue;
						case XmlKey.e1:
							if (Key16.TryParse(item.Value, out Key16 parsedKey))
							{
								key = parsedKey;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						// Unlike the other attributes, the type goes on to UpdateRasterType, which
						// uses the ShapeRasterType setter and can record an undo entry and raise
						// Changed. A g5 attribute further on then replaces the derived raster
						// type.
						case XmlKey.e2:
							if (Enum.TryParse(item.Value, out ShapeElementType parsedType))
							{
								shapeElementType = parsedType;
								UpdateRasterType(parsedType);
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.e5:
							if (Enum.TryParse(item.Value, out ShapeMirrorType parsedMirrorType))
							{
								mirrorType = parsedMirrorType;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.e6:
							if (Enum.TryParse(item.Value, out ShapeSteppingDirection parsedDirection))
							{
								lineMirrorDirection = parsedDirection;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.f3:
							if (int.TryParse(item.Value, out int parsedStepWidthNarrowing))
							{
								stepWidthNarrowing = parsedStepWidthNarrowing;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.f4:
							if (int.TryParse(item.Value, out int parsedStepWidthWidening))
							{
								stepWidthWidening = parsedStepWidthWidening;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.f5:
							if (bool.TryParse(item.Value, out bool parsedEvenNarrowing))
							{
								isStepHeightEvenNarrowing = parsedEvenNarrowing;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.f6:
							if (bool.TryParse(item.Value, out bool parsedCurveBindOff))
							{
								isCurveBindOffAllowed = parsedCurveBindOff;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.f7:
							if (int.TryParse(item.Value, out int parsedMinStepHeightNarrowing))
							{
								minStepHeightNarrowing = parsedMinStepHeightNarrowing;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.f8:
							if (int.TryParse(item.Value, out int parsedRibWidth))
							{
								ribWidth = parsedRibWidth;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.f9:
							if (bool.TryParse(item.Value, out bool parsedEvenWidening))
							{
								isStepHeightEvenWidening = parsedEvenWidening;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.g1:
							if (int.TryParse(item.Value, out int parsedMinStepHeightWidening))
							{
								minStepHeightWidening = parsedMinStepHeightWidening;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.g3:
							if (bool.TryParse(item.Value, out bool parsedThumbnailFixed))
							{
								isThumbnailFixed = parsedThumbnailFixed;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						// A value that is not valid Base64 is reported as corrupt, and the
						// previous thumbnail is kept.
						case XmlKey.g4:
							try
							{
								thumbnail = Convert.FromBase64String(item.Value);
								continue;
							}
							catch
							{
								FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.CorruptValue, false);
								continue;
							}
						case XmlKey.g5:
							if (Enum.TryParse(item.Value, out ShapeElementRaster parsedRaster))
							{
								shapeRasterType = parsedRaster;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.g7:
							if (int.TryParse(item.Value, out zIndex))
							{
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.g8:
							if (Enum.TryParse(item.Value, out startHeightSteppingCalculation))
							{
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.h1:
							if (bool.TryParse(item.Value, out isRasteringEnabled))
							{
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.h2:
							if (ushort.TryParse(item.Value, out startRowHeightFactor))
							{
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.h3:
							if (ushort.TryParse(item.Value, out startRowHeightFactorOffset))
							{
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.h4:
							if (int.TryParse(item.Value, out zIndexFadeOut))
							{
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.h5:
							if (bool.TryParse(item.Value, out isImitatedNeckProcessing))
							{
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.h6:
							if (bool.TryParse(item.Value, out isClockwiseTurningForLeftLines))
							{
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.h7:
							if (bool.TryParse(item.Value, out isClockwiseTurningForRightLines))
							{
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.h8:
							if (bool.TryParse(item.Value, out isVisible))
							{
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.h9:
							if (bool.TryParse(item.Value, out isLocked))
							{
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						case XmlKey.i1:
							name = item.Value;
							continue;
					}
					// Reached by a name that parses as an XmlKey but is not an attribute key, for
					// example f1.
					FileReport.AddWarning(node.Name.LocalName, xmlKey.ToString(), WarningType.UnknownAttribute);
				}
				// Child elements are read after all attributes.
				foreach (XElement item2 in node.Elements())
				{
					// Names that do not parse are reported with the UnknownAttribute warning, not
					// UnknownNode.
					if (!Enum.TryParse(item2.Name.LocalName, out XmlKey xmlKey2))
					{
						FileReport.AddWarning(node.Name.LocalName, item2.Name.LocalName, WarningType.UnknownAttribute);
						continue;
					}
					switch (xmlKey2)
					{
						// Appended to the keys already in the list, so loading into a used
						// instance keeps the old keys before the loaded ones.
						case XmlKey.e8:
							if (Key16.TryParse(item2.Value, out Key16 shapeLineKey))
							{
								shapeLineKeys.Add(shapeLineKey);
								continue;
							}
							FileReport.AddError(node.Name.LocalName, xmlKey2.ToString(), ErrorType.PropertyIgnored, false);
							continue;
						// This case and the sub-object cases below hand the whole child to the
						// sub-object; a false result ends Load with false at once.
						case XmlKey.f1:
							if (elementAnchor.Load(item2))
							{
								continue;
							}
							return false;
						case XmlKey.f2:
							if (defaultShapeLineValues.Load(item2))
							{
								continue;
							}
							return false;
						case XmlKey.g2:
							if (steppingPreset.Load(item2))
							{
								continue;
							}
							return false;
						// g6 is read through its ShapeSteppingTexts child; Save never writes g6,
						// only n0. A g6 without that child is accepted and loads nothing.
						case XmlKey.g6:
							XElement steppingTextsNode = item2.Elements("ShapeSteppingTexts").FirstOrDefault();
							if (steppingTextsNode == null || steppingTextPositions.Load(steppingTextsNode))
							{
								continue;
							}
							return false;
						// Both n0 and g6 load into the same stepping text positions, so whichever
						// comes later wins.
						case XmlKey.n0:
							if (steppingTextPositions.Load(item2))
							{
								continue;
							}
							return false;
						case XmlKey.g9:
							if (fillOptions.Load(item2))
							{
								continue;
							}
							return false;
					}
					// Reached by a known XmlKey that has no element case, for example a version
					// key written as a child.
					FileReport.AddWarning(node.Name.LocalName, xmlKey2.ToString(), WarningType.UnknownNode);
				}
			}
			else
			{
				// Reported as an error, but Load still returns true.
				FileReport.AddError(node.Name.LocalName, "Version", ErrorType.VersionDownGrade, false);
			}
			return true;
		}

		/// <summary>
		/// The member names are the XML attribute and element names used by Save and Load;
		/// Enum.TryParse also accepts a numeric name, which it matches against these values.
		/// </summary>
		private enum XmlKey : int
		{
			e1 = 0,
			e2 = 1,
			e4 = 2,
			e5 = 3,
			e6 = 4,
			e8 = 5,
			f1 = 6,
			f2 = 7,
			f3 = 8,
			f4 = 9,
			f5 = 10,
			f6 = 11,
			f7 = 12,
			f8 = 13,
			f9 = 14,
			g1 = 15,
			g2 = 16,
			g3 = 17,
			g4 = 18,
			g5 = 19,
			g6 = 20,
			g7 = 21,
			g8 = 22,
			g9 = 23,
			h1 = 24,
			h2 = 25,
			h3 = 26,
			h4 = 27,
			h5 = 28,
			h6 = 29,
			h7 = 30,
			h8 = 31,
			h9 = 32,
			i1 = 33,
			n0 = 34,
			v = 35,
		}
	}
}
