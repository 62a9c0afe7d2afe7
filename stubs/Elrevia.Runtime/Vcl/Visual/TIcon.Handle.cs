// Replacement of the VCL Graphics TIcon.Handle (HICON) for 016's attached files (icons of file types from the shell).
using System;
using System.Drawing;

namespace Elrevia.Vcl
{
	public partial class TIcon
	{
		/// <summary>The icon's HICON; setting it takes that icon (zero: no icon).</summary>
		public IntPtr Handle
		{
			get { return Icon == null ? IntPtr.Zero : Icon.Handle; }
			set { Icon = value == IntPtr.Zero ? null : Icon.FromHandle(value); }
		}
	}
}
