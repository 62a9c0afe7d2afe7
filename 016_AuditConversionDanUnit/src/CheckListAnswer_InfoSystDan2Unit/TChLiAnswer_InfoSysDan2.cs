/*
 * Class-reference object for TChLiAnswer_InfoSysDan2, chained to the base answer factory as its
 * parent. The static constructor keeps one instance in a static field and then initialises
 * TChLiAnswer_InfoSysDan2, and Create returns a fresh object of that type.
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
using CheckListAnswer_InfoSystBaseUnit;
using CheckListUnit;
using MvNavigationTreeUnit;
using System;
using Elrevia.Vcl.Buttons.Win32;
using DelphiHelper;
namespace CheckListAnswer_InfoSystDan2Unit
{
	public partial class TChLiAnswer_InfoSysDan2 : TChLiAnswer_InfoSysBase
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class ChLiAnswerInfoSysDan2Factory : ChLiAnswerInfoSysBaseFactory
		{
			public ChLiAnswerInfoSysDan2Factory()
			{
				// The implicit base constructor call has already set the handle to
				// TChLiAnswer_InfoSysBase; this line replaces it.
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysDan2).TypeHandle;
				FClassParent = ChLiAnswerInfoSysBaseFactory.ChLiAnswerInfoSysBaseFactoryInstance;
			}
		    static ChLiAnswerInfoSysDan2Factory()
			{
				// Assigned before the class constructor below runs, so the field is already set
				// during that initialisation.
				ChLiAnswerInfoSysDan2FactoryInstance = new ChLiAnswerInfoSysDan2Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysDan2).TypeHandle);
			}
			/// <summary>
			/// Overrides the base Create; a call through a base-typed reference returns a
			/// TChLiAnswer_InfoSysDan2.
			/// </summary>
			public override System.Object Create()
			{
				return new TChLiAnswer_InfoSysDan2();
			}
		}
	}
}
