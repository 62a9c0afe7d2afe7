// AuditFormMdUnit.TAuditFormMd, its report members: the report generator's data of the page, the page in an own
// report and its orientation, and the print node of the form for the print tree.
using System;
using Elrevia.Delphi;
using MvNavigationTreeUnit;

namespace AuditFormMdUnit
{
	public partial class TAuditFormMd
	{
		public partial class AuditFormMdFactory
		{
			/// <summary>The print tree's node of the form of ItemMd.</summary>
			public PrintTreeUnit.TPrintNode ReturnPrintNode([System.Runtime.InteropServices.In] string Caption, TMvFormItemMd ItemMd)
			{
				return new RePrintTreeClassUnit.TAuditFormPrintNode(Caption, false, MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd);
			}
		}

		/// <summary>The page's data for the report generator (a form without a report gives none).</summary>
		public virtual AuditReportGeneratorUnit.TReportGeneratorData GenerateReport(AuditReportGeneratorUnit.TReportGeneratorSettings Settings)
		{
			return null;
		}

		/// <summary>Adds the page's data to an own report (a form that offers none adds nothing).</summary>
		public virtual void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, ReTypes.TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage) { }

		/// <summary>The page's orientation in an own report.</summary>
		public virtual AuditPrint.TPageLayout OwnReportDirection() { return AuditPrint.TPageLayout.plPortrait; }
	}
}
