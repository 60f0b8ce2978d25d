using Lanvemex.Components.Business.Deployment;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MNT.J(deployment) is deployment.ShowConsole(): the first step of
	/// CopyDeployment's Start, whose every end hides the console again (QNT).
	/// </summary>
	internal static class MNT
	{
		public static void J(CopyDeployment deployment)
		{
			deployment.ShowConsole();
		}
	}
}
