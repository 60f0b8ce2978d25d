using Lanvemex.Components.Business.Deployment;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QNT.J(deployment, wait) is deployment.HideConsole(wait): "Each
	/// failure reports through QNT and stops" in CopyDeployment's Start, whose first step showed the
	/// console (MNT).
	/// </summary>
	internal static class QNT
	{
		public static void J(CopyDeployment deployment, bool wait)
		{
			deployment.HideConsole(wait);
		}
	}
}
