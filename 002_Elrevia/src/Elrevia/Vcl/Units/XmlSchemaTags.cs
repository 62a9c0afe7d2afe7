using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Windows.Forms;
namespace Elrevia.Vcl.Units
{
  /// <summary>
  /// Names of XML Schema simple types
  /// </summary>
  public sealed class XmlSchemaTags
  {      
    /// <summary>
    /// Table of XML Schema built-in type names, so the order is important.
    /// </summary>
    public static readonly string[] BuiltInTypeNames;
    /// <summary>
    /// Table of legacy type names similar to XML Schema built-in types but with differencies.
    /// </summary>
    public static readonly string[] LegacyTypeNames;

    static XmlSchemaTags()
    {
      // Each position matches the schema type enumeration named in the inline comments; inserting
      // or reordering a name shifts every later lookup. For example, index 0 is "string" and index
      // 31 is "integer".
      BuiltInTypeNames = new string[]{ /* stString */ "string", /* stBoolean */ "boolean", /* stDecimal */ "decimal", /* stFloat */ "float", /* stDouble */ "double", /* stDuration */ "duration", /* stDateTime */ "dateTime", /* stTime */ "time", /* stDate */ "date", /* stgYearMonth */ "gYearMonth", /* stgYear */ "gYear", /* stgMonthDay */ "gMonthDay", /* stgDay */ "gDay", /* stgMonth */ "gMonth", /* stHexBinary */ "hexBinary", /* stBase64Binary */ "base64Binary", /* stAnyURI */ "anyURI", /* stQName */ "QName", /* stNOTATION */ "NOTATION", /* stNormalizedString */ "normalizedString", /* stToken */ "token", /* stLanguage */ "language", /* stIDREFS */ "IDREFS", /* stENTITIES */ "ENTITIES", /* stNMTOKEN */ "NMTOKEN", 
                                                     /* stNMTOKENS */ "NMTOKENS", /* stName */ "Name", /* stNCName */ "NCName", /* stID */ "ID", /* stIDREF */ "IDREF", /* stENTITY */ "ENTITY", /* stInteger */ "integer", /* stNonPositiveInteger */ "nonPositiveInteger", /* stNegativeInteger */ "negativeInteger", /* stLong */ "long", /* stInt */ "int", /* stShort */ "short", /* stByte */ "byte", /* stNonNegativeInteger */ "nonNegativeInteger", /* stUnsignedLong */ "unsignedLong", /* stUnsignedInt */ "unsignedInt", /* stUnsignedShort */ "unsignedShort", /* stUnsignedByte */ "unsignedByte", /* stPositiveInteger */ "positiveInteger", 
                                                     /* stAnySimpleType */ "anySimpleType", /* stAnyType */ "anyType"};
      // Positions follow the legacy enumeration in the same way, so this list is indexed
      // separately from BuiltInTypeNames.
      LegacyTypeNames = new string[]{ /* sltTimeDuration */ "timeDuration", /* sltBinary */ "binary", /* sltURIReference */ "uriReference", /* sltTimeInstant */ "timeInstant", /* sltRecurringDate */ "recurringDate", /* sltRecurringDay */ "recurringDay", /* sltMonth */ "month", /* sltYear */ "year", /* sltTimePeriod */ "timePeriod", /* sltRecurringDuration */ "recurringDuration", /* sltCentury */ "century"};
      da();
    }
    public static void da()
    {
    }
  }
}
