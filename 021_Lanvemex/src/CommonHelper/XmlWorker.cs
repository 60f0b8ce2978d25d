using System;

namespace CommonHelper
{
    /// <summary>
    /// The XML value readers that ItemDataBase loads its flags and link ids with: a boolean in XML's
    /// form ("true", "false", "1", "0", as XElement writes a bool) and a Guid.
    /// </summary>
    internal static class XmlWorker
    {
        public static bool ParseXmlBoolean(string text, out bool value)
        {
            switch (text == null ? null : text.Trim())
            {
                case "true":
                case "1":
                    value = true;
                    return true;
                case "false":
                case "0":
                    value = false;
                    return true;
                default:
                    value = false;
                    return false;
            }
        }

        public static bool GetGuid(string text, out Guid value)
        {
            return Guid.TryParse(text, out value);
        }
    }
}
