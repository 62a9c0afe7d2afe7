/*
 * Class-reference object for TChLiAnswer_InfoSysSve, parented on the base answer factory's shared
 * instance. The static constructor stores one instance and then runs TChLiAnswer_InfoSysSve's
 * class constructor, and Create builds a new TChLiAnswer_InfoSysSve on each call.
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
namespace CheckListAnswer_InfoSystSveUnit
{
	public partial class TChLiAnswer_InfoSysSve : TChLiAnswer_InfoSysBase
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class ChLiAnswerInfoSysSveFactory : ChLiAnswerInfoSysBaseFactory
		{
			public ChLiAnswerInfoSysSveFactory()
			{
				// The base constructor sets its own handle first, and this line then replaces it
				// with the Sve type.
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
				FClassParent = ChLiAnswerInfoSysBaseFactory.ChLiAnswerInfoSysBaseFactoryInstance;
			}
		    static ChLiAnswerInfoSysSveFactory()
			{
				// Ordered before RunClassConstructor, so the field is set during that type's
				// initialisation.
				ChLiAnswerInfoSysSveFactoryInstance = new ChLiAnswerInfoSysSveFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
			}
			/// <summary>
			/// The derived factory overrides Create, so a call through a base-typed reference
			/// also reaches this version.
			/// </summary>
			public override System.Object Create()
			{
				return new TChLiAnswer_InfoSysSve();
			}
		}
	}
}
