/*
 * Class-reference object for TCtrlUtils. The static constructor puts an instance in Endless2
 * before running TCtrlUtils's class constructor, and Create builds a new TCtrlUtils with no
 * arguments.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples.Spin;//implicit uses
using AuditConsts;
using GeneralDBUnit;
using GeneralLoggerUnit;
using RContainer;
using RFactory;
using SoftwareVersionsUnit;
using System;
using DelphiHelper;
namespace ControlUtilsUnit
{
	public partial class TCtrlUtils
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CtrlUtilsFactory : ObjectClassRef
		{
			public CtrlUtilsFactory()
			{
				// Only the produced type is recorded; this constructor sets no parent link.
				FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle;
			}
		    static CtrlUtilsFactory()
			{
				Endless2 = new CtrlUtilsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle);
			}
			public virtual System.Object Create()
			{
				return new TCtrlUtils();
			}
		}
	}
}
