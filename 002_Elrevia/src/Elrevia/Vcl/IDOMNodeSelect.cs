/*
 * Declares path-based lookup: selectNode returns one IDOMNode for a path string, and selectNodes
 * returns an IDOMNodeList.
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
	[Guid("2A3602E0-2B39-11D4-83DA-00C04F60B2DD")]
	public interface IDOMNodeSelect
	{
		IDOMNode selectNode([In] string nodePath);
		IDOMNodeList selectNodes([In] string nodePath);
	}
}
