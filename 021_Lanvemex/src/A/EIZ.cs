using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EIZ.J(right) is AccessSecurity.IsRightGranted(right): RasterizeShapeElement.WideningAndFillOptions actb writes its trace line only when the right is granted, as RowData and the table base ask AccessSecurity.
	/// </summary>
	internal static class EIZ
	{
		public static bool J(SecurityRights right)
		{
			return AccessSecurity.IsRightGranted(right);
		}
	}
}
