/*
 * Abstract base for needle data rows. Subclasses supply the storage and the row operations:
 * copying, reversing, insert and delete, emptiness checks and serialization. This class keeps the
 * active and modified flags and the undo and writeable switches. Every clone path funnels into the
 * one abstract LanvemexClone. Two static GZip helpers pack and unpack byte arrays, and whether a
 * row is rear data follows from which rear interfaces its concrete type implements.
 */
using Lanvemex;
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.IO;
using System.IO.Compression;

namespace VisionApp.UserLibraries
{
	internal abstract class NeedleDataBase : INeedleDataBase, ILanvemexCloneable<INeedleDataBase>, INeedleDataBaseRw, ILanvemexCloneable<INeedleDataBaseRw>, INeedleDataRel
	{
		/// <summary>
		/// Protected so subclasses can flag changes directly; other code writes it through the
		/// write-only Modified and reads it through IsModified.
		/// </summary>
		protected bool isModified;

		private bool isActive;

		/// <summary>
		/// Gets or sets whether changes of the needle data are recorded for undo (set by its state).
		/// </summary>
		public bool IsUndoAble { get; set; } = true;

		public bool IsActive
		{
			get
			{
				return isActive;
			}
			set
			{
				isActive = value;
			}
		}

		/// <summary>
		/// While set, the rows' typed GetWriteable hands out a clone to write to, as the control
		/// data's IsWriteable does; otherwise the row itself.
		/// </summary>
		public bool IsWriteable { get; set; }

		public abstract INeedleDataBaseRw LanvemexClone();

		public abstract Type DataType { get; }

		public abstract bool CopyFrom(int index, INeedleDataBase sourceData);

		public abstract bool CopyFrom(int index, INeedleDataBase sourceData, int fromIndex, int length);

		public abstract void Reverse();

		public abstract void Reverse(int index, int length);

		public abstract void Insert(int pos, int count);

		public abstract void Delete(int pos, int count);

		public abstract int Length { get; }

		public abstract bool IsEmptyAt(int position);

		public abstract void SetEmptyAt(int position);

		public abstract bool IsDefault { get; }

		public abstract void CopyTo(Array array, int index);

		public abstract void CopyTo(Array array, int index, int length);

		public abstract byte[] ToStream(bool compress);

		public abstract void Set(Array newData);

		internal abstract void Assign(object source);

		protected NeedleDataBase()
		{
			// New rows start active.
			isActive = true;
		}

		public static byte[] Compress(byte[] data)
		{
			MemoryStream memoryStream = new MemoryStream();
			GZipStream gZipStream = new GZipStream(memoryStream, CompressionLevel.Optimal);
			try
			{
				gZipStream.Write(data, 0, data.Length);
				// The GZip stream must be closed before ToArray, since closing writes the final
				// compressed block and the gzip footer; ToArray still works on the closed memory
				// stream.
				gZipStream.Close();
				return memoryStream.ToArray();
			}
			finally
			{
				if (gZipStream != null)
				{
					((IDisposable)gZipStream).Dispose();
				}
				if (memoryStream != null)
				{
					((IDisposable)memoryStream).Dispose();
				}
			}
		}

		public static byte[] Decompress(byte[] data)
		{
			// Output is gathered in 4096-byte blocks, and the loop runs until a read returns no
			// data.
			byte[] array = new byte[4096];
			MemoryStream memoryStream = new MemoryStream(data);
			try
			{
				GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress);
				try
				{
					MemoryStream memoryStream2 = new MemoryStream();
					try
					{
						int num;
						do
						{
							// Only num bytes are copied because a read may fill less than the
							// whole buffer.
							num = gZipStream.Read(array, 0, 4096);
							if (num > 0)
							{
								memoryStream2.Write(array, 0, num);
							}
						}
						while (num > 0);
						return memoryStream2.ToArray();
					}
					finally
					{
						if (memoryStream2 != null)
						{
							((IDisposable)memoryStream2).Dispose();
						}
					}
				}
				finally
				{
					if (gZipStream != null)
					{
						((IDisposable)gZipStream).Dispose();
					}
				}
			}
			finally
			{
				if (memoryStream != null)
				{
					((IDisposable)memoryStream).Dispose();
				}
			}
		}

		/// <summary>
		/// Reuses the single abstract clone and casts the result to the read-only interface.
		/// </summary>
		INeedleDataBase ILanvemexCloneable<INeedleDataBase>.LanvemexClone()
		{
			return (INeedleDataBase)LanvemexClone();
		}

		/// <summary>
		/// This untyped form does not look at IsWriteable; it always returns a new clone from
		/// LanvemexClone.
		/// </summary>
		public INeedleDataBaseRw GetWriteable()
		{
			return LanvemexClone();
		}

		public bool IsRear
		{
			get
			{
				// True only when the concrete type implements one of these four rear interfaces;
				// any other row reports false.
				if (this is INeedleDataColorIndexRear || this is INeedleDataNeedleActionRear || this is INeedleDataStitchLengthIndexRear || this is INeedleDataStitchLengthSecondRear)
				{
					return true;
				}
				return false;
			}
		}

		public bool IsModified
		{
			get
			{
				return isModified;
			}
		}

		/// <summary>
		/// Write-only setter, paired with the read-only IsModified above.
		/// </summary>
		public bool Modified
		{
			set
			{
				isModified = value;
			}
		}
	}
}
