// RiskFrameUnit.IFormRiskList (not in the tree): the risks of the forms grouped per form, as TRisk_Frame.GetRisksByRiskTypeStrList
// returns them (TFormRiskList), with the members its callers use; and TFormRiskList's class reference FormRiskListRef.
using System;
using System.Runtime.InteropServices;

namespace RiskFrameUnit
{
	public partial interface IFormRiskList
	{
		int FormRiskCount { get; }
		TFormRisks this[int I] { get; }
		void FillControl(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TMemo Memo, bool Clear = true);
		void FillControl(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TRichEdit RichEdit, int FontSize, bool WriteSpecialRisk, bool WritePostConnections, bool Clear, bool OnlyCaptionAndText, bool WriteAccountClaim);
		void FillControl(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TStringList StringList, bool WriteSpecialRisk, bool WritePostConnections, bool Clear, bool OnlyCaptionAndText, bool WriteAccountClaim);
	}

	public partial class TFormRiskList
	{
		int IFormRiskList.FormRiskCount { get { return get_FormRiskCount(); } }
		TFormRisks IFormRiskList.this[int I] { get { return get_FormRisks(I); } }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class FormRiskListRef : Elrevia.Delphi.ObjectClassRef
		{
			public static FormRiskListRef Instance = new FormRiskListRef();
			public FormRiskListRef() { FInstanceTypeHandle = typeof(TFormRiskList).TypeHandle; }
		}
	}
}
