using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Infrastructure.Graphics
{
	// NOTES:
	// A Bezier spline is a cubic Hermite spline.
	
	// http://www-cad.eng.cam.ac.uk/Teaching/3D/bezier/README
	
	// This is designed for freehand drawing. When we have calculated a new clean set of Vector2d points, this
	// object calculates the D vector from a nice smoothing heuristic.
	//
	// A Spline3d can't simply have a collection of Bezier(3) curves, because the D vector is "shared" by adjacent Bezier(3) curves.
	// It must be a Bezier(P,D)curve class with parameters P and D.
	
public class Spline3d
	{
		public FloatVector3d[] P; // Points that the spline goes through.
		public int NumPoints;

		public Bezeirs3d[] BeziersSplines;
		public FloatVector3d StartTangent;
		public FloatVector3d EndTangent;
		
		public FloatVector3d[] D; // The tangents at the points. 
		public Spline3d()
		{
			P = null;
			NumPoints = 0;
		}
		
		// This version of the constructor is for a drawn stroke.
		public Spline3d(LinkedList<FloatVector3d[]> pointLists, FloatVector3d startTangent,
		                FloatVector3d endTangent,
		                bool flatZ, float tangentLength)
		{
			NumPoints = 0;
			foreach (FloatVector3d[] pts in pointLists)
			{
				NumPoints += pts.Length;
			}
			P = new FloatVector3d[NumPoints];
			int i = 0;
			foreach (FloatVector3d[] pts in pointLists)
			{
				pts.CopyTo(P, i);
				i += pts.Length;
			}
			
			this.StartTangent = startTangent;
			this.EndTangent = endTangent;
			// The tangents must exist before scaling and before the Bézier segments are built,
			// because both read D.
			FindBeziersVectors();
			if (tangentLength > 0)
			{
				NormalizeBeziersVectors(tangentLength);
			}
			// One segment is written for each pair of adjacent points, so every slot is filled.
			BeziersSplines = new Bezeirs3d[NumPoints - 1];
			for (int k = 0; k < NumPoints - 1; k++)
			{
				if (flatZ)
				{
					// With flatZ set, every control point takes the start point's Z, so the
					// segment lies in one Z plane.
					FloatVector3d a1 = P[k] + D[k];
					a1.Z = P[k].Z;
					FloatVector3d a2 = P[k + 1] - D[k + 1];
					a2.Z = P[k].Z;
					FloatVector3d a3 = P[k + 1];
					a3.Z = P[k].Z;
					BeziersSplines[k] = new Bezeirs3d(P[k],
					                                    a1, a2, a3);
				}
				else{
					BeziersSplines[k] = new Bezeirs3d(P[k], 
				    	P[k] + D[k], 
				    	P[k + 1] - D[k + 1], 
				    	P[k + 1]);
				}
			}
		}
		
		public Spline3d(FloatVector3d[] p, FloatVector3d startTangent, FloatVector3d endTangent, float tangentLength)
		{
			NumPoints = p.Length;
			P = new FloatVector3d[NumPoints];
			
			Array.Copy(p, P, NumPoints);

			this.StartTangent = startTangent;
			this.EndTangent = endTangent;
			FindBeziersVectors();
			BeziersSplines = new Bezeirs3d[NumPoints-1];
			if (tangentLength > 0)
				NormalizeBeziersVectors(tangentLength);
			// As in the stroke constructor, one segment is written for each pair of adjacent
			// points.
			for (int i = 0; i < NumPoints - 1; i++)
			{
			BeziersSplines[i] = new Bezeirs3d(p[i], 
				    p[i] + D[i], 
				    p[i + 1] - D[i + 1],
				    p[i + 1]);
			}
		}
		
		// Called by the constructors to find the D vector that produces smooth C1 continuous Beziers
		// curves between the sample points.
		public void FindBeziersVectors()
		{/* LITTLE GIANT PROGRAMING GUIDE Edition 2 page 430
		Although the P and D vectors are completely independent of each other, they are both related to the shape of the above 
		cubic Beziers or Hermite curve. In other words, the P and D vectors are fundamental geometric vectors and as such they 
		are viewer independent. The D vectors are special because they are the first derivative of the above curve evaluated at 
		P(0) and P(3). This means the endpoints of the vector D0 are actually points on the curve. This is an important detail 
		that we will use later on in determining the D vectors that cause all the curve segments on a curve to meet with direct 
		tangency (i.e. C2 continuity) to form one smooth curve.
		*/
			int i;
			FloatVector3d[] v = new FloatVector3d[NumPoints];
			float[] w = new float[NumPoints];
			D = new FloatVector3d[NumPoints];
			/*
			This algorithm has been constructed in a manner that requires each D vector be constructed with the lowest numbered 
			index (i.e. v[0]) first and the highest numbered index loaded last (i.e. D[NumPoints-1]). In general, the v[i] vector 
			is a function of P[i+1], so the v and w values are computed in a forward loop and the D vectors in a backward loop.
			*/
			
			// First assign the starting vector D[0] its value.
			D[0] = StartTangent;
			
			// Calculate v[0] and w[0]
			w[0] = 0.5f;
			// The tangents are solved as a tridiagonal system; this forward sweep stores the
			// eliminated terms in v and the weights in w, and the backward sweep below
			// substitutes.
			v[0] = ((P[1] - P[0]) - D[0]) / 3.0f;
			for (i = 1; i < NumPoints-1;i++){
				// The weights stay positive and small, about 0.125 down to roughly 0.118, so the
				// recurrence does not divide by zero.
				w[i] = 0.25f / (2 + w[i - 1]);
				v[i] = (P[i + 1] - P[i - 1] - v[i - 1]) * w[i];
			}
			
			// Assign the ending vector D[NumPoints-1] its value.
			D[NumPoints - 1] = EndTangent;
			// Calculate D for the inner values in a backwards loop
			for (i = NumPoints - 2; i > 0; i--) D[i] = v[i] - D[i + 1] * w[i];
		}
		
		// This version makes the first and last tangents of a unit length.
		public void NormalizeBeziersVectors(float desiredtLength)
		{
			// First calculate all the lengths.
			// And normalize
			for (int i = 0; i < NumPoints; i++)
			{
				// The scale is the estimated inverse length of D[i]; desiredtLength then
				// multiplies the result.
				float length = D[i].EstimatedInverseLength();
				D[i] = (D[i] * desiredtLength) * length;
			}
		}
		
		// It's preferable when drawing to divide into subsequences and draw Hermites rather than calculating P each
		// and every time. You also need to identify fixed width subsequences. 
		public FloatVector3d CurvePoint(float t)
		{
			// The integer part of t picks the segment and the fraction is the local parameter;
			// t=2.5 evaluates segment 2 at 0.5, and a negative t or one past the end throws.
			int i = (int) Math.Floor(t);
			return BeziersSplines[i].CurvePoint(t-i);
		}
		
		public FloatVector3d CurvePoint(double t)
		{
			int i = (int) Math.Floor(t);
			return BeziersSplines[i].CurvePoint((float)(t-i));
		}
		
		
		
	}

}
