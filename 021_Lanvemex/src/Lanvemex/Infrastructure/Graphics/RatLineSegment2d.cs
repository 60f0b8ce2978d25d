using System;
using Lanvemex.Infrastructure.Numbers;

namespace Lanvemex.Infrastructure.Graphics
{
	/// <summary>
	/// This is a line segment in Rational.
	/// </summary>
	public class RatLineSegment2d:IComparable<RatLineSegment2d>, ILineSegment<RatVector2d>
	{
		// The start point.
		private RatVector2d p;
		// The end point.
		private RatVector2d q;
		// Within a set of segments being split, each segment needs and ID number for tie breaking.
		private int id_number;
		/// <summary>
		/// Like the float segment, each call consumes the next value of the shared counter as this
		/// segment's ID.
		/// </summary>
		public RatLineSegment2d(RatVector2d p, RatVector2d q, ref int id_counter)
		{
			this.p = p;
			this.q = q;
			id_number = id_counter++;
		}

		/// <summary>
		/// ID stays 0 for segments built without a counter.
		/// </summary>
		public RatLineSegment2d(RatVector2d p, RatVector2d q)
		{
			this.p = p;
			this.q = q;
		}

		public int ID_Number()
		{
			return id_number;
		}

		public RatVector2d Start
		{
			get{ return p; }
		}

		public RatVector2d End
		{
			get{ return q; }
		}

		public Rational X1
		{
			get{ return p.X; }
		}

		public Rational Y1
		{
			get{ return p.Y; }
		}

		public Rational X2
		{
			get{ return q.X; }
		}

		public Rational Y2
		{
			get{ return q.Y; }
		}
		
		public bool Vertical()
		{ // Please. If it's using rational arithmetic, just test it.
			// Exact rational comparison, so no tolerance is needed to call a segment vertical.
			return X1 == X2;
		}

		public int CompareTo(RatLineSegment2d other)
		{
			throw new NotSupportedException();
		}
		
		public override string ToString()
		{
			return "(" + Start.ToString() + ", " + End.ToString() + ")";
		}

	}

}
