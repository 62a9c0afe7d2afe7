/*
 * Static lookup tables: a two-space default indent, an attribute-change to node-change mapping,
 * and encoding name lists for single-byte and UTF-16 encodings. The static constructor fills them,
 * then calls the empty de.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Windows.Forms;
namespace Elrevia.Vcl.Units
{
  public sealed class XmlDoc
  {
    
    internal static readonly string DefaultNodeIndent;
    internal static readonly TNodeChange[] AttrChangeTypeMap;
    
    #region encoding
    internal static readonly string[] SingleByteEncodingNames;
    internal static readonly string[] Utf16EncodingNames;
    #endregion

    public static void de()
    {
    }

    private static class UsedTypes
    {
      static Elrevia.Vcl.TNodeChange TNodeChange;
    }

    static XmlDoc()
    {
      DefaultNodeIndent = "  ";
      // Index 0 yields ncAddAttribute and index 1 ncRemoveAttribute.
      AttrChangeTypeMap = new TNodeChange[]{TNodeChange.ncAddAttribute, TNodeChange.ncRemoveAttribute};
      SingleByteEncodingNames = new string[]{ /* xeLatin1 */ "ISO-8859-1", /* xeASCII */ "US-ASCII"};
      Utf16EncodingNames = new string[]{"UTF-16", "UCS-2", "UNICODE"};
      de();
    }
  }
}
