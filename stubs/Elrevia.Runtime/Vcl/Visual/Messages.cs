// Replacement of the VCL unit Messages: TMessage and the message numbers the parts name.
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	[StructLayout(LayoutKind.Sequential)]
	public partial struct TMessage
	{
		public int Msg;
		public IntPtr WParam;
		public IntPtr LParam;
		public IntPtr Result;
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Messages
	{
		public const int WM_USER = 0x0400;
	}
}
