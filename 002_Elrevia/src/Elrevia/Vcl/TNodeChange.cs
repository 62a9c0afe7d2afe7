/*
 * Byte enum naming the kinds of node change: value update, child insert or remove, and attribute
 * add or remove.
 */
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.XmlDoc")]
	public enum TNodeChange : byte
	{
		ncUpdateValue = 0x0,
		ncInsertChild = 0x1,
		ncRemoveChild = 0x2,
		ncAddAttribute = 0x3,
		ncRemoveAttribute = 0x4
	}
}
