namespace Lanvemex.Vision.Data.Types.Control
{
	using System.Linq;
	using System.Diagnostics;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using static Lanvemex.Components.Data.PatternData.FileReport;
	using Lanvemex.Components.Data.PatternData.State;

	using System.Xml.Linq;
	using A;

	/// <summary>
	/// Implements the design row identifier control data type in vision patterns.
	/// </summary>
	[DebuggerDisplay("ControlDataRowUid (Uid = {RowUid})")]
	internal sealed class ControlDataRowUid : ControlDataBase, IControlDataRowUid, IControlDataRowUidRw
	{
		#region Private Fields
		private Key32 rowUid;
		#endregion Private Fields

		#region Constructor / Destructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ControlDataRowUid"/> class that is unknown.
		/// </summary>
		public ControlDataRowUid()
			: base(true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlDataRowUid"/> rowUid.
		/// </summary>
		/// <param name="index">The design row index.</param>
		public ControlDataRowUid(Key32 index)
			: base(false)
		{
			rowUid = index;
		}
		#endregion Constructor / Destructor

		#region IControlDataRowUid
		public IControlDataRowUidRw GetWriteable()
		{
            if (IsWriteable)
            {
				return (IControlDataRowUidRw) this.LanvemexClone();
			}

			return this;
        }

		#endregion

		#region IControlDataBase
		/// <inheritdoc/>
		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.RowUid;
			}
		}

		/// <summary>
		/// Gets or sets the unique id to identify the corresponding design row index.
		/// </summary>
		public Key32 RowUid
		{
			get
			{
				return rowUid;
			}

            set
            {
				rowUid = value;
				IsEmpty = false;
            }
		}
		#endregion IControlDataBase

		#region Public Operators (Equality)
		/// <summary>
		/// Compares two instances of type <see cref="ControlDataRowUid"/> for equality.
		/// </summary>
		/// <param name="first">The first instance to check.</param>
		/// <param name="second">The second instance to check.</param>
		/// <returns>Returns <c>true</c>, if both parameters are equal; <c>false</c> otherwise.</returns>
		public static bool operator ==(ControlDataRowUid first, ControlDataRowUid second)
		{
			if (ReferenceEquals(first, second))
			{
				return true;
			}

			if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
			{
				return false;
			}

			if (first.rowUid.Key == second.rowUid.Key)
			{
				return first.IsEmpty == second.IsEmpty;
			}

			return false;
		}

		/// <summary>
		/// Compares two instances of type <see cref="ControlDataRowUid"/> for inequality.
		/// </summary>
		/// <param name="first">The first instance to check.</param>
		/// <param name="second">The second instance to check.</param>
		/// <returns>Returns <c>true</c>, if both parameters are unequal; <c>false</c> otherwise.</returns>
		public static bool operator !=(ControlDataRowUid first, ControlDataRowUid second)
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
						// Only known instances write attributes; an unknown one leaves the node
						// empty and Save returns null for it.
						targetNode.SetAttributeValue("ControlPositionUid", rowUid);
					}
				}
				else
				{
					// Unlike the other control types, unsupported versions throw here when saving,
					// not only when loading.
					throw new System.ArgumentException(GetType().Name + ": Unsupported major version for storing " + version);
				}

				// A node with no attributes means nothing worth storing, so null tells the caller
				// to drop it.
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
			if(nullableVersion.HasValue)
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
								// Reads straight into the field; on failure the error is logged
								// and Load still returns true.
								if (Key32.TryParse(attribute.Value, out this.rowUid) == false)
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
					// Versions other than 1 throw rather than being reported as a load error.
					throw new System.ArgumentOutOfRangeException("version");
				}

				return true;
			}

            AddError(node.Name.LocalName, ObscuredString.Get(outStringID_version), ErrorType.Missing);

			return false;
		}

		/// <inheritdoc />
		/// <returns>This implementation never returns <c>true</c> and throws an <see cref="System.NotSupportedException"/>.</returns>
		public override bool Parse(string text)
		{
			// A row identifier cannot be given as text; any call throws.
			throw new System.NotSupportedException();
		}
        #endregion VisionDataContract

        #region object
        /// <summary>
        /// Returns a value indicating whether this instance is equal to the specified object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance.</param>
        /// <returns>true if <paramref name="obj"/> is an instance of <see cref="ControlDataRowUid"/> and equals the value of this instance; otherwise, false.</returns>
        public override bool Equals(object obj)
		{
			var otherTyped = obj as ControlDataRowUid;
			if(otherTyped == null)
            {
				// A boxed int is compared against the key, matching Equals(int).
				if(obj is int key)
                {
					return Equals(key);
                }

				return false;
            }

			return this == otherTyped;
		}

		/// <summary>
		/// Returns a value indicating whether this instance is equal to the specified object.
		/// </summary>
		/// <param name="key">Key to compare to this instance.</param>
		/// <returns>true if this instance equals the specified Key; otherwise, false.</returns>
		public override bool EqualsValue(int key)
        {
			return key == this.rowUid.Key;
        }

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>Return UId, as it is the fastest one in this case</returns>
		public override int GetHashCode() => (int)rowUid.Key;
		#endregion object
	}
}
