/*
 * Keeps information for grid cells, each keyed by one int that packs its row and column, together
 * with a fixed position, and saves both to XML. The Set methods create a cell's ObjectInfoItem on
 * first use and attach an action, colour or form symbol section to it; the Remove methods clear
 * one section. InsertRow renumbers the stored cells when a row is inserted. Save writes one z1
 * child per cell and lets ObjectInfoItem write its sections, and Load reverses this through
 * ObjectInfoItem.Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace Lanvemex.Vision.BusinessLayer.PatternRelation
{
	internal sealed class ObjectInfoData : IFloatingFormInfoCenter, IDataContract
	{
		/// <summary>
		/// XML names: z0 holds the fixed point on the root and the packed cell key on each child,
		/// z1 names each child, and v holds the version. Renaming a member changes the file format.
		/// </summary>
		private enum UID : int
		{
			z0,
			z1,

			n,
			v
		}

		private Position<int> fixPoint;

		/// <summary>
		/// Keyed by FromColRow(row, col). An entry stays here after all its sections are removed
		/// and is still saved.
		/// </summary>
		private readonly Dictionary<int, ObjectInfoItem> dicKeyItem = new Dictionary<int, ObjectInfoItem>();

		public ObjectInfoData()
		{
		}

		public Position<int> FixPoint
		{
			get { return fixPoint; }
			set { fixPoint = value; }
		}

		#region IFloatingFormInfoCenter Member

		public IFloatingFormInfoItem GetItem(int rowIndex, int colIndex)
		{
			int a = FromColRow(rowIndex, colIndex);
			ObjectInfoItem t;
			if (dicKeyItem.TryGetValue(a, out t))
			{
				return t;
			}
			return null;
		}

		/// <summary>
		/// Moves every entry whose row is strictly greater than index to the next row; row index
		/// itself stays. Keys are visited from highest to lowest so a moved entry never lands on
		/// one not yet moved: with rows 5 and 6 and index 4, row 6 goes to 7 before row 5 goes to
		/// 6. ToList takes a snapshot because the loop edits the dictionary.
		/// </summary>
		public void InsertRow(int index)
		{
			foreach (KeyValuePair<int, ObjectInfoItem> item in dicKeyItem.OrderByDescending(pair => pair.Key).ToList())
			{
				ushort colIndex;
				ushort rowIndex;
				this.GetColRow(item.Key, out rowIndex, out colIndex);
				if (rowIndex > index)
				{
					dicKeyItem.Remove(item.Key);
					int key = this.FromColRow(rowIndex + 1, colIndex);
					dicKeyItem[key] = item.Value;
				}
			}
		}

		/// <summary>
		/// The section is replaced with a new one, so earlier values are not merged.
		/// </summary>
		public void SetAction(int rowIndex, int colIndex, Key16 shapeLineKey,
			FloatingFormInfoItemSectionKind kind, Key16 specialKey)
		{
			int key = FromColRow(rowIndex, colIndex);
			ObjectInfoItem item;
			if (!dicKeyItem.TryGetValue(key, out item))
			{
				item = new ObjectInfoItem();
				dicKeyItem[key] = item;
			}
			ObjectInfoSection sec = new ObjectInfoSection();
			sec.ShapeLineKey = shapeLineKey;
			sec.Kind = kind;
			sec.SpecialKey = specialKey;
			item.ActionInfo = sec;
		}

		/// <summary>
		/// Clears one section and keeps the entry.
		/// </summary>
		public void RemoveAction(int rowIndex, int colIndex)
		{
			int key = FromColRow(rowIndex, colIndex);
			ObjectInfoItem item;
			if (dicKeyItem.TryGetValue(key, out item))
			{
				item.ActionInfo = null;
			}
		}

		public void SetColor(int rowIndex, int colIndex, Key16 shapeLineKey,
			FloatingFormInfoItemSectionKind kind, Key16 specialKey)
		{
			int key = FromColRow(rowIndex, colIndex);
			ObjectInfoItem item;
			if (!dicKeyItem.TryGetValue(key, out item))
			{
				item = new ObjectInfoItem();
				dicKeyItem[key] = item;
			}
			ObjectInfoSection sec = new ObjectInfoSection();
			sec.ShapeLineKey = shapeLineKey;
			sec.Kind = kind;
			sec.SpecialKey = specialKey;
			item.ColorInfo = sec;
		}

		public void RemoveColor(int rowIndex, int colIndex)
		{
			int key = FromColRow(rowIndex, colIndex);
			ObjectInfoItem item;
			if (dicKeyItem.TryGetValue(key, out item))
			{
				item.ColorInfo = null;
			}
		}

		public void SetFormSymbol(int rowIndex, int colIndex, Key16 shapeLineKey,
			FloatingFormInfoItemSectionKind kind, Key16 specialKey)
		{
			int key = FromColRow(rowIndex, colIndex);
			ObjectInfoItem item;
			if (!dicKeyItem.TryGetValue(key, out item))
			{
				item = new ObjectInfoItem();
				dicKeyItem[key] = item;
			}
			ObjectInfoSection sec = new ObjectInfoSection();
			sec.ShapeLineKey = shapeLineKey;
			sec.Kind = kind;
			sec.SpecialKey = specialKey;
			item.FormSymbolInfo = sec;
		}

		/// <summary>
		/// Stores an index instead of a shape line key, so ShapeLineKey keeps its default.
		/// </summary>
		public void SetFormSymbol(int rowIndex, int colIndex, FloatingFormInfoItemSectionKind kind,
		                          Key16 specialKey, ushort index)
		{
			int key = FromColRow(rowIndex, colIndex);
			ObjectInfoItem item;
			if (!dicKeyItem.TryGetValue(key, out item))
			{
				item = new ObjectInfoItem();
				dicKeyItem[key] = item;
			}
			ObjectInfoSection sec = new ObjectInfoSection();
			sec.Kind = kind;
			sec.SpecialKey = specialKey;
			sec.Index = index;
			item.FormSymbolInfo = sec;
		}

		public void RemoveFormSymbol(int rowIndex, int colIndex)
		{
			int key = FromColRow(rowIndex, colIndex);
			ObjectInfoItem item;
			if (dicKeyItem.TryGetValue(key, out item))
			{
				item.FormSymbolInfo = null;
			}
		}

		/// <summary>
		/// Returns null without touching targetNode when the schema has no version; any version
		/// other than Version_710 throws.
		/// </summary>
		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			StorageVersion version = (StorageVersion)schema.GetVersion(global::A.UOV.FloatingFormInfoCenter);

			if (version == StorageVersion.Nonexistent)
				return null;

			targetNode.SetAttributeValue(nameof(UID.v), (int)version);
			if (version == StorageVersion.Version_710)
			{
				targetNode.SetAttributeValue(nameof(UID.z0), fixPoint);

				foreach (KeyValuePair<int, ObjectInfoItem> item in dicKeyItem)
				{
					XElement infoNode = new XElement(UID.z1.ToString());
					infoNode.SetAttributeValue(nameof(UID.z0), item.Key);
					infoNode.SetAttributeValue(nameof(UID.v), (int)version);

					targetNode.Add(item.Value.Save(schema, infoNode));
				}
			}
			else
			{
				throw new ApplicationException(string.Format("{0} can not save xml node of storage version '{1}'.", this, version));
			}
			return targetNode;
		}
		/// <summary>
		/// Existing entries are not cleared, so loaded keys overwrite matching ones. A bad version
		/// is only reported and still returns true. The method returns false only when an item
		/// fails to load, and the entries loaded before it are kept.
		/// </summary>
		public bool Load(XElement node)
		{
			int attributeValue = node.ReadVersion(UID.v) ?? 0;
			if (attributeValue == (int)StorageVersion.Version_710)
			{
				foreach (XAttribute attribute in node.Attributes())
				{
					UID type;
					// Unknown names only cause a warning, and v passes silently as a UID member.
					if (!Enum.TryParse(attribute.Name.LocalName, out type))
					{
						FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName,
						                               WarningType.Name | WarningType.Constant);
					}
					else if (type == UID.z0)
					{
						if (!Position<int>.TryParse(attribute.Value, out fixPoint))
						{
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName,
							                             ErrorType.Name | ErrorType.Constant, true);
						}
					}
				}

				foreach (XElement elem in node.Elements())
				{
					UID type;
					if (!Enum.TryParse(elem.Name.LocalName, out type))
					{
						FileReport.AddWarning(node.Name.LocalName, elem.Name.LocalName,
						                               WarningType.Name | WarningType.Structure);
					}
					else if (type == UID.z1)
					{
						int index;
						if (int.TryParse(elem.Attribute(UID.z0.ToString()).Value, out index))
						{
							ObjectInfoItem item = new ObjectInfoItem();
							if (!item.Load(elem))
							{
								return false;
							}
							dicKeyItem[index] = item;
						}
					}
				}
			}
			else
			{
				FileReport.AddError(node.Name.LocalName, "", ErrorType.Version | ErrorType.Invalid, true);
			}

			return true;
		}

		#endregion

		/// <summary>
		/// Both values are cut to 16 bits, with the row in the high half. Row 3, column 5 gives 3
		/// &lt;&lt; 16 | 5 = 196613, and row 65537 packs like row 1.
		/// </summary>
		private int FromColRow(int row, int col)
		{
			return ((ushort) row << 16) | (ushort) col;
		}
		/// <summary>
		/// Rows of 32768 or more give negative keys, but the ushort cast keeps only the low 16 bits
		/// of the shifted value, so the row is still recovered.
		/// </summary>
		private void GetColRow(int v, out ushort row, out ushort col)
		{
			col = (ushort) (v & 0xFFFF);
			row = (ushort) (v >> 16);
		}
	}
}
