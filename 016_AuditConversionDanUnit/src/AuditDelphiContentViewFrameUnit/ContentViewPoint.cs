/*
 * Wraps one TPoint, so a point can travel as a named value.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace AuditDelphiContentViewFrameUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct ContentViewPoint
	{
		public TPoint Pt;
	}
	
} /* namespace AuditDelphiContentViewFrameUnit */
