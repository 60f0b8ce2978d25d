using System.Linq;
using System.ComponentModel;

namespace System
{
    using A;

    /// <summary>Provides extension methods for Enums</summary>
    public static class EnumExtensions
    {
        /// <summary>Gets the description (<see cref="DescriptionAttribute" />) of an enum, or the enum name if not avaiable.</summary>
        /// <param name="value">The enumeration value.</param>
        /// <returns>The enum description string.</returns>
        public static string GetDescription(this Enum value)
        {
            // Extension methods can be called on a null reference, so the null case is checked
            // explicitly.
            if (value == null)
            {
                throw IWY.J(StringTable.Get(222));
            }

            Type type = (LWY.J(value));

            // Looks up the DescriptionAttribute on the enum field named by the value. Values that
            // do not match a single named field find no attribute.
            var field = SWY.J(type, ZUJ.J(value));
            DescriptionAttribute attribute = field == null ? null :
                FWY.J(field,
                      FOJ.J(typeof(DescriptionAttribute).TypeHandle), ConstantTable.ReadInt32(144) != 0).FirstOrDefault() as DescriptionAttribute;

            // Without a description, the value's name is returned.
            if (attribute == null)
            {
                return ZUJ.J(value);
            }

            return NWY.J(EWY.J(), ZWY.J(attribute)).ToString();
        }
    }
}
