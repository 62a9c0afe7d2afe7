/*
 * Declares a plain record of two path strings and one 16-bit word, with no behavior of its own.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

namespace AuditBasicUnit
{
	[StructLayout(LayoutKind.Auto)]
	[TUnitName("AuditBasicUnit")]
	public struct TmUBuffer
	{
		public string PathFrom; // String;
		public string PathTo; // String;
		public ushort SIESetZero; // word;
	}
}
