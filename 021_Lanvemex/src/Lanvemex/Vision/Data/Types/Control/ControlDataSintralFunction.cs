namespace Lanvemex.Vision.Data.Types.Control
{
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using static Lanvemex.Components.Data.PatternData.FileReport;
	using Lanvemex.Components.Data.PatternData.State;

	using System;
	using System.Linq;
	using System.Xml.Linq;
	using A;

	internal sealed class ControlDataSintralFunction : ControlDataBase, IControlDataSintralFunction, IControlDataSintralFunctionRw
	{
		#region Private Fields
		private Key16 key;
		#endregion Private Fields

		#region Constructor / Destructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ControlDataSintralFunction"/> class that is unknown.
		/// </summary>
		public ControlDataSintralFunction()
			: base(true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlDataSintralFunction"/> sintralFunctionUid.
		/// </summary>
		/// <param name="sintralFunctionUid">The sintral function uid.</param>
		public ControlDataSintralFunction(Key16 sintralFunctionUid)
			: base(false)
		{
			// Calls base(false), known; the parameterless constructor leaves the instance unknown.
			key = sintralFunctionUid;
		}
		#endregion Constructor / Destructor

		#region IControlDataSintralFunction

		/// <inheritdoc />
		public IControlDataSintralFunctionRw GetWriteable()
		{
			if (IsWriteable == true)
			{
				return (IControlDataSintralFunctionRw)this.LanvemexClone();
			}

			return this;
		}
		#endregion IControlDataSintralFunction

		#region IControlDataBase

		/// <inheritdoc/>
		public override ControlDataKind Kind
        {
			get
            {
				return ControlDataKind.SintralFunction;
            }
        }

		/// <summary>
		/// Gets or sets the unique id to identify the corresponding sintral function.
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
				IsEmpty = false;
			}
		}

		#endregion IControlDataBase

		#region Public Operators (Equality)
		/// <summary>
		/// Compares two instances of type <see cref="ControlDataSintralFunction"/> for equality.
		/// </summary>
		/// <param name="first">The first instance to check.</param>
		/// <param name="second">The second instance to check.</param>
		/// <returns>Returns <c>true</c>, if both parameters are equal; <c>false</c> otherwise.</returns>
		public static bool operator ==(ControlDataSintralFunction first, ControlDataSintralFunction second)
		{
			if (ReferenceEquals(first, second))
			{
				return true;
			}

			if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
			{
				return false;
			}

			if (first.key.Key == second.key.Key)
			{
				// Equal keys still compare unequal if only one of the two instances is unknown.
				return first.IsEmpty == second.IsEmpty;
			}

			return false;
		}

		/// <summary>
		/// Compares two instances of type <see cref="ControlDataSintralFunction"/> for inequality.
		/// </summary>
		/// <param name="first">The first instance to check.</param>
		/// <param name="second">The second instance to check.</param>
		/// <returns>Returns <c>true</c>, if both parameters are unequal; <c>false</c> otherwise.</returns>
		public static bool operator !=(ControlDataSintralFunction first, ControlDataSintralFunction second)
		{
			return (first == second) == false;
		}
		#endregion Public Operators

		#region VisionDataContract
		/// <inheritdoc />
		/// <returns>Returns null if the control data should not be saved to the file.</returns>
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int version = schema.GetVersion(StorageComponent.State);
			if(version != 0)
            {
				if (version == 1)
				{
					// Some data types express themselve via attributes.
					if (!IsEmpty)
					{
						SaveTemplateAttributes(version, targetNode);
						// Stored under the same attribute name as the row identifier; the node's
						// kind tells the two apart.
						targetNode.SetAttributeValue("ControlPositionUid", key);
					}
				}
				else
				{
					// Versions other than 0 and 1 throw on save instead of being skipped.
					throw new System.ArgumentException(GetType().Name + ": Unsupported major version for storing " + version);
				}

				// Null tells the caller that the instance was unknown and nothing was written.
				return targetNode.HasAttributes ? targetNode : null;
			}

            return null;
		}

		/// <inheritdoc />
		/// <returns>Returns <c>true</c> if the data could be read successfully; <c>false</c> otherwise.</returns>
		public override bool Load(XElement node)
		{
			// The version is looked up with a null name, so which attribute holds it depends on
			// GetAttributeValueOrNull.
			int? nullableVersion = node.ReadVersion((System.Enum)null);
			if (nullableVersion.HasValue)
			{
				var version = nullableVersion.Value;
				if (version == 1)
				{
					LoadTemplateAttributes(version, node);

					if (!IsEmpty)
					{
						foreach (var attribute in node.Attributes())
						{
							var attributeName = attribute.Name.LocalName;
							if (attributeName == "ControlPositionUid")
							{
								// A failed read is logged but does not make Load return false.
								if (Key16.TryParse(attribute.Value, out this.key) == false)
								{
									AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Occured);
								}
							}
							else if (IGNORED_ATTRIBUTES.Contains(attributeName) == false)
							{
								AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.Ignored);
							}
						}
					}
				}
				else
				{
					// Unsupported versions throw instead of returning false.
					throw new ArgumentOutOfRangeException(nameof(version));
				}

				return true;
			}

            AddError(node.Name.LocalName, ObscuredString.Get(outStringID_version), ErrorType.Missing);

			return false;
		}

		/// <inheritdoc />
		/// <returns>'Returns <c>true</c> if <paramref name="text"/> is valid; <c>false</c> otherwise.</returns>
		public override bool Parse(string text)
        {
			// The whole text must read as a single Key16.
			return Key16.TryParse(text, out key);
		}

		#endregion VisionDataContract

		#region object
		/// <summary>
		/// Returns a value indicating whether this instance is equal to the specified object.
		/// </summary>
		/// <param name="obj">An object to compare to this instance.</param>
		/// <returns>true if <paramref name="obj"/> is an instance of <see cref="ControlDataSintralFunction"/> and equals the value of this instance; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			var other = obj as ControlDataSintralFunction;
			if (other == null)
			{
				// An int argument is treated as a key and compared through Equals(int).
				if(obj is int key)
                {
					return Equals(key);
                }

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
            if(IsEmpty)
            {
                // All unknown instances share one hash, in line with equality checking IsEmpty.
                return Constants.UnknownControlDataGetHashCodeValue;
            }

            return key.Key;
        }
		#endregion object
	}
}
