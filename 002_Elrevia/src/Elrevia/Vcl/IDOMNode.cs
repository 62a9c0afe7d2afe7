/*
 * Declares the base node interface that the other DOM interfaces here extend. It covers child
 * insertion, replacement, removal and appending, each returning a node, plus a child test, cloning
 * with a deep flag, normalization and feature checks.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	[Guid("2BF4C0E1-096E-11D4-83DA-00C04F60B2DD")]
	public interface IDOMNode
	{
		IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild);
		IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild);
		IDOMNode removeChild([In] IDOMNode childNode);
		IDOMNode appendChild([In] IDOMNode newChild);
		WordBool hasChildNodes();
		IDOMNode cloneNode(WordBool deep);
		void normalize();
		WordBool supports([In] string feature, [In] string version);
	}
}
