/*
 * Defines three ordered generation stages with fixed integer values 100 to 102.
 */
namespace Lanvemex.VisionSpace
{
	public enum GenerationStage : int
	{
		Initial = 100,
		Intermediate = 101,
		Final = 102,
	}
}
