/*
 * Creates a small XML file that records a knitting element id and a language string, at most once
 * per path. It writes only when Path.GetExtension returns exactly ".xml" (a case-sensitive
 * comparison) and no file exists yet; otherwise it does nothing. It returns true on every path, so
 * the result does not show whether a file was written. Errors from XDocument.Save propagate to the
 * caller.
 */
using System;
using System.IO;
using System.Xml.Linq;



namespace Lanvemex.Components.Data.KE.Helper
{
  public static class FirmwareInfo
  {
    public static bool WriteKnittingElementInfo(string fullQuallifiedFileName, Guid id, string languageStrings)
    {
      if (Path.GetExtension(fullQuallifiedFileName).Equals(".xml"))
      {
        if (!File.Exists(fullQuallifiedFileName))
        {
          XName name = XName.Get("firmwareStrings");
          object[] content = new object[3];
          content[0] = new XAttribute(XName.Get("knittingElementId"), id.ToString());
          content[1] = new XAttribute(XName.Get("iso6391"), languageStrings);
          content[2] = new XAttribute(XName.Get("xsi"), languageStrings);
          new XDocument(
            new XElement(name, content)
            ).Save(fullQuallifiedFileName);
          return true;
        }
      }
      return true;
    }
  }
}
