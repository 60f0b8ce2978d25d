/*
 * Builds a stitch-cam lookup table for one pick chain of a machine through a chain of database
 * queries, then answers lookups by Np or by millimetre. The constructor resolves the machine
 * attribute and picks a table column, narrowing by gauge when several attributes match. It then
 * reads the rows inside a range and scales each one into a StitchCamItem. MinMaxValues and both
 * search methods treat the list as sorted ascending by the searched key and use its first and last
 * entries as the extremes. Save and Load do nothing, so the table lives only in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using System.Xml.Linq;

namespace A
{
	internal sealed class McAttribStitchLength : IMcAttribStitchLength, IDataContract
	{
		enum StorageVersion
		{
			Version1,
		}

		private readonly List<StitchCamItem> items = new List<StitchCamItem>();

		public McAttribStitchLength(MachineDataBase machineData, int id, byte pickChainIndex, int gauge)
		{
			// The first query must yield exactly one row for the id and pick chain, and that row
			// supplies mcAttribId.
			var predicate = Generator.J(71108) + HFA.FilterJaquardFabricPickChain(id, pickChainIndex);

			var enumerable = machineData.QuerySingleTable(predicate).ToArray();

			if (enumerable.Length == 0)
				throw new ArgumentException(message: HFA.SintralErrorNotFound(id, pickChainIndex));

			if (enumerable.Length > 1)
				throw new ArgumentException(message: HFA.SintralErrorMultpleInstances(id, pickChainIndex));

			var mcAttribId = enumerable[0].GetInt(HFA.Identifier(140));

			predicate = Generator.J(71133) + HFA.FilterMachineAttribute(mcAttribId);

			enumerable = machineData.QuerySingleTable(predicate).ToArray();

			if (enumerable.Length == 0)
				throw new ArgumentException(message: HFA.SintralErrorNotFound(id, mcAttribId));


			string tableString;

			// A single matching attribute row supplies the table name directly. With several, the
			// query is repeated with the gauge placed twice into the predicate, and the first
			// result is used.
			if (enumerable.Length == 1)
				tableString = enumerable[0].GetString(HFA.Identifier(172));
			else
			{
				predicate = Generator.J(71133) + HFA.FilterMachineAttribute(mcAttribId) + Generator.J(71189) + gauge + Generator.J(71205) + gauge + Generator.J(71211);

				enumerable = machineData.QuerySingleTable(predicate).ToArray();

				if (enumerable.Length == 0)
					throw new ArgumentException(message: HFA.SintralErrorNotFound(id, mcAttribId));

				tableString = enumerable[0].GetString(HFA.Identifier(172));
			}


			predicate = Generator.J(71234) + tableString + Generator.J(71284);

			enumerable = machineData.QuerySingleTable(predicate).ToArray();

			if (enumerable.Length != 1)
				throw new ArgumentException(message: HFA.SintralErrorNotFound(id, pickChainIndex));

			// The value in the column named by tableString seeds the bounds, and each is shifted
			// by one before it enters the range predicate.
			var lowerColumn = enumerable[0].GetInt(tableString);
			var upperColumn = enumerable[0].GetInt(tableString);

			lowerColumn++;
			upperColumn--;

			predicate = Generator.J(71306) + tableString + Generator.J(71367) + Generator.J(71420) + lowerColumn + Generator.J(71433) + upperColumn + Generator.J(71437);

			enumerable = machineData.QuerySingleTable(predicate).ToArray();

			if (enumerable.Length == 0)
				throw new ArgumentException(message: HFA.SintralErrorNotFound(id, pickChainIndex));

			// Each row becomes one item, in query order. The column value and the identifier 215
			// value are multiplied by fixed factors and narrowed to ushort.
			foreach (var dt in enumerable)
			{
				var scm = default(StitchCamItem);

				scm.Np = (ushort)(dt.GetInt(tableString) * Generator.DUK(15282));
				scm.Millimeter = (ushort)(dt.GetInt(HFA.Identifier(215)) * Generator.DUK(15296));

				items.Add(item: scm);
			}
		}

		///<summary>min. and maximum valid number of needle proceedings</summary>
		public StitchCamMinMax MinMaxValues()
		{
			// An empty table gives a default StitchCamMinMax. Otherwise Min and Max copy the first
			// and last items, which are the extremes only if the rows arrived in ascending order.
			if (!(items.Any()))
				return new StitchCamMinMax();
			else
			{
				var mmv = new StitchCamMinMax();
				var scm = new StitchCamItem();

				scm.Np = items.First().Np;
				scm.Millimeter = items.First().Millimeter;

				mmv.Min = scm;

				scm = new StitchCamItem();

				scm.Np = items.Last().Np;
				scm.Millimeter = items.Last().Millimeter;

				mmv.Max = scm;

				return mmv;
			}
		}

		///<summary>Performs binary search by NP and returns the item found</summary>
		public StitchCamItem SearchWithNp(ushort np)
		{
			// Values at or below the first Np map to the first item, and values at or above the
			// last Np map to the last item. In between, the search keeps items[min].Np below np
			// and stops at a gap of one, returning the first item whose Np is at least np. Example
			// with Np 10, 20, 30, 40 and np 25: index 1 (20) sets min to 1, index 2 (30) sets max
			// to 2, then 20 < 25 picks max and returns 30.
			if (!(items.Any()))
				return new StitchCamItem();

			int index = 0;

			if (np <= items.First().Np)
				index = 0;
			else if (np >= items.Last().Np)
				index = items.Count() - 1;
			else
			{
				int min = 0;
				int max = items.Count() - 1;

				while(min <= max)
				{
					if (min == max)
					{
						index = min;
						break;
					}

					if (max - min == 1)
					{
						index = items[index: min].Np >= np ? min : max;
						break;
					}

					index = min + (max - min) / 2;

					if (items[index: index].Np == np)
						break;
					else if (items[index: index].Np > np)
						max = index;
					else
						min = index;
				}
			}

			return items[index: index];
		}

		///<summary>Performs binary search by MM and returns the item found</summary>
		public StitchCamItem SearchWithMillimeter(ushort mm)
		{
			// Same search as SearchWithNp but on Millimeter: an exact match returns that item,
			// otherwise the next larger one, clamped to the first and last items.
			if (!(items.Any()))
				return new StitchCamItem();

			int index = 0;

			if (mm <= items.First().Millimeter)
				index = 0;
			else if (mm >= items.Last().Millimeter)
				index = items.Count() - 1;
			else
			{
				int min = 0;
				int max = items.Count() - 1;

				while(min <= max)
				{
					if (min == max)
					{
						index = min;
						break;
					}

					if (max - min == 1)
					{
						index = items[index: min].Millimeter >= mm ? min : max;
						break;
					}

					index = min + (max - min) / 2;

					if (items[index: index].Millimeter == mm)
						break;
					else if (items[index: index].Millimeter > mm)
						max = index;
					else
						min = index;
				}
			}

			return items[index: index];
		}

		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			return null;
		}

		#region IDataContract Members

		public bool Load(XElement node)
		{
			return false;
		}

		#endregion
	}
}
