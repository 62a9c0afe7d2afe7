// RePrintTreeClassUnit (not in the tree): the audit application's print tree nodes. TRePrintNode is a node of the
// print tree (PrintTreeUnit.TPrintNode); TAuditFormPrintNode is the page of a form (TMvFormItemMd) of an audit file,
// printed through the application's reports (AuditApp.Reports), over the print nodes of the pages under it. Their class references are in
// MvAuditStepModelsUnit/MvAuditStepModelsUnit.ClassRefs.cs.
using System.Runtime.InteropServices;
using BaseAppStorageUnit;
using CyveviaSystemTypes;
using MvNavigationTreeUnit;

namespace RePrintTreeClassUnit
{
	public partial class TRePrintNode : PrintTreeUnit.TPrintNode
	{
		public TRePrintNode() { }
		public TRePrintNode(bool AOwnsObjects) : base(AOwnsObjects) { }
		public TRePrintNode([In] string aCaption) : base(aCaption) { }
		public TRePrintNode([In] string aCaption, bool aIsHeadline) : base(aCaption, aIsHeadline) { }
		public TRePrintNode([In] string aCaption, bool aIsHeadline, int aNumberOfPrintOuts) : base(aCaption, aIsHeadline, aNumberOfPrintOuts) { }
		public TRePrintNode([In] string aCaption, bool aIsHeadline, int aNumberOfPrintOuts, [In] string aGroupId) : base(aCaption, aIsHeadline, aNumberOfPrintOuts, aGroupId) { }

		static TRePrintNode()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.RePrintTreeClassUnit).TypeHandle);
		}
	}

	public partial class TAuditFormPrintNode : TRePrintNode
	{
		internal TBaseAppStorageUnit FAppStorageUnit;
		internal TMvFormItemMd FMvFormItemMd;

		public TAuditFormPrintNode([In] string aCaption, bool aIsHeadline, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd aMvFormItemMd)
			: base(aCaption, aIsHeadline)
		{
			FAppStorageUnit = AppStorageUnit;
			FMvFormItemMd = aMvFormItemMd;
			for (int I = 0; I < aMvFormItemMd.ModelCount(); I++)
			{
				TItemMd Child = aMvFormItemMd.GetModel(I) as TItemMd;
				PrintTreeUnit.TPrintNode Node = Child == null ? null : Child.FactoryPrintNode();
				if (Node != null) Add(Node);
			}
		}

		public TMvFormItemMd MvFormItemMd { get { return FMvFormItemMd; } }

		/// <summary>
		/// One printout (or preview) of the form. In the pass without page breaks the form is added to the print
		/// dialog's combined report; the pass of the reports that must stay separate has no form pages.
		/// </summary>
		public override void PrintNode(bool Preview)
		{
			AuditPrint_FormToReport.IReports Reports = AuditAppUnit.Units.AuditAppUnit.AuditApp.Reports;
			switch (Units.RePrintTreeClassUnit.PrintTreeStatus)
			{
				case TPrintTreePrintingStatus.ptsNormal:
					Reports.Print(FMvFormItemMd, Preview ? TReportBehaviour.rbPreview : TReportBehaviour.rbPrint, 1);
					break;
				case TPrintTreePrintingStatus.ptsNoPagebreak:
					Reports.PrintNoPageBreakReportPart(FMvFormItemMd, PrintDlgUnit.Units.PrintDlgUnit.NoPageBreakReport);
					break;
			}
		}
	}
}
