namespace Lanvemex.Components.Data
{
	using System;
	using System.Runtime.CompilerServices;
	using Lanvemex.Resources;

	/// <summary>
	/// Converts needle positions and ranges between the NIC32 scale and the needle scale, where one
	/// needle equals 96 / gauge NIC32 units.
	/// </summary>
	public class NeedlePositionConverter
	{
		private int _someOffset;
		private int _senNeedleOffset;
		private double _gauge;

		public NeedlePositionConverter(int senNeedleOffset, double gauge)
		{
			SenNeedleOffset = senNeedleOffset;
			Gauge = gauge;
			_someOffset = (int)(1 * gauge);
		}

		public int SenNeedleOffset
		{
			get { return _senNeedleOffset; }
			set { _senNeedleOffset = value; }
		}

		public double Gauge
		{
			get { return _gauge; }
			set
			{
				_gauge = value;
				_someOffset = (int)(1 * _gauge);
			}
		}

		/// <summary>
		/// converts the nic32 needle to a tlg needle value
		/// </summary>
		public int Nic32PositionToNeedle(int valueNIC32, RoundingType rounding = RoundingType.RoundCommercial)
		{
			// Scales to needles, then subtracts the gauge offset, the sen needle offset and one;
			// NeedlePositionToNic32 adds the same three back before scaling.
			return Round(valueNIC32 * _gauge / 96, rounding) - _someOffset - _senNeedleOffset - 1;
		}

		/// <summary>
		/// converts the tlg needle to a nic32 needle value
		/// </summary>
		public int NeedlePositionToNic32(int needleIndex, RoundingType rounding = RoundingType.RoundCommercial)
		{
			// Example: gauge 12, offsets 0, needle 3 gives (3 + 12 + 0 + 1) / 0.125 = 128.
			return Round((needleIndex + _someOffset + _senNeedleOffset + 1) / (_gauge / 96), rounding);
		}

		/// <summary>
		/// converts the nic32 range to a tlg range value
		/// </summary>
		public int Nic32RangeToNeedle(int valueNIC32, RoundingType rounding = RoundingType.RoundCommercial)
		{
			// Ranges are widths, so no offsets apply, unlike the position conversions.
			return Round(valueNIC32 * _gauge / 96, rounding);
		}

		/// <summary>
		/// converts the tlg range to a nic32 range value
		/// </summary>
		public int NeedleRangeToNic32(int needleRange, RoundingType rounding = RoundingType.RoundCommercial)
		{
			return Round(needleRange / (_gauge / 96), rounding);
		}

		/// <summary>
		/// Any rounding value other than the three handled returns 0.
		/// </summary>
		public int Round(double value, RoundingType rounding)
		{
			var result = 0;

			if (rounding == RoundingType.RoundUp)
			{
				result = (int)Math.Ceiling(value);
			}
			else if (rounding == RoundingType.RoundDown)
			{
				result = (int)Math.Floor(value);
			}
			else if (rounding == RoundingType.RoundCommercial)
			{
				// Adding 0.5 and truncating rounds halves up only for non-negative values; -2.7
				// becomes -2, not -3.
				result = (int)(value + 0.5);
			}

			return result;
		}
	}
}
