/*
 * Reports that the selected knitting element is not suited to yarn carriers whose home position is
 * on the left, so the named element is not inserted. The constructor puts the element name into
 * the argument array for WNWH.J and stores it in keName.
 */
using System;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class UnsuitableForLeftStartYarnCarrierMessage : EvidenceMessage
	{
		private const string Format = "Das ausgewählte Strickelement ist für Fadenführer mit Grundstellung links nicht geeignet. Das Strickelement {0} wird nicht eingesetzt";

		/// <summary>
		/// Backing field for keName; it holds the constructor's elementName and is read-only from
		/// outside.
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

		public UnsuitableForLeftStartYarnCarrierMessage(string elementName) : base(HUJ.J(243180), (TNJ)CUJ.J(434008), null)
		{
			UnsuitableForLeftStartYarnCarrierMessage message = this;
			object[] array = new object[CUJ.J(434012)];
			array[CUJ.J(434016)] = elementName;
			WNWH.J(message, array);
			keName = elementName;
			GXWH.J(this, HUJ.J(244043));
			KXWH.J(this, CUJ.J(434020) != 0);
		}
	}
}
