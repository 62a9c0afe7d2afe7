/*
 * Declares a contract that returns a string by position through get_Memos and writes its strings
 * into one of three targets: a memo control, a rich edit at a given font size, or a string list.
 * Each target can first be cleared, and Clear carries a recorded default of true.
 */
using System;
using BaseAppStorageUnit;
using AccountUnit;

namespace AccountClaimConnectionUnit
{
	[Elrevia.Delphi.TUnitName("AccountClaimConnectionUnit")]
	[System.Runtime.InteropServices.Guid("7A0F8194-6081-4B11-817D-42F8F67A0462")]
	public interface IFormMemoList
	{
		[System.Runtime.CompilerServices.SpecialName]
		String get_Memos(int I);
		void FillControl(Elrevia.Vcl.TMemo Memo, [System.Runtime.InteropServices.DefaultParameterValue(true)]bool Clear);
		void FillControl(Elrevia.Vcl.TRichEdit RichEdit, int FontSize, [System.Runtime.InteropServices.DefaultParameterValue(true)]bool Clear);
		void FillControl(Elrevia.Vcl.TStringList StringList, [System.Runtime.InteropServices.DefaultParameterValue(true)]bool Clear);
	}
	
} /* namespace AccountClaimConnectionUnit */
