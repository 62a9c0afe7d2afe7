using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;

namespace ControlWrapperAppVCL
{
	/// <summary>
	/// The program ControlWrapperAppVCL: runs the units' initialization, creates the main form
	/// Form1 and runs the application until the form closes, then the units' finalization.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::ControlWrapperAppVCL.Units.ControlWrapperAppVCL).TypeHandle);
			Forms.Application.Initialize();
			global::ControlWrapperForm.Units.ControlWrapperForm.Form1 = new global::ControlWrapperForm.TForm1(Forms.Application);
			Forms.Application.Run();
			Elrevia.Delphi.Units.System.RunFinalizers();
		}
	}
}
