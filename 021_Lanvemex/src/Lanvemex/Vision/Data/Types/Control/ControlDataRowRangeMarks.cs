namespace Lanvemex.Vision.Data.Types.Control
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using static Lanvemex.Components.Data.PatternData.FileReport;
	using Lanvemex.Components.Data.PatternData.State;

	using A;

	/// <summary>
	/// The row range marks of a row: a sorted, duplicate-free set of row range mark keys, held as
	/// the id of a set in a table shared by every instance, on the
	/// control data base as its sibling key set, ControlDataSintralPrint, is, with the attribute names ("v" and an even
	/// counter; "key" or "v" read).
	/// </summary>
	internal sealed class ControlDataRowRangeMarks : ControlDataBase, IControlDataRowRangeMarks, IControlDataRowRangeMarksRw
	{
		/// <summary>
		/// Id of the always-present empty key set. Real ids start at 1, so a lookup miss (key 0)
		/// cannot collide with it.
		/// </summary>
		private const int emptyKeyKey = 1;

		/// <summary>
		/// Shared across all instances and keyed by set id. Identical key sets are stored once, and
		/// registered sets are never removed.
		/// </summary>
		private static readonly Dictionary<int, Key16[]> sharedRowRangeMarks;

		private int keySetId = emptyKeyKey;

		static ControlDataRowRangeMarks()
		{
			sharedRowRangeMarks = new Dictionary<int, Key16[]>();
			sharedRowRangeMarks.Add(emptyKeyKey, new Key16[0]);
		}

		public ControlDataRowRangeMarks()
		{
		}

		public static bool operator ==(ControlDataRowRangeMarks first, ControlDataRowRangeMarks second)
		{
			if (ReferenceEquals(first, second))
			{
				return true;
			}

			if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
			{
				return false;
			}

			if (first.keySetId == second.keySetId)
			{
				return first.Keys.SequenceEqual(second.Keys);
			}

			return false;
		}

		public static bool operator !=(ControlDataRowRangeMarks first, ControlDataRowRangeMarks second)
		{
			return (first == second) == false;
		}

		public IControlDataRowRangeMarksRw GetWriteable()
		{
			if (IsWriteable)
			{
				return (IControlDataRowRangeMarksRw)this.LanvemexClone();
			}

			return this;
		}

		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.RowRangeMarks;
			}
		}

		public Key16[] Keys
		{
			get
			{
				return sharedRowRangeMarks[this.keySetId];
			}
		}

		/// <returns>Returns null if the control data should not be saved to the file.</returns>
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int version = schema.GetVersion(StorageComponent.State);
			if (version == 0)
			{
				return null;
			}

			// The version is written under c0 for any schema; the keys only under version 1.
			targetNode.SetAttributeValue("c0", version);
			if (version == 1)
			{
				SaveTemplateAttributes(version, targetNode);
				if (!IsEmpty)
				{
					int key = 0;
					foreach (Key16 value in sharedRowRangeMarks[this.keySetId])
					{
						// Attribute names are "v" plus an even counter, so three keys give v0, v2, v4.
						targetNode.SetAttributeValue("v" + key, value);
						key += 2;
					}
				}
			}

			return targetNode;
		}

		public override bool Load(XElement node)
		{
			int? version = node.ReadVersion("c0");
			if (!version.HasValue)
			{
				return false;
			}

			if (version.Value != 1)
			{
				// An unknown version is reported and leaves the marks unchanged.
				AddError(node.Name.LocalName, "c0", ErrorType.Occured);
				return true;
			}

			LoadTemplateAttributes(version.Value, node);
			if (!IsEmpty)
			{
				foreach (var attribute in node.Attributes())
				{
					string name = attribute.Name.LocalName;
					if (name.StartsWith("key") || name.StartsWith("v"))
					{
						if (Key16.TryParse(attribute.Value, out Key16 key))
						{
							this.Add(key);
						}
						else
						{
							AddError(node.Name.LocalName, name, ErrorType.Occured);
						}
					}
				}
			}

			return true;
		}

		public override bool Parse(string text)
		{
			// Keys are separated by ';'. Parsing stops at the first bad part, leaving the keys
			// before it added.
			foreach (string part in text.Split(';'))
			{
				if (Key16.TryParse(part, out Key16 key) == false)
				{
					return false;
				}

				Add(key);
			}

			return true;
		}

		/// <summary>
		/// Adds a key; an equal set already registered is shared.
		/// </summary>
		[ThreadSafe]
		public void Add(Key16 key)
		{
			lock (sharedRowRangeMarks)
			{
				List<Key16> newKeys = sharedRowRangeMarks[this.keySetId].ToList();
				if (!newKeys.Contains(key))
				{
					newKeys.Add(key);
					newKeys.Sort();
					KeyValuePair<int, Key16[]> existing = sharedRowRangeMarks.FirstOrDefault(pair => newKeys.SequenceEqual(pair.Value, Key16.Comparer));
					if (existing.Key != 0)
					{
						this.keySetId = existing.Key;
					}
					else
					{
						sharedRowRangeMarks.Add(sharedRowRangeMarks.Count + 1, newKeys.ToArray());
						this.keySetId = sharedRowRangeMarks.Count;
					}

					IsEmpty = false;
				}
			}
		}

		public void Clear()
		{
			this.keySetId = emptyKeyKey;
		}

		public int Count()
		{
			return sharedRowRangeMarks[this.keySetId].Length;
		}

		public bool Remove(Key16 key)
		{
			lock (sharedRowRangeMarks)
			{
				List<Key16> newKeys = sharedRowRangeMarks[this.keySetId].ToList();
				if (newKeys.Contains(key))
				{
					newKeys.Remove(key);
					KeyValuePair<int, Key16[]> existing = sharedRowRangeMarks.FirstOrDefault(pair => newKeys.SequenceEqual(pair.Value, Key16.Comparer));
					if (existing.Key != 0)
					{
						this.keySetId = existing.Key;
					}
					else
					{
						sharedRowRangeMarks.Add(sharedRowRangeMarks.Count + 1, newKeys.ToArray());
						this.keySetId = sharedRowRangeMarks.Count;
					}

					return true;
				}

				return false;
			}
		}

		public override bool Equals(object obj)
		{
			var other = obj as ControlDataRowRangeMarks;
			if (other == null)
			{
				return false;
			}

			return this == other;
		}

		public override bool EqualsValue(int key)
		{
			// A set of keys cannot equal one key.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// An empty item hashes to 1, the id of the empty key set.
		/// </summary>
		public override int GetHashCode()
		{
			if (IsEmpty)
			{
				return emptyKeyKey;
			}

			return this.keySetId;
		}
	}
}
