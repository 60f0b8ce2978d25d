/*
 * Defines sealed row types over NeedleData<T>. Each type fixes one element type (Key16, Key32,
 * ushort, byte, StitchLengthSecondKind, SymbolId or NeedleTransparency) and implements both the
 * read-only and the Rw interfaces for it, so one object can serve as either view. Data enters
 * either through a static ZA or through constructors that forward to the base. ZA passes a byte
 * array and a swapBytes flag to NeedleData<T>.ZA and wraps the result; every ZA except
 * NeedleDataVisualSymbol's also takes a default. DataType and GetWriteable follow the same pattern
 * in each type, and NeedleDataVisualSymbol adds a static SymbolId array and its own IsDefault.
 */
using System;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// The constructors and ZA only forward to NeedleData&lt;Key16&gt;. Nothing here keeps state of
	/// its own.
	/// </summary>
	internal sealed class NeedleDataShapeLineKeyBottom : NeedleData<Key16>, INeedleDataShapeLineKeyBottom, INeedleDataBase<Key16>, System.Collections.Generic.IEnumerable<Key16>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<Key16>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<Key16>, INeedleDataShapeLineKeyBottomRw, INeedleDataBaseRw<Key16>, ILanvemexCloneable<INeedleDataBaseRw<Key16>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		/// <summary>
		/// Builds a row from raw bytes. NeedleData&lt;Key16&gt;.ZA turns the bytes into values, and
		/// swapBytes is passed straight to it. The default value is kept beside the values and is
		/// not written into them.
		/// </summary>
		public static NeedleDataShapeLineKeyBottom ZA(byte[] data, bool swapBytes, Key16 defaultValue)
		{
			return new NeedleDataShapeLineKeyBottom(NeedleData<Key16>.ZA(data, swapBytes), defaultValue);
		}

		/// <summary>
		/// Forwards length, value and defaultValue unchanged to the base constructor with the same
		/// three parameters. No check on length happens in this class, so zero or negative lengths
		/// are left to NeedleData&lt;Key16&gt;.
		/// </summary>
		public NeedleDataShapeLineKeyBottom(int length, Key16 value, Key16 defaultValue)
			: base(length, value, defaultValue)
		{
		}

		/// <summary>
		/// ZA has two arguments, so overload resolution sends its decoded result here rather than
		/// to the three-argument constructor. Values read from bytes therefore always enter through
		/// this constructor.
		/// </summary>
		public NeedleDataShapeLineKeyBottom(Key16[] values, Key16 defaultValue)
			: base(values, defaultValue)
		{
		}

		/// <summary>
		/// Computed on every read from the Key16 type handle; nothing is cached in a field. FOJ.J
		/// receives the handle, not the Type object.
		/// </summary>
		public override System.Type DataType => FOJ.J(typeof(Key16).TypeHandle);

		/// <summary>
		/// When IsWriteable is true, YBB.J makes the writable object. Because the result is cast with
		/// "as", anything that is not an INeedleDataShapeLineKeyBottomRw comes back as null.
		/// Otherwise the caller gets this same instance, so its writes change this row.
		/// </summary>
		public INeedleDataShapeLineKeyBottomRw GetWriteable()
		{
			if (IsWriteable)
			{
				return YBB.J(this) as INeedleDataShapeLineKeyBottomRw;
			}
			// Returning this compiles because the class itself implements
			// INeedleDataShapeLineKeyBottomRw, so no conversion or copy is involved.
			return this;
		}
	}

	internal sealed partial class NeedleDataSourceRow : NeedleData<Key32>, INeedleDataSourceRow, INeedleDataBase<Key32>, System.Collections.Generic.IEnumerable<Key32>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<Key32>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<Key32>, INeedleDataSourceRowRw, INeedleDataBaseRw<Key32>, ILanvemexCloneable<INeedleDataBaseRw<Key32>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		/// <summary>
		/// Builds a Key32 row from raw bytes, with swapBytes passed on to NeedleData&lt;Key32&gt;.ZA.
		/// </summary>
		public static NeedleDataSourceRow ZA(byte[] data, bool swapBytes, Key32 defaultValue)
		{
			// The default travels beside the decoded values as a separate argument. It never comes
			// from data, so the caller must supply it even when the bytes describe a full row.
			return new NeedleDataSourceRow(NeedleData<Key32>.ZA(data, swapBytes), defaultValue);
		}

		/// <summary>
		/// Reports Key32. Code that dispatches on DataType can tell this row from the Key16 rows in
		/// this file, which all report the same Key16 type.
		/// </summary>
		public override System.Type DataType => FOJ.J(typeof(Key32).TypeHandle);

		/// <summary>
		/// Same two-branch shape as the Key16 row above. The `as` cast yields null when YBB.J
		/// returns an object that lacks INeedleDataSourceRowRw, and the else branch hands back this
		/// row itself.
		/// </summary>
		public INeedleDataSourceRowRw GetWriteable()
		{
			if (IsWriteable)
			{
				return YBB.J(this) as INeedleDataSourceRowRw;
			}
			return this;
		}
	}

	internal sealed partial class NeedleDataSourceNeedle : NeedleData<ushort>, INeedleDataSourceNeedle, INeedleDataBase<ushort>, System.Collections.Generic.IEnumerable<ushort>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<ushort>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<ushort>, INeedleDataSourceNeedleRw, INeedleDataBaseRw<ushort>, ILanvemexCloneable<INeedleDataBaseRw<ushort>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		/// <summary>
		/// Builds a ushort row from raw bytes, with swapBytes passed on to NeedleData&lt;ushort&gt;.ZA.
		/// </summary>
		public static NeedleDataSourceNeedle ZA(byte[] data, bool swapBytes, ushort defaultValue)
		{
			// Same byte-to-row path as the other ZA methods, here with ushort elements and a
			// ushort default.
			return new NeedleDataSourceNeedle(NeedleData<ushort>.ZA(data, swapBytes), defaultValue);
		}

		/// <summary>
		/// NeedleDataYarnArea reports the same ushort type, so DataType alone cannot tell these two
		/// rows apart.
		/// </summary>
		public override System.Type DataType => FOJ.J(typeof(ushort).TypeHandle);

		/// <summary>
		/// When IsWriteable is false, the returned object is this row, not a copy.
		/// </summary>
		public INeedleDataSourceNeedleRw GetWriteable()
		{
			if (IsWriteable)
			{
				return YBB.J(this) as INeedleDataSourceNeedleRw;
			}
			return this;
		}
	}

	/// <summary>
	/// Front half of a Key16 pair. It also implements INeedleDataStitchLengthIndex and
	/// INeedleDataStitchLengthIndexRw, which NeedleDataStitchLengthIndexRear implements too, so
	/// code typed on those shared interfaces accepts either side.
	/// </summary>
	internal sealed class NeedleDataStitchLengthIndexFront : NeedleData<Key16>, INeedleDataStitchLengthIndexFront, INeedleDataStitchLengthIndex, INeedleDataBase<Key16>, System.Collections.Generic.IEnumerable<Key16>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<Key16>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<Key16>, INeedleDataStitchLengthIndexFrontRw, INeedleDataStitchLengthIndexRw, INeedleDataBaseRw<Key16>, ILanvemexCloneable<INeedleDataBaseRw<Key16>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		public static NeedleDataStitchLengthIndexFront ZA(byte[] data, bool swapBytes, Key16 defaultValue)
		{
			return new NeedleDataStitchLengthIndexFront(NeedleData<Key16>.ZA(data, swapBytes), defaultValue);
		}

		/// <summary>
		/// Arguments go to the base unchanged; value and defaultValue are separate parameters of
		/// the same Key16 type.
		/// </summary>
		public NeedleDataStitchLengthIndexFront(int length, Key16 value, Key16 defaultValue)
			: base(length, value, defaultValue)
		{
		}

		/// <summary>
		/// This is the constructor ZA reaches, since ZA passes two arguments.
		/// </summary>
		public NeedleDataStitchLengthIndexFront(Key16[] values, Key16 defaultValue)
			: base(values, defaultValue)
		{
		}

		public override System.Type DataType => FOJ.J(typeof(Key16).TypeHandle);

		/// <summary>
		/// Callers must not assume a separate copy: without IsWriteable this is the same instance.
		/// </summary>
		public INeedleDataStitchLengthIndexFrontRw GetWriteable()
		{
			if (IsWriteable)
			{
				// The cast targets the front-specific Rw interface. An object from YBB.J that
				// implements only the shared INeedleDataStitchLengthIndexRw therefore still
				// produces null here.
				return YBB.J(this) as INeedleDataStitchLengthIndexFrontRw;
			}
			return this;
		}
	}

	/// <summary>
	/// Has the same members and bodies as the front type; only the side-specific interfaces differ.
	/// Telling front from rear therefore needs those interfaces, because DataType reports Key16 for
	/// both.
	/// </summary>
	internal sealed class NeedleDataStitchLengthIndexRear : NeedleData<Key16>, INeedleDataStitchLengthIndexRear, INeedleDataStitchLengthIndex, INeedleDataBase<Key16>, System.Collections.Generic.IEnumerable<Key16>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<Key16>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<Key16>, INeedleDataStitchLengthIndexRearRw, INeedleDataStitchLengthIndexRw, INeedleDataBaseRw<Key16>, ILanvemexCloneable<INeedleDataBaseRw<Key16>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		public static NeedleDataStitchLengthIndexRear ZA(byte[] data, bool swapBytes, Key16 defaultValue)
		{
			return new NeedleDataStitchLengthIndexRear(NeedleData<Key16>.ZA(data, swapBytes), defaultValue);
		}

		public NeedleDataStitchLengthIndexRear(int length, Key16 value, Key16 defaultValue)
			: base(length, value, defaultValue)
		{
		}

		public NeedleDataStitchLengthIndexRear(Key16[] values, Key16 defaultValue)
			: base(values, defaultValue)
		{
		}

		public override System.Type DataType => FOJ.J(typeof(Key16).TypeHandle);

		public INeedleDataStitchLengthIndexRearRw GetWriteable()
		{
			if (IsWriteable)
			{
				// As in the front type, the result is null unless the object from YBB.J implements
				// the rear-specific Rw interface.
				return YBB.J(this) as INeedleDataStitchLengthIndexRearRw;
			}
			return this;
		}
	}

	/// <summary>
	/// Pair over StitchLengthSecondKind, built like the index pair. Front and rear share
	/// INeedleDataStitchLengthSecond and INeedleDataStitchLengthSecondRw, so either can be handled
	/// through those.
	/// </summary>
	internal sealed class NeedleDataStitchLengthSecondFront : NeedleData<StitchLengthSecondKind>, INeedleDataStitchLengthSecondFront, INeedleDataStitchLengthSecond, INeedleDataBase<StitchLengthSecondKind>, System.Collections.Generic.IEnumerable<StitchLengthSecondKind>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<StitchLengthSecondKind>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<StitchLengthSecondKind>, INeedleDataStitchLengthSecondFrontRw, INeedleDataStitchLengthSecondRw, INeedleDataBaseRw<StitchLengthSecondKind>, ILanvemexCloneable<INeedleDataBaseRw<StitchLengthSecondKind>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		public static NeedleDataStitchLengthSecondFront ZA(byte[] data, bool swapBytes, StitchLengthSecondKind defaultValue)
		{
			return new NeedleDataStitchLengthSecondFront(NeedleData<StitchLengthSecondKind>.ZA(data, swapBytes), defaultValue);
		}

		/// <summary>
		/// Both value and defaultValue are StitchLengthSecondKind and reach the base unchanged.
		/// </summary>
		public NeedleDataStitchLengthSecondFront(int length, StitchLengthSecondKind value, StitchLengthSecondKind defaultValue)
			: base(length, value, defaultValue)
		{
		}

		public NeedleDataStitchLengthSecondFront(StitchLengthSecondKind[] values, StitchLengthSecondKind defaultValue)
			: base(values, defaultValue)
		{
		}

		public override System.Type DataType => FOJ.J(typeof(StitchLengthSecondKind).TypeHandle);

		public INeedleDataStitchLengthSecondFrontRw GetWriteable()
		{
			if (IsWriteable)
			{
				return YBB.J(this) as INeedleDataStitchLengthSecondFrontRw;
			}
			return this;
		}
	}

	/// <summary>
	/// Identical in body to NeedleDataStitchLengthSecondFront. Only its rear-specific interfaces
	/// set it apart.
	/// </summary>
	internal sealed class NeedleDataStitchLengthSecondRear : NeedleData<StitchLengthSecondKind>, INeedleDataStitchLengthSecondRear, INeedleDataStitchLengthSecond, INeedleDataBase<StitchLengthSecondKind>, System.Collections.Generic.IEnumerable<StitchLengthSecondKind>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<StitchLengthSecondKind>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<StitchLengthSecondKind>, INeedleDataStitchLengthSecondRearRw, INeedleDataStitchLengthSecondRw, INeedleDataBaseRw<StitchLengthSecondKind>, ILanvemexCloneable<INeedleDataBaseRw<StitchLengthSecondKind>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		public static NeedleDataStitchLengthSecondRear ZA(byte[] data, bool swapBytes, StitchLengthSecondKind defaultValue)
		{
			return new NeedleDataStitchLengthSecondRear(NeedleData<StitchLengthSecondKind>.ZA(data, swapBytes), defaultValue);
		}

		public NeedleDataStitchLengthSecondRear(int length, StitchLengthSecondKind value, StitchLengthSecondKind defaultValue)
			: base(length, value, defaultValue)
		{
		}

		public NeedleDataStitchLengthSecondRear(StitchLengthSecondKind[] values, StitchLengthSecondKind defaultValue)
			: base(values, defaultValue)
		{
		}

		public override System.Type DataType => FOJ.J(typeof(StitchLengthSecondKind).TypeHandle);

		public INeedleDataStitchLengthSecondRearRw GetWriteable()
		{
			if (IsWriteable)
			{
				return YBB.J(this) as INeedleDataStitchLengthSecondRearRw;
			}
			return this;
		}
	}

	/// <summary>
	/// SymbolId row that takes a default in ZA and does not override IsDefault.
	/// NeedleDataVisualSymbol holds the same element type but works differently on both points.
	/// </summary>
	internal sealed class NeedleDataSymbolId : NeedleData<SymbolId>, INeedleDataSymbolId, INeedleDataBase<SymbolId>, System.Collections.Generic.IEnumerable<SymbolId>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<SymbolId>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<SymbolId>, INeedleDataSymbolIdRw, INeedleDataBaseRw<SymbolId>, ILanvemexCloneable<INeedleDataBaseRw<SymbolId>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		public static NeedleDataSymbolId ZA(byte[] data, bool swapBytes, SymbolId defaultValue)
		{
			return new NeedleDataSymbolId(NeedleData<SymbolId>.ZA(data, swapBytes), defaultValue);
		}

		public NeedleDataSymbolId(int length, SymbolId value, SymbolId defaultValue)
			: base(length, value, defaultValue)
		{
		}

		public NeedleDataSymbolId(SymbolId[] values, SymbolId defaultValue)
			: base(values, defaultValue)
		{
		}

		public override System.Type DataType => FOJ.J(typeof(SymbolId).TypeHandle);

		/// <summary>
		/// Writes through the result affect this row whenever IsWriteable is false.
		/// </summary>
		public INeedleDataSymbolIdRw GetWriteable()
		{
			if (IsWriteable)
			{
				return YBB.J(this) as INeedleDataSymbolIdRw;
			}
			return this;
		}
	}

	/// <summary>
	/// Byte row. NeedleDataTransferBlocking has the same element type and the same members, so only
	/// their interfaces tell the two apart.
	/// </summary>
	internal sealed class NeedleDataTechnicInsertion : NeedleData<byte>, INeedleDataTechnicInsertion, INeedleDataBase<byte>, System.Collections.Generic.IEnumerable<byte>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<byte>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<byte>, INeedleDataTechnicInsertionRw, INeedleDataBaseRw<byte>, ILanvemexCloneable<INeedleDataBaseRw<byte>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		public static NeedleDataTechnicInsertion ZA(byte[] data, bool swapBytes, byte defaultValue)
		{
			return new NeedleDataTechnicInsertion(NeedleData<byte>.ZA(data, swapBytes), defaultValue);
		}

		public NeedleDataTechnicInsertion(int length, byte value, byte defaultValue)
			: base(length, value, defaultValue)
		{
		}

		public NeedleDataTechnicInsertion(byte[] values, byte defaultValue)
			: base(values, defaultValue)
		{
		}

		/// <summary>
		/// Reports byte, the same value NeedleDataTransferBlocking reports.
		/// </summary>
		public override System.Type DataType => FOJ.J(typeof(byte).TypeHandle);

		public INeedleDataTechnicInsertionRw GetWriteable()
		{
			if (IsWriteable)
			{
				return YBB.J(this) as INeedleDataTechnicInsertionRw;
			}
			return this;
		}
	}

	/// <summary>
	/// Same shape as NeedleDataTechnicInsertion. Both rows report byte from DataType.
	/// </summary>
	internal sealed class NeedleDataTransferBlocking : NeedleData<byte>, INeedleDataTransferBlocking, INeedleDataBase<byte>, System.Collections.Generic.IEnumerable<byte>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<byte>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<byte>, INeedleDataTransferBlockingRw, INeedleDataBaseRw<byte>, ILanvemexCloneable<INeedleDataBaseRw<byte>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		public static NeedleDataTransferBlocking ZA(byte[] data, bool swapBytes, byte defaultValue)
		{
			return new NeedleDataTransferBlocking(NeedleData<byte>.ZA(data, swapBytes), defaultValue);
		}

		public NeedleDataTransferBlocking(int length, byte value, byte defaultValue)
			: base(length, value, defaultValue)
		{
		}

		public NeedleDataTransferBlocking(byte[] values, byte defaultValue)
			: base(values, defaultValue)
		{
		}

		public override System.Type DataType => FOJ.J(typeof(byte).TypeHandle);

		public INeedleDataTransferBlockingRw GetWriteable()
		{
			if (IsWriteable)
			{
				return YBB.J(this) as INeedleDataTransferBlockingRw;
			}
			return this;
		}
	}

	/// <summary>
	/// Row over NeedleTransparency values with the usual ZA, constructors, DataType and
	/// GetWriteable.
	/// </summary>
	internal sealed class NeedleDataTransparency : NeedleData<NeedleTransparency>, INeedleDataTransparency, INeedleDataBase<NeedleTransparency>, System.Collections.Generic.IEnumerable<NeedleTransparency>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<NeedleTransparency>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<NeedleTransparency>, INeedleDataTransparencyRw, INeedleDataBaseRw<NeedleTransparency>, ILanvemexCloneable<INeedleDataBaseRw<NeedleTransparency>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		public static NeedleDataTransparency ZA(byte[] data, bool swapBytes, NeedleTransparency defaultValue)
		{
			return new NeedleDataTransparency(NeedleData<NeedleTransparency>.ZA(data, swapBytes), defaultValue);
		}

		public NeedleDataTransparency(int length, NeedleTransparency value, NeedleTransparency defaultValue)
			: base(length, value, defaultValue)
		{
		}

		public NeedleDataTransparency(NeedleTransparency[] values, NeedleTransparency defaultValue)
			: base(values, defaultValue)
		{
		}

		/// <summary>
		/// The only type in this file that reports NeedleTransparency, so DataType identifies this
		/// row uniquely.
		/// </summary>
		public override System.Type DataType => FOJ.J(typeof(NeedleTransparency).TypeHandle);

		public INeedleDataTransparencyRw GetWriteable()
		{
			if (IsWriteable)
			{
				return YBB.J(this) as INeedleDataTransparencyRw;
			}
			return this;
		}
	}

	internal sealed partial class NeedleDataYarnArea : NeedleData<ushort>, INeedleDataYarnArea, INeedleDataBase<ushort>, System.Collections.Generic.IEnumerable<ushort>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<ushort>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<ushort>, INeedleDataYarnAreaRw, INeedleDataBaseRw<ushort>, ILanvemexCloneable<INeedleDataBaseRw<ushort>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		/// <summary>
		/// Decodes a ushort row with a ushort default, following the same path as
		/// NeedleDataSourceNeedle.ZA.
		/// </summary>
		public static NeedleDataYarnArea ZA(byte[] data, bool swapBytes, ushort defaultValue)
		{
			return new NeedleDataYarnArea(NeedleData<ushort>.ZA(data, swapBytes), defaultValue);
		}

		public override System.Type DataType => FOJ.J(typeof(ushort).TypeHandle);

		public INeedleDataYarnAreaRw GetWriteable()
		{
			if (IsWriteable)
			{
				return YBB.J(this) as INeedleDataYarnAreaRw;
			}
			return this;
		}
	}

	/// <summary>
	/// Another Key16 row. Its DataType matches the shape line and stitch length index rows, so only
	/// its interfaces identify it.
	/// </summary>
	internal sealed class NeedleDataYarnCarrierColor : NeedleData<Key16>, INeedleDataYarnCarrierColor, INeedleDataBase<Key16>, System.Collections.Generic.IEnumerable<Key16>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<Key16>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<Key16>, INeedleDataYarnCarrierColorRw, INeedleDataBaseRw<Key16>, ILanvemexCloneable<INeedleDataBaseRw<Key16>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		public static NeedleDataYarnCarrierColor ZA(byte[] data, bool swapBytes, Key16 defaultValue)
		{
			return new NeedleDataYarnCarrierColor(NeedleData<Key16>.ZA(data, swapBytes), defaultValue);
		}

		public NeedleDataYarnCarrierColor(int length, Key16 value, Key16 defaultValue)
			: base(length, value, defaultValue)
		{
		}

		public NeedleDataYarnCarrierColor(Key16[] values, Key16 defaultValue)
			: base(values, defaultValue)
		{
		}

		public override System.Type DataType => FOJ.J(typeof(Key16).TypeHandle);

		public INeedleDataYarnCarrierColorRw GetWriteable()
		{
			if (IsWriteable)
			{
				// The cast targets INeedleDataYarnCarrierColorRw, so an object from YBB.J that
				// implements only the general INeedleDataBaseRw<Key16> still yields null.
				return YBB.J(this) as INeedleDataYarnCarrierColorRw;
			}
			return this;
		}
	}

	[System.Reflection.DefaultMember("Item")]
	internal sealed partial class NeedleDataVisualSymbol : NeedleData<SymbolId>, INeedleDataVisualSymbol, INeedleDataBase<SymbolId>, System.Collections.Generic.IEnumerable<SymbolId>, System.Collections.IEnumerable, ILanvemexCloneable<INeedleDataBase<SymbolId>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<SymbolId>, INeedleDataVisualSymbolRw, INeedleDataBaseRw<SymbolId>, ILanvemexCloneable<INeedleDataBaseRw<SymbolId>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>
	{
		/// <summary>
		/// Static array shared by all instances, filled once by the static constructor. Both its
		/// length and the slots written come from CUJ.J values.
		/// </summary>
		private static readonly SymbolId[] J;

		/// <summary>
		/// This is the only ZA here that takes no default, so the decoded SymbolId values go to a
		/// one-argument constructor.
		/// </summary>
		public static NeedleDataVisualSymbol ZA(byte[] data, bool swapBytes)
		{
			return new NeedleDataVisualSymbol(NeedleData<SymbolId>.ZA(data, swapBytes));
		}

		public override System.Type DataType => FOJ.J(typeof(SymbolId).TypeHandle);

		/// <summary>
		/// True only when the predicate ZA holds for every element of the sequence WCWH.J returns
		/// for this row. Enumerable.All stops at the first element that fails and returns true for
		/// an empty sequence.
		/// </summary>
		public override bool IsDefault => System.Linq.Enumerable.All(WCWH.J(this), ZA);

		/// <summary>
		/// The runtime runs this once, before any member of the type is first used, so J is filled
		/// before ZA, IsDefault or any instance member can run.
		/// </summary>
		static NeedleDataVisualSymbol()
		{
			// The array length comes from CUJ.J. Slots the loop below skips keep
			// default(SymbolId).
			J = new SymbolId[CUJ.J(423492)];
			// Start, end and step each come from CUJ.J. Because the loop indexes J with i, any i
			// outside the array length throws IndexOutOfRangeException in the static constructor.
			for (int i = CUJ.J(423496); i < CUJ.J(423508); i += CUJ.J(423504))
			{
				// Every slot the loop visits gets the same value, cast first to ushort and then to
				// SymbolId.
				J[i] = (SymbolId)(ushort)CUJ.J(423500);
			}
		}

		public INeedleDataVisualSymbolRw GetWriteable()
		{
			QAY.J(HUJ.J(219473));
			return null;
		}
	}
}
