/*
 * Converts a Jacquard pattern type into the general knitting-element sub-type enumeration through
 * one stateless extension method, so callers can write value.ConvertToKnittingElementSubTypes()
 * and get a value that can be compared against other element sub-types.
 */
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    public static class JacquardTypesExtension
    {
        /// <summary>
        /// Maps each JacquardTypes value to the KnittingElementSubTypes value of the same name, which carries
        /// the Jacquard prefix except for Undefined.
        /// </summary>
        public static KnittingElementSubTypes ConvertToKnittingElementSubTypes(this JacquardTypes jacquardTypes)
        {
            // Starting from Undefined means any value the switch does not list, such as an integer
            // cast to JacquardTypes, falls through and returns Undefined instead of throwing.
            KnittingElementSubTypes result = KnittingElementSubTypes.Undefined;
            switch (jacquardTypes)
            {
                // This case repeats the starting value, so removing it would not change the
                // result; every other listed case maps to its Jacquard-prefixed counterpart, for
                // example Net1x2 to JacquardNet1x2.
                case JacquardTypes.Undefined:
                    result = KnittingElementSubTypes.Undefined;
                    break;
                case JacquardTypes.Empty:
                    result = KnittingElementSubTypes.JacquardEmpty;
                    break;
                case JacquardTypes.NetFull:
                    result = KnittingElementSubTypes.JacquardNetFull;
                    break;
                case JacquardTypes.Net1x1:
                    result = KnittingElementSubTypes.JacquardNet1x1;
                    break;
                case JacquardTypes.Net1x2:
                    result = KnittingElementSubTypes.JacquardNet1x2;
                    break;
                case JacquardTypes.Net1x3:
                    result = KnittingElementSubTypes.JacquardNet1x3;
                    break;
                case JacquardTypes.Net1x4:
                    result = KnittingElementSubTypes.JacquardNet1x4;
                    break;
                case JacquardTypes.StripeTwill:
                    result = KnittingElementSubTypes.JacquardStripeTwill;
                    break;
            }
            return result;
        }
    }
}
