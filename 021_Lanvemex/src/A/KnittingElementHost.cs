/*
 * Holds one knitting element and builds copies of it for single regions on demand, keeping them in
 * two caches keyed by region id: plain copies, and design copies that also get default offsets,
 * rows in instruction order and guide needles removed. Both caches are passed to
 * RemoveControlDataDependentCacheData when the element is replaced, on Update, when the event
 * aggregator reports the element modified, and when its state data changes. The host subscribes to
 * the aggregator on construction, and Cleanup unsubscribes and releases its reference on the
 * element. Metadata changes on the element are copied onto every cached copy, and each copy keeps
 * its own key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Implements two consumer interfaces, so the aggregator delivers both the modified-info
	/// message and the state-change message to the matching Handle overload.
	/// </summary>
	[DebuggerDisplay("Id = {Id}")]
	internal sealed class KnittingElementHost : IKnittingElementHost, ICleanup, IEventAggregatorConsumer<InfoModifiedMessage<IKnittingElementData>>, IEventAggregatorConsumer<StateDataChangedMessage>
	{
		/// <summary>
		/// Stored as the concrete type because the setter casts any assigned value to it and the
		/// region methods call CreateShadow and Generation on it.
		/// </summary>
		private Lanvemex.Vision.KnittingElementData knittingElement;

		/// <summary>
		/// Plain region copies, filled by GetRegionizedKnittingElement and guarded by locking this
		/// dictionary.
		/// </summary>
		private readonly Dictionary<Guid, IRegionizedKnittingElementData> regionIdToRegionizedKnittingElements = new Dictionary<Guid, IRegionizedKnittingElementData>();

		/// <summary>
		/// Design copies, kept apart from the plain ones because their state is altered after
		/// creation, so a lookup never returns the wrong kind for a region.
		/// </summary>
		private readonly Dictionary<Guid, IRegionizedKnittingElementData> regionIdToRegionizedDesignKnittingElements = new Dictionary<Guid, IRegionizedKnittingElementData>();

		public IKnittingElementData KnittingElement
		{
			get
			{
				return knittingElement;
			}
			set
			{
				// Assigning the element already held does nothing, so the metadata handler is
				// never attached twice.
				if (knittingElement != value)
				{
					// Detaching from the old element stops its metadata changes from being copied
					// onto copies made from the new one.
					if (knittingElement != null)
					{
						((IRegionizedKnittingElementData)knittingElement).MetaData.Changed -= keMetadata_PropertyChanged;
					}
					knittingElement = (Lanvemex.Vision.KnittingElementData)value;
					((IRegionizedKnittingElementData)knittingElement).MetaData.Changed += keMetadata_PropertyChanged;
					// Cached copies were made from the previous element, so both caches are handed
					// on here.
					regionIdToRegionizedKnittingElements.RemoveControlDataDependentCacheData();
					regionIdToRegionizedDesignKnittingElements.RemoveControlDataDependentCacheData();
				}
			}
		}

		/// <summary>
		/// Guid.Empty while no element is set.
		/// </summary>
		public Guid Id
		{
			get
			{
				if (knittingElement != null)
				{
					return knittingElement.MetaDataInternal.Id;
				}
				return Guid.Empty;
			}
		}

		/// <summary>
		/// Null while no element is set; otherwise it wraps Id.
		/// </summary>
		public UnionKeyOrId? KnittingElementId
		{
			get
			{
				if (knittingElement != null)
				{
					return new UnionKeyOrId(Id);
				}
				return null;
			}
		}

		public KnittingElementHost()
		{
			// The subscription lasts until Cleanup, so every host needs Cleanup called to leave
			// the aggregator.
			EventAggregator.Subscribe(this);
		}

		public void Cleanup()
		{
			EventAggregator.Unsubscribe(this);
			if (knittingElement != null)
			{
				((IReferenceCounted)knittingElement).RemoveReference();
			}
			regionIdToRegionizedKnittingElements.RemoveControlDataDependentCacheData();
			regionIdToRegionizedDesignKnittingElements.RemoveControlDataDependentCacheData();
		}

		/// <summary>
		/// Hands both caches to RemoveControlDataDependentCacheData without any other checks;
		/// RegionizedKnittingElementChanged uses it.
		/// </summary>
		public void Update()
		{
			regionIdToRegionizedKnittingElements.RemoveControlDataDependentCacheData();
			regionIdToRegionizedDesignKnittingElements.RemoveControlDataDependentCacheData();
		}

		/// <summary>
		/// A drawing attribute changed the element of a region: the cached region copies are
		/// dropped, so they are made again from the changed element.
		/// </summary>
		public void RegionizedKnittingElementChanged(Guid? regionId, Lanvemex.Components.Business.IDrawingAttributeKnittingElement drawingAttribute)
		{
			Update();
		}

		/// <summary>
		/// An element must be set, because its metadata is read directly. An active id of
		/// Guid.Empty returns null without a lookup.
		/// </summary>
		public IRegionizedKnittingElementData GetActiveRegionizedDesignKnittingElement()
		{
			IRegionizedKnittingElementData result = null;
			if (knittingElement.MetaDataInternal.ActiveRegionId != Guid.Empty)
			{
				result = GetRegionizedDesignKnittingElement(knittingElement.MetaDataInternal.ActiveRegionId);
			}
			return result;
		}

		public IRegionizedKnittingElementData GetRegionizedDesignKnittingElement(Guid id)
		{
			return GetRegionizedDesignKnittingElement(id, updateThumbnail: true);
		}

		/// <summary>
		/// Returns the cached design copy for the region, or makes one. Null comes back when the
		/// element has no region that resolves to id.
		/// </summary>
		public IRegionizedKnittingElementData GetRegionizedDesignKnittingElement(Guid id, bool updateThumbnail)
		{
			IRegionizedKnittingElementData pRegionizedKnittingElement;
			// Locks a local snapshot of the element, then the design cache. The plain method takes
			// the same two locks in the same order.
			Lanvemex.Vision.KnittingElementData knittingElement = this.knittingElement;
			lock (knittingElement)
			{
				if (!IsRegionAvailable(id))
				{
					return null;
				}
				lock (regionIdToRegionizedDesignKnittingElements)
				{
					// A cache hit is returned as it is; updateThumbnail only affects copies made
					// on this call.
					if (regionIdToRegionizedDesignKnittingElements.TryGetValue(id, out pRegionizedKnittingElement))
					{
						return pRegionizedKnittingElement;
					}
					// Regions are matched by resolving each region's name to a Guid, and the first
					// match is used.
					IRegionDataBase region = ((IRegionizedKnittingElementData)this.knittingElement).StateData.Regions.OfType<IKnittingElementRegionData>().FirstOrDefault(r => KnittingElementRegions.ResolveRegion(r.RegionName) == id);
					if (region == null)
					{
						return null;
					}
					// Even when the caller asks for it, the thumbnail is only updated for
					// generations other than One and Two.
					if (updateThumbnail)
					{
						updateThumbnail = this.knittingElement.Generation != Generation.One && this.knittingElement.Generation != Generation.Two;
					}
					// The region copy is the element's shadow on the region's state, kept for reuse.
					pRegionizedKnittingElement = this.knittingElement.CreateShadow(region, true);
					if (updateThumbnail)
					{
						pRegionizedKnittingElement.UpdateThumbnail();
					}
					IKnittingElementStateData stateData = pRegionizedKnittingElement.StateData;
					// Default offsets are written only when no row already carries X or Y offsets.
					// X is the needle index. Y is the row's visual row number minus one, or the
					// row index if the row has none. For example, row index 3 with visual number
					// 10 gets Y 9 on every needle, and gets 3 without one.
					if (!stateData.Rows.Any(row => row.UsedNeedleData.Contains(NeedleDataKind.KeOffsetsX) || row.UsedNeedleData.Contains(NeedleDataKind.KeOffsetsY)))
					{
						for (ushort rowIndex = 0; rowIndex < stateData.NrOfRows; rowIndex++)
						{
							IRowData rowData = stateData.GetRowByIndex(rowIndex);
							INeedleDataKeOffsetXRw offsetX = rowData.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX).GetWriteable();
							INeedleDataKeOffsetYRw offsetY = rowData.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY).GetWriteable();
							for (ushort needle = 0; needle < stateData.NrOfNeedles; needle++)
							{
								offsetX.SetAt(needle, needle);
								offsetY.SetAt(needle, (ushort)(rowData.UsedControlData.Contains(ControlDataKind.RowNumberVisual) ? rowData.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).Number - 1 : rowIndex));
							}
							rowData.Set(NeedleDataKind.KeOffsetsX, offsetX);
							rowData.Set(NeedleDataKind.KeOffsetsY, offsetY);
						}
					}
					// The rows are reordered after the offsets are written, so the Y offsets still
					// reflect row indexes from before the reorder.
					stateData.Rows = stateData.RowsInInstructionOrder.ToArray();
					// Collects every needle position that holds a Guide symbol in any row. For
					// example, Guide at needle 0 in one row and at needle 5 in another gives {0,
					// 5}, and those needles are removed from the whole state.
					HashSet<int> hashSet = new HashSet<int>();
					IEnumerable<INeedleDataSymbolId> rowsWithGuides = stateData.Rows
						.Where(row =>
						{
							INeedleDataSymbolId symbols = row.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
							return symbols != null && symbols.Contains(SymbolId.Guide);
						})
						.Select(row => row.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId));
					foreach (INeedleDataSymbolId item in rowsWithGuides)
					{
						for (int i = 0; i < item.Length; i++)
						{
							if (item.GetAtIndex(i) == SymbolId.Guide)
							{
								hashSet.Add(i);
							}
						}
					}
					if (hashSet.Count > 0)
					{
						stateData.RemoveNeedles(hashSet, true);
					}
					// CacheRegionizedData throws for any region other than the four it handles,
					// before Add runs, so such a copy never enters the cache.
					CacheRegionizedData(id, pRegionizedKnittingElement);
					// Add follows a TryGetValue miss under the same lock, so the key cannot
					// already exist here.
					regionIdToRegionizedDesignKnittingElements.Add(id, pRegionizedKnittingElement);
					((Lanvemex.Vision.KnittingElementData)pRegionizedKnittingElement).Generation = this.knittingElement.Generation;
				}
			}
			return pRegionizedKnittingElement;
		}

		public IRegionizedKnittingElementData GetActiveRegionizedKnittingElement()
		{
			IRegionizedKnittingElementData result = null;
			if (knittingElement.MetaDataInternal.ActiveRegionId != Guid.Empty)
			{
				result = GetRegionizedKnittingElement(knittingElement.MetaDataInternal.ActiveRegionId);
			}
			return result;
		}

		public IRegionizedKnittingElementData GetRegionizedKnittingElement(Guid id)
		{
			return GetRegionizedKnittingElement(id, updateThumbnail: true);
		}

		/// <summary>
		/// Same lookup, locking and creation steps as the design variant, without default offsets,
		/// reordering or guide removal.
		/// </summary>
		public IRegionizedKnittingElementData GetRegionizedKnittingElement(Guid id, bool updateThumbnail)
		{
			IRegionizedKnittingElementData pRegionizedKnittingElement;
			Lanvemex.Vision.KnittingElementData knittingElement = this.knittingElement;
			lock (knittingElement)
			{
				if (!IsRegionAvailable(id))
				{
					return null;
				}
				lock (regionIdToRegionizedKnittingElements)
				{
					if (regionIdToRegionizedKnittingElements.TryGetValue(id, out pRegionizedKnittingElement))
					{
						return pRegionizedKnittingElement;
					}
					IRegionDataBase region = ((IRegionizedKnittingElementData)this.knittingElement).StateData.Regions.OfType<IKnittingElementRegionData>().FirstOrDefault(r => KnittingElementRegions.ResolveRegion(r.RegionName) == id);
					if (region == null)
					{
						return null;
					}
					if (updateThumbnail)
					{
						updateThumbnail = this.knittingElement.Generation != Generation.One && this.knittingElement.Generation != Generation.Two;
					}
					// The region copy is the element's shadow on the region's state, kept for reuse.
					pRegionizedKnittingElement = this.knittingElement.CreateShadow(region, true);
					if (updateThumbnail)
					{
						pRegionizedKnittingElement.UpdateThumbnail();
					}
					CacheRegionizedData(id, pRegionizedKnittingElement);
					regionIdToRegionizedKnittingElements.Add(id, pRegionizedKnittingElement);
					((Lanvemex.Vision.KnittingElementData)pRegionizedKnittingElement).Generation = this.knittingElement.Generation;
				}
			}
			return pRegionizedKnittingElement;
		}

		/// <summary>
		/// Copies the element's metadata onto each cached copy in both caches, and puts back each
		/// copy's own key afterwards. This keeps the region bits set by CacheRegionizedData. ToList
		/// iterates a snapshot of the entries.
		/// </summary>
		private void keMetadata_PropertyChanged(object sender, MetaDataChangedEvent e)
		{
			Lanvemex.Vision.Data.PatternData.MetaData keMetaData = (object)e.MetaData as Lanvemex.Vision.Data.PatternData.MetaData;
			if (keMetaData != null && regionIdToRegionizedKnittingElements.Any())
			{
				foreach (KeyValuePair<Guid, IRegionizedKnittingElementData> item in regionIdToRegionizedKnittingElements.ToList())
				{
					if (item.Value != null)
					{
						FKey16 key = item.Value.MetaData.Key;
						keMetaData.CopyMetaDataTo((object)item.Value.MetaData as Lanvemex.Vision.Data.PatternData.MetaData);
						item.Value.MetaData.Key = key;
					}
				}
			}
			if (keMetaData != null && regionIdToRegionizedDesignKnittingElements.Any())
			{
				foreach (KeyValuePair<Guid, IRegionizedKnittingElementData> item2 in regionIdToRegionizedDesignKnittingElements.ToList())
				{
					if (item2.Value != null)
					{
						FKey16 key2 = item2.Value.MetaData.Key;
						keMetaData.CopyMetaDataTo((object)item2.Value.MetaData as Lanvemex.Vision.Data.PatternData.MetaData);
						item2.Value.MetaData.Key = key2;
					}
				}
			}
		}

		/// <summary>
		/// Adjusts a new region copy: the standard left copy stays as it is. Each of the other
		/// three handled regions gets its own bit ORed into the key and its visual row numbers
		/// renumbered. For example, key 0x0012 becomes 0x1012 for standard right.
		/// </summary>
		private static void CacheRegionizedData(Guid region, IRegionizedKnittingElementData data)
		{
			if (region == KnittingElementRegions.RegionIdStandardLeft)
			{
				return;
			}
			if (region == KnittingElementRegions.RegionIdStandardRight)
			{
				IKnittingElementMetaData metadata = data.MetaData;
				FKey16 key = data.MetaData.Key;
				metadata.Key = new FKey16((ushort)(key.Key | 0x1000));
				IKnittingElementStateData stateData = data.StateData;
				// Sorted rows are invalidated before the control data ranges are read from the
				// copy's state.
				stateData.InvalidateSortedRows();
				ushort num = 1;
				// Each range of the region's range kind gets a number starting at 1, and every row
				// inside it is given that number. For example, ranges over rows 0–3 and 4–9 give
				// rows 0–3 the number 1 and rows 4–9 the number 2. ToList fixes the ranges before
				// any row is written.
				foreach (ControlDataRange range in stateData.GetControlDataRanges(ControlDataKind.RangeStandardRight, 0, stateData.NrOfRows - 1).ToList())
				{
					foreach (IRowData row in stateData.Rows.Where(r => r.RowIndex >= range.FromRow && r.RowIndex <= range.ToRow))
					{
						IControlDataRowNumberVisualRw rowNumber = row.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisualStandardRight).GetWriteable();
						rowNumber.Number = num;
						row.Set(ControlDataKind.RowNumberVisualStandardRight, rowNumber);
					}
					num = (ushort)(num + 1);
				}
				return;
			}
			if (region == KnittingElementRegions.RegionId1x1L1Left)
			{
				IKnittingElementMetaData metadata2 = data.MetaData;
				FKey16 key2 = data.MetaData.Key;
				metadata2.Key = new FKey16((ushort)(key2.Key | 0x2000));
				IKnittingElementStateData stateData2 = data.StateData;
				stateData2.InvalidateSortedRows();
				ushort num2 = 1;
				foreach (ControlDataRange range2 in stateData2.GetControlDataRanges(ControlDataKind.Range1x1L1Left, 0, stateData2.NrOfRows - 1).ToList())
				{
					foreach (IRowData row2 in stateData2.Rows.Where(r => r.RowIndex >= range2.FromRow && r.RowIndex <= range2.ToRow))
					{
						IControlDataRowNumberVisualRw rowNumber2 = row2.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual1x1L1Left).GetWriteable();
						rowNumber2.Number = num2;
						row2.Set(ControlDataKind.RowNumberVisual1x1L1Left, rowNumber2);
					}
					num2 = (ushort)(num2 + 1);
				}
				return;
			}
			if (region == KnittingElementRegions.RegionId1x1L1Right)
			{
				IKnittingElementMetaData metadata3 = data.MetaData;
				FKey16 key3 = data.MetaData.Key;
				metadata3.Key = new FKey16((ushort)(key3.Key | 0x4000));
				IKnittingElementStateData stateData3 = data.StateData;
				stateData3.InvalidateSortedRows();
				ushort num3 = 1;
				foreach (ControlDataRange range3 in stateData3.GetControlDataRanges(ControlDataKind.Range1x1L1Right, 0, stateData3.NrOfRows - 1).ToList())
				{
					foreach (IRowData row3 in stateData3.Rows.Where(r => r.RowIndex >= range3.FromRow && r.RowIndex <= range3.ToRow))
					{
						IControlDataRowNumberVisualRw rowNumber3 = row3.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual1x1L1Right).GetWriteable();
						rowNumber3.Number = num3;
						row3.Set(ControlDataKind.RowNumberVisual1x1L1Right, rowNumber3);
					}
					num3 = (ushort)(num3 + 1);
				}
				return;
			}
			// Any region other than these four is rejected, including ids such as RegionId2x1Left
			// and RegionIdFreeLeft.
			throw new NotSupportedException();
		}

		public void Handle(InfoModifiedMessage<IKnittingElementData> message)
		{
			// Matched by reference against the held element, so messages about other elements are
			// ignored.
			if (message.DataObject == knittingElement)
			{
				regionIdToRegionizedKnittingElements.RemoveControlDataDependentCacheData();
				regionIdToRegionizedDesignKnittingElements.RemoveControlDataDependentCacheData();
			}
		}

		/// <summary>
		/// Matches by state data reference identity, so a change of an equal but distinct state
		/// does not clear the caches.
		/// </summary>
		public void Handle(StateDataChangedMessage message)
		{
			if (knittingElement != null)
			{
				if (message.StateData == ((IRegionizedKnittingElementData)knittingElement).StateData)
				{
					regionIdToRegionizedKnittingElements.RemoveControlDataDependentCacheData();
					regionIdToRegionizedDesignKnittingElements.RemoveControlDataDependentCacheData();
				}
			}
		}

		/// <summary>
		/// False while no element is set. Otherwise it checks whether any region of the element's
		/// state resolves to id.
		/// </summary>
		public bool IsRegionAvailable(Guid id)
		{
			if (knittingElement != null)
			{
				return ((IRegionizedKnittingElementData)knittingElement).StateData.Regions.OfType<IKnittingElementRegionData>().Any(r => KnittingElementRegions.ResolveRegion(r.RegionName) == id);
			}
			return false;
		}

		public bool IsRegionAvailable(SourceRegion region)
		{
			if (knittingElement != null)
			{
				// The SourceRegion is resolved to its Guid first, then compared the same way as in
				// the Guid overload.
				Guid id = KnittingElementRegions.ResolveRegion(region);
				return ((IRegionizedKnittingElementData)knittingElement).StateData.Regions.OfType<IKnittingElementRegionData>().Any(r => KnittingElementRegions.ResolveRegion(r.RegionName) == id);
			}
			return false;
		}

		/// <summary>
		/// Keeps the active region if the element still has it. Otherwise it picks the first
		/// available of standard left, 1x1 L1 left, 2x1 left and free left. If none is available,
		/// the active id stays unchanged. An element must be set.
		/// </summary>
		public void CheckAndSetActiveRegionId()
		{
			if (IsRegionAvailable(knittingElement.MetaDataInternal.ActiveRegionId))
			{
				return;
			}
			if (IsRegionAvailable(KnittingElementRegions.RegionIdStandardLeft))
			{
				knittingElement.MetaDataInternal.ActiveRegionId = KnittingElementRegions.RegionIdStandardLeft;
			}
			else if (IsRegionAvailable(KnittingElementRegions.RegionId1x1L1Left))
			{
				knittingElement.MetaDataInternal.ActiveRegionId = KnittingElementRegions.RegionId1x1L1Left;
			}
			else if (IsRegionAvailable(KnittingElementRegions.RegionId2x1Left))
			{
				knittingElement.MetaDataInternal.ActiveRegionId = KnittingElementRegions.RegionId2x1Left;
			}
			else if (IsRegionAvailable(KnittingElementRegions.RegionIdFreeLeft))
			{
				knittingElement.MetaDataInternal.ActiveRegionId = KnittingElementRegions.RegionIdFreeLeft;
			}
		}
	}
}
