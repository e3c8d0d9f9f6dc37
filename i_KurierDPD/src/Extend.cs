/*
 * Extension helpers that substitute a default for empty strings and round-trip a printer's name
 * and copy count through an XML-serialized string array.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using System.Xml.Serialization;

namespace i_KurierDPD {
  internal static class Extend
  {

    public static string isNullOrEnpty(this string x, string def)
    {
      return string.IsNullOrEmpty(x) ? def : x;
    }

    public static string ToXML(this PrinterSettings x)
    {
      // Only the name and copy count are stored, at index 0 and 1, and ToPrinterSettings reads
      // them back in that order.
      string[] xml = new string[] { x.PrinterName, x.Copies.ToString() };
      XmlSerializer serializer = new XmlSerializer(typeof(string[]));
      StringWriter stream = new StringWriter();
      serializer.Serialize(stream, xml);
      return stream.ToString();
    }

    public static PrinterSettings ToPrinterSettings(this string x)
    {
      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(string[]));
        StringReader stream = new StringReader(x);
        string[] xml = (string[])serializer.Deserialize(stream);
        PrinterSettings ret = new PrinterSettings
        {
          PrinterName = xml[0],
        };
        if (ret != null)
          ret.Copies = Convert.ToInt16(xml[1]);
        return ret;
      }
      catch
      {
        // Malformed XML, a short array or a non-numeric copy count yields null instead of
        // throwing.
        return null;
      }
    }
  }
}
