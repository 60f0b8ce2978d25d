using System;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CBY.S(dataTaskRef) is dataTaskRef.Property, the property an undo
	/// step recorded: the shape element anchor's Process (ShapeElementAnchorRef) replays a step only where it is one of
	/// its own properties, as the size's control dimensioning length tests dataTaskRef.Property.
	/// </summary>
	internal static class CBY
	{
		public static Enum S(IDataTaskRef dataTaskRef)
		{
			return dataTaskRef.Property;
		}
	}
}
