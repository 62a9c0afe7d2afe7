/*
 * Extends IDOMNode with transformNode, which takes a stylesheet node and an output IDOMDocument.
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
	[Guid("B06BFFDD-337B-48DA-980B-6F7AA8ADE85C")]
	public interface IDOMNodeEx : IDOMNode
	{
		void transformNode([In] IDOMNode stylesheet, [In] IDOMDocument output);
	}
}
