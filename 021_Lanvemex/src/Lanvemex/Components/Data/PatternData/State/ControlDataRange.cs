/*
 * Mutable record tying a row span, a Key16 and an IControlDataBase object together; setters store
 * values as given, so nothing checks that FromRow is not above ToRow or that Obj is set.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
	public sealed class ControlDataRange
	{
		private int fromRow;

		private int toRow;

		private Key16 key;

		private IControlDataBase obj;

		public int FromRow
		{
			get
			{
				return fromRow;
			}
			set
			{
				fromRow = value;
			}
		}

		public int ToRow
		{
			get
			{
				return toRow;
			}
			set
			{
				toRow = value;
			}
		}

		public Key16 Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public IControlDataBase Obj
		{
			get
			{
				return obj;
			}
			set
			{
				obj = value;
			}
		}

		public ControlDataRange()
		{
		}
	}
}
