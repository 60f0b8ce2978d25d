/*
 * Holds one knitting element's type, subtype, state, metadata, tables and id-to-key assignments,
 * and stores it as XML: Save writes a versioned node and Load reads it back, reporting problems to
 * FileReport. SaveFile writes that XML and a contents meta block into a per-instance temp working
 * directory and zips the .xml files there into the target through a .tmp file. LoadFile unpacks an
 * archive into the same directory and loads from it. The modified state is taken from the
 * presenter when one is set and is otherwise kept locally. Clones are made by a Save/Load round
 * trip, and the isLoading flag keeps setters from marking the element modified while fields are
 * filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Ionic.Zip;
using Ionic.Zlib;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;
using Key16 = Lanvemex.Components.Data.Key16;
using Lanvemex.Vision.Stores.PatternStore;
using KnittingElementStateData = Lanvemex.Vision.StateData;
using ModificationHistoryItem = Lanvemex.Vision.Data.PatternData.KnittingElement.KnittingElementModificationHistoryItem;
using A;

namespace Lanvemex.Vision
{
	using KnittingTechnology = Lanvemex.Components.Data.PatternData.KnittingTechnology;

	internal sealed partial class KnittingElementData : IKnittingElementData, IRegionizedKnittingElementData, IDataContract, IStateDataPresenter, IModifyEnqueue, IMetaDataPresenter, ITableDataPresenter, ILanvemexCloneable<IKnittingElementData>, ITopLevelDataPresenter, ICleanup, IStateDataPresenterInternal, IReferenceCounted, IKnittingElementDataContract
	{
		/// <summary>
		/// Separate modification info exposed through IKnittingElementData; Duplicate clears its
		/// IsModified.
		/// </summary>
		private readonly KnittingElementModificationInfo modificationInfo;
		/// <summary>
		/// Local dirty flag, used when the presenter is null or is none of a pattern, shape or
		/// pattern element (see IsModified).
		/// </summary>
		private bool isModified;
		private KnittingElementSubTypes subType;
		private KnittingElementTypes type;
		private KnittingElementMetaData metaData;
		private IKnittingElementsDataPresenter presenter;
		/// <summary>
		/// Null until Create runs or Load reads an n0 node; Format, Cleanup, CreateShadow and
		/// CreateMetaBlock expect it to be set.
		/// </summary>
		private KnittingElementStateData stateData;
		/// <summary>
		/// Created in the constructor with this element as owner; a shadow shares its source's
		/// instance rather than a copy.
		/// </summary>
		private TableData tables;
		/// <summary>
		/// Set only by CreateShadow; a shadow reads its tables through the presenter and SaveFile
		/// refuses it.
		/// </summary>
		private bool isShadow;
		/// <summary>
		/// True while Load runs or a clone is being filled, so the type setters and
		/// OnMetaDataChanged skip SetModified.
		/// </summary>
		private bool isLoading;
		private string workingDirectory;
		/// <summary>
		/// Maps a Guid to a Key16; written as one s0 element per entry by Save and restored by
		/// Load. Changing it does not mark the element modified.
		/// </summary>
		private readonly Dictionary<Guid, Key16> knittingElementAssignments = new Dictionary<Guid, Key16>();
		/// <summary>
		/// Backing store for the Changed event; OnChanged fires it with this element and a
		/// property-changed event.
		/// </summary>
		private readonly WeakEvent changed = new WeakEvent();

		public KnittingElementData()
		{
			this.tables = new TableData(this);
			this.metaData = new KnittingElementMetaData();
			// Any change to the metadata marks the element modified unless it is loading.
			this.metaData.Changed += this.OnMetaDataChanged;
			this.modificationInfo = new KnittingElementModificationInfo();
		}

		public event EventHandler<KnittingElementDataChangedEvent> Changed
		{
			add
			{
				this.changed.Add(value);
			}
			remove
			{
				this.changed.Remove(value);
			}
		}

		/// <summary>
		/// Adds the id or overwrites its existing key.
		/// </summary>
		public void SetKnittingElementAssignment(Guid id, Key16 key)
		{
			this.knittingElementAssignments[id] = key;
		}

		/// <summary>
		/// An id without an assignment yields Key16.Empty rather than an exception.
		/// </summary>
		public Key16 GetKnittingElementAssignment(Guid id)
		{
			Key16 result;
			if (!this.knittingElementAssignments.TryGetValue(id, out result))
			{
				return Key16.Empty;
			}
			return result;
		}

		/// <summary>
		/// Reverse lookup by linear search comparing the Key values; if several ids share a key,
		/// the first in dictionary order wins, and with no match the default pair gives Guid.Empty.
		/// </summary>
		public Guid GetKnittingElementAssignment(Key16 key)
		{
			var valueOrDefault = this.knittingElementAssignments.FirstOrDefault((KeyValuePair<Guid, Key16> keyValuePair) => keyValuePair.Value.Key == key.Key);
			return valueOrDefault.Key;
		}

		/// <summary>
		/// Removing an id that has no assignment does nothing.
		/// </summary>
		public void RemoveKnittingElementAssignment(Guid id)
		{
			if (this.knittingElementAssignments.ContainsKey(id))
			{
				this.knittingElementAssignments.Remove(id);
			}
		}

		/// <summary>
		/// Read from the metadata, so Create, ChangeIdentity and Load change it.
		/// </summary>
		public Guid Id
		{
			get
			{
				return this.metaData.Id;
			}
		}

		/// <summary>
		/// The element's key in the shape that holds it (ShapeData's host key; 0 while it has none):
		/// kept as set.
		/// </summary>
		public FKey16 Index { get; set; }

		/// <summary>
		/// The generation of the element (the knitting element host copies it to the element's region
		/// copies and updates no thumbnail of the first two): kept as set.
		/// </summary>
		public Generation Generation { get; set; }

		/// <summary>
		/// Masks the type with three flags and requires Channel alone; for example Channel|Border
		/// masks to Channel|Border, which is not Channel, so the result is false.
		/// </summary>
		public bool IsFormModule
		{
			get
			{
				return (this.type & (KnittingElementTypes.Channel | KnittingElementTypes.TechnicalGrid | KnittingElementTypes.Border)) == KnittingElementTypes.Channel;
			}
		}

		/// <summary>
		/// An element is localized once a presenter owns it.
		/// </summary>
		public bool IsLocalized
		{
			get
			{
				return this.presenter != null;
			}
		}

		/// <summary>
		/// The owning pattern, shape or pattern element answers for the element; the local flag is
		/// used only when the presenter is none of these.
		/// </summary>
		public bool IsModified
		{
			get
			{
				IPatternData patternData = this.presenter as IPatternData;
				if (patternData != null)
				{
					return patternData.IsModified;
				}
				IShapeData shapeData = this.presenter as IShapeData;
				if (shapeData != null)
				{
					return shapeData.IsModified;
				}
				IPatternElementData patternElementData = this.presenter as IPatternElementData;
				if (patternElementData != null)
				{
					return patternElementData.IsModified;
				}
				return this.isModified;
			}
		}

		/// <summary>
		/// Only an unowned element clears its flag and may publish an InfoModifiedMessage carrying
		/// false; with a presenter set this does nothing.
		/// </summary>
		public void ResetModify()
		{
			if (this.presenter == null)
			{
				this.isModified = false;
				if (CDN.J())
				{
					EventAggregator.Publish<InfoModifiedMessage<IKnittingElementData>>(new InfoModifiedMessage<IKnittingElementData>(this, false), false, "MN00058");
				}
			}
		}

		/// <summary>
		/// An owned element forwards the mark to its presenter; an unowned one sets the flag and
		/// may publish a message carrying true only on the change from false to true, so repeated
		/// calls publish nothing more.
		/// </summary>
		public void SetModified()
		{
			if (this.presenter != null)
			{
				this.presenter.SetModified();
				return;
			}
			if (!this.isModified)
			{
				this.isModified = true;
				if (CDN.J())
				{
					EventAggregator.Publish<InfoModifiedMessage<IKnittingElementData>>(new InfoModifiedMessage<IKnittingElementData>(this, true), false, "MN00059");
				}
			}
		}

		public IFloatingFormInfoCenter FormInfoCenter { get; set; }

		public bool IsShadow
		{
			get
			{
				return this.isShadow;
			}
			private set
			{
				this.isShadow = value;
			}
		}

		/// <summary>
		/// Setting the same value does nothing. A change marks the element modified only when it is
		/// neither localized nor loading, but Changed fires in every case, even during load, and
		/// reports the KnittingElementType kind just as the type setter does.
		/// </summary>
		public KnittingElementSubTypes KnittingElementSubType
		{
			get
			{
				return this.subType;
			}
			set
			{
				if (this.KnittingElementSubType != value)
				{
					this.subType = value;
					if (!this.IsLocalized && !this.isLoading)
					{
						this.SetModified();
					}
					this.OnChanged(KnittingElementDataChangedEvent.KnittingElementPropertyKind.KnittingElementType);
				}
			}
		}

		/// <summary>
		/// Equal values are ignored; a change marks the element modified only when unowned and not
		/// loading, and Changed fires either way.
		/// </summary>
		public KnittingElementTypes KnittingElementType
		{
			get
			{
				return this.type;
			}
			set
			{
				if (this.KnittingElementType != value)
				{
					this.type = value;
					if (!this.IsLocalized && !this.isLoading)
					{
						this.SetModified();
					}
					this.OnChanged(KnittingElementDataChangedEvent.KnittingElementPropertyKind.KnittingElementType);
				}
			}
		}

		/// <summary>
		/// A plain setter, yet it switches IsLocalized, IsModified, SetModified, ResetModify,
		/// Cleanup and SaveFile between their owned and unowned behaviour.
		/// </summary>
		public IKnittingElementsDataPresenter Presenter
		{
			get
			{
				return this.presenter;
			}
			set
			{
				this.presenter = value;
			}
		}

		public ITableData Tables
		{
			get
			{
				return this.tables;
			}
		}

		/// <summary>
		/// A shadow uses its presenter's tables, so the presenter must implement
		/// ITableDataPresenter or the cast throws InvalidCastException.
		/// </summary>
		public ITableData ActiveTables
		{
			get
			{
				if (!this.IsShadow)
				{
					return this.tables;
				}
				return ((ITableDataPresenter)this.Presenter).Tables;
			}
		}

		/// <summary>
		/// Each table accessor below looks its kind up in ActiveTables, so on a shadow it returns
		/// the presenter's table.
		/// </summary>
		public ITableRefCarriageSpeed TableCarriageSpeed
		{
			get
			{
				return this.ActiveTables.TableOfRef<ITableRefCarriageSpeed>(TableKind.CarriageSpeed);
			}
		}

		public ITableRefCycle TableCycle
		{
			get
			{
				return this.ActiveTables.TableOfRef<ITableRefCycle>(TableKind.Cycle);
			}
		}

		public ITableRefRackingCorrection TableRackingCorrection
		{
			get
			{
				return this.ActiveTables.TableOfRef<ITableRefRackingCorrection>(TableKind.RackingCorrection);
			}
		}

		public ITableRefReclaiming TableReclaiming
		{
			get
			{
				return this.ActiveTables.TableOfRef<ITableRefReclaiming>(TableKind.Reclaiming);
			}
		}

		public ITableRefStitchLength TableStitchLength
		{
			get
			{
				return this.ActiveTables.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength);
			}
		}

		public ITableRefStitchLengthSecond TableStitchLengthSecond
		{
			get
			{
				return this.ActiveTables.TableOfRef<ITableRefStitchLengthSecond>(TableKind.StitchLengthSecond);
			}
		}

		public ITableRefTakeDownAuxiliary TableTakeDownAuxiliary
		{
			get
			{
				return this.ActiveTables.TableOfRef<ITableRefTakeDownAuxiliary>(TableKind.TakeDownAuxiliary);
			}
		}

		public ITableRefTakeDownMain TableTakeDownMain
		{
			get
			{
				return this.ActiveTables.TableOfRef<ITableRefTakeDownMain>(TableKind.TakeDownMain);
			}
		}

		public ITableRefYpi TableYpi
		{
			get
			{
				return this.ActiveTables.TableOfRef<ITableRefYpi>(TableKind.Ypi);
			}
		}

		public ITableRefSintralPrint TableSintralPrint
		{
			get
			{
				return this.ActiveTables.TableOfRef<ITableRefSintralPrint>(TableKind.SintralPrint);
			}
		}

		public ITableRefRowSintralFunctionCall TableRowSintralFunctionCall
		{
			get
			{
				return this.ActiveTables.TableOfRef<ITableRefRowSintralFunctionCall>(TableKind.RowSintralFunctionCall);
			}
		}

		/// <summary>
		/// The explicit MetaData and StateData implementations all return the same instances as the
		/// internal accessors.
		/// </summary>
		IMetaData IMetaDataPresenter.MetaData
		{
			get
			{
				return this.metaData;
			}
		}

		IKnittingElementMetaData IRegionizedKnittingElementData.MetaData
		{
			get
			{
				return this.metaData;
			}
		}

		IKnittingElementModificationInfo IKnittingElementData.ModificationInfo
		{
			get
			{
				return this.modificationInfo;
			}
		}

		/// <summary>What the element stands for (kept as set; an element of its own by default).</summary>
		public KnittingElementKind Kind { get; set; }

		/// <summary>The technology model the element is built on: the standard one, the only model.</summary>
		public KnittingTechnologyModel TechnologyModel => KnittingTechnologyModel.Standard;

		/// <summary>Only a pattern's or a motif's element carries visual row numbers, as its state numbers them.</summary>
		public bool NeedsVisualRowNumbers() => this.Kind == KnittingElementKind.Pattern || this.Kind == KnittingElementKind.Motif;

		IStateDataBase IStateDataPresenter.StateData
		{
			get
			{
				return this.stateData;
			}
		}

		IKnittingElementStateData IRegionizedKnittingElementData.StateData
		{
			get
			{
				return this.stateData;
			}
		}

		internal KnittingElementMetaData MetaDataInternal
		{
			get
			{
				return this.metaData;
			}
		}

		internal KnittingElementModificationInfo ModificationInfoInternal
		{
			get
			{
				return this.modificationInfo;
			}
		}

		internal KnittingElementStateData StateDataInternal
		{
			get
			{
				return this.stateData;
			}
		}

		/// <summary>
		/// Only an unowned element deletes its working directory, recursively; reading
		/// WorkingDirectory here can create a fresh path, which does not exist yet and so is left
		/// alone. The state cleanup runs in every case and needs stateData to be set.
		/// </summary>
		public void Cleanup()
		{
			if (this.Presenter == null)
			{
				if (Directory.Exists(this.WorkingDirectory))
				{
					Directory.Delete(this.WorkingDirectory, true);
				}
			}
			this.StateDataInternal.Cleanup();
		}

		/// <summary>
		/// Whether the element is a temporary one, not kept in the knitting element database: kept as set.
		/// </summary>
		public bool IsTemporary { get; set; }

		/// <summary>
		/// The element's parameters: its id, its width (needles) and the region it is placed in.
		/// </summary>
		public IKnittingElementParameter Parameter => this.parameter ??= new KnittingElementParameter(this);

		/// <summary>
		/// Created on first use of Parameter and kept afterwards.
		/// </summary>
		private KnittingElementParameter parameter;

		/// <summary>
		/// The table set the element's grading tables are taken from (null: its own): kept as set.
		/// </summary>
		public ITableData TableSrc { get; set; }

		/// <summary>
		/// The element is its own save rule.
		/// </summary>
		public IKnittingElementDataContract DataContractOrThrow => this;

		/// <summary>
		/// An element saved inside a pattern file writes none of its own table entries.
		/// </summary>
		bool IKnittingElementDataContract.HasPatternFileSaveType()
		{
			// True only when the presenter is a pattern.
			return this.presenter is IPatternData;
		}

		/// <summary>
		/// The tiling mode of the element's design: kept as set.
		/// </summary>
		public DldTilingMode DldTilingMode { get; set; }

		/// <summary>
		/// A live view: Id and Width are read from the data on every call, so they follow later
		/// Create or Load calls; Width is 0 while there is no state.
		/// </summary>
		private sealed class KnittingElementParameter : IKnittingElementParameter
		{
			private readonly KnittingElementData data;

			public KnittingElementParameter(KnittingElementData data)
			{
				this.data = data;
			}

			public Guid Id => this.data.Id;

			public int Width => this.data.StateDataInternal?.NrOfNeedles ?? 0;

			public Guid Region { get; set; }
		}

		/// <summary>
		/// The host holding the element lets it go: the element cleans up.
		/// </summary>
		void IReferenceCounted.RemoveReference()
		{
			// Releasing the last reference runs the same cleanup as Cleanup.
			Cleanup();
		}

		/// <summary>
		/// Copies by saving to an XML node with the latest schema and loading that node into a new
		/// instance. Save resets the modified state and appends a SavedManually history item when
		/// modified, so an unowned element's flag is captured first and restored afterwards. The
		/// clone loads with isLoading set so its setters don't mark it modified; templates are
		/// loaded only for a non-shadow source, and the clone ends without a presenter.
		/// </summary>
		public IKnittingElementData LanvemexClone()
		{
			StorageSchema schema = new StorageSchema();
			schema.LoadLatestSchema();
			XElement root = new XElement("KnittingElementRoot");
			bool wasModified = this.presenter == null && this.isModified;
			this.Save(schema, root);
			if (wasModified)
			{
				this.SetModified();
			}
			KnittingElementData clone = new KnittingElementData { isLoading = true };
			clone.Load(root);
			if (!this.IsShadow)
			{
				Lanvemex.DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadTemplates(clone);
			}
			clone.isLoading = false;
			clone.Presenter = null;
			StorageSchema.Reset(false);
			return clone;
		}

		/// <summary>
		/// A clone with a new id that keeps its colour, its modification info cleared, and a
		/// history that holds only one CreatedByDuplicate item.
		/// </summary>
		public IKnittingElementData Duplicate()
		{
			KnittingElementData duplicate = (KnittingElementData)this.LanvemexClone();
			duplicate.ChangeIdentity(false);
			duplicate.ModificationInfoInternal.IsModified = false;
			duplicate.metaData.ClearModificationHistory();
			duplicate.metaData.AddModification(new ModificationHistoryItem
			{
				Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
				Timestamp = DateTime.Now,
				Modification = HistoryClassification.CreatedByDuplicate,
				Processor = "Vision"
			});
			return duplicate;
		}

		/// <summary>
		/// Uses a new random id, then marks the element modified.
		/// </summary>
		public void Create(int nrOfNeedles, int nrOfRows, KnittingElementTypes type, KnittingTechnology technology)
		{
			this.Create(Guid.NewGuid(), nrOfNeedles, nrOfRows, type, technology);
			this.SetModified();
		}

		/// <summary>
		/// Builds fresh state of the given size owned by this element. For Sintral the first region
		/// gets the 1x1L1Left id, which CreateMetaBlock later reads back to report Sintral as the
		/// technology. A Created history item is added, the variant is reset to 0, and the element
		/// is marked modified.
		/// </summary>
		public void Create(Guid id, int nrOfNeedles, int nrOfRows, KnittingElementTypes type, KnittingTechnology technology)
		{
			this.MetaDataInternal.Id = id;
			this.type = type;
			this.stateData = new KnittingElementStateData();
			this.stateData.CreateStateData(nrOfNeedles, nrOfRows);
			this.stateData.Presenter = this;
			if (technology == KnittingTechnology.Sintral)
			{
				this.stateData.Regions.First<IKnittingElementRegionData>().Id = KnittingElementRegions.RegionId1x1L1Left;
			}
			this.metaData.AddModification(new ModificationHistoryItem
			{
				Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
				Timestamp = DateTime.Now,
				Modification = HistoryClassification.Created,
				Processor = "Vision"
			});
			this.metaData.Variant = 0;
			this.SetModified();
		}

		/// <summary>
		/// Keeps the display name as the name, flags the id as changed, clears the parent binding,
		/// assigns a new id with variant 0 and, by default, a colour derived from the new id.
		/// </summary>
		public void ChangeIdentity(bool changeColor = true)
		{
			this.metaData.Name = this.metaData.DisplayName;
			this.metaData.IDChanged = true;
			this.metaData.IsParentChanged = false;
			this.metaData.Id = Guid.NewGuid();
			this.metaData.Variant = 0;
			if (changeColor)
			{
				this.metaData.Color = this.metaData.Id.ToColor();
			}
		}

		/// <summary>
		/// The format as the knitting element store records it: the state's regions (their knitting codes are held
		/// nowhere in the state), its width, and its numbers of design and technical rows.
		/// </summary>
		public IKnittingElementFormat Format
		{
			get
			{
				return new KnittingElementFormat(this);
			}
		}

		/// <summary>
		/// The data keeps no last id of its own: nothing to invalidate.
		/// </summary>
		public void InvalidateLastID()
		{
		}

		/// <summary>
		/// Reads through to the element's state at each call; Width uses StateDataInternal, while
		/// the row heights read the field directly.
		/// </summary>
		private sealed class KnittingElementFormat : IKnittingElementFormat
		{
			private readonly KnittingElementData data;

			public KnittingElementFormat(KnittingElementData data)
			{
				this.data = data;
			}

			public IEnumerable<IKnittingElementFormatRegion> Regions
			{
				get
				{
					// Builds a new list of region ids on each call, so later changes to the
					// state's regions don't affect a list already returned.
					return this.data.stateData.Regions.Select(region => (IKnittingElementFormatRegion)new FormatRegion(region.Id)).ToList();
				}
			}

			public int Width => this.data.StateDataInternal.NrOfNeedles;

			public int VisualRowHeight => this.data.stateData.NrOfDesignRows;

			public int TechnicRowHeight => this.data.stateData.NrOfTechnicalRows;
		}

		private sealed class FormatRegion : IKnittingElementFormatRegion
		{
			public FormatRegion(Guid id)
			{
				Id = id;
			}

			public Guid Id { get; }

			/// <summary>
			/// Always the default code.
			/// </summary>
			public KnittingElementCode KnittingElementCode => default(KnittingElementCode);
		}

		/// <summary>
		/// Renders a 256 by 256 colour thumbnail, encodes it as an interlaced PNG and stores the
		/// bytes on the metadata; without state it does nothing.
		/// </summary>
		public void UpdateThumbnail()
		{
			if (this.stateData != null)
			{
				BitmapSource rhs = this.stateData.CreateColorThumbnail(new Dimension<int>(256, 256));
				PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
				pngBitmapEncoder.Interlace = PngInterlaceOption.On;
				PngBitmapEncoder pngBitmapEncoder2 = pngBitmapEncoder;
				pngBitmapEncoder2.Frames.Add(BitmapFrame.Create(rhs));
				using (MemoryStream memoryStream = new MemoryStream())
				{
					pngBitmapEncoder2.Save(memoryStream);
					this.MetaDataInternal.Thumbnail = memoryStream.ToArray();
				}
			}
		}

		/// <summary>
		/// Any state change marks the metadata modified, whatever the message holds.
		/// </summary>
		public void OnStateDataChanged(StateDataChangedMessage message)
		{
			this.metaData.IsModified = true;
		}

		/// <summary>
		/// A fixed list of kinds that may be created; any other kind returns false, including
		/// StitchLength, StitchLengthSecond and TakeDownAuxiliary, which still have accessors
		/// above.
		/// </summary>
		public bool CanCreateTable(TableKind kind)
		{
			switch (kind)
			{
			case TableKind.Cycle:
			case TableKind.RackingCorrection:
			case TableKind.Reclaiming:
			case TableKind.FadingOut:
			case TableKind.Ypi:
			case TableKind.ColorMatrix:
			case TableKind.TakeDownMain:
			case TableKind.Ypicular:
			case TableKind.Folding:
			case TableKind.FaultyDotFlag:
			case TableKind.PhonyNeedleCounters:
			case TableKind.VarioCam:
			case TableKind.ERCDistribution:
			case TableKind.CarriageSpeed:
			case TableKind.Int16CarriageSpeedSintralSetting:
			case TableKind.CarByteStyleColor:
			case TableKind.BacksideFeeders:
			case TableKind.BendableCarriageSpeed:
			case TableKind.SignedInt16CarriageSpeedSintralSetting:
			case TableKind.HStitchCarriageSpeed:
			case TableKind.VarioCamSpeed:
			case TableKind.VarioCamTempo:
			case TableKind.VarioCamPrecision:
			case TableKind.DenierCalculation:
			case TableKind.SintralPrint:
			case TableKind.RowSintralFunctionCall:
				return true;
			}
			return false;
		}

		/// <summary>
		/// The shadow gets cloned metadata but shares the tables and presenter with this element
		/// and copies its type, subtype and local flag. Its state is a copy for the given region
		/// state, owned by the shadow. A permanent shadow also has its parent binding marked
		/// changed.
		/// </summary>
		internal IKnittingElementData CreateShadow(IRegionDataBase state, bool isPermanent)
		{
			KnittingElementData data = new KnittingElementData();
			data.metaData = (KnittingElementMetaData)this.metaData.LanvemexClone();
			data.tables = this.tables;
			data.type = this.type;
			data.subType = this.subType;
			data.isModified = this.isModified;
			data.presenter = this.presenter;
			data.IsShadow = true;
			KnittingElementData shadow = data;
			shadow.stateData = this.stateData.Copy(state, shadow);
			if (isPermanent)
			{
				shadow.DirtyParentBinding();
			}
			return shadow;
		}

		/// <summary>
		/// Marks the binding to the parent as changed (the metadata's IsParentChanged), as a
		/// permanent shadow is bound to its region; ChangeIdentity clears it.
		/// </summary>
		private void DirtyParentBinding()
		{
			this.metaData.IsParentChanged = true;
		}

		private void OnChanged(KnittingElementDataChangedEvent.KnittingElementPropertyKind kind)
		{
			// The handlers receive the element as sender and a property-changed event for the
			// given kind.
			WeakEvent weakEvent = this.changed;
			object[] array = new object[2];
			array[0] = this;
			array[1] = new KnittingElementDataChangedEvent(this, KnittingElementDataChangedEvent.ChangeKind.PropertyChanged, kind);
			weakEvent.FireEvent(array);
		}

		/// <summary>
		/// Built once per instance from the temp path, the word KnittingElement, a new Guid and a
		/// backslash, then cached; nothing creates the directory here.
		/// </summary>
		public string WorkingDirectory
		{
			get
			{
				if (string.IsNullOrEmpty(this.workingDirectory))
				{
					this.workingDirectory = string.Concat(new object[]
					{
						Path.GetTempPath(),
						"KnittingElement",
						Guid.NewGuid(),
						"\\"
					});
				}
				return this.workingDirectory;
			}
		}

		/// <summary>
		/// An unowned element first deletes the top-level .xml files already in the directory, for
		/// example a contents.xml from an earlier save, so that only fresh files get zipped. The
		/// directory must exist, or Directory.GetFiles throws.
		/// </summary>
		public void SaveTemporary(IStorageSchema schema, string workingDirectory)
		{
			if (this.Presenter == null)
			{
				Directory.GetFiles(workingDirectory, "*").Where(file => Path.GetFileName(file).EndsWith(".xml")).ForEach(new Action<string>(File.Delete));
			}
			XDocument xdocument = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), Array.Empty<object>());
			xdocument.WriteHeader();
			xdocument.Add(this.Save(schema, new XElement("KnittingElementRoot")));
			// Only the file name part of TemporaryFileName is used, so the file lands directly in
			// the working directory. The zip below collects only top-level .xml files.
			xdocument.Save(workingDirectory + Path.GetFileName(this.TemporaryFileName));
		}

		/// <summary>
		/// Loads the root element of the given XML file.
		/// </summary>
		public bool LoadTemporaryFile(string fileName)
		{
			return this.Load(XDocument.Load(fileName).Root);
		}

		/// <summary>
		/// An empty directory counts as success; otherwise only the first file that
		/// Directory.GetFiles returns is loaded.
		/// </summary>
		public bool LoadTemporary(string workingDirectory)
		{
			string[] array = Directory.GetFiles(workingDirectory, "*");
			return array.Length == 0 || this.LoadTemporaryFile(array[0]);
		}

		/// <summary>
		/// Only an unowned, non-shadow element can be saved to a file; both other cases throw
		/// NotSupportedException.
		/// </summary>
		public bool SaveFile(string fileName)
		{
			if (this.Presenter != null)
			{
				throw new NotSupportedException("6090");
			}
			if (this.IsShadow)
			{
				throw new NotSupportedException("6092");
			}
			if (!Directory.Exists(this.WorkingDirectory))
			{
				Directory.CreateDirectory(this.WorkingDirectory);
			}
			// The schema comes from dependency injection and is set to its latest version before
			// anything is written.
			IStorageSchema instance = Lanvemex.DependencyInjectionFactory.GetInstance<IStorageSchema>();
			instance.LoadLatestSchema();
			// A fixed thumbnail is kept; otherwise a fresh 256 by 256 PNG replaces it before the
			// XML is written, so the saved metadata holds it.
			if (!this.metaData.IsThumbnailFixed)
			{
				BitmapSource bitmapSource = this.StateDataInternal.CreateColorThumbnail(new Dimension<int>(256, 256));
				PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
				pngBitmapEncoder.Interlace = PngInterlaceOption.On;
				PngBitmapEncoder pngBitmapEncoder2 = pngBitmapEncoder;
				pngBitmapEncoder2.Frames.Add(BitmapFrame.Create(bitmapSource));
				using (MemoryStream memoryStream = new MemoryStream())
				{
					pngBitmapEncoder2.Save(memoryStream);
					this.MetaDataInternal.Thumbnail = memoryStream.ToArray();
				}
			}
			// The element XML and contents.xml are written side by side in the working directory,
			// and both end up in the archive.
			this.SaveTemporary(instance, this.WorkingDirectory);
			this.CreateMetaBlock().Save(this.WorkingDirectory + "contents.xml");
			// A leftover .tmp from an earlier run is removed before the archive is built under
			// that name.
			if (File.Exists(fileName + ".tmp"))
			{
				File.Delete(fileName + ".tmp");
			}
			using (ZipFile zipFile = new ZipFile())
			{
				// Every top-level .xml file is added at the archive root (empty directory path),
				// each stamped with the current time.
				string[] files = Directory.GetFiles(this.WorkingDirectory).Where(file => Path.GetFileName(file).EndsWith(".xml")).ToArray<string>();
				foreach (string fileName2 in files)
				{
					zipFile.AddFile(fileName2, "").LastModified = DateTime.Now;
				}
				// Entries are stored without compression.
				zipFile.CompressionLevel = CompressionLevel.None;
				zipFile.Save(fileName + ".tmp");
			}
			// The archive is written fully to the .tmp file first and only then copied over the
			// target, so the target is replaced in one copy.
			File.Copy(fileName + ".tmp", fileName, true);
			if (File.Exists(fileName + ".tmp"))
			{
				File.Delete(fileName + ".tmp");
			}
			// The element counts as unmodified once the file is written.
			this.ResetModify();
			return true;
		}

		/// <summary>
		/// Saves to a fixed file name in the temp folder and returns that path; exceptions from
		/// SaveFile, such as for an owned element, pass through to the caller.
		/// </summary>
		public string SaveTopLevelDataOnFailure()
		{
			string text = string.Concat(Path.GetTempPath(), "backup_Lanvemex_", ".ke");
			this.SaveFile(text);
			return text;
		}

		/// <summary>
		/// A missing file returns false and leaves the element untouched.
		/// </summary>
		public bool LoadFile(string filename)
		{
			if (File.Exists(filename))
			{
				Directory.CreateDirectory(this.WorkingDirectory);
				string baseDirectory = Path.GetFullPath(this.WorkingDirectory);
				// The trailing separator stops a sibling directory whose name merely starts with
				// the same text from passing the prefix test below.
				if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					baseDirectory += Path.DirectorySeparatorChar;
				}
				using (ZipFile zipFile = ZipFile.Read(filename))
				{
					foreach (ZipEntry entry in zipFile)
					{
						// Entries whose full target path falls outside the working directory are
						// skipped; for example an entry named ..\a.xml resolves to the parent
						// directory, fails the prefix test and is not extracted.
						string targetPath = Path.GetFullPath(Path.Combine(baseDirectory, entry.FileName));
						if (!targetPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
						{
							continue;
						}
						entry.Extract(this.WorkingDirectory, ExtractExistingFileAction.OverwriteSilently);
					}
				}
				bool result = this.LoadTemporary(this.WorkingDirectory);
				// The name becomes the file name with its extension, and ResetModify runs
				// afterwards so that these metadata changes, made after loading ended, don't leave
				// the element modified.
				this.metaData.Name = Path.GetFileName(filename);
				this.metaData.FilePath = filename;
				this.ResetModify();
				return result;
			}
			return false;
		}

		/// <summary>
		/// The schema's version for this component decides the format: 0 writes nothing and returns
		/// null without resetting the modified state, 3 writes the node, and any other version
		/// throws InvalidOperationException.
		/// </summary>
		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int num = schema.GetVersion(StorageComponent.KnittingElementData);
			if (num == 0)
			{
				return null;
			}
			// The history item is added before the metadata is written, so the saved history
			// includes this save.
			if (this.IsModified)
			{
				this.metaData.AddModification(new ModificationHistoryItem
				{
					Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
					Timestamp = DateTime.Now,
					Modification = HistoryClassification.SavedManually,
					Processor = "Vision"
				});
			}
			targetNode.SetAttribute(XmlNames.v, num);
			targetNode.SetAttribute(XmlNames.schema, schema.SchemaVersion);
			targetNode.SetAttribute(XmlNames.mssv, schema.MinimalSupportedSoftwareVersion);
			if (num == 3)
			{
				// Type and subtype go into k2 and k5, the state into n0, the metadata into n1, and
				// the tables, when written, into n3.
				targetNode.SetAttribute(XmlNames.k2, this.type);
				targetNode.SetAttribute(XmlNames.k5, this.subType);
				targetNode.Add(this.stateData.Save(schema, new XElement(XmlNames.n0.ToString())));
				targetNode.Add(this.metaData.Save(schema, new XElement(XmlNames.n1.ToString())));
				// The tables node is omitted when it holds no table, as a table set without a table
				// doesn't load. Load then keeps the tables created in the constructor.
				if (this.Tables.Tables.Length != 0 || this.Tables.TablesRef.Length != 0)
				{
					// The tables node is added only when saving it produced child elements.
					XElement xelement = this.tables.Save(schema, new XElement(XmlNames.n3.ToString()));
					if (xelement.HasElements)
					{
						targetNode.Add(xelement);
					}
				}
				// One s0 element per assignment, holding the id in s1 and the key in s2.
				foreach (KeyValuePair<Guid, Key16> keyValuePair in this.knittingElementAssignments)
				{
					XElement xelement2 = new XElement(XmlNames.s0.ToString());
					xelement2.SetAttribute(XmlNames.s1, keyValuePair.Key);
					xelement2.SetAttribute(XmlNames.s2, keyValuePair.Value.Key);
					targetNode.Add(xelement2);
				}
			}
			else
			{
				throw new InvalidOperationException(string.Concat(this.GetType().Name, ": invalid serialisation version specified: ", num));
			}
			// Saving resets the modified state, which is why LanvemexClone and WriteString restore
			// it afterwards.
			this.ResetModify();
			return targetNode;
		}

		public bool Load(XElement node)
		{
			// The v attribute is required and is compared as text with "3" before being read as a
			// number.
			if (node.Attribute(XmlNames.v.ToString()) == null || string.Compare(node.Attribute(XmlNames.v.ToString()).Value, "3") < 0)
			{
				FileReport.AddError(node.Name.LocalName, XmlNames.v, ErrorType.Muss, false);
				return false;
			}
			if (node.Attribute(XmlNames.schema.ToString()) != null)
			{
				string value = node.Attribute(XmlNames.schema.ToString()).Value;
				// A schema attribute, when present, must be compatible, or loading stops with an
				// error; a node without one passes.
				if (!StorageSchema.IsSchemaCompatible(value))
				{
					FileReport.AddError(node.Name.LocalName, XmlNames.schema.ToString(), ErrorType.InvalidSchemaNamespace, value, false);
					return false;
				}
			}
			// From here on, every exit resets isLoading, so later setter calls mark the element
			// modified again.
			this.isLoading = true;
			int? version = (int?)node.Attribute(XmlNames.v.ToString());
			if (!version.HasValue)
			{
				this.isLoading = false;
				return false;
			}
			// Any version other than 3 is reported, and Load returns true without reading
			// anything.
			if (version.Value != 3)
			{
				FileReport.AddError(node.Name.LocalName, XmlNames.v.ToString(), ErrorType.Muss, false);
				this.isLoading = false;
				return true;
			}
			foreach (XAttribute attribute in node.Attributes())
			{
				XmlNames attributeName;
				if (!Enum.TryParse<XmlNames>(attribute.Name.LocalName, out attributeName))
				{
					FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnexpectedAttribute);
					continue;
				}
				switch (attributeName)
				{
				// k1, schema, mssv and v are accepted and ignored here.
				case XmlNames.k1:
				case XmlNames.schema:
				case XmlNames.mssv:
				case XmlNames.v:
					break;
				case XmlNames.k2:
					// Enum.TryParse writes the enum's zero value on failure, so an unreadable k2
					// leaves the type at zero as well as being reported.
					if (!Enum.TryParse<KnittingElementTypes>(attribute.Value, out this.type))
					{
						FileReport.AddError(node.Name.LocalName, attributeName.ToString(), ErrorType.MussNotParsable, false);
					}
					break;
				// k3 holds a jacquard type that is converted to a subtype; if k5 is also present,
				// whichever attribute comes later in the node wins.
				case XmlNames.k3:
				{
					JacquardTypes jacquardTypes;
					if (!Enum.TryParse<JacquardTypes>(attribute.Value, out jacquardTypes))
					{
						FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Muss, false);
						break;
					}
					this.subType = jacquardTypes.ConvertToKnittingElementSubTypes();
					break;
				}
				case XmlNames.k5:
					if (!Enum.TryParse<KnittingElementSubTypes>(attribute.Value, out this.subType))
					{
						FileReport.AddError(node.Name.LocalName, attributeName.ToString(), ErrorType.MussNotParsable, false);
					}
					break;
				default:
					FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnexpectedAttribute);
					break;
				}
			}
			foreach (XElement el in node.Elements())
			{
				XmlNames elementName;
				if (!Enum.TryParse<XmlNames>(el.Name.LocalName, out elementName))
				{
					FileReport.AddWarning(node.Name.LocalName, el.Name.LocalName, WarningType.UnexpectedElement);
					continue;
				}
				switch (elementName)
				{
				case XmlNames.n0:
				{
					// Each n0 replaces the state with a new instance owned by this element; a
					// failed state, metadata or tables load returns false and keeps whatever was
					// read up to then.
					KnittingElementStateData loadedStateData = new KnittingElementStateData();
					loadedStateData.Presenter = this;
					this.stateData = loadedStateData;
					if (!this.stateData.Load(el))
					{
						this.isLoading = false;
						return false;
					}
					break;
				}
				case XmlNames.n1:
					// The metadata loads into the existing instance, so its Changed subscription
					// from the constructor stays in place.
					if (!this.metaData.Load(el))
					{
						this.isLoading = false;
						return false;
					}
					break;
				case XmlNames.n3:
					if (!this.tables.Load(el))
					{
						this.isLoading = false;
						return false;
					}
					// The tables are bound to this element after they load successfully.
					this.tables.Presenter = this;
					break;
				case XmlNames.s0:
				{
					XAttribute xattribute = el.Attribute(XmlNames.s1.ToString());
					XAttribute xattribute2 = el.Attribute(XmlNames.s2.ToString());
					// An s0 element lacking either attribute is only warned about; unparsable
					// values are reported as errors and skipped, and later entries for the same id
					// overwrite earlier ones.
					if (xattribute == null || xattribute2 == null)
					{
						FileReport.AddWarning(node.Name.LocalName, el.Name.LocalName, WarningType.UnexpectedElement);
						break;
					}
					Guid guid;
					if (!Guid.TryParse(xattribute.Value, out guid))
					{
						FileReport.AddError(node.Name.LocalName, XmlNames.s1.ToString(), ErrorType.MussNotParsable, false);
						break;
					}
					Key16 key;
					if (!Key16.TryParse(xattribute2.Value, out key))
					{
						FileReport.AddError(node.Name.LocalName, XmlNames.s2.ToString(), ErrorType.MussNotParsable, false);
						break;
					}
					this.knittingElementAssignments[guid] = key;
					break;
				}
				default:
					FileReport.AddWarning(node.Name.LocalName, elementName.ToString(), WarningType.UnexpectedElement);
					break;
				}
			}
			this.isLoading = false;
			return true;
		}

		/// <summary>
		/// Returns the whole element document as Base64 text; the unowned modified flag is captured
		/// and restored because Save resets it.
		/// </summary>
		public string WriteString()
		{
			StorageSchema schema = new StorageSchema();
			schema.LoadLatestSchema();
			bool wasModified = this.presenter == null && this.isModified;
			string result = Convert.ToBase64String(this.SaveToByteArray(schema));
			if (wasModified)
			{
				this.SetModified();
			}
			return result;
		}

		/// <summary>
		/// The element saved as a whole document (as its temporary file is written), as bytes.
		/// </summary>
		private byte[] SaveToByteArray(IStorageSchema schema)
		{
			// Builds the same document shape as SaveTemporary, with a declaration and a
			// KnittingElementRoot node.
			XDocument xdocument = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), this.Save(schema, new XElement("KnittingElementRoot")));
			using (MemoryStream memoryStream = new MemoryStream())
			{
				xdocument.Save(memoryStream);
				return memoryStream.ToArray();
			}
		}

		/// <summary>
		/// The reverse of WriteString; text that is not valid Base64 throws FormatException from
		/// Convert.FromBase64String.
		/// </summary>
		public bool ReadString(string keDataValue)
		{
			using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(keDataValue)))
			{
				return this.Load(XDocument.Load(memoryStream).Root);
			}
		}

		private string TemporaryFileName
		{
			get
			{
				// The id is written in Guid's default hyphenated form, giving
				// temp\KnittingElement_ followed by the id and .xml.
				return string.Concat("temp", "\\KnittingElement_", this.metaData.Id, ".xml");
			}
		}

		/// <summary>
		/// Builds the contents.xml meta block: type, size, id, technology, name, details of the
		/// last history item and a thumbnail. The technology is Sintral when the first region id is
		/// either 1x1L1 id and Bihler otherwise; an element made by Create with Sintral, for
		/// example, has its first region set to 1x1L1Left and reports Sintral. The state must be
		/// set, since the technology check reads it.
		/// </summary>
		private KnittingElementMetaBlock CreateMetaBlock()
		{
			KnittingElementMetaBlock knittingElementMetaBlock = new KnittingElementMetaBlock();
			knittingElementMetaBlock.Type = this.KnittingElementType;
			KnittingElementMetaBlock knittingElementMetaBlock2 = knittingElementMetaBlock;
			if (this.StateDataInternal != null)
			{
				knittingElementMetaBlock2.Width = this.StateDataInternal.NrOfNeedles;
				knittingElementMetaBlock2.Height = this.StateDataInternal.NrOfRows;
				knittingElementMetaBlock2.Width = this.stateData.NrOfNeedles;
			}
			if (this.metaData != null)
			{
				knittingElementMetaBlock2.LanvemexId = this.metaData.Id.ToString("D");
				KnittingElementMetaBlock knittingElementMetaBlock3 = knittingElementMetaBlock2;
				KnittingTechnology knittingTechnology;
				if (!(this.stateData.Regions.First<IKnittingElementRegionData>().Id == KnittingElementRegions.RegionId1x1L1Left) && !(this.stateData.Regions.First<IKnittingElementRegionData>().Id == KnittingElementRegions.RegionId1x1L1Right))
				{
					knittingTechnology = KnittingTechnology.Bihler;
				}
				else
				{
					knittingTechnology = KnittingTechnology.Sintral;
				}
				knittingElementMetaBlock3.Technology = knittingTechnology;
				knittingElementMetaBlock2.Name = this.metaData.Name;
				IKnittingElementModificationHistoryItem modificationHistoryItem = this.metaData.ModificationHistory.LastOrDefault<IKnittingElementModificationHistoryItem>();
				// An empty history leaves the last-version, last-processor and last-timestamp
				// fields unset.
				if (modificationHistoryItem != null)
				{
					knittingElementMetaBlock2.LastVersion = modificationHistoryItem.Version;
					knittingElementMetaBlock2.LastProcessor = modificationHistoryItem.Processor;
					knittingElementMetaBlock2.LastTimestamp = modificationHistoryItem.Timestamp;
				}
				// As in SaveFile, a thumbnail that is not fixed is rendered afresh; otherwise the
				// stored bytes are used.
				if (!this.metaData.IsThumbnailFixed)
				{
					BitmapSource rhs = this.stateData.CreateColorThumbnail(new Dimension<int>(256, 256));
					PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
					pngBitmapEncoder.Interlace = PngInterlaceOption.On;
					PngBitmapEncoder pngBitmapEncoder2 = pngBitmapEncoder;
					pngBitmapEncoder2.Frames.Add(BitmapFrame.Create(rhs));
					using (MemoryStream memoryStream = new MemoryStream())
					{
						pngBitmapEncoder2.Save(memoryStream);
						memoryStream.Seek(0L, SeekOrigin.Begin);
						knittingElementMetaBlock2.Thumbnail = memoryStream.ToArray();
					}
				}
				else
				{
					// MemoryStream.ToArray returns a new array, so the block does not share the
					// metadata's thumbnail buffer.
					using (MemoryStream memoryStream2 = new MemoryStream(this.metaData.Thumbnail))
					{
						knittingElementMetaBlock2.Thumbnail = memoryStream2.ToArray();
					}
				}
			}
			return knittingElementMetaBlock2;
		}

		/// <summary>
		/// Metadata edits mark the element modified except while it is loading.
		/// </summary>
		private void OnMetaDataChanged(object sender, MetaDataChangedEvent e)
		{
			if (!this.isLoading)
			{
				this.SetModified();
			}
		}

		/// <summary>
		/// Member names are the XML attribute and element names, matched case-sensitively by
		/// Enum.TryParse during Load; k1 is only accepted on load and k3 is only read, never
		/// written.
		/// </summary>
		private enum XmlNames
		{
			k1,
			k2,
			k3,
			k5,
			n0,
			n1,
			n3,
			s0,
			s1,
			s2,
			schema,
			mssv,
			v
		}
	}
}
