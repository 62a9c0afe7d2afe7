// The class TBasicFunction of unit BasicFunctionsUnit (not in the tree), the member the logs call: BoolToStr.
// BoolTextFormat.Default/TrueFalse/Instance are its class reference under the names the callers use.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace BasicFunctionsUnit
{
	[TUnitName("BasicFunctionsUnit")]
	public partial class TBasicFunction
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class BasicFunctionClass : ClassReference
		{
			public static readonly BasicFunctionClass Instance = new BasicFunctionClass();
			public BasicFunctionClass() { FInstanceTypeHandle = typeof(TBasicFunction).TypeHandle; }
		}
		public sealed partial class BoolTextFormat : BasicFunctionClass
		{
			public static BasicFunctionClass Default { get { return Instance; } }
			public static BasicFunctionClass TrueFalse { get { return Instance; } }
		}

		/// <summary>"True" or "False" (Delphi's BoolToStr with the bool strings).</summary>
		public static string BoolToStr(BasicFunctionClass Self, bool Value)
		{
			return Value ? "True" : "False";
		}
	}
}
