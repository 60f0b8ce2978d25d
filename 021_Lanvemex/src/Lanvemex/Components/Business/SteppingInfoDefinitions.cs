/*
 * Defines a mutable value type carrying the options for adding a shape size, including its insert
 * position and grading reference, plus a static class exposing one fixed symbol character.
 */
namespace Lanvemex.Components.Business
{
	using System;

	public struct NewShapeSizeParameter
	{
		public string Name { get; set; }

		public bool InsertBefore { get; set; }

		public Guid ReferenceSizeIdForInsert { get; set; }

		public Guid ReferenceSizeIdForGrading { get; set; }

		public bool UseIncreaseGrading { get; set; }

		public bool UseFactor { get; set; }

		public Double Factor { get; set; }

		public bool IsWithGrading { get; set; }
	};
	public static class SteppingInfoDefinitions
	{
		/// <summary>
		/// The symbol is produced by casting a fixed integer to char each time it is read.
		/// </summary>
		public static char VNeckSymbol     { get { return (char)6274; } }
	}
}
