/*
 * Internal rotation sense; zero is Undefined, so an unset default value carries no direction.
 */
namespace Vision
{
	internal enum RotationDirection : int
	{
		Undefined = 0,
		Clockwise = 1,
		CounterClockwise = 2,
	}
}
