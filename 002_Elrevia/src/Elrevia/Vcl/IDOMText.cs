/*
 * Declares the DOM text node interface, adding splitText, which takes a character offset and
 * returns an IDOMText.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[Guid("2BF4C0E7-096E-11D4-83DA-00C04F60B2DD")]
	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMText : IDOMCharacterData, IDOMNode
	{
		IDOMText splitText(int offset);
	}
}
