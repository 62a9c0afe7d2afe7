/*
 * Class-reference object for TChLiAnswer_InfoSysNor, one of the answer factories chained under the
 * base answer factory's shared instance. The static constructor keeps an instance and then
 * triggers TChLiAnswer_InfoSysNor's static initialisation.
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
namespace CheckListAnswer_InfoSystNorUnit
{
	public partial class TChLiAnswer_InfoSysNor : TChLiAnswer_InfoSysBase
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class ChLiAnswerInfoSysNorFactory : ChLiAnswerInfoSysBaseFactory
		{
			public ChLiAnswerInfoSysNorFactory()
			{
				// Overwrites the handle the base constructor set to TChLiAnswer_InfoSysBase, so
				// this reference reports the Nor type.
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysNor).TypeHandle;
				FClassParent = ChLiAnswerInfoSysBaseFactory.ChLiAnswerInfoSysBaseFactoryInstance;
			}
		    static ChLiAnswerInfoSysNorFactory()
			{
				// Assigned first, so the instance already exists when the class constructor on the
				// next line runs.
				ChLiAnswerInfoSysNorFactoryInstance = new ChLiAnswerInfoSysNorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysNor).TypeHandle);
			}
			/// <summary>
			/// Overrides the base Create; a call through a base-typed reference also builds a
			/// TChLiAnswer_InfoSysNor.
			/// </summary>
			public override System.Object Create()
			{
				return new TChLiAnswer_InfoSysNor();
			}
		}
	}
}
