/*
 * Declares the parse-error interface, which exposes line and file positions as read-only integers
 * hidden from property browsers by Browsable(false).
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[Guid("2BF4C0F2-096E-11D4-83DA-00C04F60B2DD")]
	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMParseError
	{
		[Browsable(false)]
		int linePos { get; }

		[Browsable(false)]
		int filePos { get; }
	}
}
