namespace PrintingTool.Printing
{
	internal sealed partial class PrintingManager
	{
		/// <summary>
		/// The piece of the printable measurement that PrintingManager.cs declares partial and
		/// sorts by: the measurements and the formulas are each sorted by their index (the number
		/// that DisplayIndex shows; the string would sort "10" before "9").
		/// </summary>
		internal sealed partial class PrintableMeasurementItem
		{
			public int CompareTo(PrintableMeasurementItem other)
			{
				if (other == null)
					return 1;
				return this.MeasurementItem.Index.CompareTo(other.MeasurementItem.Index);
			}
		}
	}
}
