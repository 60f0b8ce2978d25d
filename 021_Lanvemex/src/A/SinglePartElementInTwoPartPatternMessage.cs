/*
 * Reports that a knitting element meant for single-part patterns cannot be used in a two-part
 * pattern and will not be inserted. The constructor puts the element name into the argument array
 * for WNWH.J and stores it in keName.
 */
using System;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class SinglePartElementInTwoPartPatternMessage : EvidenceMessage
	{
		private const string Format = "Das Strickelement für 1-teilig, kann nicht für ein 2-teiliges Muster verwendet werden. Das Strickelement {0} wird nicht eingesetzt";

		/// <summary>
		/// Backing field for keName; it holds the elementName passed to the constructor and is not
		/// changed afterwards.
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

		public SinglePartElementInTwoPartPatternMessage(string elementName) : base(HUJ.J(243180), (TNJ)CUJ.J(434024), null)
		{
			SinglePartElementInTwoPartPatternMessage message = this;
			object[] array = new object[CUJ.J(434028)];
			array[CUJ.J(434032)] = elementName;
			WNWH.J(message, array);
			keName = elementName;
			GXWH.J(this, HUJ.J(244311));
			KXWH.J(this, CUJ.J(434036) != 0);
		}
	}
}
