using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Templates;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QKE.J(gradingPoint, kind) is item.CreateDependency(kind): the
	/// dependency the templates fill and then add (SKE.J), as the pooled template 75 (a copy of the same
	/// steps in readable names) does with CreateDependencyRef.
	/// </summary>
	internal static class QKE
	{
		public static IGradingPointDependencyRef J(ITableItemRefGradingPoint item, GradingPointDependendyKind kind)
		{
			return item.CreateDependency(kind);
		}
	}
}
