/*
 * Display names for DOM node types, starting at index 1 after an empty entry, so index 8 is
 * "Comment"; filled by the static constructor.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl.Units
{
  /// <summary>
  /// Names of DOM node types
  /// </summary>
  public sealed class XmlIntf
  {
    public static readonly string[] NodeTypeNames;

    static XmlIntf()
    {
      NodeTypeNames = new string[]{"", "Element", "Attribute", "Text", "CDATASection", "EntityRef", "Entity", "ProcessingInstr", "Comment", "Document", "DocumentType", "DocumentFragment", "Notation"};
      cz();
    }
    public static void cz()
    {
    }
  }
}
