using System;
using Lanvemex.Infrastructure.Numbers;

namespace Lanvemex.Infrastructure.Graphics
{
	// this is an integer line segment with an object and start and end tags.
	// I need this to work around the limitations of tag4dc.
	public class TaggedIntLineSegment2d<T>:IComparable<TaggedIntLineSegment2d<T>>
	{
		IntVector2d p;
		IntVector2d q;
		public float StartTag;
		public float EndTag;
		public int ID_Number;

		/// <summary>
		/// Tags of the segments the intersection sweep makes itself (its enclosing lines and the
		/// remaining parts of overlapping segments): the end a segment runs up to, and the end it
		/// runs down to.
		/// </summary>
		public static class TaggedIntentTypes
		{
			public const float Up = 1f;

			public const float Down = -1f;
		}

		/// <summary>
		/// The d field caches End minus Start, and the Start and End setters recompute it, so any
		/// new write to p or q has to recompute d as well.
		/// </summary>
		protected T t;
		
		// Because this is used for carving with a BSPTree, we need a differential vector
		// between the endpoints.
		IntVector2d d;
		
		public TaggedIntLineSegment2d(IntVector2d p, IntVector2d q, ref int id_counter, T t, float startTag, float endTag)
		{
			this.p = p;
			this.q = q;
			this.StartTag = startTag;
			this.EndTag = endTag;
			this.d = this.q - this.p;
			this.t = t;
			ID_Number = id_counter++;
		}
		
		public TaggedIntLineSegment2d(IntVector2d p, IntVector2d q, T t, float startTag, float endTag)
		{
			this.p = p;
			this.q = q;
			this.StartTag = startTag;
			this.EndTag = endTag;
			this.d = this.q - this.p;
			this.t = t;
			ID_Number = 0;
		}
		
		public virtual T Tag
		{
			get
			{
				return t;
			}
			set
			{
				t = value;
			}
		}
		
		public IntVector2d Start
		{
			get{ return p; }
			set{ this.p = value; this.d = this.q - this.p; } // Need to keep differences updated.
		}

		public IntVector2d End
		{
			get{ return q; }
			set{ this.q = value; this.d = this.q - this.p; } // Need to keep differences updated.
		}

		public int X1
		{
			get{ return p.X; }
		}

		public int Y1
		{
			get{ return p.Y; }
		}

		public int X2
		{
			get{ return q.X; }
		}

		public int Y2
		{
			get{ return q.Y; }
		}
		
		public int Dx
		{
			get{ return d.X; }
		}

		public int Dy
		{
			get{ return d.Y; }
		}
		
		public bool Vertical()
		{
			return Dx == 0;
		}
		
		// One of the words "int" or "float" seems to be part of the function signature, though C# compiler won't allow
		// overloading on return value. uck.
		public bool Intersection_of_lines(TaggedIntLineSegment2d<T> s1, out RatVector2d inter, out float t1, out float t2)
		{
			Rational xr = default(Rational), yr = default(Rational);
			try
			{
				// The cross product is formed in long so that products of two int coordinates
				// cannot overflow; equal halves mean the directions are parallel.
				long deno_long = d.X * (long) s1.d.Y;
				long tu = d.Y * (long) s1.d.X;
				if (deno_long == tu) // Parallel lines.
				{
					// Parallel and collinear segments still return true, with this segment's start
					// point and zero tags, so callers cannot tell this case from a real crossing
					// by the result alone.
					inter = (RatVector2d) Start;
					t1 = 0; t2 = 0;
					return true; 
				}
				else if (Start == s1.Start)
				{
					inter = (RatVector2d) Start;
					t1 = StartTag;
					t2 = s1.StartTag;
					return true;
				}
				else if (Start == s1.End)
				{
					inter = (RatVector2d) Start;
					t1 = StartTag;
					t2 = s1.EndTag;
					return true;
				}
				else if (End == s1.Start)
				{
					inter = (RatVector2d) End;
					t1 = EndTag;
					t2 = s1.StartTag;
					return true;
				}
				else if (End == s1.End)
				{
					inter = (RatVector2d) End;
					t1 = EndTag;
					t2 = s1.EndTag;
					return true;
				}
				
				// This is the nonzero 2D cross product of the two directions; it is the shared
				// denominator of the Cramer's rule solution.
				long denominator_nonzero = d.X * (long) s1.d.Y - d.Y * (long) s1.d.X;
				
				// Each value is the cross product of one segment's end points, that is, the line
				// constant used in the closed form.
				long thato = (long) X2 * Y1 - (long) X1 * Y2;
				long this1 = (long) s1.X2 * s1.Y1 - (long) s1.X1 * s1.Y2;
			
				// A vertical line fixes X at its own coordinate, which avoids rounding in the
				// general formula.
				if (Vertical())
				{
					xr =  new Rational(X1);
				}
				else if (s1.Vertical())
				{
					xr =  new Rational(s1.X1);
				}
				else
				{
					long xrnum = thato * s1.d.X - this1 * d.X;
					xr.Div(xrnum , denominator_nonzero);
				}
					
				long num1 = thato * s1.d.Y; 
				long num2 = this1 * d.Y; 
				
				yr.Div(num1 - num2, denominator_nonzero);
				
				// Now, build the parameters t1 and t2
				float yf;
				if (Vertical())
				{
					// Num is the value of the rational difference, so yf is the part of the
					// segment that lies before the crossing.
					yf = (float) ((yr - Y1).Num) / Dy;
				}
				else
				{
					yf = (float)((xr - X1).Num) / Dx;
				}
				// This interpolates linearly between the tags; for example yf=0.25 with tags 10
				// and 20 gives 12.5.
				float alpha = 1 - yf;
				t1 = alpha * StartTag + yf * EndTag;
				if (s1.Vertical())
				{
					yf = (float) ((yr - s1.Y1).Num) / s1.Dy;
				}
				else
				{
					yf = (float)((xr - s1.X1).Num) / s1.Dx;
				}
				alpha = 1 - yf;
				t2 = alpha * s1.StartTag + yf * s1.EndTag;
				
				inter = new RatVector2d(xr, yr);
				
				return true;
			}
			catch (System.OverflowException e)
			{
				Console.WriteLine("ConvertToRationalStrokes: " + e);
			}
			inter = (RatVector2d) Start;
			t1 = 0; t2 = 0;
			return true;
		}
		
		public int CompareTo(TaggedIntLineSegment2d<T> other)
		{
			throw new NotSupportedException();
		}
		
		public override string ToString()
		{
			return "(" + Start.ToString() + ", " + End.ToString() + ")";
		}

	}

}
