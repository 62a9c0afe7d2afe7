// XmlHelper (not in the tree): the child elements the import control's records are written to and read from (an error,
// a journal's import info): text, or a decimal in invariant form; a missing element reads as empty or 0.
using System.Globalization;
using System.Xml;

namespace WeltaTix.Modules.Imports.Sie
{
   public static class XmlHelper
   {
      public static void AddTextElement(XmlNode element, string name, string value)
      {
         XmlNode child = element.AppendChild((element.OwnerDocument ?? (XmlDocument)element).CreateElement(name));
         child.InnerText = value ?? "";
      }

      public static void AddDecimalElement(XmlNode element, string name, decimal value)
      {
         AddTextElement(element, name, value.ToString(CultureInfo.InvariantCulture));
      }

      public static string GetTextElement(XmlNode element, string name)
      {
         XmlNode child = element.SelectSingleNode(name);
         return child == null ? "" : child.InnerText;
      }

      public static decimal GetDecimalElement(XmlNode element, string name)
      {
         decimal value;
         return decimal.TryParse(GetTextElement(element, name), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
      }
   }
}
