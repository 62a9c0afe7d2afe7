/*
 * Builds the key ratio page model of the company description. When the page is created it sets up
 * key ratio models on itself. When the report is printed it adds an annotations note and then the
 * risk section's data.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using MvModelUnit;
using MvContainerUnit;
using RiskFrameUnit;
using ReTypes;
using CyveviaXmlUtilUnit;
using BooleanValidatorUnit;
using FrameInheritanceUnit;
using PeriodUnit;
using LanguageHandler;
using PostKodRowAttributeUnit;
using MvCompanyDescriptionViewUnit ;

namespace MvCompanyDescriptionUnit {
	[TUnitName("MvCompanyDescriptionUnit")]
	public partial class TMvKeyRatioModel : TMvCompanyDescriptionModel {
		public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, [In] String FormCaption) {
			base.PageFactory(ItemMd, FormCaption) ;
			// The storage unit comes from the navigation item and is cast to the audit storage
			// type that EstablishModels takes; a storage unit of any other type makes the cast
			// throw.
			AuditStorageUnit.TAuditStorageUnit XAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit) (object) MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd) ;
			// The key ratio models are created for the KeyRatioKind.Instance kind on this model, so the annotations
			// keys used in the report exist.
			KeyRatioFrameUnit.TKeyRatio_Frame.EstablishModels(KeyRatioFrameUnit.TKeyRatio_Frame.KeyRatioKind.Instance, XAppStorageUnit, this, true) ;
		}

		public override void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TItemMd TreeMd, TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage) {
			// A key ratio frame with no owner is built here only so its annotations label caption
			// can head the note; the using block disposes it right after.
			using(var XOwnContainer = new KeyRatioFrameUnit.TKeyRatio_Frame(null)) {
				if(XOwnContainer != null) {
					// The annotations memo is printed with three flags, given in pm conclusion,
					// letter, modified description order.
					ReportPage.AddNoteCb3(XOwnContainer.AnnotationsLabel1.Caption, this, "annotations", new string[3] {"add-to-pm-conclusion", "add-to-letter-description", "add-to-modified-description"}, TReportIncludeNCOption.ncNotes, ReportOptions.Options) ;
				}
			}

			// Called after the using block, so the risk data always comes after the annotations
			// note on the page.
			RiskFrameUnit.TRisk_Frame.AddOwnReportData(this, ReportOptions, ReportPage) ;
		}

		public TMvKeyRatioModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
			: base(ItemMd) {
		}

		[TIdentifier("CreateXml")]
		public TMvKeyRatioModel(IXMLNode ModelElement, String FileVersion, [In] ModelNode.OptionalModelFlag ModelFlag = default(ModelNode.OptionalModelFlag))
			: base(ModelElement, FileVersion, ModelFlag) {
		}
	}
}
