using System;

namespace Lanvemex.Infrastructure.Graphics
{
	/// <summary>
	/// This is a line segment in floating point.
	/// </summary>
	public class FloatLineSegment2d:IComparable<FloatLineSegment2d>
	{
		// The start point.
		private FloatVector2d p;
		// The end point.
		private FloatVector2d q;
		// Q-P
		private FloatVector2d D;
		private float mSlope;
		private float mXIntercept;
		// Within a set of segments being split, each segment needs and ID number for tie breaking.
		private int id_number;

		public FloatLineSegment2d(FloatVector2d p, FloatVector2d q, ref int id_counter)
		{
			this.p = p;
			this.q = q;
			D = (this.q - this.p);
			// A vertical segment has no finite slope, so both the slope and the intercept are set
			// to positive infinity as a marker that Intersection_of_lines tests through
			// Vertical().
			if (D.X != 0) 
			{
				mSlope = D.Y / D.X;
				// This is the line's Y value at X = 0; for example p=(2,5) with slope 3 gives 5 -
				// 6 = -1.
				mXIntercept = p.Y - mSlope * p.X;
			}
			else 
			{
				mSlope = float.PositiveInfinity;
				mXIntercept = float.PositiveInfinity;
			}
			// Each call takes the next number from the shared counter, so segments built from one
			// counter get distinct IDs in creation order.
			id_number = id_counter++;
		}
		/// <summary>
		/// Segments built with this constructor keep ID 0 and share it.
		/// </summary>
		public FloatLineSegment2d(FloatVector2d p, FloatVector2d q)
		{
			this.p = p;
			this.q = q;
			D = (this.q - this.p);
			if (D.X != 0) 
			{
				mSlope = D.Y / D.X;
				mXIntercept = p.Y - mSlope * p.X;
			}
			else 
			{
				mSlope = float.PositiveInfinity;
				mXIntercept = float.PositiveInfinity;
			}
		}
		
		public int ID_Number()
		{
			return id_number;
		}
		
		public FloatVector2d Start
		{
			get{ return p; }
		}

		public FloatVector2d End
		{
			get{ return q; }
		}

		public float Slope()
		{
			return mSlope;
		}

		public float X1
		{
			get{ return p.X; }
		}

		public float Y1
		{
			get{ return p.Y; }
		}

		public float X2
		{
			get{ return q.X; }
		}

		public float Y2
		{
			get{ return q.Y; }
		}

		public float Dx
		{
			get{ return D.X; }
		}

		public float Dy
		{
			get{ return D.Y; }
		}
		
		
		public bool Vertical()
		{
			return X1 == X2;
		}
		
		public float Y_abs()
		{
			return mXIntercept;
		}
		
		// Calculate the position of the intersection of two finite lines, extended if necessary.
		// Since the equation of a line will fail to return a value at a vertical line due to the X=0 case,
		// handle the vertical cases.
		public bool Intersection_of_lines(FloatLineSegment2d s1, out FloatVector2d inter)
		{
			// If the lines are parallel, do nothing.
			if (Slope()==s1.Slope())
			{// There is no intersection. Parallel.
				// When false is returned, inter holds this segment's end point only because an out
				// parameter must be assigned.
				inter = this.End;
				return false;
				
			}
			
			// First, deal with common points.
			if ((this.End == s1.Start)||(this.End == s1.End))
			{
				inter = this.End;
				return true;
			}
			if ((this.Start == s1.Start)||(this.Start == s1.End))
			{
				inter = this.Start;
				return true;
			}
			
			// Deal with vertical lines
			float v;
			if (this.Vertical())
			{
				v = X1;
			}
			else if (s1.Vertical())
			{
				v = s1.X1;
			}
			else
			{
				// Equating y = m1*x + b1 and y = m2*x + b2 gives x = (b2 - b1)/(m1 - m2); the
				// slopes differ here because parallel slopes returned earlier.
				v = (s1.Y_abs() - Y_abs())/(Slope() - s1.Slope());
			}
			float u;
			// When this segment is vertical, its own slope is infinite, so Y has to come from the
			// other line's equation.
			if (this.Vertical())
			{// This must be the vertical line
				u = s1.Slope() * v + s1.Y_abs();
			}
			else
			{
				u = Slope() * v + Y_abs();
			}
			
			inter = new FloatVector2d(v,u);
			return true;
		}

		public int CompareTo(FloatLineSegment2d other)
		{
			throw new NotSupportedException();
		}

		public override string ToString()
		{
			// Prints the end point before the start point.
			return "(" + End.ToString() + ", " + Start.ToString() + ")";
		}

	}
}
