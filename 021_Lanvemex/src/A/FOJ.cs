using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FOJ.J(typeof(X).TypeHandle) is typeof(X). The readable copies
	/// of the same code show it: the property-changed hooks of TableItemRefKnittingRange, TableItemRefTakeDownAuxiliary
	/// and SintralPrintTableItemRef write Enum.Parse(typeof(X), ...) where TableItemRefRackingCorrection, TableItemRefYarnMeasureWheel and UYD write
	/// CCI.J(FOJ.J(typeof(X).TypeHandle), ...).
	/// </summary>
	internal static class FOJ
	{
		public static Type J(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}
	}
}
