using Lanvemex.Components.Business.Deployment;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SNT.J(deployment) is deployment.IsConsoleMode: "SNT decides
	/// whether the console is shown at all" (CopyDeployment).
	/// </summary>
	internal static class SNT
	{
		public static bool J(CopyDeployment deployment)
		{
			return deployment.IsConsoleMode;
		}
	}
}
