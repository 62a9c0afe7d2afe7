/*
 * Class-reference object for TChLiAnswer_InfoSysDan3, with its parent link pointing at the shared
 * base answer factory. Its static constructor first saves an instance and then triggers
 * TChLiAnswer_InfoSysDan3's static initialisation, and Create produces new instances.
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
namespace CheckListAnswer_InfoSystDan3Unit
{
	public partial class TChLiAnswer_InfoSysDan3 : TChLiAnswer_InfoSysBase
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class ChLiAnswerInfoSysDan3Factory : ChLiAnswerInfoSysBaseFactory
		{
			public ChLiAnswerInfoSysDan3Factory()
			{
				// Runs after the base factory constructor, which set the handle to the abstract
				// base type; this line points it at Dan3 instead.
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysDan3).TypeHandle;
				FClassParent = ChLiAnswerInfoSysBaseFactory.ChLiAnswerInfoSysBaseFactoryInstance;
			}
		    static ChLiAnswerInfoSysDan3Factory()
			{
				// Stored before RunClassConstructor, so the instance exists while
				// TChLiAnswer_InfoSysDan3 initialises.
				ChLiAnswerInfoSysDan3FactoryInstance = new ChLiAnswerInfoSysDan3Factory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysDan3).TypeHandle);
			}
			/// <summary>
			/// Overrides the base Create; a call through a base-typed reference returns a
			/// TChLiAnswer_InfoSysDan3.
			/// </summary>
			public override System.Object Create()
			{
				return new TChLiAnswer_InfoSysDan3();
			}
		}
	}
}
