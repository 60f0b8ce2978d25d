using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GMK.J(property) is new EventArgs&lt;TableItemRefNodeTakeDownAuxiliaryProperties&gt;(property),
	/// the arguments the auxiliary take-down node (TableItemRefNodeTakeDownAuxiliary) raises NodeChanged with (declared as
	/// EventHandler&lt;EventArgs&lt;TableItemRefNodeTakeDownAuxiliaryProperties&gt;&gt;).
	/// </summary>
	internal static class GMK
	{
		public static EventArgs<TableItemRefNodeTakeDownAuxiliaryProperties> J(TableItemRefNodeTakeDownAuxiliaryProperties property)
		{
			return new EventArgs<TableItemRefNodeTakeDownAuxiliaryProperties>(property);
		}
	}
}
