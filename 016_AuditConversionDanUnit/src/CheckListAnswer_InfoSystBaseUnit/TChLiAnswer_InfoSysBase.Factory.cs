/*
 * Class-reference object for the abstract answer type TChLiAnswer_InfoSysBase. Its static
 * constructor stores the shared instance and then forces that type's class constructor to run.
 * Create yields null here, and each derived answer factory overrides it to build its own type.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Data;
using Elrevia.Delphi.Graphics;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples.Spin;//implicit uses
using AmTypesUnit;
using AuditMvViewUnit;
using CheckListUnit;
using MvNavigationTreeUnit;
using System;
using Elrevia.Vcl.Buttons.Win32;
using DelphiHelper;
namespace CheckListAnswer_InfoSystBaseUnit
{
	public abstract partial class TChLiAnswer_InfoSysBase
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ChLiAnswerInfoSysBaseFactory : ObjectClassRef
		{
			public ChLiAnswerInfoSysBaseFactory()
			{
				// Derived factory constructors run this first and then overwrite the handle with
				// their own type.
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysBase).TypeHandle;
			}
		    static ChLiAnswerInfoSysBaseFactory()
			{
				ChLiAnswerInfoSysBaseFactoryInstance = new ChLiAnswerInfoSysBaseFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysBase).TypeHandle);
			}
			public virtual System.Object Create()
			{
				return null;
			}
		}
	}
}
