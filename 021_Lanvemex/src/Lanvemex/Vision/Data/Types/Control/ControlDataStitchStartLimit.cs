namespace Lanvemex.Vision.Data.Types.Control
{
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using static Lanvemex.Components.Data.PatternData.FileReport;
	using Lanvemex.Components.Data.PatternData.State;

	using System;
	using System.Xml.Linq;
	using A;
	
	/// <summary>
	/// Implements a slowly increasing stitching length limitng position control data type in vision patterns.
	/// </summary>
	internal sealed class ControlDataStitchStartLimit : ControlDataBase, IControlDataStitchLengthFront, IControlDataStitchLengthFrontRw
	{
		#region Private Type
		/// <summary>
		/// Names double as XML attribute names: c0 carries the version, key the stored key, v is a
		/// spare name that Load warns about as ignored.
		/// </summary>
		private enum Root
		{
			c0,
			key,
			v
		}
		#endregion Private Type

		#region Private Fields
		private Key16 key;
		#endregion Private Fields

		#region Constructor / Destructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ControlDataStitchStartLimit"/> class that is unknown.
		/// </summary>
		public ControlDataStitchStartLimit()
			: base(true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlDataStitchStartLimit"/> stitchLimitingPosition.
		/// </summary>
		/// <param name="stitchStartLimit">The stitch length limiting position.</param>
		public ControlDataStitchStartLimit(Key16 stitchStartLimit)
			: base(false)
		{
			// Calls base(false), known, unlike the parameterless constructor, which leaves the instance
			// unknown.
			key = stitchStartLimit;
		}
		#endregion Constructor / Destructor

		#region Public Operators (Equality)
		/// <summary>
		/// Compares two instances of type <see cref="ControlDataStitchStartLimit"/> for equality.
		/// </summary>
		/// <param name="first">The first instance to check.</param>
		/// <param name="second">The second instance to check.</param>
		/// <returns>Returns <c>true</c>, if both parameters are equal; <c>false</c> otherwise.</returns>
		public static bool operator ==(ControlDataStitchStartLimit first, ControlDataStitchStartLimit second)
		{
			if (ReferenceEquals(first, second))
			{
				return true;
			}

			if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
			{
				return false;
			}

			// Equal keys are not enough; an unknown and a known instance with the same key still
			// compare unequal.
			if (first.Key.Key == second.Key.Key)
			{
				return first.IsEmpty == second.IsEmpty;
			}

			return false;
		}

		/// <summary>
		/// Compares two instances of type <see cref="ControlDataStitchStartLimit"/> for inequality.
		/// </summary>
		/// <param name="first">The first instance to check.</param>
		/// <param name="second">The second instance to check.</param>
		/// <returns>Returns <c>true</c>, if both parameters are unequal; <c>false</c> otherwise.</returns>
		public static bool operator !=(ControlDataStitchStartLimit first, ControlDataStitchStartLimit second)
		{
			return (first == second) == false;
		}
		#endregion Public Operators

		#region IControlDataStitchLengthFront

		/// <inheritdoc />
		public IControlDataStitchLengthFrontRw GetWriteable()
		{
			if (IsWriteable == true)
			{
				// A read-only instance is cloned so the caller can edit the copy; a writable one
				// is returned as is.
				return (IControlDataStitchLengthFrontRw)this.LanvemexClone();
			}

			return this;
		}
		#endregion IControlDataStitchLengthFront

		#region IControlDataBase
		/// <inheritdoc/>
		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.StitchLengthFront;
			}
		}

		/// <summary>
		/// Gets or sets the key used for the stitch limiting start position control data. 
		/// </summary>
		public Key16 Key
		{
			get
			{
				return key;
			}

			set
			{
				key = value;
				// Every assignment marks the instance dirty, even when the new key equals the old
				// one.
				IsEmpty = false;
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
				// The version attribute is written before the version check, so a schema version
				// other than 1 still returns a node carrying only c0.
				targetNode.SetAttributeValue(Root.c0.ToString(), version);
				if (version == 1)
				{
					SaveTemplateAttributes(version, targetNode);
					if (IsEmpty == false)
					{
						// An unknown instance is saved with its version but no key, so Load leaves
						// key at its default value.
						targetNode.SetAttributeValue(Root.key.ToString(), key);
					}
				}

				return targetNode;
			}

			// A schema version of 0 means this data is not stored; the caller gets null and writes
			// nothing.
			return null;
		}

		/// <inheritdoc />
		/// <returns>Returns <c>true</c> if the data could be read successfully; <c>false</c> otherwise.</returns>
		public override bool Load(XElement node)
		{
			int? nullable = node.ReadVersion(Root.c0);
			if (nullable != null)
			{
				int version = nullable.Value;
				if (version == 1)
				{
					LoadTemplateAttributes(version, node);
					if (!IsEmpty)
					{
						foreach (XAttribute attribute in node.Attributes())
						{
							// Matching ignores case, so an attribute named "KEY" is read as the
							// key too; names outside the enum are skipped silently.
							if (Enum.TryParse(attribute.Name.LocalName, true, out Root root))
							{
								if (root == Root.key)
								{
									// On a failed read the error is recorded but loading goes on
									// and still returns true.
									if (Key16.TryParse(attribute.Value, out key) == false)
									{
										AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Occured);
									}
								}
								else if (root != Root.c0)
								{
									// Version attribute c0 is expected and stays quiet; only the
									// other known names, such as v, raise a warning.
									AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.Ignored);
								}
							}
						}
					}
				}
				else
				{
					// Any version other than 1 throws instead of returning false, so callers must
					// be ready for the exception.
					throw new ArgumentOutOfRangeException(nameof(version));
				}

				return true;
			}

			// Without a version attribute nothing is read and the node is reported as missing its
			// version.
			AddError(node.Name.LocalName, ObscuredString.Get(outStringID_version), ErrorType.Missing);

			return false;
		}

		/// <inheritdoc />
		/// <returns>'Returns <c>true</c> if <paramref name="text"/> is valid; <c>false</c> otherwise.</returns>
		public override bool Parse(string text)
		{
			// Text holds exactly one key; the whole string must read as a Key16.
			return Key16.TryParse(text, out key);
		}
		#endregion VisionDataContract

		#region object
		/// <summary>
		/// Returns a value indicating whether this instance is equal to the specified object.
		/// </summary>
		/// <param name="obj">An object to compare to this instance.</param>
		/// <returns>true if <paramref name="obj"/> is an instance of <see cref="ControlDataStitchStartLimit"/> and equals the value of this instance; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			var other = obj as ControlDataStitchStartLimit;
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
			return key == this.key.Key;
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>Return UId, as it is the fastest one in this case</returns>
		public override int GetHashCode()
		{
			// All unknown instances share one hash value, which agrees with the equality operator
			// comparing IsEmpty.
			if (IsEmpty)
			{
				return Constants.UnknownControlDataGetHashCodeValue;
			}

			return this.key.Key;
		}
		#endregion object
	}
}
