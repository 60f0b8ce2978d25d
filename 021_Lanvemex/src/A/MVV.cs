using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// The lines of one side of a rasterized shape element (<c>EVV.amu</c> the left, <c>EVV.amv</c>
	/// the right), in their order from the side's origin. Declared nowhere in the tree; written from
	/// its calls in the EVV pieces: <c>Items</c> (and <c>J</c>, the other build's name, which EVV.5
	/// walks) the lines, <c>Add</c> a line appended (A.EVV's CloseLines closing line), <c>Find</c>
	/// the line of a key (A.EVV's FindLine, the left side asked first), <c>StartItem</c> the side's
	/// first line, <c>Origin</c> where the side starts, <c>Update</c> the lines laid end to end again
	/// from the origin (A.EVV's UpdateLines).
	/// </summary>
	internal sealed class MVV
	{
		private readonly List<FVV> lines = new List<FVV>();

		public Position<int> Origin { get; set; }

		public IEnumerable<FVV> Items => lines;

		public IEnumerable<FVV> J => Items;

		public int Count => lines.Count;

		public void Add(FVV line)
		{
			lines.Add(line);
		}

		public FVV Find(Key16 key)
		{
			return lines.FirstOrDefault(l => l.Key.Key == key.Key);
		}

		public FVV Find(ushort key)
		{
			return Find(new Key16(key));
		}

		/// <summary>
		/// The line at a point key: the line ending there, or, asked for the start, the line after
		/// it, which starts there (A.EVV's anchors pick a line's start or end point by it).
		/// </summary>
		public FVV Find(Key16 key, bool isStart)
		{
			int index = lines.FindIndex(l => l.Key.Key == key.Key);
			if (index < 0)
			{
				return null;
			}
			if (!isStart)
			{
				return lines[index];
			}
			return index + 1 < lines.Count ? lines[index + 1] : null;
		}

		public FVV StartItem()
		{
			return lines.FirstOrDefault();
		}

		public void Update()
		{
			Position<int> point = Origin;
			foreach (FVV line in lines)
			{
				line.StartPoint = point;
				point = line.EndPoint;
			}
		}
	}
}
