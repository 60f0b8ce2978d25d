using System.Threading.Tasks;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CMR.J() is Task.Factory: ShapeToForm "runs the same work on the task factory" (StartNew).
	/// </summary>
	internal static class CMR
	{
		public static TaskFactory J()
		{
			return Task.Factory;
		}
	}
}
