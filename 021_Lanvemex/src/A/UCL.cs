using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UCL.J(grading) is grading.TableMeasurement: the template 73, the
	/// readable copy of the pooled template 77, reads shapeData.Tables.MeasurementTable at the same
	/// step (as SOX's summary names it).
	/// </summary>
	internal static class UCL
	{
		public static ITableRefMeasurement J(IGradingData grading)
		{
			return grading.TableMeasurement;
		}
	}
}
