using System;
namespace Lanvemex
{
	/// <summary>
	/// Can be used to mark enums as M1 and beyond relevant.
	/// </summary>
	[AttributeUsage(AttributeTargets.Enum)]
	public sealed class M1PlusRelevantAttribute : Attribute
	{
		/// <summary>
		/// This is a marker only. It has no state and can be applied only to enums.
		/// </summary>
		public M1PlusRelevantAttribute()
		{
		}
	}
}
