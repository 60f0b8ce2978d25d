using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XHX.J(lines) is lines.Count: SingleShapeBusiness.cs gives up the flip where more
	/// lines than a limit pass its filter ("The flip is abandoned when too many lines pass the
	/// filter").
	/// </summary>
	internal static class XHX
	{
		public static int J(List<ITableItemShapeLineViewModel> lines)
		{
			return lines.Count;
		}
	}
}
