using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// A schema version of the control data kinds in KeyBag.cs (key bag, hold down front and rear,
	/// intarsia binding, jacquard number): the schema entry of its kind, read through
	/// <see cref="SchemaVersionExtensions.GetVersionInt"/>, and the version their Save and Load know,
	/// with which it compares as an int. An entry the schema lacks reads as <see cref="None"/>.
	/// </summary>
	internal readonly struct SchemaVersion
	{
		public static readonly SchemaVersion Deprecated = new SchemaVersion(null, -1);

		public static readonly SchemaVersion None = new SchemaVersion(null, 0);

		public static readonly SchemaVersion VisionKeyBagKeys = new SchemaVersion(ControlDataKind.Cycles, 1);

		public static readonly SchemaVersion HoldDownFrontValue = new SchemaVersion(ControlDataKind.HoldDownFront, 1);

		public static readonly SchemaVersion HoldDownRearValue = new SchemaVersion(ControlDataKind.HoldDownRear, 1);

		public static readonly SchemaVersion IntarsiaBindingValue = new SchemaVersion(ControlDataKind.IntarsiaBinding, 1);

		public static readonly SchemaVersion JqNbValue = new SchemaVersion(ControlDataKind.JacquardNumber, 1);

		private SchemaVersion(Enum entry, int version)
		{
			Entry = entry;
			Version = version;
		}

		public Enum Entry { get; }

		public int Version { get; }

		public static implicit operator int(SchemaVersion version)
		{
			return version.Version;
		}
	}

	/// <summary>
	/// The schema and node reads of those kinds.
	/// </summary>
	internal static class SchemaVersionExtensions
	{
		/// <summary>
		/// The version the schema gives the entry of the kind (0, <see cref="SchemaVersion.None"/>,
		/// where it has none).
		/// </summary>
		public static int GetVersionInt(this IStorageSchema schema, SchemaVersion version)
		{
			return version.Entry == null ? version.Version : schema.GetVersion(version.Entry);
		}

		/// <summary>
		/// The version attribute of a node, as <see cref="ControlDataVersionExtensions.ReadVersion(XElement, Enum)"/>:
		/// without a name the template attribute that SaveTemplateAttributes writes; null where absent.
		/// </summary>
		public static int? GetAttributeValueAsInt(this XElement node, Enum name = null)
		{
			return node.ReadVersion(name);
		}
	}
}
