/*
 * Declares a sealed class whose only member is a static initialization method with no statements,
 * so calling it creates, reads and changes no state.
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
namespace CheckListAnswer_InfoSystDan2Unit
{
	namespace Units
	{
		/// <summary>
		/// No constructor is declared, so C# supplies a public parameterless one, and instances
		/// carry no data.
		/// </summary>
		public sealed class CheckListAnswer_InfoSystDan2Unit
		{
			public static void InitializeCheckListAnswerInfoSysDan2Unit()
			{
			}
		}
	}
}
