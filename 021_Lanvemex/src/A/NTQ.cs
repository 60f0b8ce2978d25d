using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NTQ.J(metaData) is metaData.Count. MetaDataRefBase (M1J.cs)
	/// calls it in IsMetaDataEmpty, where the readable copy of the same store,
	/// Vision/Data/PatternData/MetaData.cs, compares generalProperties.Count with 0.
	/// </summary>
	internal static class NTQ
	{
		public static int J(ObservableDictionary<Enum, object> metaData)
		{
			return metaData.Count;
		}
	}
}
