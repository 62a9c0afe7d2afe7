/*
 * Declares an internal marker type whose TSetElementType attribute ties it to AnsiChar as its set
 * element type.
 */
using DecodeResultTypes.Units;
using Elrevia.Vcl.Units;
using ParseDecodeResults.Units;
using Elrevia.Delphi.Units;
using TruCheckUtils.Units;
using Elrevia.Delphi;

namespace PersistDecodeResults
{
	[TSetElementType(typeof(Elrevia.Delphi.AnsiChar))]
	internal class TAnsiCharSet : TUniqueTypeModifier { }
}
