using System;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Vision
{
	/// <summary>
	/// Reads the version of a control data node back (used by the control data's Load).
	/// Without a name it is the template attribute that <c>ControlDataBase.SaveTemplateAttributes</c> writes.
	/// </summary>
	internal static class ControlDataVersionExtensions
	{
		/// <summary>
		/// Returns null when the attribute is absent. If the value is present but not an integer,
		/// it reports an error and returns 0.
		/// </summary>
		public static int? ReadVersion(this XElement node, Enum name)
		{
			return node.ReadVersion(name == null ? TransactionClient.TemplateAttribute : name.ToString());
		}

		/// <summary>
		/// The same for an attribute given by its name.
		/// </summary>
		public static int? ReadVersion(this XElement node, string name)
		{
			XAttribute attribute = node.Attribute(name);
			if (attribute == null)
			{
				return null;
			}
			int result;
			if (!int.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
			{
				FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.XML_AttributeNotInt, false);
			}
			return result;
		}
	}
}
