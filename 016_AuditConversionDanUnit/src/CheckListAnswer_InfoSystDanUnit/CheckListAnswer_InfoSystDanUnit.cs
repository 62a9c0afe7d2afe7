/*
 * Declares a sealed class with one member, a static initialization method that runs no statements,
 * so calling it changes nothing and cannot fail.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using StdCtrls;
using MvConst;
using MvControlsUtilFun;
using AptaCompareControlsUnit;
using CyveviaActiveQueryManager;
using CyveviaActiveQueryMacros;
using Elrevia.Vcl.Forms;
using AppApplicationConnectionUtil;
using CyveviaConstants;
using CyveviaSvensk;
using Variants;
using CYVEVIAReplaceUnit;
using BaseAppStorageUnit.Units;
using Elrevia.Vcl.ExtCtrls;
using AuditBasicUnit.Units;
using CheckListAnswer_InfoSystBaseUnit.Units;
using MvModelUnit.Units;
using MvUtilsUnit.Units;
using CheckListFrameUnit.Units;
using CompDataUnit.Units;
using MvCompanyDescriptionUnit.Units;
namespace CheckListAnswer_InfoSystDanUnit
{
	namespace Units
	{
		/// <summary>
		/// Because no constructor is declared, C# gives the class a public parameterless one, and
		/// its instances hold no fields.
		/// </summary>
		public sealed class CheckListAnswer_InfoSystDanUnit
		{
			public static void InitializeCheckListAnswerInfoSysDanUnit()
			{
			}
		}
	}
}
