using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Windows.Forms;
namespace Elrevia.Vcl.Units
{
  /// <summary>
  /// XML Schema Implementation
  /// </summary>
  public sealed class XmlSchema
  {
              
    /// <summary>
    /// URI of XML Schema
    /// </summary>
    public static string XMLSchemaURI;

    static XmlSchema()
    {
      // Standard namespace of the 2001 XML Schema recommendation; schema elements are matched
      // against it.
      XMLSchemaURI = "http://www.w3.org/2001/XMLSchema";
      db();
    }
    public static void db()
    {
    }
  }
}
