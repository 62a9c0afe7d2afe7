/*
 * Declares a word-processor dialog contract that either shows a model for a storage unit or
 * returns that model's pages as a list of strings. It also declares a struct that pairs a
 * word-processor attribute with a year and a YearDep flag.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using BaseAppStorageUnit;
using AuditWpAttributeUnit;
using MvNavigationTreeUnit;
using WordProcessorModelUnit;

namespace AuditWpRoutinesUnit
{
	#region AuditWpRoutinesUnit.IWpDlg
	[Elrevia.Delphi.TUnitName("AuditWpRoutinesUnit")]
	public interface IWpDlg
	{
		void ShowDlg(TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel);
		System.Collections.Generic.List<string> GetWpPagesAsEmf(TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel);
	}
	
	#endregion
	[StructLayout(LayoutKind.Auto)]
	internal struct WpRoutineYear
	{
		public bool YearDep;
		public TAuditWpAttribute WpAttr;
		public int Year;
	}
	
	
} /* namespace AuditWpRoutinesUnit */
