/*
 * Finds repeat counts for a set of integer direction vectors so that the polyline they form
 * approximates a path to an end point, handing the search to ApproximationOfPolyline or
 * ApproximationOfPolylineWithFixedRepeatCounts. The constructor normalizes its input once: it sets
 * zero vectors aside, makes the rest non-negative with a repeat count of at least one, and clamps
 * and filters the relative guide points. CalculateApproximation solves toward the absolute end
 * point. It writes the counts back into a copy of the input through an index map, then mirrors
 * vector signs to match the real end point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Infrastructure.Graphics;

namespace Lanvemex.Components.Infrastructure.Algorithms.IntLines
{
	public class PolylineApproximationManager{
		/// <summary>
		/// Maps each input line index to its position among the non-zero lines, or to -1 for a zero
		/// vector; e.g. input (0,0),(3,-1),(0,2) gives -1,0,1.
		/// </summary>
		IList<Int32>					m_linesIndexToResultIndex;
		RepeatedIntVector2d[] m_denormalizedLines;
		/// <summary>
		/// Stays null when the input is null or every input vector is zero.
		/// </summary>
		RepeatedIntVector2d[] m_denormalizedLinesWithoutZero;
		FloatVector2d[] m_relativePoints;
		IntVector2d m_endPoint;
		public PolylineApproximationManager(
			RepeatedIntVector2d[] lines,
			IntVector2d dest,
			FloatVector2d[] relPoints)
		{
			this.m_endPoint = dest;
			this.m_denormalizedLines = lines;
			// Sized to the input so every original index has an entry; a null input yields an
			// empty map.
			this.m_linesIndexToResultIndex = new int[lines == null ? 0 : lines.Length];
			for (int i = 0; i < m_linesIndexToResultIndex.Count; i++)
			{
				m_linesIndexToResultIndex[i] = -1;
			}
			if (lines != null)
			{
				var nonZeroLines = new List<RepeatedIntVector2d>();
				var resultIndex = 0;
				for (int i = 0; i < lines.Length; i++)
				{
					var line = lines[i];
					if (line.Vector.X != 0 || line.Vector.Y != 0)
					{
						if (line.RepeatCount < 1)
							line.RepeatCount = 1;
						// Vectors are made non-negative because the solver works toward the end
						// point's absolute coordinates; the signs are restored at the end of
						// CalculateApproximation.
						line.Vector.X = Math.Abs(line.Vector.X);
						line.Vector.Y = Math.Abs(line.Vector.Y);
						nonZeroLines.Add(line);
						m_linesIndexToResultIndex[i] = resultIndex;
						resultIndex += 1;
					}
				}
				if (nonZeroLines.Count > 0)
				{
					m_denormalizedLinesWithoutZero = nonZeroLines.ToArray();
				}
			}
			if (relPoints != null)
			{
				var points = new List<FloatVector2d>();
				// Starting below the clamped range lets the first surviving point through.
				var prev = new FloatVector2d(-1, -1);
				for (int i = 0; i < relPoints.Length; i++)
				{
					var fp = relPoints[i];
					if (fp.X < 0)
					   {fp.X = 0;}
					if (fp.Y < 0)
					   {fp.Y = 0;}
					if (fp.X > 1)
					   {fp.X = 1;}
					if (fp.Y > 1)
					   {fp.Y = 1;}
					// Points clamped onto any of the four corners of the unit square are dropped.
					if (fp.X == 0 || fp.X == 1)
					{
						if (fp.Y == 0)
							{continue;}
						if (fp.Y == 1)
							{continue;}
					}
					// Keeps only points strictly increasing in both X and Y over the last kept
					// point; e.g. (0.2,0.3),(0.1,0.5),(0.4,0.6) keeps the first and third.
					if (fp.X > prev.X && fp.Y > prev.Y)
					{
						points.Add(fp);
						prev = fp;
					}
				}
				m_relativePoints = points.ToArray();
			}
		}
		/// <summary>
		/// Returns false only when the constructor got null lines; otherwise fills approximation
		/// with one entry per input line, and zero vectors pass through unchanged.
		/// </summary>
		public Boolean CalculateApproximation(out RepeatedIntVector2d[] approximation)
		{
			if (m_denormalizedLines == null)
			{
				approximation = null;
				return false;
			}
			approximation = new RepeatedIntVector2d[m_denormalizedLines.Length];
			for (int i = 0; i < approximation.Length; i++)
			{
				approximation[i] = m_denormalizedLines[i];
			}
			// With no non-zero vectors the copied input is returned as it is, without sign
			// changes.
			if (m_denormalizedLinesWithoutZero == null || m_denormalizedLinesWithoutZero.Length == 0)
				{return true;}
			bool repeated = false;
			foreach (var item in m_denormalizedLinesWithoutZero)
			{
				repeated = repeated || item.RepeatCount > 1;
			}
			Lanvemex.Infrastructure.Graphics.IntVector2d dest = new Lanvemex.Infrastructure.Graphics.IntVector2d(Math.Abs(m_endPoint.X),Math.Abs(m_endPoint.Y));
			// Any repeat count above one selects the solver that takes the full repeated vectors;
			// otherwise only the bare vectors are passed.
			if (repeated)
			{
				var a = new ApproximationOfPolylineWithFixedRepeatCounts(dest, m_relativePoints, m_denormalizedLinesWithoutZero);
				var score1 = a.Run();
				int[] repeatCounts;
				var res = a.GetRepeatCounts(out repeatCounts);
				for (int i = 0; i < approximation.Length; i++)
				{
					if (m_linesIndexToResultIndex[i] >= 0)
					{
						approximation[i].RepeatCount = repeatCounts[m_linesIndexToResultIndex[i]];
						approximation[i].Vector = m_denormalizedLinesWithoutZero[m_linesIndexToResultIndex[i]].Vector;
					}
				}
			}
			else
			{
				var justVectors = new IntVector2d[m_denormalizedLinesWithoutZero.Length];
				for (int i = 0; i < m_denormalizedLinesWithoutZero.Length; i++)
				{
					justVectors[i] = m_denormalizedLinesWithoutZero[i].Vector;
				}
				var a = new ApproximationOfPolyline(dest, m_relativePoints, justVectors);
				var score1 = a.Run();
				int[] repCounts;
				var res = a.GetRepeatCounts(out repCounts);
				for (int i = 0; i < approximation.Length; i++)
				{
					if (m_linesIndexToResultIndex[i] >= 0)
					{
						approximation[i].RepeatCount = repCounts[m_linesIndexToResultIndex[i]];
						approximation[i].Vector = m_denormalizedLinesWithoutZero[m_linesIndexToResultIndex[i]].Vector;
					}
				}
			}
			// Mirrors each vector per axis; e.g. end point (-5,7) is solved toward (5,7), and
			// every X is then negated.
			for (int i = 0; i < approximation.Length; i++)
			{
				if (m_endPoint.X < 0)
					{approximation[i].Vector.X = -approximation[i].Vector.X;}
				if (m_endPoint.Y < 0)
					{approximation[i].Vector.Y = -approximation[i].Vector.Y;}
			}
			return true;
		}
	}
}
