/*
 * Class-reference object for TChLiAnswer_InfoSysDan, derived from the base answer factory and
 * linked to its shared instance as parent. Its static constructor saves an instance and then
 * initialises TChLiAnswer_InfoSysDan, and its Create override is what a base-typed call reaches.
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
namespace CheckListAnswer_InfoSystDanUnit
{
	public partial class TChLiAnswer_InfoSysDan : TChLiAnswer_InfoSysBase
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ChLiAnswerInfoSysDanFactory : ChLiAnswerInfoSysBaseFactory
		{
			public ChLiAnswerInfoSysDanFactory()
			{
				// The base constructor has already run and set the abstract base type here; this
				// line replaces it.
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysDan).TypeHandle;
				FClassParent = ChLiAnswerInfoSysBaseFactory.ChLiAnswerInfoSysBaseFactoryInstance;
			}
		    static ChLiAnswerInfoSysDanFactory()
			{
				// Saved before the class constructor runs, so it is set while that initialisation
				// happens.
				ChLiAnswerInfoSysDanFactoryInstance = new ChLiAnswerInfoSysDanFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysDan).TypeHandle);
			}
			/// <summary>
			/// Overrides the base Create; a call through a base-typed reference returns a
			/// TChLiAnswer_InfoSysDan.
			/// </summary>
			public override System.Object Create()
			{
				return new TChLiAnswer_InfoSysDan();
			}
		}
	}
}
