/*
 * Adds a comment made of a fixed label and the current local year, joined with no space between
 * them and ending in one space.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Lanvemex.Components.Data
{
	public static class XmlExtensions
	{
		public static void WriteHeader(this XDocument xDoc)
		{
			string startEndComment = "LanvemexWeave V.5 Pattern Data";
			int year = DateTime.Now.Year;
			xDoc.Add(new XComment(string.Concat(startEndComment, year.ToString(CultureInfo.InvariantCulture), " ")));
		}
	}
}
