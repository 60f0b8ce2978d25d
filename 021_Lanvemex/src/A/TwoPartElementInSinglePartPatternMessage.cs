/*
 * Reports that a knitting element meant for two-part patterns cannot be used in a single-part
 * pattern and will not be inserted. The constructor places the element name in the argument array
 * for WNWH.J and keeps it in keName.
 */
using System;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class TwoPartElementInSinglePartPatternMessage : EvidenceMessage
	{
		private const string Format = "Das Strickelement für 2-teilig, kann nicht für ein 1-teiliges Muster verwendet werden. Das Strickelement {0} wird nicht eingesetzt";

		/// <summary>
		/// Backing field for keName; only the constructor assigns it, through the private setter.
		/// </summary>
		private string keNameValue;

		public string keName
		{
			[CompilerGenerated]
			get
			{
				return keNameValue;
			}
			[CompilerGenerated]
			private set
			{
				keNameValue = value;
			}
		}

		public TwoPartElementInSinglePartPatternMessage(string elementName) : base(HUJ.J(243180), (TNJ)CUJ.J(434040), null)
		{
			TwoPartElementInSinglePartPatternMessage message = this;
			object[] array = new object[CUJ.J(434044)];
			array[CUJ.J(434048)] = elementName;
			WNWH.J(message, array);
			keName = elementName;
			GXWH.J(this, HUJ.J(244573));
			KXWH.J(this, CUJ.J(434052) != 0);
		}
	}
}
