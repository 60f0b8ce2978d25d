/*
 * Reports that the knit-in-before-start knitting element does not suit the number of yarn
 * carriers, so it is not inserted. The text names another element to use instead. The constructor
 * puts the element name into the argument array for WNWH.J and stores it in keName.
 */
using System;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class UnsuitableYarnCarrierCountMessage : EvidenceMessage
	{
		private const string Format = "Das Strickelement für Einstricken vor Anfang ist für die Anzahl an Fadenführern nicht geeignet. Das Strickelement {0} wird nicht eingesetzt.\nStrickelement Float and Lock [16 - 16] verwenden.";

		/// <summary>
		/// Backing field for keName; it is assigned once from elementName.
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

		public UnsuitableYarnCarrierCountMessage(string elementName) : base(HUJ.J(243180), (TNJ)CUJ.J(434056), null)
		{
			UnsuitableYarnCarrierCountMessage message = this;
			object[] array = new object[CUJ.J(434060)];
			array[CUJ.J(434064)] = elementName;
			WNWH.J(message, array);
			keName = elementName;
			GXWH.J(this, HUJ.J(244835));
			KXWH.J(this, CUJ.J(434068) != 0);
		}
	}
}
