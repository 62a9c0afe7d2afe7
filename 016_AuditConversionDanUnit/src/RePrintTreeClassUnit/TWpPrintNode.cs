// RePrintTreeClassUnit.TWpPrintNode (not in the tree): the print tree node of a word-processor document of the
// navigation tree (TWpItemMd.FactoryPrintNode): the document (its Identifier: of the document, or of its template while
// no document is made from it), printed through the application's reports (AuditApp.Reports); a template without a
// document prints nothing.
using System.Runtime.InteropServices;
using BaseAppStorageUnit;
using CyveviaSystemTypes;
using MvNavigationTreeUnit;

namespace RePrintTreeClassUnit
{
	public partial class TWpPrintNode : TRePrintNode
	{
		internal TBaseAppStorageUnit FAppStorageUnit;
		internal int FIdentifier;
		internal TWpItemMd FWpItemMd;

		public TWpPrintNode([In] string aCaption, TBaseAppStorageUnit AppStorageUnit, int Identifier, TWpItemMd WpItemMd, bool aIsHeadline)
			: base(aCaption, aIsHeadline)
		{
			FAppStorageUnit = AppStorageUnit;
			FIdentifier = Identifier;
			FWpItemMd = WpItemMd;
		}

		public override void PrintNode(bool Preview)
		{
			DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel;
			WordProcessorModelUnit.TWordProcessorModel WpModel;
			FWpItemMd.GetModels(out DgdModel, out WpModel);
			if (WpModel != null)
				AuditAppUnit.Units.AuditAppUnit.AuditApp.Reports.Print(FAppStorageUnit, WpModel, Preview ? TReportBehaviour.rbPreview : TReportBehaviour.rbPrint, 1);
		}
	}
}
