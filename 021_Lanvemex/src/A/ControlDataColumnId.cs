using System;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Saves Control data of one column object into a documents state data.
	/// </summary>
	internal sealed class ControlDataColumnId : ControlDataBase, IControlDataCA, IControlDataCARw
	{
		private const string AttributeNameId = "key";

		private FKey16 _key;

		/// <summary>
		/// Default constructor
		/// </summary>
		public ControlDataColumnId() { }

		/// <summary>
		/// Key Constructor
		/// </summary>
		/// <param name="key">The key used to initialize the column id</param>
		public ControlDataColumnId(FKey16 key) : base(false)
		{
			_key = key;
		}

		/// <summary>
		/// Equality operator
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool operator ==(ControlDataColumnId a, ControlDataColumnId b)
		{
			// If both are null, or both are same instance, return true.
			if (ReferenceEquals(a, b))
				return true;

			// If one is null, but not both, return false.
			if (((object)a == null) || ((object)b == null))
				return false;

			// Return true if the fields match:
			return a._key.Key == b._key.Key && a.IsEmpty == b.IsEmpty;
		}

		/// <summary>
		/// Non-Equality operator
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static bool operator !=(ControlDataColumnId a, ControlDataColumnId b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Gets a writeable copy of the control data
		/// </summary>
		/// <returns></returns>
		public new IControlDataCARw GetWriteable()
		{
			if (IsWriteable)
				return (IControlDataCARw)this.LanvemexClone();
			return this;
		}

		/// <summary>
		/// Gets the kind of control data.
		/// </summary>
		public override ControlDataKind Kind
		{
			get { return ControlDataKind.CA; }
		}

		/// <summary>
		/// Gets/Sets the current column Id
		/// </summary>
		public FKey16 Key
		{
			get { return _key; }
			// Assigning a key always clears the empty flag.
			set { _key = value; this.IsEmpty = false; }
		}

        /// <summary>
        /// Save the current control data into a xml node (column node level).
        /// </summary>
        /// <param name="schema"></param>
        /// <param name="targetNode"></param>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
			const ControlDataToken MyToken = ControlDataToken.Id;
            // A base transaction of -1 means this token is not stored in the schema, so nothing is
            // saved. Only version 0 is supported, and any other version throws.
            int templ = schema.GetVersion(MyToken);
            switch (templ)
            {
                case -1:
                    return null;
                case 0:
                    // Empty values write no attributes.
                    if (this.IsEmpty == false) 
					{
                        SaveTemplateAttributes(templ, targetNode);
                        targetNode.SetAttributeValue(AttributeNameId, _key);
                    }
                    break;
                default:
                    throw new IndexOutOfRangeException(this.GetType().Name + ".Save: error fileformat.templateversion " + templ);
            }
            // Returns null when the node ended up with no attributes, including attributes set
            // earlier by other code on the same node.
            return targetNode.HasAttributes ? targetNode : null;
        }

        /// <summary>
        /// Load the current control data instance from the xml node (column node level).
        /// </summary>
        /// <param name="node"></param>
        public override bool Load(XElement node)
		{
		// A node without a transaction value is skipped entirely, and the instance keeps its
		// previous state.
		int ? t  =  node.ReadVersion((Enum)null);
			if (t.HasValue)
			{
				switch (t)
				{
					case 00:
						LoadTemplateAttributes(t.Value, node);
						// Attributes are read only when the value is non-empty. The key of an
						// empty value keeps its prior content.
						if (this.IsEmpty == false)
						foreach(XAttribute a in node.Attributes())
						{
						string s = a.Name.LocalName;
							switch(s)
							{
								case AttributeNameId:
									// On a parse failure the error is reported, but Load still
									// returns true.
									if (FKey16.TryParse(a.Value, out _key) == false)
										FileReport.AddError(node.Name.LocalName, a.Name.LocalName, ErrorType.XML_AttributeNotFKey, false);
									break;
								case TransactionClient.TemplateAttribute:
								case TransactionClient.EmptyAttribute:
								case TransactionClient.AttributeNameTransaction:
									// evaluated above.
									break;
								// Unknown attributes produce a warning, not an error.
								default:
									FileReport.AddWarning(node.Name.LocalName, a.Name.LocalName, WarningType.XML_AttributeNotUsed);
									break;
							}
						}
						break;

					// Any transaction version other than 0 is reported as a format error.
					default:
						FileReport.AddError(node.Name.LocalName, TransactionClient.TemplateAttribute, ErrorType.XML_AttributeNotInt, false);
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Parse the current column control data from a text.
		/// </summary>
		/// <param name="text">Text to be parsed</param>
		/// <returns></returns>
		public override bool Parse(string text)
		{
			// Parses into _key directly but does not change IsEmpty.
			return FKey16.TryParse(text, out _key);
		}

		/// <summary>
		/// Compares with another column id or with an int value.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
		var c = obj as ControlDataColumnId;

			if (c == null)
			{
				// Lets a boxed int compare with the key number, so Equals(5) is true when Key is
				// 5. Equality in that direction only; the int does not equal this object.
				int? value = obj as int?;
				if (value.HasValue)
					return EqualsValue(value.Value);
				return false;
			}
			return this == c;
		}

		/// <summary>
		/// Return true, if the int value of the control data
		/// instance is equal to the passed value.
		/// </summary>
		/// <param name="value">Source value for the compare</param>
		/// <returns>Result of the compare operation</returns>
		public override bool EqualsValue(int value)
		{
			return value == _key.Key;
		}

		public override int GetHashCode()
		{
			// Empty values all hash to 0. Two values that are equal by == share the key and the
			// empty flag, so their hashes match.
			if (this.IsEmpty)
				return 0;
			return this._key.Key;
		}
	}
}
