/*
 * Value pair holding a check-area Yc offset kind and a needle offset stored as a byte, so the
 * offset can only range from 0 to 255.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
	public struct CheckAreaYcOffsetData
	{
		private Components.Data.PatternData.State.IControlDataEnums.CheckAreaYcOffsetKind checkAreaYcOffsetKind;

		private byte offsetNeedles;

		public Components.Data.PatternData.State.IControlDataEnums.CheckAreaYcOffsetKind CheckAreaYcOffsetKind
		{
			get
			{
				return checkAreaYcOffsetKind;
			}
			set
			{
				checkAreaYcOffsetKind = value;
			}
		}

		public byte OffsetNeedles
		{
			get
			{
				return offsetNeedles;
			}
			set
			{
				offsetNeedles = value;
			}
		}

		/// <summary>
		/// Chains to this() so every field is zeroed before the property setters run, because a
		/// struct constructor must assign its fields before it can use this.
		/// </summary>
		public CheckAreaYcOffsetData(Components.Data.PatternData.State.IControlDataEnums.CheckAreaYcOffsetKind value, byte offsetNeedles)
			: this()
		{
			this.CheckAreaYcOffsetKind = value;
			this.OffsetNeedles = offsetNeedles;
		}
	}
}
