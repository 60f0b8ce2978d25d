using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Infrastructure.Versioning
{
	/// <summary>
	/// The version checks the multi-step widening item calls on saving.
	/// </summary>
	internal static class VersioningExtensions
	{
		/// <summary>
		/// The exception for a part that the schema names with a version its writer doesn't know.
		/// </summary>
		public static Exception CreateInvalidVersionException(this IStorageSchema schema, string name, int version)
		{
			return new NotSupportedException(name + " does not support storage schema version " + version + ".");
		}

		/// <summary>
		/// True when the node holds neither attributes nor child elements.
		/// </summary>
		public static bool IsContentFree(this XElement node)
		{
			return !node.HasAttributes && !node.HasElements;
		}
	}
}
