// AuditWpRoutinesUnit.TWpRoutines.FindWpWithTitle (not in the tree): the report name dialog's check whether a document of
// that title already exists (TReportNameForm.FormCloseQuery).
using BaseAppStorageUnit;
using AuditWpAttributeUnit;
using WordProcessorModelManagerUnit;
using WordProcessorModelUnit;

namespace AuditWpRoutinesUnit
{
	public partial class TWpRoutines
	{
		/// <summary>The first document of the audit file with this title (case ignored) and the same year dependency (a
		/// year dependent one also of that financial year index), or null.</summary>
		public static TWordProcessorModel FindWpWithTitle(TBaseAppStorageUnit AppStorageUnit, string Title, bool YearDep, int FinancialYearIndex)
		{
			TWordProcessorModelManager Manager = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).WpModelManager;
			for (int I = 0; I < Manager.ModelsCount; I++)
			{
				TWordProcessorModel WpModel = Manager.get_Models(I);
				if (!Elrevia.Vcl.Units.SysUtils.AnsiSameText(WpModel.Title, Title))
					continue;
				WordProcessorAttributes.IWordProcessorAttribute Attribute = WpModel.GetAttribute(TAuditWpAttribute.cId);
				TAuditWpAttribute WpAttribute = Attribute == null ? null : (TAuditWpAttribute)Attribute.GetInstance();
				bool WpYearDep = WpAttribute != null && WpAttribute.IsConnectedToFinancialYear;
				if (WpYearDep == YearDep && (!YearDep || WpAttribute.FinancialYearIndex == FinancialYearIndex))
					return WpModel;
			}
			return null;
		}
	}
}
