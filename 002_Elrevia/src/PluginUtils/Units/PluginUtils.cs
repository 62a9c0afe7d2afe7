/*
 * Turns a string into HTML text one character at a time, appending each piece to the result.
 * Markup characters become named entities, and backslash and characters 160 to 255 become numeric
 * references. Control characters are either shown through ControlCharHtml, which looks up a name
 * in DecodeResultTypes.ControlCharNames at the character's code and wraps it in guillemets, or
 * handled as the cases below describe when ShowControlChars is false.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using System;
using Elrevia.Vcl;
using DecodeResultTypes.Units;
using Elrevia.Vcl.Units;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace PluginUtils.Units
{
  public sealed class PluginUtils
  {

    /// <summary>
    /// Convert string into format suitable for inclusion into HTML pages contents.
    /// </summary>
    public static string HTMLEscape([In] string Str, bool ShowControlChars)
    {
      string result = "";
      // A null string is treated as empty, giving an empty result.
      int length = (Str==null)?0:Str.Length;
      for (int i = 1; i <= length; i++)
      {
        char c = Str[i-1];
        switch (c) {
          case '<':
            result = result+"&lt;";
            break;
          case '>':
            result = result+"&gt;";
            break;
          case '&':
            result = result+"&amp;";
            break;
          case '"':
            result = result+"&quot;";
            break;
          // A newline becomes "<br>" unless control characters are to be shown, in which case it
          // is named like the other control characters.
          case '\n':
            if (ShowControlChars)
            {
              result = result+ControlCharHtml(c);
            }
            else
            {
              result = result+"<br>";
            }
            break;
          // A backslash is written as a numeric reference, so "\\" becomes "&#92;".
          case '\\':
            result = result+"&#"+Elrevia.Vcl.Units.SysUtils.IntToStr(c)+";";
            break;
          case (char)(128):
            result = result+"<sup><small>1</small></sup>";
            break;
          default:
            // Characters 0 to 31 other than the newline are dropped entirely when ShowControlChars
            // is false.
            if (c <= 31)
            {
              if (ShowControlChars)
              {
                result = result+ControlCharHtml(c);
              }
            }
            else if (c >= 160 && c <= 255)
            {
              // For example 'é' (code 233) becomes "&#233;".
              result = result+"&#"+Elrevia.Vcl.Units.SysUtils.IntToStr(c)+";";
            }
            else
            {
              result = result+Elrevia.Delphi.Units.System.WStrFromWChar(c);
            }
            break;
        }
      }
      return result;
    }

    static PluginUtils()
    {
      dg();
    }
    internal static string ControlCharHtml([In] char C)
    {
      string result = "<small>&laquo;"+DecodeResultTypes.Units.DecodeResultTypes.ControlCharNames[C]+"&raquo;</small>";
      return result;
    }

    public static void dg()
    {
    }
  }
}
