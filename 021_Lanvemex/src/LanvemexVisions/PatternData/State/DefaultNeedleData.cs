/*
 * Holds the global default and empty values for every per-needle data kind of a needle row, and
 * keeps one value container per kind, sized to a needle count and filled with the current default.
 * Initialize builds all containers from the Default properties, and Update, Clone and InitFrom go
 * back through it, so a changed Default property reaches the containers only when one of those
 * runs or Load replaces that container. Get hands out either a container or its single-value form,
 * depending on UseMultiMode, which the setter pushes into every container. Save writes the Default
 * values as XML attributes and Load reads them back one attribute at a time. GetDefaultValue and
 * GetEmptyValue map a kind to its Default or Empty property.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using A;
namespace LanvemexVisions.PatternData.State
{
	/// <summary>
	/// Designdaten einer Nadelreihe ohne jegliche Zustandsinformation.
	/// Dient zur Beschreibung des globalen Defaultwerte-Nadelreiheninhalts.
	/// </summary>
	internal sealed class DefaultNeedleData : IDefaultNeedleData, IDataContract
	{
		#region private Variablen
		// Dictionary zur Ablage der einzelnen Werte
		private Dictionary<NeedleDataKind, IFancyTreeNeedleData> _container = new Dictionary<NeedleDataKind, IFancyTreeNeedleData>();
		/// <summary>
		/// Needle count every container is built with. Initialize stores it, Save writes it as n0,
		/// and Load's n0 case parses straight into this field by ref.
		/// </summary>
		private int _needles;
		/// <summary>
		/// Backing field for UseMultiMode. The constructor writes it directly, bypassing the
		/// setter, so the containers are not told about it until UseMultiMode is assigned.
		/// </summary>
		private bool _useMultiMode;
		#endregion // private Variablen

		#region Konstruktoren
		/// <summary>
		/// Only some Default values are given explicit values here. The rest, such as
		/// DefaultSymbolIdValue and the colour and stitch length indexes, keep the zero value of
		/// their type. Initialize runs after these assignments so the containers are built from
		/// them. The Empty values are set afterwards, which is harmless because Initialize never
		/// reads them.
		/// </summary>
		public DefaultNeedleData(int needles)
		{
			_useMultiMode = false;
			_needles = needles;
			// Both needle actions start at NeedleActionId.None. Initialize derives the symbol for
			// the needle slots of the padded SymbolId buffer from this pair.
			DefaultNeedleActionFrontValue = NeedleActionId.None;
			DefaultNeedleActionRearValue = NeedleActionId.None;
			DefaultKeOffsetXValue = 0;
			DefaultKeOffsetYValue = 0;
			// The source row starts at Key32(uint.MaxValue), not at zero. Save compares the key
			// against -1 and writes p2 only when they differ.
			DefaultSourceRowValue = new Key32(uint.MaxValue);
			DefaultSourceNeedleValue = 0;
			DefaultYarnAreaValue = 0;
			// Builds every container now, so a new object hands out filled containers at once.
			// Default properties not assigned above still hold default(T) at this point.
			Initialize(needles);
			// The Empty values stand for rows outside the design and reach callers only through
			// GetEmptyValue. Empty properties not listed here stay at the zero value of their
			// type. EmptySourceRowValue mirrors the default source row's uint.MaxValue.
			EmptySymbolIdValue = SymbolId.Unknown;
			EmptyNeedleActionFrontValue = NeedleActionId.None;
			EmptyNeedleActionRearValue = NeedleActionId.None;
			EmptyKeOffsetXValue = 0;
			EmptyKeOffsetYValue = 0;
			EmptySourceRowValue = new Key32(uint.MaxValue);
			EmptySourceNeedleValue = 0;
			EmptyYarnAreaValue = 0;
		}
		#endregion // Konstruktoren
		#region Allgemeine Methoden
		/// <summary>
		/// Legt die Werte-Container für alle Nadelreihenwerte mit den aktuellen Defaultwerten neu an.
		/// </summary>
		/// <param name="needles">Die Anzahl der Nadeln.</param>
		public void Initialize(int needles)
		{
			// The count is stored first because every container below is created with it. Update,
			// Clone and InitFrom all call this with the stored count. Each assignment replaces the
			// dictionary entry, so a container handed out earlier by Get keeps its contents but is
			// no longer the one this object uses. Every container receives the same current
			// default for both constructor arguments.
			_needles = needles;
			// Built with DefaultSymbolIdValue here. It is given the padded symbol buffer at the
			// end of this method, after all other containers exist.
			_container[NeedleDataKind.SymbolId] = new NeedleDataSymbolId(_needles, DefaultSymbolIdValue, DefaultSymbolIdValue);
			_container[NeedleDataKind.NeedleActionsFront] = new NeedleDataNeedleActionFrontSparseArray(_needles, DefaultNeedleActionFrontValue, DefaultNeedleActionFrontValue);
			var actionRear = new NeedleDataNeedleActionRearSparseArray(_needles, DefaultNeedleActionRearValue, DefaultNeedleActionRearValue);
			// Only the rear kinds (action, color index, stitch length index) are given a
			// racking offset of -1. Front and other kinds keep their container's own setting.
			actionRear.RackingOffset = -1;
			// The rear action container goes into the dictionary only after its offset has been
			// set, so the stored instance always carries it.
			_container[NeedleDataKind.NeedleActionsRear] = actionRear;
			// The front colour index container keeps its own racking offset; only the three rear
			// kinds get -1.
			_container[NeedleDataKind.ColorIndexesFront] = new NeedleDataColorIndexFrontSparseArray(_needles, DefaultColorIndexFrontValue, DefaultColorIndexFrontValue);
			var colorIndexRear = new NeedleDataColorIndexRearSparseArray(_needles, DefaultColorIndexRearValue, DefaultColorIndexRearValue);
			colorIndexRear.RackingOffset = -1;
			_container[NeedleDataKind.ColorIndexesRear] = colorIndexRear;
			_container[NeedleDataKind.StitchLengthIndexesFront] = new NeedleDataStitchLengthIndexFront(_needles, DefaultStitchLengthIndexFrontValue, DefaultStitchLengthIndexFrontValue);
			var stitchLengthIndexRear = new NeedleDataStitchLengthIndexRear(_needles, DefaultStitchLengthIndexRearValue, DefaultStitchLengthIndexRearValue);
			stitchLengthIndexRear.RackingOffset = -1;
			_container[NeedleDataKind.StitchLengthIndexesRear] = stitchLengthIndexRear;
			// All four allocation kinds are built from the single DefaultNeedleAllocationValue.
			// Load's n4 case also replaces all four together, and GetDefaultValue returns that one
			// value for each of them.
			_container[NeedleDataKind.NeedleAllocationsAuxFront] = new NeedleDataNeedleAllocationAuxFrontSparseArray(_needles, DefaultNeedleAllocationValue, DefaultNeedleAllocationValue);
			_container[NeedleDataKind.NeedleAllocationsFront] = new NeedleDataNeedleAllocationFrontSparseArray(_needles, DefaultNeedleAllocationValue, DefaultNeedleAllocationValue);
			_container[NeedleDataKind.NeedleAllocationsRear] = new NeedleDataNeedleAllocationRear(_needles, DefaultNeedleAllocationValue, DefaultNeedleAllocationValue);
			_container[NeedleDataKind.NeedleAllocationsAuxRear] = new NeedleDataNeedleAllocationAuxRear(_needles, DefaultNeedleAllocationValue, DefaultNeedleAllocationValue);
			// KE key and both KE offsets are separate containers, but all three take their value
			// from their own Default property.
			_container[NeedleDataKind.KeKeys] = new NeedleDataKeKeySparseArray(_needles, DefaultKeKeyValue, DefaultKeKeyValue);
			_container[NeedleDataKind.KeOffsetsX] = new NeedleDataKeOffsetXSparseArray(_needles, DefaultKeOffsetXValue, DefaultKeOffsetXValue);
			_container[NeedleDataKind.KeOffsetsY] = new NeedleDataKeOffsetYSparseArray(_needles, DefaultKeOffsetYValue, DefaultKeOffsetYValue);
			_container[NeedleDataKind.FormModuleKey] = new NeedleDataFormModuleKey(_needles, DefaultFormModuleKey, DefaultFormModuleKey);
			_container[NeedleDataKind.FormModuleKeyL1] = new NeedleDataFormModuleKeyL1(_needles, DefaultFormModuleKeyL1, DefaultFormModuleKeyL1);
			// Shape flags for the first and second layer are independent containers with
			// independent defaults.
			_container[NeedleDataKind.ShapeFlags] = new NeedleDataShapeFlags(_needles, DefaultShapeFlagsValue, DefaultShapeFlagsValue);
			_container[NeedleDataKind.ShapeFlagsL1] = new NeedleDataShapeFlagsL1(_needles, DefaultShapeFlagsL1Value, DefaultShapeFlagsL1Value);
			_container[NeedleDataKind.StitchLengthSecondFront] = new NeedleDataStitchLengthSecondFront(_needles, DefaultStitchLengthSecondFrontValue, DefaultStitchLengthSecondFrontValue);
			_container[NeedleDataKind.StitchLengthSecondRear] = new NeedleDataStitchLengthSecondRear(_needles, DefaultStitchLengthSecondRearValue, DefaultStitchLengthSecondRearValue);
			// Transfer blocking and technic insertion hold plain byte defaults. Save and Load
			// treat them as bytes.
			_container[NeedleDataKind.TransferBlocking] = new NeedleDataTransferBlocking(_needles, DefaultTransferBlockingValue, DefaultTransferBlockingValue);
			_container[NeedleDataKind.TechnicInsertion] = new NeedleDataTechnicInsertion(_needles, DefaultTechnicInsertionValue, DefaultTechnicInsertionValue);
			// Modification and expand flags use the sparse-array container types, as do the front
			// actions, the colour indexes, the KE data, the colour assignment keys, the changed
			// flags and the jacquard key.
			_container[NeedleDataKind.ModificationFlag] = new NeedleDataModificationFlagSparseArray(_needles, DefaultModificationFlagValue, DefaultModificationFlagValue);
			_container[NeedleDataKind.ExpandFlags] = new NeedleDataExpandFlagSparseArray(_needles, DefaultExpandFlagValue, DefaultExpandFlagValue);
			// Selection has no Default property and always starts at SelectionKind.None. InitFrom
			// skips this kind when it swaps default values.
			_container[NeedleDataKind.Selection] = new NeedleDataSelection(_needles, SelectionKind.None, SelectionKind.None);
			// Built with the uint.MaxValue source row unless a caller or Load has changed
			// DefaultSourceRowValue.
			_container[NeedleDataKind.SourceRow] = new NeedleDataSourceRow(_needles, DefaultSourceRowValue, DefaultSourceRowValue);
			_container[NeedleDataKind.SourceNeedle] = new NeedleDataSourceNeedle(_needles, DefaultSourceNeedleValue, DefaultSourceNeedleValue);
			// Transparency, the four shape line keys and the yarn data follow the same pattern:
			// one container per kind, built from its Default property.
			_container[NeedleDataKind.Transparency] = new NeedleDataTransparency(_needles, DefaultTransparencyValue, DefaultTransparencyValue);
			_container[NeedleDataKind.ShapeLineKeyLeft] = new NeedleDataShapeLineKeyLeft(_needles, DefaultShapeLineKeyLeftValue, DefaultShapeLineKeyLeftValue);
			_container[NeedleDataKind.ShapeLineKeyRight] = new NeedleDataShapeLineKeyRight(_needles, DefaultShapeLineKeyRightValue, DefaultShapeLineKeyRightValue);
			_container[NeedleDataKind.ShapeLineKeyTop] = new NeedleDataShapeLineKeyTop(_needles, DefaultShapeLineKeyTopValue, DefaultShapeLineKeyTopValue);
			_container[NeedleDataKind.ShapeLineKeyBottom] = new NeedleDataShapeLineKeyBottom(_needles, DefaultShapeLineKeyBottomValue, DefaultShapeLineKeyBottomValue);
			_container[NeedleDataKind.YarnArea] = new NeedleDataYarnArea(_needles, DefaultYarnAreaValue, DefaultYarnAreaValue);
			_container[NeedleDataKind.YarnCarrierColor] = new NeedleDataYarnCarrierColor(_needles, DefaultYarnCarrierColorValue, DefaultYarnCarrierColorValue);
			// Range marks come from DefaultRangeMarkValue. Save writes them as q2 only when
			// non-zero.
			_container[NeedleDataKind.NeedleRangeMarks] = new NeedleDataRangeMarks(_needles, DefaultRangeMarkValue, DefaultRangeMarkValue);
			// The colour assignment container takes DefaultColorAllocationKeyValue; the kind name
			// and the property name differ, but GetDefaultValue pairs them the same way.
			_container[NeedleDataKind.ColorAssignmentKeys] = new NeedleDataColorAssignmentKeySparseArray(_needles, DefaultColorAllocationKeyValue, DefaultColorAllocationKeyValue);
			// Raster reference and single shape keys are plain Key16 defaults. Save writes them as
			// q4 and q8.
			_container[NeedleDataKind.RasterReferenceKeys] = new NeedleDataRasterReferenceKey(_needles, DefaultRasterReferenceKeyValue, DefaultRasterReferenceKeyValue);
			_container[NeedleDataKind.SingleShapeKey] = new NeedleDataSingleShapeKey(_needles, DefaultSingleShapeKeyValue, DefaultSingleShapeKeyValue);
			// Protection and changed flags are byte defaults written by Save as q5 and q6.
			_container[NeedleDataKind.ProtectionFlags] = new NeedleDataProtectionFlag(_needles, DefaultProtectionFlagValue, DefaultProtectionFlagValue);
			_container[NeedleDataKind.ChangedFlags] = new NeedleDataChangedFlagSparseArray(_needles, DefaultChangedFlagValue, DefaultChangedFlagValue);
			// The jacquard key is an FKey16 default. In Save and Load it has only the short tag
			// q7.
			_container[NeedleDataKind.JacquardKey] = new NeedleDataJacquardKeySparseArray(_needles, DefaultJacquardKeyValue, DefaultJacquardKeyValue);
			// PatternShapeLineId reuses the NeedleDataSymbolId type but starts at
			// default(SymbolId), not at DefaultSymbolIdValue. GetDefaultValue has no case for this
			// kind and returns null for it.
			_container[NeedleDataKind.PatternShapeLineId] = new NeedleDataSymbolId(_needles, default(SymbolId), default(SymbolId));
            // The buffer holds five padding slots on each side of the needles, hence the extra 10.
            // Example: with 3 needles it has 13 slots; indexes 0 to 4 and 8 to 12 are padding, and
            // 5 to 7 are the needles. With 0 needles it has 10 slots, all of them padding.
            SymbolId[] symbolIdValues = new SymbolId[_needles + 10];
            // Each pass fills one padding slot at each end. Pass i writes index i and index
            // Length-1-i, so with 13 slots pass 0 writes 0 and 12 and pass 4 writes 4 and 8.
            for (int i = 0; i < 5; i = i + 1)
            {
                // The padding holds SymbolId.Unknown, so reads just outside the needle range meet
                // a defined symbol.
                symbolIdValues[i] = SymbolId.Unknown;
                symbolIdValues[symbolIdValues.Length - 1 - i] = SymbolId.Unknown;
            }
			// The symbol for the needle slots is derived from the two default needle actions, not
			// taken from DefaultSymbolIdValue.
			var actionFrontValue = DefaultNeedleActionFrontValue;
			var actionRearValue = DefaultNeedleActionRearValue;
			// NeedleDataConverter combines the front and rear action into one SymbolId. It is
			// computed once and reused for every needle slot.
			var symbolValue = NeedleDataConverter.CreateSymbolId(actionFrontValue, actionRearValue);
            // The bounds skip the five padding slots at each end. Example: with 13 slots, i runs
            // from 5 to 7.
            for (int i = 5; i < symbolIdValues.Length - 5; i = i + 1)
            {
                // A new array holds numeric zero in every slot. In this freshly built array each
                // needle slot therefore passes the zero test and receives the derived symbol.
                if (symbolIdValues[i] == 0)
                {
                    symbolIdValues[i] = symbolValue;
                }
            }
            // The SymbolId container receives the buffer with an offset of 5, the width of the
            // padding; it copies the needles it is given, so it is given them once they are filled.
            // NeedleKey is built from the same array.
            _container[NeedleDataKind.SymbolId].SetAllocBuffer(symbolIdValues, 5);
            // VisualSymbol is created from the same padded array given to the SymbolId container.
            // GetDefaultValue returns null for this kind, and InitFrom passes that null to its
            // SetDefaultValue.
            _container[NeedleDataKind.VisualSymbol] = new NeedleDataVisualSymbol(symbolIdValues);
        }
		/// <summary>
		/// Aktuallisiert die eigene Representation der im Container abgelegten Nadelreihenwerte.
		/// </summary>
		public void Update()
		{
			// Rebuilds every container from the current Default values and stored needle count.
			// This is how changed Default properties reach the containers; values held in the
			// replaced containers are not carried over.
			Initialize(_needles);
		}
		/// <summary>
		/// Erzeugt eine Kopie des aktuellen IDefaultNeedleData-Objektes.
		/// </summary>
		/// <returns>Die Kopie des IDefaultNeedleData-Objektes.</returns>
		public object Clone()
		{
			// MemberwiseClone copies every field, including the needle count, the multi mode flag
			// and every Default, Empty and colour property. It would also share the container
			// dictionary with this object.
			var copy = (DefaultNeedleData)MemberwiseClone();
			// Gives the copy its own dictionary, so filling it does not replace entries in this
			// object's dictionary.
			copy._container = new Dictionary<NeedleDataKind, IFancyTreeNeedleData>();
			// Refills the copy from its copied defaults. The copy starts from defaults only;
			// values stored in this object's containers are not transferred.
			copy.Initialize(_needles);
			return copy;
		}
		/// <summary>
		/// Übernimmt alle Werte aus dem als Argument angegebenen Objekt.
		/// Der interne AllocBuffer kann optional mit kopiert werden (<paramref name="withAllocBuffers"/> passend setzen !).
		/// </summary>
		/// <param name="source">Das Objekt, welches die Quelle der Werte ist.</param>
		public void InitFrom(IDefaultNeedleData source, bool withAllocBuffers = true)
		{
			// Copies the Default values only. The Empty values, the colour and format properties
			// and the needle count stay as they are, so the containers keep this object's needle
			// count.
			DefaultSymbolIdValue = source.DefaultSymbolIdValue;
			DefaultNeedleActionFrontValue = source.DefaultNeedleActionFrontValue;
			DefaultNeedleActionRearValue = source.DefaultNeedleActionRearValue;
			DefaultColorIndexFrontValue = source.DefaultColorIndexFrontValue;
			DefaultColorIndexRearValue = source.DefaultColorIndexRearValue;
			DefaultStitchLengthIndexFrontValue = source.DefaultStitchLengthIndexFrontValue;
			DefaultStitchLengthIndexRearValue = source.DefaultStitchLengthIndexRearValue;
			DefaultNeedleAllocationValue = source.DefaultNeedleAllocationValue;
			DefaultKeKeyValue = source.DefaultKeKeyValue;
			DefaultKeOffsetXValue = source.DefaultKeOffsetXValue;
			DefaultKeOffsetYValue = source.DefaultKeOffsetYValue;
			DefaultFormModuleKey = source.DefaultFormModuleKey;
			DefaultFormModuleKeyL1 = source.DefaultFormModuleKeyL1;
			DefaultShapeFlagsValue = source.DefaultShapeFlagsValue;
			DefaultShapeFlagsL1Value = source.DefaultShapeFlagsL1Value;
			DefaultStitchLengthSecondFrontValue = source.DefaultStitchLengthSecondFrontValue;
			DefaultStitchLengthSecondRearValue = source.DefaultStitchLengthSecondRearValue;
			DefaultTransferBlockingValue = source.DefaultTransferBlockingValue;
			DefaultTechnicInsertionValue = source.DefaultTechnicInsertionValue;
			DefaultModificationFlagValue = source.DefaultModificationFlagValue;
			DefaultExpandFlagValue = source.DefaultExpandFlagValue;
			DefaultSourceRowValue = source.DefaultSourceRowValue;
			DefaultSourceNeedleValue = source.DefaultSourceNeedleValue;
			DefaultTransparencyValue = source.DefaultTransparencyValue;
			DefaultShapeLineKeyLeftValue = source.DefaultShapeLineKeyLeftValue;
			DefaultShapeLineKeyRightValue = source.DefaultShapeLineKeyRightValue;
			DefaultShapeLineKeyTopValue = source.DefaultShapeLineKeyTopValue;
			DefaultShapeLineKeyBottomValue = source.DefaultShapeLineKeyBottomValue;
			DefaultYarnAreaValue = source.DefaultYarnAreaValue;
			DefaultYarnCarrierColorValue = source.DefaultYarnCarrierColorValue;
			DefaultRangeMarkValue = source.DefaultRangeMarkValue;
			DefaultColorAllocationKeyValue = source.DefaultColorAllocationKeyValue;
			DefaultRasterReferenceKeyValue = source.DefaultRasterReferenceKeyValue;
			DefaultSingleShapeKeyValue = source.DefaultSingleShapeKeyValue;
			DefaultProtectionFlagValue = source.DefaultProtectionFlagValue;
			DefaultChangedFlagValue = source.DefaultChangedFlagValue;
			DefaultJacquardKeyValue = source.DefaultJacquardKeyValue;
			// With buffers, every container is replaced by a fresh one built from the new
			// defaults, including the padded SymbolId buffer and VisualSymbol. Without them, the
			// existing containers stay in place and only their default value is swapped.
			if (withAllocBuffers) 
			{
				Initialize(_needles);
			}
			else 
			{
				// Walks every NeedleDataKind member through a non-generic enumerator. Each member
				// other than Selection must have a dictionary entry, or the indexer throws
				// KeyNotFoundException. VisualSymbol and PatternShapeLineId receive null from
				// GetDefaultValue.
				var n = Enum.GetValues(typeof(NeedleDataKind)).GetEnumerator();
				while (n.MoveNext())
				{
					NeedleDataKind requestId = (NeedleDataKind)n.Current;
					// Selection is skipped, so its container keeps its current default.
					// GetDefaultValue would return SelectionKind.None for it.
					if (requestId != NeedleDataKind.Selection)
					{
						// GetDefaultValue returns the value boxed as object; each container's
						// SetDefaultValue receives that object.
						_container[requestId].SetDefaultValue(GetDefaultValue(requestId));
					}
				}
			}
		}
		#endregion // Allgemeine Methoden
		/// <summary>
		/// Get/Set the global multi register/selection mode.
		/// </summary>
		public bool UseMultiMode
		{
   			get
			{
				return _useMultiMode;
			}
			// The flag is stored first and then pushed into the container of each NeedleDataKind
			// member. A member without an entry makes the indexer throw after the flag is already
			// stored. Initialize and Load create containers without touching this flag, so only
			// the containers present when the setter runs receive it.
			set
			{
                _useMultiMode = value;
				var n = Enum.GetValues(typeof(NeedleDataKind)).GetEnumerator();
				while (n.MoveNext())
				{
					NeedleDataKind requestId = (NeedleDataKind)n.Current;
					// Each container gets the same value; there is no per-kind mode.
					_container[requestId].UseMultiMode = value;
				}
			}
		}
		/// <summary>
		/// In multi mode the caller gets the container itself. Otherwise it gets what the
		/// container's GetSingle returns. The cast goes through object to reach T; an object that
		/// does not fit T throws InvalidCastException, and a kind with no entry throws
		/// KeyNotFoundException.
		/// </summary>
		public T Get<T>(NeedleDataKind requestId) where T : INeedleDataBase
		{
			if (UseMultiMode)
			{
				// The returned container is the live dictionary entry until Initialize, Update,
				// InitFrom with buffers, or Load replaces it.
				return (T)(object)_container[requestId];
			}
			else
			{
				return (T)(object)_container[requestId].GetSingle();
			}
		}

		/// <summary>
		/// Unlike Get&lt;T&gt;, this returns the container itself whatever UseMultiMode holds.
		/// </summary>
		public INeedleDataBase Get(NeedleDataKind requestId)
		{
			return _container[requestId];
		}
		#region IDefaultNeedleData
		/// <summary>
		/// Get/Set das aktuelle Initialisierungssymbol.
		/// </summary>
		public SymbolId DefaultSymbolIdValue{get;set;}
		/// <summary>
		/// Get/Set die Farbindexdesign für die Platinenvorderseite.
		/// </summary>
		public Key16 DefaultColorIndexFrontValue{get;set;}
		/// <summary>
		/// Get/Set die Farbindexdesign für die Platinenrückseite.
		/// </summary>
		public Key16 DefaultColorIndexRearValue{get;set;}
		/// <summary>
		/// Get/Set die Majoraktion für die Platinenvorderseite (Strickaktion).
		/// </summary>
		public NeedleActionId DefaultNeedleActionFrontValue{get;set;}
		/// <summary>
		/// Get/Set die Majoraktion für die Platinenrückseite (Strickaktion).
		/// </summary>
		public NeedleActionId DefaultNeedleActionRearValue{get;set;}
		/// <summary>
		/// Get/Set den Typ des Type-Kopiervorgangs.
		/// </summary>
		public FKey16 DefaultKeKeyValue{get;set;}
		/// <summary>
		/// Get/Set die Stitchlänge (Quetschindex) für die Platinenvorderseite.
		/// </summary>
		public Key16 DefaultStitchLengthIndexFrontValue{get;set;}
		/// <summary>
		/// Get/Set die Stitchlänge (Quetschindex) für die Platinenrückseite.
		/// </summary>
		public Key16 DefaultStitchLengthIndexRearValue{get;set;}
		/// <summary>
		/// Get/Set die zweite Stitchlänge für die Platinenvorderseite.
		/// </summary>
		public StitchLengthSecondKind DefaultStitchLengthSecondFrontValue{get;set;}
		/// <summary>
		/// Get/Set die zweite Stitchlänge für die Platinenrückseite.
		/// </summary>        
		public StitchLengthSecondKind DefaultStitchLengthSecondRearValue{get;set;}
		/// <summary>
		/// Get/Set die horizontale Verschiebung des Designmusters, wenn das Kopiermuster ausgwählt wird.
		/// </summary>
		public UInt16 DefaultKeOffsetXValue{get;set;}
		/// <summary>
		/// Get/Set vertikale Verschiebung des Designmusters, wenn das Kopiermuster ausgwählt wird.
		/// </summary>
		public UInt16 DefaultKeOffsetYValue{get;set;}
		/// <summary>
		/// Get/Set die Nadelbelegung.
		/// </summary>
		public NeedleAllocationId DefaultNeedleAllocationValue{get;set;}
		/// <summary>
		/// Get/Set die Formmodul-/Linienzug-Und Form-Typefarbreferenz.
		/// </summary>
		public FKey16 DefaultFormModuleKey{get;set;}
		/// <summary>
		/// Get/Set die Formmodulreferenz der 2.Gestaltungsebene. 
		/// </summary>
		public FKey16 DefaultFormModuleKeyL1{get;set;}
		/// <summary>
		/// Get/Set die Markierungsflags des Linienzugs/der Form.
		/// </summary>
		public ShapeFlags DefaultShapeFlagsValue{get;set;}
		/// <summary>
		/// Get/Set die Markierungsflags des Linienzugs/der Form der 2.Gestaltungsebene.
		/// </summary>
		public ShapeFlags DefaultShapeFlagsL1Value{get;set;}
		/// <summary>
		/// Get/Set das Transferunterbrechungsflag.
		/// 0 - Transferrückseite im Einlasslungsbereich;1 - Die Transferunterbrechung sollteignoriert werden; 2 - Transferunterbrechung von Strickrückseite auf Strickvorderseite;4 - Duplex-Aktion wird in Transferaktion konvertiert;16 - Transferunterbrechung wegen Störungsmarkierung (transfer blocking bit);32 - Störungsbereichsblöcke das nicht unterstellt Transfereinlass von der Rückseite zur Vorderseite. 
		/// </summary>
		public byte DefaultTransferBlockingValue{get;set;}
		/// <summary>
		/// Get/Set die Flags, welche die  Platinenmodifizierungsrichtung der 2.Gestaltungsebene definieren.
		/// </summary>
		public byte DefaultTechnicInsertionValue{get;set;}
		/// <summary>
		/// Get/Set Verschiebungsflags. Wird zur Verfolgung der Änderungsüberschreitung zwischen benachbarter Nadel und Platine benutzt.
		/// </summary>
		public byte DefaultModificationFlagValue{get;set;}
		/// <summary>
		/// Get/Set einen Flag, der definiert ob eine Designzone erweitert werden soll.
		/// </summary>
		public ExpandFlags DefaultExpandFlagValue{get;set;}
		/// <summary>
		/// The foreground and background colour keys, the format attribute and the extended
		/// format attribute a reset cell keeps (kept as set; the state's ResetRow resets those
		/// cells in place where one is not the neutral value).
		/// </summary>
		public Key16 ForegroundColor{get;set;}
		/// <summary>
		/// Like ForegroundColor, these are never assigned in this class and keep the zero value of
		/// their type unless set from outside. Save, Load and InitFrom leave all four out, while
		/// Clone copies them through MemberwiseClone.
		/// </summary>
		public Key16 BackgroundColor{get;set;}
		public FormatAttributeKind Attribute{get;set;}
		public FormatAttributeExKind AttributeEx{get;set;}
		/// <summary>
		/// Get/Set Zeilennummer (1.. n) für Figurenstrickdesigns.
		/// </summary>
		public Key32 DefaultSourceRowValue{get;set;}
		/// <summary>
		/// Get/Set Nadel, welche den Figurenstrick-Musterbegrenzungs Rahmen definiert, wird für Figurenstrick-Muster benutzt.
		/// </summary>
		public UInt16 DefaultSourceNeedleValue{get;set;}
		/// <summary>
		/// Get/Set den Transparenz-Status.
		/// </summary>
		public NeedleTransparency DefaultTransparencyValue{get; set;}
		/// <summary>
		/// Get/Set den Schlüsselwert für den linken Nachbarformmodul-Schlüssel des Formumrisses bzw. Linienzugformmodul-Schlüssel.
		/// </summary>
		public Key16 DefaultShapeLineKeyLeftValue{get;set;}
		/// <summary>
		/// Get/Setden Schlüsselwert für den oberen Nachbarformmodul-Schlüssels des Formumrisses bzw. Linienzugformmodul-Schlüssels
		/// </summary>
		public Key16 DefaultShapeLineKeyTopValue{get;set;}
		/// <summary>
		/// Get/Set den Schlüsselwert für den rechten Nachbarformmodul-Schlüssel des Formumrisses bzw. Linienzugformmodul-Schlüssel.
		/// </summary>
		public Key16 DefaultShapeLineKeyRightValue{get;set;}
		/// <summary>
		/// Get/Set den einen Schlüsselwert für den unteren Nachbarformmodul-Schlüssel des Formumrisses bzw. Linienzugformmodul-Schlüssels.
		/// </summary>
		public Key16 DefaultShapeLineKeyBottomValue{get;set;}
		/// <summary>
		/// Get/Set den Garnbereichsschlüssel für die Platinenvorderseite.
		/// </summary>
		public UInt16 DefaultYarnAreaValue{get;set;}
		/// <summary>
		/// Get/Set den Garnträger-Abbildungsschlüssel.
		/// </summary>
		public Key16 DefaultYarnCarrierColorValue{get;set;}
		/// <summary>
		/// Get/Set Bereichsmarken, die im 2D-Werkzeug angezeigt werden. Linke Nadel, rechte Nadel, untere Reihe, untere Reihe.
		/// </summary>
		public NeedleRangeMark DefaultRangeMarkValue{get;set;}
		/// <summary>
		/// Get/Set Farbbereichsschlüssel.
		/// </summary>
		public Key16 DefaultColorAllocationKeyValue{get;set;}
		/// <summary>
		/// Get/Set die Farbdesignschlüsselreferenz.
		/// </summary>
		public Key16 DefaultRasterReferenceKeyValue{get;set;}
        /// <summary>
        /// Get/Set den Einzelformenschlüssel.
        /// </summary>
        public Key16 DefaultSingleShapeKeyValue { get; set; }
        /// <summary>
        /// Get/Set das Protection-Flag.
        /// </summary>
        public byte DefaultProtectionFlagValue { get; set; }
        /// <summary>
        /// Get/Set das Changed-Flag.
        /// </summary>
        public byte DefaultChangedFlagValue { get; set; }
        /// <summary>
        /// Get/Set die Referenz auf Jacquardmuster.
        /// </summary>
        public FKey16 DefaultJacquardKeyValue { get; set; }
        #endregion // IDefaultNeedleData
        #region IEmptyNeedleData
        /// <summary>
        /// Get/Set das Default-Leerstrickdesignsymbol für Nadelreihen, die außerhalb des aktuellen Designs sind.
        /// </summary>
        public SymbolId EmptySymbolIdValue{get;set;}
		/// <summary>
		/// Get/Set die Default-Leerstrick-Farbindexdesign für die Platinenvorderseite für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public Key16 EmptyColorIndexFrontValue{get;set;}
		/// <summary>
		/// Get/Set die Default-Leerstrick-Farbindexdesign für die Platinenrückseite für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public Key16 EmptyColorIndexRearValue{get;set;}
		/// <summary>
		/// Get/Set die Default-Strickaktion für Vorderplatinen für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public NeedleActionId EmptyNeedleActionFrontValue{get;set;}
		/// <summary>
		/// Get/Set die Default-Strickaktion für Rückplatinen für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public NeedleActionId EmptyNeedleActionRearValue{get;set;}
		/// <summary>
		/// Get/Set den Default-Typ für den Kopiervorgangstyp für Nadelreihen, die außerhalb des aktuellen Designs sind..
		/// </summary>
		public FKey16 EmptyKeKeyValue{get;set;}
		/// <summary>
		/// Get/Set den Default-Quetchweite Index für Vorderplatinen für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public Key16 EmptyStitchLengthIndexFrontValue{get;set;}
		/// <summary>
		/// Get/Set den Default-Quetchweite Index für Rückplatinen für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public Key16 EmptyStitchLengthIndexRearValue{get;set;}
		/// <summary>
		/// Get/Set die Default-Quetchlänge für die Vorderplatinenversion für Nadelreihen, die außerhalb der aktuellenDesigns sind.
		/// </summary>
		public StitchLengthSecondKind EmptyStitchLengthSecondFrontValue{get;set;}
		/// <summary>
		/// Get/Set Default-Quetchlänge für die Rückplatinenversion für Nadelreihen, die außerhalb des aktuellen Designsliegen.
		/// </summary>        
		public StitchLengthSecondKind EmptyStitchLengthSecondRearValue{get;set;}
		/// <summary>
		/// Get/Set den Default-X-Versatzfür das Muster, wenn die Kopiermustertype oder Kopiervorganggewählt werden für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public UInt16 EmptyKeOffsetXValue{get;set;}
		/// <summary>
		/// Get/Set den Default-Y-Versatz für das Muster, wenn die Kopiermustertype oder Kopiervorganggewählt werden für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public UInt16 EmptyKeOffsetYValue{get;set;}
		/// <summary>
		/// Get/Set die Default-Nadelzuweisung für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public NeedleAllocationId EmptyNeedleAllocationValue{get;set;}
		/// <summary>
		/// Get/Set die Default-Formmodul- oder Linienzug-Und -Type-Referenzfarbe für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public FKey16 EmptyFormModuleKey{get;set;}
		/// <summary>
		/// Get/Set die Default-Formmodulwerte der 2.Gestaltungsebene für Nadelreihen, die außerhalb des aktuellen Designs sind. 
		/// </summary>
		public FKey16 EmptyFormModuleKeyL1{get;set;}
		/// <summary>
		/// Get/Set die Default-Linienzug- bzw. Formmarkierungsflags für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public ShapeFlags EmptyShapeFlagsValue{get;set;}
		/// <summary>
		/// Get/Set die Default-Linienzug- bzw. Formmarkierungsflags der 2.Gestaltungsebene für Nadelreihen, die außerhalb des aktuellen Designs sind
		/// </summary>
		public ShapeFlags EmptyShapeFlagsL1Value{get;set;}
		/// <summary>
		/// Get/Set das Default-Transferunterbrechungsflag für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public byte EmptyTransferBlockingValue{get;set;}
		/// <summary>
		/// Get/Set die Default-Platinenmodifizierungsflags. für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public byte EmptyTechnicInsertionValue{get;set;}
		/// <summary>
		/// Get/Set den Default-Verlegungsflag. Für Nadelreihen, die außerhalb des aktuellen Designssind, benutzt zur Verfolgung der Änderungsüberschreitung zwischen benachbartenNadeln und Platinen.
		/// </summary>
		public byte EmptyModificationFlagValue{get;set;}
		/// <summary>
		/// Get/Set den Expansionsbereiches of a design für Nadelreihen, die außerhalbdes aktuellen Designs sind.
		/// </summary>
		public ExpandFlags EmptyExpandFlagValue{get;set;}
		/// <summary>
		/// Get/Set die Default-Zeilennummer (1.. n) für Figurstrick für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public Key32 EmptySourceRowValue{get;set;}
		/// <summary>
		/// Get/Set die Default-Nadel für Figurstrick für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public UInt16 EmptySourceNeedleValue{get;set;}
		/// <summary>
		/// Get/Set Default-Transparenz-Status.
		/// </summary>
		public NeedleTransparency EmptyTransparencyValue{get; set;}
		/// <summary>
		/// Get/Set den Schlüsselwert für den linken Nachbarformmodul-Schlüssel des Formumrisses bzw. Linienzugformmodul-Schlüssels.
		/// </summary>
		public Key16 EmptyShapeLineKeyLeftValue{get;set;}
		/// <summary>
		/// Get/Set den Schlüsselwert für den rechten Nachbarformmodul-Schlüssel des Formumrisses bzw. Linienzugformmodul-Schlüssels.
		/// </summary>
		public Key16 EmptyShapeLineKeyRightValue{get;set;}
		/// <summary>
		/// Get/Setden Schlüsselwert für den oberen Nachbarformmodul-Schlüssels des Formumrisses bzw. Linienzugformmodul-Schlüssels
		/// </summary>
		public Key16 EmptyShapeLineKeyTopValue{get;set;}
		/// <summary>
		/// Get/Set den einen Schlüsselwert für den unteren Nachbarformmodul-Schlüssel des Formumrisses bzw. Linienzugformmodul-Schlüssels.
		/// </summary>
		public Key16 EmptyShapeLineKeyBottomValue{get;set;}
        /// <summary>
        /// Get/Set den Garnbereichsschlüssel für die Default-Platinenvorderseite.
        /// </summary>
        public UInt16 EmptyYarnAreaValue { get; set; }
		/// <summary>
		/// Get/Set den Garnträger-Abbildungsschlüssel für die Default-Platinenvorderseite.
		/// </summary>
		public Key16 EmptyYarnCarrierColorValue{get;set;}
		/// <summary>
		/// Get/Set Bereichsmarken für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public NeedleRangeMark EmptyRangeMarkValue{get;set;}
		/// <summary>
		/// Get/Set Farbbereichsschlüssel für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public Key16 EmptyColorAllocationKeyValue{get;set;}
		/// <summary>
		/// Get/Set Default-Farbmuster für Nadelreihen, die außerhalb des aktuellen Designs sind.
		/// </summary>
		public Key16 EmptyRasterReferenceKeyValue{get;set;}
        /// <summary>
        /// Get/Set den Einzelformenschlüssel die außerhalb des aktuellen Designs sind.
        /// </summary>
        public Key16 EmptySingleShapeKeyValue { get; set; }
        /// <summary>
        /// Get/Set den Protection-Flag die außerhalb des aktuellen Designs sind.
        /// </summary>
        public byte EmptyProtectionFlagValue { get; set; }
        /// <summary>
        /// Get/Set den Changed-Flag die außerhalb des aktuellen Designs sind.
        /// </summary>
        public byte EmptyChangedFlagValue { get; set; }
        /// <summary>
        /// Get/Set die Referenz auf Jacquardmuster die außerhalb des aktuellen Designs sind.
        /// </summary>
        public FKey16 EmptyJacquardKeyValue { get; set; }
        #endregion // IEmptyNeedleData

        #region interface IDefaultNeedleData
        /// <summary>
        /// Schreibt die Defaultwerte als Attribute in den Zielknoten.
        ///</summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
		{
            // The schema decides the stored format version for this component. Version 0 means
            // nothing is written and null is returned, so callers must handle a null result.
            int version = schema.GetVersion(StorageComponent.DefaultNeedleData);
            if (version == 0)
            {
                return null;
            }
            // The version attribute is written for any non-zero version, but values follow only
            // for version 2. Any other version yields a node that carries just v.
            targetNode.SetAttribute(AttributeTag.v, version);
            if (version == 2)
            {
                // The needle count, symbol, both actions and both colour indexes are always
                // written, even when zero. Load reads attributes in document order and builds each
                // container with the count it holds at that moment, so n0 must precede the value
                // attributes.
                targetNode.SetAttribute(AttributeTag.n0, _needles);
                targetNode.SetAttribute(AttributeTag.n1, DefaultSymbolIdValue);
                targetNode.SetAttribute(AttributeTag.n2, DefaultNeedleActionFrontValue);
                targetNode.SetAttribute(AttributeTag.n3, DefaultNeedleActionRearValue);
                targetNode.SetAttribute(AttributeTag.n5, DefaultColorIndexFrontValue);
                targetNode.SetAttribute(AttributeTag.n6, DefaultColorIndexRearValue);
                // From here on, each value is written only when it is non-zero. On Load, an absent
                // attribute leaves that kind's default and container as the object held them
                // before. n4 sits after n5 and n6 in tag order but is written before them.
                if (DefaultNeedleAllocationValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.n4, DefaultNeedleAllocationValue);
                }
                // Key structs are tested through their Key member. A zero key counts as unset and
                // is not written.
                if (DefaultKeKeyValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.n7, DefaultKeKeyValue);
                }
                if (DefaultKeOffsetXValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.n8, DefaultKeOffsetXValue);
                }
                if (DefaultKeOffsetYValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.n9, DefaultKeOffsetYValue);
                }
                // The stitch length indexes are written as m0 and m1. Load wraps the parsed UInt16
                // back into Key16.
                if (DefaultStitchLengthIndexFrontValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.m0, DefaultStitchLengthIndexFrontValue);
                }
                if (DefaultStitchLengthIndexRearValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.m1, DefaultStitchLengthIndexRearValue);
                }
                // The second stitch lengths are enums compared with zero. Load parses them
                // differently for version 1 and version 2 nodes.
                if (DefaultStitchLengthSecondFrontValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.m2, DefaultStitchLengthSecondFrontValue);
                }
                if (DefaultStitchLengthSecondRearValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.m3, DefaultStitchLengthSecondRearValue);
                }
                if (DefaultFormModuleKey.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.m4, DefaultFormModuleKey);
                }
                if (DefaultFormModuleKeyL1.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.m5, DefaultFormModuleKeyL1);
                }
                // Shape flags are written through StorageWriteHelper.FormatShapeFlags. Load reads
                // them with StorageReadHelper.TryParseShapeFlags, so the two must agree on the
                // text form.
                if (DefaultShapeFlagsValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.m6, StorageWriteHelper.FormatShapeFlags(DefaultShapeFlagsValue));
                }
                if (DefaultShapeFlagsL1Value != 0)
                {
                    targetNode.SetAttribute(AttributeTag.m7, StorageWriteHelper.FormatShapeFlags(DefaultShapeFlagsL1Value));
                }
                // The transfer blocking, technic insertion and modification flags are raw bytes.
                // Load parses each one back with ParseHelper.TryParseByte.
                if (DefaultTransferBlockingValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.m8, DefaultTransferBlockingValue);
                }
                if (DefaultTechnicInsertionValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.m9, DefaultTechnicInsertionValue);
                }
                if (DefaultModificationFlagValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.p0, DefaultModificationFlagValue);
                }
                if (DefaultExpandFlagValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.p1, DefaultExpandFlagValue);
                }
                // The key is cast to int and compared with -1. For a 32-bit unsigned key, the
                // constructor's uint.MaxValue casts to -1 and is skipped, while a source row of
                // zero is written.
                if ((int)DefaultSourceRowValue.Key != -1)
                {
                    targetNode.SetAttribute(AttributeTag.p2, DefaultSourceRowValue);
                }
                // Source needle and transparency are skipped at zero like the other plain values.
                if (DefaultSourceNeedleValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.p3, DefaultSourceNeedleValue);
                }
                if (DefaultTransparencyValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.p4, DefaultTransparencyValue);
                }
                // The four shape line keys are written as p5 to p8 when their key is non-zero.
                // Load reads them with Key16.TryParse.
                if (DefaultShapeLineKeyLeftValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.p5, DefaultShapeLineKeyLeftValue);
                }
                if (DefaultShapeLineKeyRightValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.p6, DefaultShapeLineKeyRightValue);
                }
                if (DefaultShapeLineKeyTopValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.p7, DefaultShapeLineKeyTopValue);
                }
                if (DefaultShapeLineKeyBottomValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.p8, DefaultShapeLineKeyBottomValue);
                }
                // Yarn area is a plain UInt16 and the last p-series tag. The yarn carrier colour
                // continues at q1, since AttributeTag has no q0.
                if (DefaultYarnAreaValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.p9, DefaultYarnAreaValue);
                }
                if (DefaultYarnCarrierColorValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.q1, DefaultYarnCarrierColorValue);
                }
                // Range marks are compared with zero as an enum value and written as q2.
                if (DefaultRangeMarkValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.q2, DefaultRangeMarkValue);
                }
                if (DefaultColorAllocationKeyValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.q3, DefaultColorAllocationKeyValue);
                }
                if (DefaultRasterReferenceKeyValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.q4, DefaultRasterReferenceKeyValue);
                }
                // The protection and changed flags are bytes written as q5 and q6.
                if (DefaultProtectionFlagValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.q5, DefaultProtectionFlagValue);
                }
                if (DefaultChangedFlagValue != 0)
                {
                    targetNode.SetAttribute(AttributeTag.q6, DefaultChangedFlagValue);
                }
                // The jacquard key and single shape key have only the short tags q7 and q8. Load
                // has no long-name case for them.
                if (DefaultJacquardKeyValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.q7, DefaultJacquardKeyValue);
                }
                if (DefaultSingleShapeKeyValue.Key != 0)
                {
                    targetNode.SetAttribute(AttributeTag.q8, DefaultSingleShapeKeyValue);
                }
            }
            // Returns the same node that was passed in, now carrying the attributes.
            return targetNode;
        }
		public bool Load(XElement node)
		{
			// Without a v attribute nothing is reported and false is returned. This is the only
			// path that returns false.
			int? version = node.GetIntAttribute(AttributeTag.v);
			if (!version.HasValue)
			{
				return false;
			}
			// Versions 1 and 2 share this loop; only the second stitch length attributes are read
			// differently between them. Any other version is reported as an error, and Load still
			// returns true.
			if (version.Value >= 1 && version.Value <= 2)
			{
				// Each successful parse immediately sets the Default property and replaces the
				// matching container, built with the current _needles. Kinds whose attribute is
				// absent keep their existing default and container.
				foreach (XAttribute a in node.Attributes())
				{
					AttributeTag tag;
					// Enum.TryParse matches the attribute's local name case-sensitively against
					// AttributeTag member names, so both the short tag and the long name are
					// recognised. An unknown name is reported as a warning and skipped.
					if (!Enum.TryParse<AttributeTag>(a.Name.LocalName, out tag))
					{
						FileReport.AddWarning(node.Name.LocalName, a.Name.LocalName, WarningType.ValueUnknown);
						continue;
					}
					switch (tag)
					{
						// The version was already read before the loop, so its attribute is passed
						// over here.
						case AttributeTag.v:
							continue;
						case AttributeTag.n0:
						case AttributeTag.Needles:
							// Parses straight into _needles by ref. Containers built for
							// attributes that came earlier keep the count they were built with. A
							// failure is reported as ValueMissingAdded, while the value cases
							// below report ValueMissingDefault.
							if (!ParseHelper.TryParseInt32(a.Value, ref _needles))
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingAdded, true);
							}
							break;
						case AttributeTag.n1:
						case AttributeTag.SymbolId:
							SymbolId symbolIdValue;
							// A failed parse in this case and in every value case below is
							// reported to FileReport. The Default property and the container are
							// left unchanged.
							if (Enum.TryParse<SymbolId>(a.Value, out symbolIdValue))
							{
								DefaultSymbolIdValue = symbolIdValue;
								// Only the SymbolId container is replaced here. The padded buffer
								// and VisualSymbol that Initialize derives are not rebuilt by this
								// case.
								_container[NeedleDataKind.SymbolId] = new NeedleDataSymbolId(_needles, symbolIdValue, symbolIdValue);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.n2:
						case AttributeTag.NeedleActionFront:
							NeedleActionId actionFrontValue;
							// Enum.TryParse accepts a member name or a numeric string, for the
							// actions as for the other enum-typed values below.
							if (Enum.TryParse<NeedleActionId>(a.Value, out actionFrontValue))
							{
								DefaultNeedleActionFrontValue = actionFrontValue;
								_container[NeedleDataKind.NeedleActionsFront] = new NeedleDataNeedleActionFrontSparseArray(_needles, actionFrontValue, actionFrontValue);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.n3:
						case AttributeTag.NeedleActionRear:
							NeedleActionId actionRearValue;
							if (Enum.TryParse<NeedleActionId>(a.Value, out actionRearValue))
							{
								DefaultNeedleActionRearValue = actionRearValue;
								_container[NeedleDataKind.NeedleActionsRear] = new NeedleDataNeedleActionRearSparseArray(_needles, actionRearValue, actionRearValue);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.n4:
						case AttributeTag.NeedleAllocation:
							NeedleAllocationId needleAlloc;
							// One allocation attribute feeds all four allocation containers,
							// matching the single DefaultNeedleAllocationValue that Save writes as
							// n4.
							if (Enum.TryParse<NeedleAllocationId>(a.Value, out needleAlloc))
							{
								DefaultNeedleAllocationValue = needleAlloc;
								_container[NeedleDataKind.NeedleAllocationsAuxFront] = new NeedleDataNeedleAllocationAuxFrontSparseArray(_needles, needleAlloc, needleAlloc);
								_container[NeedleDataKind.NeedleAllocationsFront] = new NeedleDataNeedleAllocationFrontSparseArray(_needles, needleAlloc, needleAlloc);
								_container[NeedleDataKind.NeedleAllocationsRear] = new NeedleDataNeedleAllocationRear(_needles, needleAlloc, needleAlloc);
								_container[NeedleDataKind.NeedleAllocationsAuxRear] = new NeedleDataNeedleAllocationAuxRear(_needles, needleAlloc, needleAlloc);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.n5:
						case AttributeTag.ColorIndexFront:
							// Each numeric local starts at 0 because C# requires a ref argument to
							// be assigned before the call. The parsed UInt16 is wrapped in a new
							// Key16 for the property and for both container arguments.
							UInt16 numValue1 = 0;
							if (ParseHelper.TryParseUInt16(a.Value, ref numValue1))
							{
								DefaultColorIndexFrontValue = new Key16(numValue1);
								_container[NeedleDataKind.ColorIndexesFront] = new NeedleDataColorIndexFrontSparseArray(_needles, new Key16(numValue1), new Key16(numValue1));
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.n6:
						case AttributeTag.ColorIndexRear:
							UInt16 numValue2 = 0;
							if (ParseHelper.TryParseUInt16(a.Value, ref numValue2))
							{
								DefaultColorIndexRearValue = new Key16(numValue2);
								_container[NeedleDataKind.ColorIndexesRear] = new NeedleDataColorIndexRearSparseArray(_needles, new Key16(numValue2), new Key16(numValue2));
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.n7:
						case AttributeTag.KEIndex:
							UInt16 numValue3 = 0;
							// The KE key is parsed as UInt16 and wrapped in FKey16, not Key16.
							if (ParseHelper.TryParseUInt16(a.Value, ref numValue3))
							{
								DefaultKeKeyValue = new FKey16(numValue3);
								_container[NeedleDataKind.KeKeys] = new NeedleDataKeKeySparseArray(_needles, new FKey16(numValue3), new FKey16(numValue3));
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.n8:
						case AttributeTag.KEOffsetX:
							UInt16 numValue4 = 0;
							// The KE offsets are kept as raw UInt16, with no key wrapper.
							if (ParseHelper.TryParseUInt16(a.Value, ref numValue4))
							{
								DefaultKeOffsetXValue = numValue4;
								_container[NeedleDataKind.KeOffsetsX] = new NeedleDataKeOffsetXSparseArray(_needles, numValue4, numValue4);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.n9:
						case AttributeTag.KEOffsetY:
							UInt16 numValue5 = 0;
							if (ParseHelper.TryParseUInt16(a.Value, ref numValue5))
							{
								DefaultKeOffsetYValue = numValue5;
								_container[NeedleDataKind.KeOffsetsY] = new NeedleDataKeOffsetYSparseArray(_needles, numValue5, numValue5);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.m0:
						case AttributeTag.StitchLengthIndexFront:
							UInt16 numValue6 = 0;
							if (ParseHelper.TryParseUInt16(a.Value, ref numValue6))
							{
								DefaultStitchLengthIndexFrontValue = new Key16(numValue6);
								_container[NeedleDataKind.StitchLengthIndexesFront] = new NeedleDataStitchLengthIndexFront(_needles, new Key16(numValue6), new Key16(numValue6));
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.m1:
						case AttributeTag.StitchLengthIndexRear:
							UInt16 numValue7 = 0;
							if (ParseHelper.TryParseUInt16(a.Value, ref numValue7))
							{
								DefaultStitchLengthIndexRearValue = new Key16(numValue7);
								_container[NeedleDataKind.StitchLengthIndexesRear] = new NeedleDataStitchLengthIndexRear(_needles, new Key16(numValue7), new Key16(numValue7));
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.m2:
						case AttributeTag.StitchLengthSecondFront:
							// A version 1 node stores the second stitch length as a byte, and any
							// byte value is cast to the enum. A version 2 node goes through
							// Enum.TryParse.
							if (version.Value == 1)
							{
								byte stitchLengthFront = 0;
								if (ParseHelper.TryParseByte(a.Value, ref stitchLengthFront))
								{
									DefaultStitchLengthSecondFrontValue = (StitchLengthSecondKind)stitchLengthFront;
									_container[NeedleDataKind.StitchLengthSecondFront] = new NeedleDataStitchLengthSecondFront(_needles, (StitchLengthSecondKind)stitchLengthFront, (StitchLengthSecondKind)stitchLengthFront);
								}
								else
								{
									FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
								}
							}
							else if (version.Value == 2)
							{
								StitchLengthSecondKind frontKind;
								if (Enum.TryParse<StitchLengthSecondKind>(a.Value, out frontKind))
								{
									DefaultStitchLengthSecondFrontValue = frontKind;
									_container[NeedleDataKind.StitchLengthSecondFront] = new NeedleDataStitchLengthSecondFront(_needles, frontKind, frontKind);
								}
								else
								{
									FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
								}
							}
							break;
						case AttributeTag.m3:
						case AttributeTag.StitchLengthSecondRear:
							// Same split as the front value: a byte cast for version 1,
							// Enum.TryParse for version 2.
							if (version.Value == 1)
							{
								byte stitchLengthRear = 0;
								if (ParseHelper.TryParseByte(a.Value, ref stitchLengthRear))
								{
									DefaultStitchLengthSecondRearValue = (StitchLengthSecondKind)stitchLengthRear;
									_container[NeedleDataKind.StitchLengthSecondRear] = new NeedleDataStitchLengthSecondRear(_needles, (StitchLengthSecondKind)stitchLengthRear, (StitchLengthSecondKind)stitchLengthRear);
								}
								else
								{
									FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
								}
							}
							else if (version.Value == 2)
							{
								StitchLengthSecondKind rearKind;
								if (Enum.TryParse<StitchLengthSecondKind>(a.Value, out rearKind))
								{
									DefaultStitchLengthSecondRearValue = rearKind;
									_container[NeedleDataKind.StitchLengthSecondRear] = new NeedleDataStitchLengthSecondRear(_needles, rearKind, rearKind);
								}
								else
								{
									FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
								}
							}
							break;
						case AttributeTag.m4:
						case AttributeTag.Shape:
							UInt16 shapeValue = 0;
							// The m4 tag, long name Shape, fills DefaultFormModuleKey as an
							// FKey16.
							if (ParseHelper.TryParseUInt16(a.Value, ref shapeValue))
							{
								DefaultFormModuleKey = new FKey16(shapeValue);
								_container[NeedleDataKind.FormModuleKey] = new NeedleDataFormModuleKey(_needles, new FKey16(shapeValue), new FKey16(shapeValue));
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.m5:
						case AttributeTag.ShapeL1:
							UInt16 shapeValueL1 = 0;
							if (ParseHelper.TryParseUInt16(a.Value, ref shapeValueL1))
							{
								DefaultFormModuleKeyL1 = new FKey16(shapeValueL1);
								_container[NeedleDataKind.FormModuleKeyL1] = new NeedleDataFormModuleKeyL1(_needles, new FKey16(shapeValueL1), new FKey16(shapeValueL1));
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.m6:
						case AttributeTag.ShapeFlags:
							ShapeFlags shapeFlags;
							// This parse must accept the text that
							// StorageWriteHelper.FormatShapeFlags produces in Save.
							if (StorageReadHelper.TryParseShapeFlags(a.Value, out shapeFlags))
							{
								DefaultShapeFlagsValue = shapeFlags;
								_container[NeedleDataKind.ShapeFlags] = new NeedleDataShapeFlags(_needles, shapeFlags, shapeFlags);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.m7:
						case AttributeTag.ShapeFlagsL1:
							ShapeFlags shapeFlagsL1;
							if (StorageReadHelper.TryParseShapeFlags(a.Value, out shapeFlagsL1))
							{
								DefaultShapeFlagsL1Value = shapeFlagsL1;
								_container[NeedleDataKind.ShapeFlagsL1] = new NeedleDataShapeFlagsL1(_needles, shapeFlagsL1, shapeFlagsL1);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.m8:
						case AttributeTag.TransferBlocking:
							byte transferBlockingValue = 0;
							// Byte parse for transfer blocking. A value above 255 fails the parse
							// and is reported.
							if (ParseHelper.TryParseByte(a.Value, ref transferBlockingValue))
							{
								DefaultTransferBlockingValue = transferBlockingValue;
								_container[NeedleDataKind.TransferBlocking] = new NeedleDataTransferBlocking(_needles, transferBlockingValue, transferBlockingValue);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.m9:
						case AttributeTag.TechnicInsertion:
							byte technicInsertition = 0;
							if (ParseHelper.TryParseByte(a.Value, ref technicInsertition))
							{
								DefaultTechnicInsertionValue = technicInsertition;
								_container[NeedleDataKind.TechnicInsertion] = new NeedleDataTechnicInsertion(_needles, technicInsertition, technicInsertition);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.p0:
						case AttributeTag.ModificationFlag:
							byte modificationFlag = 0;
							if (ParseHelper.TryParseByte(a.Value, ref modificationFlag))
							{
								DefaultModificationFlagValue = modificationFlag;
								_container[NeedleDataKind.ModificationFlag] = new NeedleDataModificationFlagSparseArray(_needles, modificationFlag, modificationFlag);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.p1:
						case AttributeTag.ExpandFlag:
							ExpandFlags expandFlag;
							// Expand flags are parsed by Enum.TryParse, so a name or a number is
							// accepted.
							if (Enum.TryParse<ExpandFlags>(a.Value, out expandFlag))
							{
								DefaultExpandFlagValue = expandFlag;
								_container[NeedleDataKind.ExpandFlags] = new NeedleDataExpandFlagSparseArray(_needles, expandFlag, expandFlag);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.p2:
						case AttributeTag.SourceRow:
							UInt32 sourceRow = 0;
							// Parsed as UInt32 into Key32, so the full range can be read back,
							// including uint.MaxValue.
							if (ParseHelper.TryParseUInt32(a.Value, ref sourceRow))
							{
								DefaultSourceRowValue = new Key32(sourceRow);
								_container[NeedleDataKind.SourceRow] = new NeedleDataSourceRow(_needles, new Key32(sourceRow), new Key32(sourceRow));
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.p3:
						case AttributeTag.SourceNeedle:
							UInt16 sourceNeedle = 0;
							// The source needle is a raw UInt16, so values above 65535 fail and
							// are reported.
							if (ParseHelper.TryParseUInt16(a.Value, ref sourceNeedle))
							{
								DefaultSourceNeedleValue = sourceNeedle;
								_container[NeedleDataKind.SourceNeedle] = new NeedleDataSourceNeedle(_needles, sourceNeedle, sourceNeedle);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.p4:
						case AttributeTag.Transparency:
							NeedleTransparency transparency;
							if (Enum.TryParse<NeedleTransparency>(a.Value, out transparency))
							{
								DefaultTransparencyValue = transparency;
								_container[NeedleDataKind.Transparency] = new NeedleDataTransparency(_needles, transparency, transparency);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.p5:
						case AttributeTag.ShapeLineKeyLeft:
							Key16 shapeLineLeft;
							// The shape line keys use Key16.TryParse on the raw text, not a UInt16
							// parse followed by a Key16 wrap.
							if (Key16.TryParse(a.Value, out shapeLineLeft))
							{
								DefaultShapeLineKeyLeftValue = shapeLineLeft;
								_container[NeedleDataKind.ShapeLineKeyLeft] = new NeedleDataShapeLineKeyLeft(_needles, shapeLineLeft, shapeLineLeft);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.p6:
						case AttributeTag.ShapeLineKeyRight:
							Key16 shapeLineRight;
							if (Key16.TryParse(a.Value, out shapeLineRight))
							{
								DefaultShapeLineKeyRightValue = shapeLineRight;
								_container[NeedleDataKind.ShapeLineKeyRight] = new NeedleDataShapeLineKeyRight(_needles, shapeLineRight, shapeLineRight);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.p7:
						case AttributeTag.ShapeLineKeyTop:
							Key16 shapeLineTop;
							if (Key16.TryParse(a.Value, out shapeLineTop))
							{
								DefaultShapeLineKeyTopValue = shapeLineTop;
								_container[NeedleDataKind.ShapeLineKeyTop] = new NeedleDataShapeLineKeyTop(_needles, shapeLineTop, shapeLineTop);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.p8:
						case AttributeTag.ShapeLineKeyBottom:
							Key16 shapeLineBottom;
							if (Key16.TryParse(a.Value, out shapeLineBottom))
							{
								DefaultShapeLineKeyBottomValue = shapeLineBottom;
								_container[NeedleDataKind.ShapeLineKeyBottom] = new NeedleDataShapeLineKeyBottom(_needles, shapeLineBottom, shapeLineBottom);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.p9:
						case AttributeTag.YarnArea:
							UInt16 yarnArea = 0;
							// The yarn area is kept as a plain UInt16, as in Save.
							if (ParseHelper.TryParseUInt16(a.Value, ref yarnArea))
							{
								DefaultYarnAreaValue = yarnArea;
								_container[NeedleDataKind.YarnArea] = new NeedleDataYarnArea(_needles, yarnArea, yarnArea);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.q1:
						case AttributeTag.YarnCarrierColor:
							Key16 yarnCarrierColor;
							if (Key16.TryParse(a.Value, out yarnCarrierColor))
							{
								DefaultYarnCarrierColorValue = yarnCarrierColor;
								_container[NeedleDataKind.YarnCarrierColor] = new NeedleDataYarnCarrierColor(_needles, yarnCarrierColor, yarnCarrierColor);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.q2:
						case AttributeTag.RangeMarks:
							NeedleRangeMark rangeMarks;
							// Range marks are parsed by Enum.TryParse into NeedleRangeMark.
							if (Enum.TryParse<NeedleRangeMark>(a.Value, out rangeMarks))
							{
								DefaultRangeMarkValue = rangeMarks;
								_container[NeedleDataKind.NeedleRangeMarks] = new NeedleDataRangeMarks(_needles, rangeMarks, rangeMarks);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.q3:
						case AttributeTag.ColorAllocationKey:
							Key16 colorAllocationKey;
							// The colour allocation key fills the ColorAssignmentKeys container.
							if (Key16.TryParse(a.Value, out colorAllocationKey))
							{
								DefaultColorAllocationKeyValue = colorAllocationKey;
								_container[NeedleDataKind.ColorAssignmentKeys] = new NeedleDataColorAssignmentKeySparseArray(_needles, colorAllocationKey, colorAllocationKey);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.q4:
						case AttributeTag.RasterReferenceKey:
							Key16 rasterReferenceKey;
							if (Key16.TryParse(a.Value, out rasterReferenceKey))
							{
								DefaultRasterReferenceKeyValue = rasterReferenceKey;
								_container[NeedleDataKind.RasterReferenceKeys] = new NeedleDataRasterReferenceKey(_needles, rasterReferenceKey, rasterReferenceKey);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.q5:
						case AttributeTag.ProtectionFlag:
							byte protectionFlag = 0;
							// The protection and changed flags are parsed as bytes, like the other
							// flag bytes.
							if (ParseHelper.TryParseByte(a.Value, ref protectionFlag))
							{
								DefaultProtectionFlagValue = protectionFlag;
								_container[NeedleDataKind.ProtectionFlags] = new NeedleDataProtectionFlag(_needles, protectionFlag, protectionFlag);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.q6:
						case AttributeTag.ChangedFlag:
							byte changedFlag = 0;
							if (ParseHelper.TryParseByte(a.Value, ref changedFlag))
							{
								DefaultChangedFlagValue = changedFlag;
								_container[NeedleDataKind.ChangedFlags] = new NeedleDataChangedFlagSparseArray(_needles, changedFlag, changedFlag);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.q7:
							FKey16 jacquardKey;
							// q7 has no long-name case. Its value is parsed with FKey16.TryParse.
							if (FKey16.TryParse(a.Value, out jacquardKey))
							{
								DefaultJacquardKeyValue = jacquardKey;
								_container[NeedleDataKind.JacquardKey] = new NeedleDataJacquardKeySparseArray(_needles, jacquardKey, jacquardKey);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						case AttributeTag.q8:
							Key16 singleShapeKey;
							// q8 fills the single shape key through Key16.TryParse.
							if (Key16.TryParse(a.Value, out singleShapeKey))
							{
								DefaultSingleShapeKeyValue = singleShapeKey;
								_container[NeedleDataKind.SingleShapeKey] = new NeedleDataSingleShapeKey(_needles, singleShapeKey, singleShapeKey);
							}
							else
							{
								FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.ValueMissingDefault, true);
							}
							break;
						default:
							// Every current AttributeTag member has a case above, so this branch
							// runs only for a member added without one; it is reported as a
							// warning under its tag name.
							FileReport.AddWarning(node.Name.LocalName, tag.ToString(), WarningType.ValueUnknown);
							break;
					}
				}
			}
			else
			{
                // An unsupported version skips every attribute, and the error is still followed by
                // a true result.
                FileReport.AddError(node.Name.LocalName, StorageImportValuesString.TypeDoesntMatch, ErrorType.ValueMissing, true);
			}
			return true;
		}

        /// <summary>
        /// Get the default value.
        /// </summary>
        /// <param name="requestNeedleDataKind">The requested needle data kind.</param>
        /// <returns>The requested value.</returns>
		public object GetDefaultValue(NeedleDataKind requestNeedleDataKind)
		{
			// Returns the Default property for the kind, boxed as object; InitFrom passes these to
			// each container's SetDefaultValue.
			switch (requestNeedleDataKind)
			{
				case NeedleDataKind.SymbolId:
					return DefaultSymbolIdValue;
				case NeedleDataKind.NeedleActionsFront:
					return DefaultNeedleActionFrontValue;
				case NeedleDataKind.NeedleActionsRear:
					return DefaultNeedleActionRearValue;
				case NeedleDataKind.ColorIndexesFront:
					return DefaultColorIndexFrontValue;
				case NeedleDataKind.ColorIndexesRear:
					return DefaultColorIndexRearValue;
				case NeedleDataKind.StitchLengthIndexesFront:
					return DefaultStitchLengthIndexFrontValue;
				case NeedleDataKind.StitchLengthIndexesRear:
					return DefaultStitchLengthIndexRearValue;
				case NeedleDataKind.StitchLengthSecondFront:
					return DefaultStitchLengthSecondFrontValue;
				case NeedleDataKind.StitchLengthSecondRear:
					return DefaultStitchLengthSecondRearValue;
				case NeedleDataKind.KeKeys:
					return DefaultKeKeyValue;
				case NeedleDataKind.KeOffsetsX:
					return DefaultKeOffsetXValue;
				case NeedleDataKind.KeOffsetsY:
					return DefaultKeOffsetYValue;
				case NeedleDataKind.NeedleAllocationsAuxFront:
				case NeedleDataKind.NeedleAllocationsFront:
				case NeedleDataKind.NeedleAllocationsRear:
				case NeedleDataKind.NeedleAllocationsAuxRear:
					// The four allocation kinds share one Default property, so all four return the
					// same value.
					return DefaultNeedleAllocationValue;
				case NeedleDataKind.FormModuleKey:
					return DefaultFormModuleKey;
				case NeedleDataKind.FormModuleKeyL1:
					return DefaultFormModuleKeyL1;
				case NeedleDataKind.ShapeFlags:
					return DefaultShapeFlagsValue;
				case NeedleDataKind.ShapeFlagsL1:
					return DefaultShapeFlagsL1Value;
				case NeedleDataKind.TransferBlocking:
					return DefaultTransferBlockingValue;
				case NeedleDataKind.TechnicInsertion:
					return DefaultTechnicInsertionValue;
				case NeedleDataKind.ModificationFlag:
					return DefaultModificationFlagValue;
				case NeedleDataKind.ExpandFlags:
					return DefaultExpandFlagValue;
				case NeedleDataKind.SourceRow:
					return DefaultSourceRowValue;
				case NeedleDataKind.SourceNeedle:
					return DefaultSourceNeedleValue;
				case NeedleDataKind.Transparency:
					return DefaultTransparencyValue;
				case NeedleDataKind.ShapeLineKeyLeft:
					return DefaultShapeLineKeyLeftValue;
				case NeedleDataKind.ShapeLineKeyTop:
					return DefaultShapeLineKeyTopValue;
				case NeedleDataKind.ShapeLineKeyRight:
					return DefaultShapeLineKeyRightValue;
				case NeedleDataKind.ShapeLineKeyBottom:
					return DefaultShapeLineKeyBottomValue;
				case NeedleDataKind.YarnArea:
					return DefaultYarnAreaValue;
				case NeedleDataKind.YarnCarrierColor:
					return DefaultYarnCarrierColorValue;
				case NeedleDataKind.NeedleRangeMarks:
					return DefaultRangeMarkValue;
				case NeedleDataKind.ColorAssignmentKeys:
					return DefaultColorAllocationKeyValue;
				case NeedleDataKind.RasterReferenceKeys:
					return DefaultRasterReferenceKeyValue;
				case NeedleDataKind.SingleShapeKey:
					return DefaultSingleShapeKeyValue;
				case NeedleDataKind.ProtectionFlags:
					return DefaultProtectionFlagValue;
				case NeedleDataKind.ChangedFlags:
					return DefaultChangedFlagValue;
				case NeedleDataKind.JacquardKey:
					return DefaultJacquardKeyValue;
				case NeedleDataKind.Selection:
					// Selection has no Default property and always yields SelectionKind.None.
					return SelectionKind.None;
				case NeedleDataKind.VisualSymbol:
					// VisualSymbol, and through the default branch PatternShapeLineId and any
					// other unlisted kind, yield null.
					return null;
				default:
					return null;
			}
		}
        /// <summary>
        /// Get the empty value.
        /// </summary>
        /// <param name="requestNeedleDataKind">The requested needle data kind.</param>
        /// <returns>The requested value.</returns>
        public object GetEmptyValue(NeedleDataKind requestNeedleDataKind)
		{
			// Mirrors GetDefaultValue for the Empty properties. Only the Empty values assigned in
			// the constructor hold chosen values; the rest return the zero value of their type.
			// Within this class the Empty values are read only here.
			switch (requestNeedleDataKind)
			{
				case NeedleDataKind.SymbolId:
					return EmptySymbolIdValue;
				case NeedleDataKind.NeedleActionsFront:
					return EmptyNeedleActionFrontValue;
				case NeedleDataKind.NeedleActionsRear:
					return EmptyNeedleActionRearValue;
				case NeedleDataKind.ColorIndexesFront:
					return EmptyColorIndexFrontValue;
				case NeedleDataKind.ColorIndexesRear:
					return EmptyColorIndexRearValue;
				case NeedleDataKind.StitchLengthIndexesFront:
					return EmptyStitchLengthIndexFrontValue;
				case NeedleDataKind.StitchLengthIndexesRear:
					return EmptyStitchLengthIndexRearValue;
				case NeedleDataKind.StitchLengthSecondFront:
					return EmptyStitchLengthSecondFrontValue;
				case NeedleDataKind.StitchLengthSecondRear:
					return EmptyStitchLengthSecondRearValue;
				case NeedleDataKind.KeKeys:
					return EmptyKeKeyValue;
				case NeedleDataKind.KeOffsetsX:
					return EmptyKeOffsetXValue;
				case NeedleDataKind.KeOffsetsY:
					return EmptyKeOffsetYValue;
				case NeedleDataKind.NeedleAllocationsAuxFront:
				case NeedleDataKind.NeedleAllocationsFront:
				case NeedleDataKind.NeedleAllocationsRear:
				case NeedleDataKind.NeedleAllocationsAuxRear:
					// The four allocation kinds share EmptyNeedleAllocationValue, as they share
					// one Default value.
					return EmptyNeedleAllocationValue;
				case NeedleDataKind.FormModuleKey:
					return EmptyFormModuleKey;
				case NeedleDataKind.FormModuleKeyL1:
					return EmptyFormModuleKeyL1;
				case NeedleDataKind.ShapeFlags:
					return EmptyShapeFlagsValue;
				case NeedleDataKind.ShapeFlagsL1:
					return EmptyShapeFlagsL1Value;
				case NeedleDataKind.TransferBlocking:
					return EmptyTransferBlockingValue;
				case NeedleDataKind.TechnicInsertion:
					return EmptyTechnicInsertionValue;
				case NeedleDataKind.ModificationFlag:
					return EmptyModificationFlagValue;
				case NeedleDataKind.ExpandFlags:
					return EmptyExpandFlagValue;
				case NeedleDataKind.SourceRow:
					return EmptySourceRowValue;
				case NeedleDataKind.SourceNeedle:
					return EmptySourceNeedleValue;
				case NeedleDataKind.Transparency:
					return EmptyTransparencyValue;
				case NeedleDataKind.ShapeLineKeyLeft:
					return EmptyShapeLineKeyLeftValue;
				case NeedleDataKind.ShapeLineKeyRight:
					return EmptyShapeLineKeyRightValue;
				case NeedleDataKind.ShapeLineKeyTop:
					return EmptyShapeLineKeyTopValue;
				case NeedleDataKind.ShapeLineKeyBottom:
					return EmptyShapeLineKeyBottomValue;
				case NeedleDataKind.YarnArea:
					return EmptyYarnAreaValue;
				case NeedleDataKind.YarnCarrierColor:
					return EmptyYarnCarrierColorValue;
				case NeedleDataKind.NeedleRangeMarks:
					return EmptyRangeMarkValue;
				case NeedleDataKind.ColorAssignmentKeys:
					return EmptyColorAllocationKeyValue;
				case NeedleDataKind.RasterReferenceKeys:
					return EmptyRasterReferenceKeyValue;
				case NeedleDataKind.SingleShapeKey:
					return EmptySingleShapeKeyValue;
				case NeedleDataKind.ProtectionFlags:
					return EmptyProtectionFlagValue;
				case NeedleDataKind.ChangedFlags:
					return EmptyChangedFlagValue;
				case NeedleDataKind.JacquardKey:
					return EmptyJacquardKeyValue;
				case NeedleDataKind.Selection:
					// Selection yields SelectionKind.None here as well, so default and empty agree
					// for it.
					return SelectionKind.None;
				case NeedleDataKind.VisualSymbol:
					return null;
				default:
					return null;
			}
		}
		#endregion // IDefaultNeedleData

		/// <summary>
		/// Attributnamen der gespeicherten Defaultwerte (Kurz- und Langform).
		/// </summary>
		private enum AttributeTag : int
		{
			/// <summary>
			/// Most values come as a pair: a short tag and a long name, with consecutive numbers.
			/// Save writes only the short tags; Load's switch accepts either form of each pair.
			/// </summary>
			n0 = 0,
			Needles = 1,
			n1 = 2,
			SymbolId = 3,
			n2 = 4,
			NeedleActionFront = 5,
			n3 = 6,
			NeedleActionRear = 7,
			n4 = 8,
			NeedleAllocation = 9,
			n5 = 10,
			ColorIndexFront = 11,
			n6 = 12,
			ColorIndexRear = 13,
			n7 = 14,
			KEIndex = 15,
			n8 = 16,
			KEOffsetX = 17,
			n9 = 18,
			KEOffsetY = 19,
			m0 = 20,
			StitchLengthIndexFront = 21,
			m1 = 22,
			StitchLengthIndexRear = 23,
			m2 = 24,
			StitchLengthSecondFront = 25,
			m3 = 26,
			StitchLengthSecondRear = 27,
			m4 = 28,
			Shape = 29,
			m5 = 30,
			ShapeL1 = 31,
			m6 = 32,
			ShapeFlags = 33,
			m7 = 34,
			ShapeFlagsL1 = 35,
			m8 = 36,
			TransferBlocking = 37,
			m9 = 38,
			TechnicInsertion = 39,
			p0 = 40,
			ModificationFlag = 41,
			p1 = 42,
			ExpandFlag = 43,
			p2 = 44,
			SourceRow = 45,
			p3 = 46,
			SourceNeedle = 47,
			p4 = 48,
			Transparency = 49,
			p5 = 50,
			ShapeLineKeyLeft = 51,
			p6 = 52,
			ShapeLineKeyRight = 53,
			p7 = 54,
			ShapeLineKeyTop = 55,
			p8 = 56,
			ShapeLineKeyBottom = 57,
			p9 = 58,
			YarnArea = 59,
			/// <summary>
			/// There is no q0 member; the q series begins at q1.
			/// </summary>
			q1 = 60,
			YarnCarrierColor = 61,
			q2 = 62,
			RangeMarks = 63,
			q3 = 64,
			ColorAllocationKey = 65,
			q4 = 66,
			RasterReferenceKey = 67,
			q5 = 68,
			ProtectionFlag = 69,
			q6 = 70,
			ChangedFlag = 71,
			/// <summary>
			/// q7 and q8 have no long-name member, so only the short tag is recognised for them.
			/// </summary>
			q7 = 72,
			q8 = 73,
			/// <summary>
			/// v carries the format version. Save writes it first and Load reads it before the
			/// attribute loop.
			/// </summary>
			v = 74,
		}
	}
}
