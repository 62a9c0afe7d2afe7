/*
 * Gives TIdOTPCalculator a class reference built directly on ObjectClassRef. It sets no
 * FClassParent and offers only a parameterless Create. The static constructor creates the Instance
 * and then runs the calculator type's static constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace IdOTPCalculator {
	[Elrevia.Delphi.TUnitNameAttribute("IdOTPCalculator")]
	public partial class TIdOTPCalculator {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaTIdOTPCalculator : Elrevia.Delphi.ObjectClassRef {
			public MetaTIdOTPCalculator() { FInstanceTypeHandle = typeof(TIdOTPCalculator).TypeHandle; }
			/// <summary>
			/// Stores the Instance first, then forces the calculator's static constructor.
			/// </summary>
			static MetaTIdOTPCalculator() { Instance = new TIdOTPCalculator.MetaTIdOTPCalculator(); RuntimeHelpers.RunClassConstructor(typeof(TIdOTPCalculator).TypeHandle); }
			public virtual object Create() {
				object result = new TIdOTPCalculator();
				return result;
			}
		}
	}
}
