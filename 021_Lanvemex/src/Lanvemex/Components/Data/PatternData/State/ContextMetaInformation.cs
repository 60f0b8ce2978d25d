/*
 * Builds a one-line text form of context metadata from its Name and the inherited Source.
 */
using System.Text;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Data.PatternData.State
{
	public class ContextMetaInformation : Lanvemex.Components.Data.PatternData.CustomMetaData
	{
		private string name;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// Name followed by ", " appears only when Name is non-empty, Source only when it is
		/// non-null, and a newline always ends the text; Name "A" with no Source gives "A, " and a
		/// newline.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			if (!string.IsNullOrEmpty(Name))
			{
				_ = builder.Append(Name);
				_ = builder.Append(", ");
			}
			if (Source != null)
			{
				_ = builder.Append(Source);
			}
			_ = builder.AppendLine();
			return builder.ToString();
		}
	}
}
