/*
 * Reads and writes XElement attributes named after enum values, and reports a missing or
 * unreadable integer attribute through TCY.J with an error type taken from ConstantTable.
 */
using System.Xml.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;


namespace A
{
    internal static class XmlAttributeExtensions
    {
        public static void SetAttribute(this XElement element, System.Enum name, object value)
        {
            // Doubles go through YCY.J with RCY.J before being stored; any other value is stored
            // through ZUJ.J, and null is stored as an empty string.
            if (value is double)
            {
                double number = (double) value;
                DCY.J(element, JCY.J(ZUJ.J(name)), YCY.J(ref number, RCY.J()));
                return;
            }

            DCY.J(element, JCY.J(ZUJ.J(name)), value == null ? string.Empty : ZUJ.J(value));
        }

        public static System.Nullable<int> GetIntAttribute(this XElement element, System.Enum name = null)
        {
            XAttribute attribute;
            if (name != null)
            {
                attribute = FCY.J(element, JCY.J(ZUJ.J(name)));
                
                // The lookup tries the enum's text as is, then its LCY.J form, then its SCY.J
                // form, and reports an error only when all three are missing.
                if (attribute == null)
                {
                    attribute = FCY.J(element, JCY.J(LCY.J(ZUJ.J(name))));
                    
                    if (attribute == null)
                    {
                        attribute = FCY.J(element, JCY.J(SCY.J(ZUJ.J(name))));
                        
                        if (attribute == null)
                        {
                            TCY.J(XCY.J(NCY.J(element)),
                                  DOJ.J(name, StringTable.Get(283)),
                                  (ErrorType)ConstantTable.ReadInt32(388), ConstantTable.ReadInt32(392) != 0);
                            
                            return null;
                        }
                    }
                }
            }

            else
            {
                // Without a name, a fixed attribute name from StringTable is used, and its absence
                // returns null with no report.
                attribute = FCY.J(element, JCY.J(StringTable.Get(302)));
                
                if (attribute == null)
                {
                    return null;
                }
            }

            int result = 0;
            // A failed parse is reported but still returns result, which starts at 0, rather than
            // null.
            if (!ZCY.J(ECY.J(attribute), ref result))
            {
                TCY.J(XCY.J(NCY.J(element)),
                      StringTable.Get(305),
                      (ErrorType)ConstantTable.ReadInt32(396), ConstantTable.ReadInt32(400) != 0);
            }

            return result;
        }
    }
}
