/*
 * Keeps a row of struct values, one per needle position, together with a cached set of the
 * distinct values it holds. Reads go through the indexer, GetAt and GetRange, and GetAt can shift
 * positions by the racking offset. Writes through the indexer, SetAt, Fill, Replace, Move,
 * CopyFrom and the others clear or replace the cached set and set isModified. The Occurrences
 * property then rebuilds the set on its next read for Contains, Max, Min and IsDefault. Insert and
 * YA swap in a resized array, while Delete, Fill and Move write in place; Create picks a typed
 * subclass for a NeedleDataKind, and ToStream and ZA turn the row into raw element bytes and back.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using VisionApp.UserLibraries;

#endregion

namespace A
{
	/// <summary>
	/// Fixed-length per-needle row of one value type. Every write path must clear occurrences and
	/// set isModified, so the cached value set is rebuilt and the change is seen.
	/// </summary>
	[DebuggerDisplay("Array({NameOfData}) = {DataAsString}")]
	internal abstract class NeedleData<T> : NeedleDataBase, INeedleDataBase<T>, IEnumerable<T>, IEnumerable, ILanvemexCloneable<INeedleDataBase<T>>, INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, IDangerousTryGetInternalNeedleDataBuffer<T>, INeedleDataBaseRw<T>, ILanvemexCloneable<INeedleDataBaseRw<T>>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>, IFancyTreeNeedleData where T : struct
	{
		/// <summary>
		/// The backing array. OpenDirectData and TryGetInternalBuffer hand out this same reference,
		/// and Insert and YA replace it with a new array, so a buffer taken earlier stops being the
		/// row's storage after either call.
		/// </summary>
		protected T[] data;

		/// <summary>
		/// Number of positions in use. The constructors, Insert and YA set it to data.Length, and
		/// the bound checks test against it rather than against the array.
		/// </summary>
		protected int length;

		protected T emptyValue;

		/// <summary>
		/// Returned by GetAt for positions outside the row, where the indexer returns emptyValue
		/// instead. It stays default(T) until SetDefaultValue is called.
		/// </summary>
		protected T defaultValue;

		/// <summary>
		/// Subtracted from the position when a caller passes isRacking; for example, an offset of 2
		/// turns position 10 into index 8. As an sbyte it ranges from -128 to 127.
		/// </summary>
		protected sbyte rackingOffset;

		/// <summary>
		/// Cache of the distinct values in the row. Null marks it stale, and Occurrences rebuilds
		/// it on the next read, so Contains, Max, Min and IsDefault see current values only if each
		/// write clears it.
		/// </summary>
		protected HashSet<T> occurrences;

		/// <summary>
		/// A position holds no value when it holds the row's empty value.
		/// </summary>
		public override bool IsEmptyAt(int position)
		{
			return EqualityComparer<T>.Default.Equals(this[position], emptyValue);
		}

		/// <summary>
		/// True when every position holds the row's empty value.
		/// </summary>
		public override bool IsDefault
		{
			get
			{
				return Occurrences.All((T value) => EqualityComparer<T>.Default.Equals(value, emptyValue));
			}
		}

		/// <summary>
		/// Seeds the cache with just fill, since every position holds it. The fill loop is skipped
		/// for default(T) because a new array already holds that value.
		/// </summary>
		protected NeedleData(int length, T fill, T emptyValue)
		{
			data = new T[length];
			this.length = length;
			this.emptyValue = emptyValue;
			if (!EqualityComparer<T>.Default.Equals(fill, default(T)))
			{
				for (int i = 0; i < length; i++)
				{
					data[i] = fill;
				}
			}
			occurrences = new HashSet<T>
			{
				fill
			};
		}

		/// <summary>
		/// Keeps the caller's array rather than copying it, so later writes through either
		/// reference are shared. The array must hold at least one element because BuildOccurrences
		/// reads data[0].
		/// </summary>
		protected NeedleData(T[] data, T emptyValue)
		{
			this.data = data;
			length = data.Length;
			this.emptyValue = emptyValue;
			BuildOccurrences();
		}

		/// <summary>
		/// Picks the typed subclass for the given kind. The casts go through object because T is
		/// only known at run time. T must match the element type the kind expects, or the cast
		/// fails. Unknown kinds return null.
		/// </summary>
		public static NeedleData<T> Create(NeedleDataKind kind, T[] values, T empty)
		{
			switch (kind)
			{
			case NeedleDataKind.ExpandFlags:
				return (object)new NeedleDataExpandFlagSparseArray((object)values as ExpandFlags[], (ExpandFlags)(object)empty) as NeedleData<T>;
			case NeedleDataKind.NeedleActionsFront:
				return (object)new NeedleDataNeedleActionFrontSparseArray((object)values as NeedleActionId[], (NeedleActionId)(object)empty) as NeedleData<T>;
			case NeedleDataKind.NeedleActionsRear:
				return (object)new NeedleDataNeedleActionRearSparseArray((object)values as NeedleActionId[], (NeedleActionId)(object)empty) as NeedleData<T>;
			case NeedleDataKind.KeKeys:
				return (object)new NeedleDataKeKeySparseArray((object)values as FKey16[], (FKey16)(object)empty) as NeedleData<T>;
			case NeedleDataKind.KeOffsetsX:
				return (object)new NeedleDataKeOffsetXSparseArray((object)values as ushort[], (ushort)(object)empty) as NeedleData<T>;
			case NeedleDataKind.KeOffsetsY:
				return (object)new NeedleDataKeOffsetYSparseArray((object)values as ushort[], (ushort)(object)empty) as NeedleData<T>;
			case NeedleDataKind.NeedleAllocationsFront:
				return (object)new NeedleDataNeedleAllocationFrontSparseArray((object)values as NeedleAllocationId[], (NeedleAllocationId)(object)empty) as NeedleData<T>;
			case NeedleDataKind.NeedleAllocationsRear:
				return (object)new NeedleDataNeedleAllocationRear((object)values as NeedleAllocationId[], (NeedleAllocationId)(object)empty) as NeedleData<T>;
			case NeedleDataKind.NeedleAllocationsAuxFront:
				return (object)new NeedleDataNeedleAllocationAuxFrontSparseArray((object)values as NeedleAllocationId[], (NeedleAllocationId)(object)empty) as NeedleData<T>;
			case NeedleDataKind.NeedleAllocationsAuxRear:
				return (object)new NeedleDataNeedleAllocationAuxRear((object)values as NeedleAllocationId[], (NeedleAllocationId)(object)empty) as NeedleData<T>;
			case NeedleDataKind.FormModuleKey:
				return (object)new NeedleDataFormModuleKey((object)values as FKey16[], (FKey16)(object)empty) as NeedleData<T>;
			case NeedleDataKind.FormModuleKeyL1:
				return (object)new NeedleDataFormModuleKeyL1((object)values as FKey16[], (FKey16)(object)empty) as NeedleData<T>;
			case NeedleDataKind.ShapeFlags:
				return (object)new NeedleDataShapeFlags((object)values as ShapeFlags[], (ShapeFlags)(object)empty) as NeedleData<T>;
			case NeedleDataKind.ShapeFlagsL1:
				return (object)new NeedleDataShapeFlagsL1((object)values as ShapeFlags[], (ShapeFlags)(object)empty) as NeedleData<T>;
			case NeedleDataKind.ModificationFlag:
				return (object)new NeedleDataModificationFlagSparseArray((object)values as byte[], (byte)(object)empty) as NeedleData<T>;
			case NeedleDataKind.Selection:
				return (object)new NeedleDataSelection((object)values as SelectionKind[], (SelectionKind)(object)empty) as NeedleData<T>;
			case NeedleDataKind.ShapeLineKeyLeft:
				return (object)new NeedleDataShapeLineKeyLeft((object)values as Key16[], (Key16)(object)empty) as NeedleData<T>;
			case NeedleDataKind.ShapeLineKeyRight:
				return (object)new NeedleDataShapeLineKeyRight((object)values as Key16[], (Key16)(object)empty) as NeedleData<T>;
			case NeedleDataKind.ShapeLineKeyTop:
				return (object)new NeedleDataShapeLineKeyTop((object)values as Key16[], (Key16)(object)empty) as NeedleData<T>;
			case NeedleDataKind.NeedleRangeMarks:
				return (object)new NeedleDataRangeMarks((object)values as NeedleRangeMark[], (NeedleRangeMark)(object)empty) as NeedleData<T>;
			case NeedleDataKind.ColorIndexesFront:
				return (object)new NeedleDataColorIndexFrontSparseArray((object)values as Key16[], (Key16)(object)empty) as NeedleData<T>;
			case NeedleDataKind.ColorIndexesRear:
				return (object)new NeedleDataColorIndexRearSparseArray((object)values as Key16[], (Key16)(object)empty) as NeedleData<T>;
			case NeedleDataKind.ColorAssignmentKeys:
				return (object)new NeedleDataColorAssignmentKeySparseArray((object)values as Key16[], (Key16)(object)empty) as NeedleData<T>;
			case NeedleDataKind.RasterReferenceKeys:
				return (object)new NeedleDataRasterReferenceKey((object)values as Key16[], (Key16)(object)empty) as NeedleData<T>;
			case NeedleDataKind.ProtectionFlags:
				return (object)new NeedleDataProtectionFlag((object)values as byte[], (byte)(object)empty) as NeedleData<T>;
			case NeedleDataKind.ChangedFlags:
				return (object)new NeedleDataChangedFlagSparseArray((object)values as byte[], (byte)(object)empty) as NeedleData<T>;
			case NeedleDataKind.JacquardKey:
				return (object)new NeedleDataJacquardKeySparseArray((object)values as FKey16[], (FKey16)(object)empty) as NeedleData<T>;
			case NeedleDataKind.SingleShapeKey:
				return (object)new NeedleDataSingleShapeKey((object)values as Key16[], (Key16)(object)empty) as NeedleData<T>;
			default:
				return null;
			}
		}

		public IEnumerable<T> Occurrences
		{
			get
			{
				// Readers take the lock on the array, so only one of them rebuilds a stale cache
				// at a time.
				lock (data)
				{
					if (occurrences == null)
					{
						BuildOccurrences();
					}
					return occurrences;
				}
			}
		}

		public override INeedleDataBaseRw LanvemexClone()
		{
			// MemberwiseClone copies every field, including emptyValue, defaultValue and
			// rackingOffset; only the array is then copied, so writes to the clone don't reach
			// this row. The clone shares the cached set, which the write paths in this class
			// replace or clear rather than change in place.
			NeedleData<T> clone = (NeedleData<T>)MemberwiseClone();
			clone.data = (T[])data.Clone();
			clone.length = length;
			clone.occurrences = occurrences;
			clone.isModified = isModified;
			return clone;
		}

		public bool Contains(T value)
		{
			// Looks the value up in the cached set instead of scanning the row, rebuilding the set
			// first if a write cleared it.
			return Occurrences.Contains(value);
		}

		public T[] CopyToArray()
		{
			return (T[])data.Clone();
		}

		public Lanvemex.Components.Data.Span<int> GetNextRange(T value, int startPos = 0)
		{
			// Start 0 doubles as the marker for "no run found yet". The span stays (0, 0) when no
			// position from startPos onward matches, and the scan stops at the first mismatch once
			// Start is past 0.
			Lanvemex.Components.Data.Span<int> range = new Lanvemex.Components.Data.Span<int>(0, 0);
			for (int i = startPos; i < length; i++)
			{
				if (data[i].Equals(value))
				{
					if (range.Start == 0)
					{
						range.Start = i;
					}
					else
					{
						range.Count++;
					}
				}
				else if (range.Start > 0)
				{
					break;
				}
			}
			return range;
		}

		public Lanvemex.Components.Data.Span<int> GetNextRange(IEnumerable<T> value, int startPos = 0)
		{
			Lanvemex.Components.Data.Span<int> range = new Lanvemex.Components.Data.Span<int>(0, 0);
			// The candidate values are materialised once into an array, so a lazy sequence isn't
			// enumerated again for every position. Each lookup is then a linear Contains over that
			// array.
			T[] array = value as T[];
			if (!(value is T[]))
			{
				array = value.ToArray();
			}
			IEnumerable<T> values = array;
			for (int i = startPos; i < length; i++)
			{
				if (values.Contains(data[i]))
				{
					if (range.Start == 0)
					{
						range.Start = i;
					}
					else
					{
						range.Count++;
					}
				}
				else if (range.Start > 0)
				{
					break;
				}
			}
			return range;
		}

		public override void CopyTo(Array array, int index)
		{
			data.CopyTo(array, index);
		}

		public override void CopyTo(Array array, int index, int length)
		{
			// Reads from the row's first position, with length counting elements. Array.Copy
			// throws when the row or the target is too short.
			Array.Copy(data, 0, array, index, length);
		}

		public override bool CopyFrom(int index, INeedleDataBase sourceData)
		{
			// Only a row of the same element type is accepted. Any other source, or one that
			// wouldn't fit from index onward, returns false and leaves this row unchanged; for
			// example, 10 positions with a source of 4 at index 7 gives 11 > 10 and is refused.
			NeedleData<T> source = (object)sourceData as NeedleData<T>;
			if (source == null || source.data.Length + index > data.Length)
			{
				return false;
			}
			source.data.CopyTo(data, index);
			occurrences = null;
			isModified = true;
			return true;
		}

		public override bool CopyFrom(int index, INeedleDataBase sourceData, int fromIndex, int length)
		{
			NeedleData<T> source = (object)sourceData as NeedleData<T>;
			// Only the destination end is checked here. A source range that runs past the source's
			// array, or a negative index, is left to Array.Copy, which throws.
			if (source == null || length + index > data.Length)
			{
				return false;
			}
			Array.Copy(source.data, fromIndex, data, index, length);
			occurrences = null;
			isModified = true;
			return true;
		}

		public virtual T GetAt(int pos, bool isRacking = false)
		{
			// Racking shifts the position by the offset before the bounds test, so the out-of-row
			// rule applies to the shifted index.
			int num = (isRacking ? (pos - rackingOffset) : pos);
			if (num < 0 || num >= length)
			{
				return defaultValue;
			}
			return data[num];
		}

		public virtual T[] GetAt(int pos, int length, bool isRacking = false)
		{
			int num = (isRacking ? (pos - rackingOffset) : pos);
			// Unlike the single-value overload, a range that doesn't fit raises
			// ArgumentOutOfRangeException instead of returning defaultValue. The result is a copy.
			if (num < 0 || num + length > this.length)
			{
				throw new ArgumentOutOfRangeException("pos");
			}
			T[] array = new T[length];
			Array.Copy(data, num, array, 0, length);
			return array;
		}

		public virtual void SetAt(int pos, T value, bool isRacking = false)
		{
			int num = (isRacking ? (pos - rackingOffset) : pos);
			// Out-of-row positions are ignored without error. Writing the value already held
			// leaves the cache and isModified untouched.
			if (num >= 0 && num < length && !data[num].Equals(value))
			{
				data[num] = value;
				occurrences = null;
				isModified = true;
			}
		}

		public virtual T this[int index]
		{
			get
			{
				// Reads outside the row give emptyValue, so IsEmptyAt is true for any out-of-row
				// position.
				if (index < 0 || index >= length)
				{
					return emptyValue;
				}
				return data[index];
			}
			set
			{
				// Same rule as SetAt without racking: out-of-row writes are dropped, and an
				// unchanged value doesn't invalidate the cache.
				if (index >= 0 && index < length && !EqualityComparer<T>.Default.Equals(data[index], value))
				{
					data[index] = value;
					occurrences = null;
					isModified = true;
				}
			}
		}

		public virtual T GetAtIndex(int index)
		{
			return this[index];
		}

		/// <summary>
		/// While IsWriteable is set, callers get a separate clone to write to. Otherwise they get this same
		/// instance.
		/// </summary>
		public INeedleDataBaseRw<T> GetWritable()
		{
			if (!IsWriteable)
			{
				return this;
			}
			return LanvemexClone() as INeedleDataBaseRw<T>;
		}

		public T[] OpenDirectData()
		{
			// Hands out the live array. After writing into it, the caller must call
			// CloseDirectData(true), or the cached set and isModified stay stale.
			return data;
		}

		public void CloseDirectData(bool wasModified)
		{
			if (wasModified)
			{
				occurrences = null;
				isModified = true;
			}
		}

		public override void SetEmptyAt(int position)
		{
			// The indexer already invalidates when the value changes. The lines after it also mark
			// the row modified when the position already held the empty value or lies outside the
			// row.
			this[position] = emptyValue;
			occurrences = null;
			isModified = true;
		}

		public override void Reverse()
		{
			Array.Reverse(data);
			occurrences = null;
			isModified = true;
		}

		public override void Reverse(int index, int length)
		{
			// Array.Reverse throws when index and length reach past the array. The cache is
			// cleared even for a zero length.
			Array.Reverse(data, index, length);
			occurrences = null;
			isModified = true;
		}

		/// <summary>
		/// The container of the state's default needle data (IFancyTreeNeedleData): the multi mode as
		/// set; one view of its values in either mode, as the row holds them all.
		/// </summary>
		public bool UseMultiMode { get; set; }

		public INeedleDataBase GetSingle()
		{
			// A single row holds all the values, so the single view is the row itself.
			return this;
		}

		/// <summary>
		/// The value read outside the row (GetAt); null leaves default(T).
		/// </summary>
		public void SetDefaultValue(object value)
		{
			defaultValue = value == null ? default(T) : (T)value;
		}

		/// <summary>
		/// Takes the row's values from the buffer, starting at the offset (the buffer's padding).
		/// </summary>
		public void SetAllocBuffer(Array buffer, int offset)
		{
			// Copies exactly length values. A buffer holding fewer than offset + length elements,
			// or one of an incompatible element type, makes Array.Copy throw.
			Array.Copy(buffer, offset, data, 0, length);
			occurrences = null;
			isModified = true;
		}

		public sbyte RackingOffset
		{
			get
			{
				return rackingOffset;
			}
			set
			{
				// Changing the offset doesn't move any data; it only changes which index racked
				// reads and writes reach.
				rackingOffset = value;
			}
		}

		public int IndexOf(T value)
		{
			for (int i = 0; i < length; i++)
			{
				if (data[i].Equals(value))
				{
					return i;
				}
			}
			return -1;
		}

		public int IndexOf(Func<T, bool> predicate)
		{
			for (int i = 0; i < length; i++)
			{
				if (predicate(data[i]))
				{
					return i;
				}
			}
			return -1;
		}

		public int IndexOf(IEnumerable<T> value)
		{
			// Builds a set from the candidates so each position is checked in constant time. An
			// empty candidate list returns -1.
			HashSet<T> hashSet = new HashSet<T>(value);
			for (int i = 0; i < length; i++)
			{
				if (hashSet.Contains(data[i]))
				{
					return i;
				}
			}
			return -1;
		}

		public void Insert(int position, int count, T value)
		{
			// Builds a new array with count extra slots: the prefix, then count copies of value,
			// then the old tail. For example, 5 positions with Insert(2, 3, v) give 8 positions,
			// with v at 2 to 4 and the old 2 to 4 moved to 5 to 7. A position equal to length
			// appends, and one past it makes Array.Copy throw.
			T[] array = new T[length + count];
			Array.Copy(data, 0, array, 0, position);
			for (int i = position; i < position + count; i++)
			{
				array[i] = value;
			}
			if (position < length)
			{
				Array.Copy(data, position, array, position + count, length - position);
			}
			data = array;
			length = array.Length;
			occurrences = null;
			isModified = true;
		}

		/// <summary>
		/// Inserts count needles holding the empty value.
		/// </summary>
		public override void Insert(int pos, int count)
		{
			Insert(pos, count, emptyValue);
		}

		/// <summary>
		/// The row's values as their bytes in memory order, gzip-compressed when asked; ZA reads
		/// them back.
		/// </summary>
		public override byte[] ToStream(bool compress)
		{
			// The byte count uses ElementSize, the stride between array elements, so any padding
			// inside T is written too. The bytes come out in the machine's own byte order.
			byte[] bytes = new byte[length * ElementSize];
			// Pinning keeps the garbage collector from moving the array while Marshal.Copy reads
			// from its address.
			GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
			try
			{
				Marshal.Copy(handle.AddrOfPinnedObject(), bytes, 0, bytes.Length);
			}
			finally
			{
				handle.Free();
			}
			return compress ? Compress(bytes) : bytes;
		}

		/// <summary>
		/// Reads the values that ToStream wrote; compressed tells whether they were compressed.
		/// </summary>
		public static T[] ZA(byte[] bytes, bool compressed)
		{
			if (compressed)
			{
				bytes = Decompress(bytes);
			}
			// A trailing partial element is dropped; for example, 7 bytes with a 2-byte element
			// give 3 values.
			T[] values = new T[bytes.Length / ElementSize];
			GCHandle handle = GCHandle.Alloc(values, GCHandleType.Pinned);
			try
			{
				Marshal.Copy(bytes, 0, handle.AddrOfPinnedObject(), values.Length * ElementSize);
			}
			finally
			{
				handle.Free();
			}
			return values;
		}

		private static int ElementSize
		{
			get
			{
				// Measures the distance between the addresses of two adjacent pinned elements,
				// which is T's size in an array including padding; for ushort this is 2. Each read
				// allocates and pins a new two-element array.
				T[] pair = new T[2];
				GCHandle handle = GCHandle.Alloc(pair, GCHandleType.Pinned);
				try
				{
					return (int)((long)Marshal.UnsafeAddrOfPinnedArrayElement(pair, 1) - (long)Marshal.UnsafeAddrOfPinnedArrayElement(pair, 0));
				}
				finally
				{
					handle.Free();
				}
			}
		}

		public int LastIndexOf(T value)
		{
			for (int num = length - 1; num >= 0; num--)
			{
				if (data[num].Equals(value))
				{
					return num;
				}
			}
			return -1;
		}

		public int LastIndexOf(Func<T, bool> predicate)
		{
			for (int num = length - 1; num >= 0; num--)
			{
				if (predicate(data[num]))
				{
					return num;
				}
			}
			return -1;
		}

		public int LastIndexOf(IEnumerable<T> value)
		{
			// As in GetNextRange, the candidates are materialised once, and each lookup is linear.
			T[] array = value as T[];
			if (!(value is T[]))
			{
				array = value.ToArray();
			}
			IEnumerable<T> values = array;
			for (int num = length - 1; num >= 0; num--)
			{
				if (values.Contains(data[num]))
				{
					return num;
				}
			}
			return -1;
		}

		public override int Length
		{
			get
			{
				return length;
			}
		}

		/// <summary>
		/// The room the buffer holds beyond the row's length (the state's value copy may write
		/// that far).
		/// </summary>
		public int Reserve
		{
			get
			{
				return data == null ? 0 : data.Length - length;
			}
		}

		public T Max()
		{
			// Works on the distinct values rather than the whole row. Enumerable.Max compares with
			// Comparer<T>.Default, so T needs IComparable<T> or IComparable, or the call throws.
			return Occurrences.Max();
		}

		public T Min()
		{
			return Occurrences.Min();
		}

		/// <summary>
		/// Removes b positions starting at a and shrinks the row, unlike Delete, which clears in
		/// place. For example, 10 positions with YA(3, 2) keep 0 to 2, move 5 to 9 down to 3 to 7,
		/// and leave 8 positions. Ranges that leave the row make Array.Copy or the array size
		/// throw.
		/// </summary>
		public void YA(int a, int b)
		{
			T[] array = new T[length - b];
			if (a > 0)
			{
				Array.Copy(data, 0, array, 0, a);
			}
			Array.Copy(data, a + b, array, a, length - (a + b));
			data = array;
			length = array.Length;
			occurrences = null;
			isModified = true;
		}

		public override void Delete(int pos, int count)
		{
			// Keeps the row's length and overwrites the positions with the empty value.
			Fill(pos, count, emptyValue);
		}

		public void Move(int from, int to, int count)
		{
			if (count <= 0)
			{
				return;
			}
			// The buffer spans the moved block plus the gap between from and to, and is written
			// back over the whole stretch from the lower of the two to the higher plus count.
			// Every position in that stretch that the block doesn't land on ends up as default(T),
			// not emptyValue. For example, from 2, to 5, count 3 puts the old 2 to 4 at 5 to 7 and
			// default(T) at 2 to 4.
			T[] array = new T[count + Math.Abs(from - to)];
			if (from < to)
			{
				Array.Copy(data, from, array, Math.Abs(from - to), count);
				Array.Copy(array, 0, data, from, count + Math.Abs(from - to));
			}
			else
			{
				Array.Copy(data, from, array, 0, count);
				Array.Copy(array, 0, data, to, count + Math.Abs(from - to));
			}
			occurrences = null;
			isModified = true;
		}

		public void Replace(T value, T changeValue)
		{
			// The flag keeps a search with no match from clearing the cache or marking the row
			// modified.
			bool flag = false;
			for (int i = 0; i < length; i++)
			{
				if (data[i].Equals(value))
				{
					data[i] = changeValue;
					flag = true;
				}
			}
			if (flag)
			{
				occurrences = null;
				isModified = true;
			}
		}

		public override void Set(Array newData)
		{
			// Only a source of exactly the row's length is taken. Its element type must suit T, or
			// Array.Copy throws.
			if (length != newData.Length)
			{
				throw new ArgumentOutOfRangeException("newData");
			}
			Array.Copy(newData, data, newData.Length);
			occurrences = null;
			isModified = true;
		}

		public IEnumerator<T> GetEnumerator()
		{
			// Enumerates the live array without copying it. A write during enumeration shows up in
			// later items, while Insert or YA leave a running enumeration on the old array.
			return ((IEnumerable<T>)data).GetEnumerator();
		}

		public bool TryGetInternalBuffer(out T[] buffer)
		{
			// Succeeds with the live array on every call. Writes through it skip cache
			// invalidation and isModified, as with OpenDirectData without CloseDirectData.
			buffer = data;
			return true;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return data.GetEnumerator();
		}

		public IEnumerable<RowRange<T>> GetRanges()
		{
			List<RowRange<T>> list = new List<RowRange<T>>();
			Lanvemex.Components.Data.Span<int> span = default(Lanvemex.Components.Data.Span<int>);
			RowRange<T> range;
			// data[0] is read up front, so the row must not be empty. If every position is empty,
			// first and last keep 0 and length - 1, current stays data[0], and no range is
			// emitted.
			T current = data[0];
			int first = 0;
			int last = length - 1;
			span.Start = 0;
			T empty = emptyValue;
			// For NeedleActionId rows, the value converted from byte 0 is treated as empty here
			// instead of emptyValue.
			if ((object)empty is NeedleActionId)
			{
				empty = (T)(object)(NeedleActionId)(byte)0;
			}
			// The first and last non-empty positions bound the walk, so leading and trailing
			// empties never form a range.
			for (int i = 0; i < length; i++)
			{
				if (!data[i].Equals(empty))
				{
					current = data[i];
					span.Start = i;
					first = i;
					break;
				}
			}
			for (int num = length - 1; num >= 0; num--)
			{
				if (!data[num].Equals(empty))
				{
					last = num;
					break;
				}
			}
			// Each change of value closes the run before it; runs of the empty value in the middle
			// are closed but not added. For example, [E, A, A, E, B, E] gives first 1 and last 4,
			// and yields the ranges (1, 2, A) and (4, 1, B).
			for (int j = first; j <= last; j++)
			{
				if (!data[j].Equals(current))
				{
					span.Count = j - span.Start;
					if (!current.Equals(empty))
					{
						range = new RowRange<T>
						{
							Span = span,
							Value = current
						};
						list.Add(range);
					}
					span.Start = j;
					current = data[j];
				}
			}
			// The last open run ends at last, so its count is last - Start + 1.
			span.Count = last - span.Start + 1;
			if (!current.Equals(empty))
			{
				range = new RowRange<T>
				{
					Span = span,
					Value = current
				};
				list.Add(range);
			}
			return list;
		}

		INeedleDataBase<T> ILanvemexCloneable<INeedleDataBase<T>>.LanvemexClone()
		{
			return (INeedleDataBase<T>)(object)LanvemexClone();
		}

		INeedleDataBaseRw<T> ILanvemexCloneable<INeedleDataBaseRw<T>>.LanvemexClone()
		{
			return (INeedleDataBaseRw<T>)(object)LanvemexClone();
		}

		public override string ToString()
		{
			return $"{NameOfData}[{DataAsString}]";
		}

		public void Fill(int pos, int count, T value)
		{
			// No bounds check beyond array indexing, so a range past the array throws partway
			// through, after the earlier positions were already written.
			for (int i = pos; i < pos + count; i++)
			{
				data[i] = value;
			}
			occurrences = null;
			isModified = true;
		}

		public void Fill(T value)
		{
			for (int i = 0; i < length; i++)
			{
				data[i] = value;
			}
			// Every position now holds value, so the cache is set directly instead of being
			// rebuilt.
			occurrences = new HashSet<T>
			{
				value
			};
			isModified = true;
		}

		internal T[] GetRange(int position, int count)
		{
			// A plain copy with no racking shift and no out-of-row fallback; bad ranges make
			// Array.Copy throw.
			T[] array = new T[count];
			Array.Copy(data, position, array, 0, count);
			return array;
		}

		internal override void Assign(object a)
		{
			// Only the empty value changes, and stored positions keep their values, so those equal
			// to the old empty value stop counting as empty. The object must be a boxed T, or the
			// cast throws.
			emptyValue = (T)a;
		}

		protected void BuildOccurrences()
		{
			occurrences = new HashSet<T>();
			// Consecutive equal values are skipped before Add, and the set removes the remaining
			// repeats. For example, [1, 1, 2, 1] yields {1, 2}.
			T previous = data[0];
			occurrences.Add(previous);
			T[] array = data;
			foreach (T value in array)
			{
				if (!EqualityComparer<T>.Default.Equals(value, previous))
				{
					occurrences.Add(value);
					previous = value;
				}
			}
		}

		private string DataAsString
		{
			get
			{
				// Used by DebuggerDisplay and ToString. Rows of up to 30 values end with the
				// trailing comma dropped, while longer rows are cut after their 31st value.
				StringBuilder stringBuilder = new StringBuilder();
				int count = 0;
				T[] array = data;
				foreach (T value in array)
				{
					stringBuilder.Append(value.ToString());
					stringBuilder.Append(",");
					if (++count > 30)
					{
						stringBuilder.Append(" ...");
						break;
					}
				}
				stringBuilder.Remove(stringBuilder.Length - 1, 1);
				return stringBuilder.ToString();
			}
		}

		private string NameOfData
		{
			get
			{
				// The type name of T, for example UInt16 for a ushort row.
				return typeof(T).Name;
			}
		}
	}
}
