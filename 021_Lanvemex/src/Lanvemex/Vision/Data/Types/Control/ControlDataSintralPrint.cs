namespace Lanvemex.Vision.Data.Types.Control
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using static Lanvemex.Components.Data.PatternData.FileReport;
	using Lanvemex.Components.Data.PatternData.State;
	using A;

	/// <summary>
	/// Holds a sorted, duplicate-free set of print keys as a handle into a shared static table, so
	/// patterns with the same set share one array.
	/// </summary>
	internal sealed class ControlDataSintralPrint : ControlDataBase, IControlDataSintralPrint, IControlDataSintralPrintRw
	{
		#region Private Type
		private enum Root
		{
			c0,
			key,
			v
		}
		#endregion Private Type

		#region Private Fields
		/// <summary>
		/// A static dictionary used to save memory in case of multiple patterns containing the same set of sintral functions.
		/// </summary>
		private static readonly Dictionary<int, Key16[]> keys;

		/// <summary>
		/// The dictionary key of the set of sintral print keys this instance currently references.
		/// </summary>
		private int cup = Constants.EmptySintralPrintKey;
		#endregion Private Fields

		#region Static / Constructor / Destructor
		static ControlDataSintralPrint()
		{
			keys = new Dictionary<int, Key16[]>();
			keys.Add(Constants.EmptySintralPrintKey, new Key16[0]);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlDataSintralPrint"/> class that is unknown.
		/// </summary>
		public ControlDataSintralPrint()
		{
		}
		#endregion Static / Constructor / Destructor

		#region Public Operators (Equality)
		/// <summary>
		/// Compares two instances of type <see cref="ControlDataSintralPrint"/> for equality.
		/// </summary>
		/// <param name="first">The first instance to check.</param>
		/// <param name="second">The second instance to check.</param>
		/// <returns>Returns <c>true</c>, if both parameters are equal; <c>false</c> otherwise.</returns>
		public static bool operator ==(ControlDataSintralPrint first, ControlDataSintralPrint second)
		{
			if (ReferenceEquals(first, second))
			{
				return true;
			}

			if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
			{
				return false;
			}

			if (first.cup == second.cup)
			{
				// Equal handles already mean the same array; the sequence check only confirms it.
				return first.Keys.SequenceEqual(second.Keys);
			}

			return false;
		}

		/// <summary>
		/// Compares two instances of type <see cref="ControlDataSintralPrint"/> for inequality.
		/// </summary>
		/// <param name="first">The first instance to check.</param>
		/// <param name="second">The second instance to check.</param>
		/// <returns>Returns <c>true</c>, if both parameters are unequal; <c>false</c> otherwise.</returns>
		public static bool operator !=(ControlDataSintralPrint first, ControlDataSintralPrint second)
		{
			return (first == second) == false;
		}
		#endregion Public Operators

		#region IControlDataSintralPrint
		/// <inheritdoc />
		public IControlDataSintralPrintRw GetWriteable()
		{
			if (IsWriteable == true)
			{
				return (IControlDataSintralPrintRw)this.LanvemexClone();
			}

			return this;
		}
		#endregion IControlDataSintralPrint

		#region IControlDataBase
		/// <inheritdoc/>
		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.SintralPrint;
			}
		}

		/// <summary>
		/// Gets the control data keys for this sintral function data instance.
		/// </summary>
		public Key16[] Keys
		{
			get
			{
				// The returned array is shared by every instance with the same set; writing into
				// it changes them all.
				return keys[cup];
			}
		}
		#endregion IControlDataBase

		#region VisionDataContract
		/// <inheritdoc />
		/// <returns>Returns null if the control data should not be saved to the file.</returns>
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int version = schema.GetVersion(StorageComponent.State);
			if (version != 0)
			{
				targetNode.SetAttributeValue(Root.c0.ToString(), version);

				if(version == 1)
				{
					SaveTemplateAttributes(version, targetNode);
					if(!IsEmpty)
					{
						int i = 0;
						Key16[] keyArray = keys[cup];
						for (int size = keyArray.Length, index = 0; index < size; index++)
						{
							Key16 key = keyArray[index];
							// Keys are written as v0, v1, v2 and so on, in sorted order; for three
							// keys that gives v0..v2.
							targetNode.SetAttributeValue(Root.v.ToString() + i, key);
							i++;
						}
					}
				}

				return targetNode;
			}

			return null;
		}

		/// <inheritdoc />
		/// <returns>Returns <c>true</c> if the data could be read successfully; <c>false</c> otherwise.</returns>
		public override bool Load(XElement node)
		{
			int? nullableVersion = node.ReadVersion(Root.c0);
			if (nullableVersion.HasValue)
			{
				var version = nullableVersion.Value;
				switch (version)
				{
					case 0:
						LoadTemplateAttributes(version, node);
						if (!IsEmpty)
						{
							foreach (var attribute in node.Attributes())
							{
								if (Root.TryParse(attribute.Name.LocalName, true, out Root root))
								{
									// Names at or after key in the enum, that is key and v, are
									// read as keys; c0 is skipped.
									if(root >= Root.key)
									{
										if (Key16.TryParse(attribute.Value, out Key16 key) == false)
										{
											AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Occured);
										}

										// A key that failed to read is still added, with whatever
										// value ReadKey16 left in it.
										this.Add(key);
									}
								}
								else if (attribute.Name.LocalName.StartsWith(Root.v.ToString()) == true)
								{
									if (Key16.TryParse(attribute.Value, out Key16 key))
									{
										this.Add(key);
									}
									else
									{
										AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Occured);
									}
								}
							}
						}

						return true;

					case 1:
						LoadTemplateAttributes(version, node);
						if (!IsEmpty)
						{
							foreach (var attribute in node.Attributes())
							{
								var name = attribute.Name.LocalName;
								if (name == Root.key.ToString())
								{
									if (Key16.TryParse(attribute.Value, out Key16 key) == false)
									{
										AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Occured);
									}

									// As in version 0, a key that failed to read is still added
									// after the error is recorded.
									this.Add(key);
								}
								else if (name.StartsWith(Root.v.ToString()) == true)
								{
									if (Key16.TryParse(attribute.Value, out Key16 key) == false)
									{
										AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Occured);
									}

									this.Add(key);
								}
							}
						}

						return true;

					default:
						throw new ArgumentOutOfRangeException(nameof(version));
				}
			}

			// A missing version returns false without recording an error, unlike the other control
			// types.
			return false;
		}

		/// <inheritdoc />
		/// <returns>'Returns <c>true</c> if <paramref name="text"/> is valid; <c>false</c> otherwise.</returns>
		public override bool Parse(string text)
		{
			// Keys are separated by ';'; for "3;7" two keys are added. The first bad entry stops
			// parsing, leaving those before it added.
			string[] stringKeys = text.Split(new char[] { ';' });
			for (int i = 0; i < stringKeys.Length; i++)
			{
				if (Key16.TryParse(stringKeys[i], out Key16 charKey) == false)
				{
					return false;
				}

				Add(charKey);
			}

			return true;
		}

		/// <summary>
		/// Adds the specified function key to the list of keys.
		/// </summary>
		/// <param name="key">The key to add.</param>
		[ThreadSafe]
		public void Add(Key16 key)
		{
			// The shared table is locked so that two threads cannot add the same new set under one
			// handle.
			lock (keys)
			{
				List<Key16> newKeys = keys[cup].ToList();
				if (!newKeys.Contains(key))
				{
					newKeys.Add(key);
					// Sorting makes the same set in any order match one stored entry, so the
					// lookup below finds it.
					newKeys.Sort();
					KeyValuePair<int, Key16[]> existing = keys.FirstOrDefault(pair => newKeys.SequenceEqual(pair.Value, Key16.Comparer));
					// Handle 0 marks "not found" from FirstOrDefault, so no real set may be stored
					// under 0.
					if (existing.Key != 0)
					{
						cup = existing.Key;
					}
					else
					{
						// New handles are Count + 1, so they stay unique only while entries are
						// never removed from the table.
						keys.Add(keys.Count + 1, newKeys.ToArray());
						cup = keys.Count;
					}
					IsEmpty = false;
				}
			}
		}

		/// <summary>
		/// Clears this sintral print data instance.
		/// </summary>
		public void Clear()
		{
			// Only the handle changes; the dirty flag is not set here, unlike in Add.
			cup = Constants.EmptySintralPrintKey;
		}

		/// <summary>
		/// Gets the count of sintral functions for this instance.
		/// </summary>
		/// <returns>Returns number of sintral function.</returns>
		public int Count()
		{
			return keys[cup].Length;
		}

		/// <summary>
		/// Removes a specific function key.
		/// </summary>
		/// <param name="key">Function key to remove.</param>
		/// <returns>Returns <c>true</c> if the key could be removed successfully; <c>false</c> otherwise.</returns>
		public bool Remove(Key16 key)
		{
			// Takes the same lock as Add, so handles cannot collide when it runs beside Add
			// on another thread.
			lock (keys)
			{
				List<Key16> newKeys = keys[cup].ToList();
				if (newKeys.Contains(key))
				{
					newKeys.Remove(key);
					// Removing from a sorted list keeps it sorted, so no sort is needed before the
					// lookup.
					KeyValuePair<int, Key16[]> existing = keys.FirstOrDefault(pair => newKeys.SequenceEqual(pair.Value, Key16.Comparer));
					if (existing.Key != 0)
					{
						cup = existing.Key;
					}
					else
					{
						keys.Add(keys.Count + 1, newKeys.ToArray());
						cup = keys.Count;
					}
					return true;
				}
				return false;
			}
		}
		#endregion VisionDataContract

		#region object
		/// <summary>
		/// Returns a value indicating whether this instance is equal to the specified object.
		/// </summary>
		/// <param name="obj">An object to compare to this instance.</param>
		/// <returns>true if <paramref name="obj"/> is an instance of <see cref="ControlDataSintralPrint"/> and equals the value of this instance; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			var other = obj as ControlDataSintralPrint;
			if (other == null)
			{
				return false;
			}

			return this == other;
		}

		/// <summary>
		/// Returns a value indicating whether this instance is equal to the specified object.
		/// </summary>
		/// <param name="key">Key to compare to this instance.</param>
		/// <returns>true if this instance equals the specified Key; otherwise, false.</returns>
		public override bool EqualsValue(int key)
		{
			// A set of keys cannot equal one key, so comparing with an int always throws.
			throw new Exception(nameof(ControlDataSintralPrint) + " cannot equal a key as it may represent multiple keys");
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>Returns the hashcode for this instance.</returns>
		public override int GetHashCode()
		{
			if(IsEmpty == true)
            {
				return Constants.UnknownControlDataGetHashCodeValue;
            }
			
			// The handle serves as hash, since equal sets always share one handle.
			return cup;
		}
		#endregion object
	}
}
