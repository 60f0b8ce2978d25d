using System;

namespace Lanvemex.Vision
{
	/// <summary>
	/// A save asked for a storage schema version the writer doesn't know: the table item base (FJD)
	/// throws it with its type name as the source and the text "Unknown schemaVersion {0}".
	/// </summary>
	internal sealed class LngStorageSchemaException : Exception
	{
		public LngStorageSchemaException(string source, string format, params object[] arguments) : base(string.Format(format, arguments))
		{
			Source = source;
		}
	}
}
