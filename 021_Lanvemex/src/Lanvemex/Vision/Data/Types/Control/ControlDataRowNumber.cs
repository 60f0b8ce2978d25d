namespace Lanvemex.Vision.Data.Types.Control
{
	using System.Diagnostics;
	using System.Linq;
	using System.Xml.Linq;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using static Lanvemex.Components.Data.PatternData.FileReport;
	using Lanvemex.Components.Data.PatternData.State;

	using A;

	/// <summary>
	/// The row number control data of a row or column (its 1-based number and its selection flag),
	/// which the state data creates for each row and column, on the control data base as
	/// ControlDataRowUid is, with the attribute name "v" for the number.
	/// </summary>
	[DebuggerDisplay("ControlDataRowNumber (Number = {Number})")]
	internal sealed class ControlDataRowNumber : ControlDataBase, IControlDataRowNumber, IControlDataRowNumberRw
	{
		private int number;
		private bool isSelected;

		/// <summary>
		/// An unknown (empty) row number, as the control data factory makes before a load.
		/// </summary>
		public ControlDataRowNumber()
			: base(true)
		{
		}

		public ControlDataRowNumber(int number)
			: base(false)
		{
			this.number = number;
		}

		public IControlDataRowNumberRw GetWriteable()
		{
			if (IsWriteable)
			{
				return (IControlDataRowNumberRw)this.LanvemexClone();
			}

			return this;
		}

		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.RowNumber;
			}
		}

		public int Number
		{
			get
			{
				return number;
			}

			set
			{
				number = value;
				IsEmpty = false;
			}
		}

		public bool IsSelected
		{
			get
			{
				return isSelected;
			}

			set
			{
				isSelected = value;
			}
		}

		public static bool operator ==(ControlDataRowNumber first, ControlDataRowNumber second)
		{
			if (ReferenceEquals(first, second))
			{
				return true;
			}

			if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
			{
				return false;
			}

			return first.number == second.number && first.IsEmpty == second.IsEmpty;
		}

		public static bool operator !=(ControlDataRowNumber first, ControlDataRowNumber second)
		{
			return (first == second) == false;
		}

		/// <returns>Returns null if the control data should not be saved to the file.</returns>
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int version = schema.GetVersion(StorageComponent.State);
			if (version != 0)
			{
				if (version == 1)
				{
					if (!IsEmpty)
					{
						SaveTemplateAttributes(version, targetNode);
						targetNode.SetAttributeValue("v", number);
					}
				}
				else
				{
					throw new System.ArgumentException(GetType().Name + ": Unsupported major version for storing " + version);
				}

				return targetNode.HasAttributes ? targetNode : null;
			}

			return null;
		}

		public override bool Load(XElement node)
		{
			int? nullableVersion = node.ReadVersion((System.Enum)null);
			if (nullableVersion.HasValue)
			{
				if (nullableVersion.Value != 1)
				{
					throw new System.ArgumentOutOfRangeException("version");
				}

				LoadTemplateAttributes(nullableVersion.Value, node);
				if (!IsEmpty)
				{
					foreach (var attribute in node.Attributes())
					{
						var attributeName = attribute.Name.LocalName;
						if (attributeName == "v")
						{
							if (int.TryParse(attribute.Value, out this.number) == false)
							{
								AddError(node.Name.LocalName, attributeName, ErrorType.Occured);
							}
						}
						else if (IGNORED_ATTRIBUTES.Contains(attributeName) == false)
						{
							AddWarning(node.Name.LocalName, attributeName, WarningType.Ignored);
						}
					}
				}

				return true;
			}

			AddError(node.Name.LocalName, ObscuredString.Get(outStringID_version), ErrorType.Missing);
			return false;
		}

		public override bool Parse(string text)
		{
			// A row number is not given as text.
			throw new System.NotSupportedException();
		}

		public override bool Equals(object obj)
		{
			var otherTyped = obj as ControlDataRowNumber;
			if (otherTyped == null)
			{
				if (obj is int key)
				{
					return EqualsValue(key);
				}

				return false;
			}

			return this == otherTyped;
		}

		public override bool EqualsValue(int otherKey)
		{
			return otherKey == number;
		}

		/// <summary>
		/// An empty item hashes to 0.
		/// </summary>
		public override int GetHashCode()
		{
			return IsEmpty ? 0 : number;
		}
	}
}
