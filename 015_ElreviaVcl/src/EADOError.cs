/*
 * Defines EADOError as an EDatabaseError whose three constructors forward their arguments to the
 * base, after first forcing the ADODB type initializer to run.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.CustomMarshalers;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.ADODB")]
	public class EADOError : EDatabaseError
	{
		static EADOError()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ADODB).TypeHandle);
		}
		
		public EADOError() : base()
		{
		}
		
		public EADOError(string message) : base(message)
		{
		}
		
		public EADOError(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
