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
	/// The visual row number control data of a row (the number shown and whether the row is a
	/// design row), which the state data creates for the rows it numbers, on the
	/// control data base as ControlDataRowUid is, with the attribute names "v" (the number) and
	/// "is" (written only when set).
	/// </summary>
	[DebuggerDisplay("ControlDataRowNumberVisual (Number = {Number})")]
	internal sealed class ControlDataRowNumberVisual : ControlDataBase, IControlDataRowNumberVisual, IControlDataRowNumberVisualRw
	{
		private int number;
		private bool isDesignRow;

		/// <summary>
		/// An unknown (empty) visual row number, as the control data factory makes before a load.
		/// </summary>
		public ControlDataRowNumberVisual()
			: base(true)
		{
		}

		public ControlDataRowNumberVisual(int number)
			: base(false)
		{
			this.number = number;
		}

		public IControlDataRowNumberVisualRw GetWriteable()
		{
			if (IsWriteable)
			{
				return (IControlDataRowNumberVisualRw)this.LanvemexClone();
			}

			return this;
		}

		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.RowNumberVisual;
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

		public bool IsDesignRow
		{
			get
			{
				return isDesignRow;
			}

			set
			{
				isDesignRow = value;
				IsEmpty = false;
			}
		}

		/// <summary>
		/// Whether the state's renumbering recounts this row's number; kept as set.
		/// </summary>
		public bool Recalculate { get; set; }

		public static bool operator ==(ControlDataRowNumberVisual first, ControlDataRowNumberVisual second)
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

		public static bool operator !=(ControlDataRowNumberVisual first, ControlDataRowNumberVisual second)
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
						if (isDesignRow)
						{
							targetNode.SetAttributeValue("is", isDesignRow);
						}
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
						else if (attributeName == "is")
						{
							if (bool.TryParse(attribute.Value, out this.isDesignRow) == false)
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
			// A visual row number is not given as text.
			throw new System.NotSupportedException();
		}

		public override bool Equals(object obj)
		{
			var otherTyped = obj as ControlDataRowNumberVisual;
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
		/// The number, as equality ignores the design row flag; an empty item hashes to 0.
		/// </summary>
		public override int GetHashCode()
		{
			return IsEmpty ? 0 : number;
		}
	}
}
