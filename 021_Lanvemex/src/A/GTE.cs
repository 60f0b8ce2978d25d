namespace A
{
	/// <summary>
	/// The constants the catch fixer's margin (SingleShapeBusiness's SetMargeAutoStitch and SetCatchFixerPosition)
	/// reads by name; each holds the number its name gives (number2Or1 the 2 its comment names).
	/// </summary>
	internal static class GTE
	{
		public const double number2Or1 = 2;

		public const double mm2point54 = 2.54;

		public const double point54 = 0.54;

		public const double factorPoint508 = 0.508;
	}
}
