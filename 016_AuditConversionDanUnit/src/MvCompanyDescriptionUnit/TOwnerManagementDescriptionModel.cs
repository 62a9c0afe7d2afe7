/*
 * Models the owner and management description page. PageFactory registers two memo texts, special
 * interest and general condition, each with three boolean flags for pm, letter and modified
 * output. AddOwnReportData prints those memos as notes and then adds the risk section's data. Both
 * methods use the same string keys, so a key renamed in only one of them leaves its report note
 * unlinked from the stored value.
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
	public partial class TOwnerManagementDescriptionModel : TMvCompanyDescriptionModel {
		public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, [In] String FormCaption) {
			base.PageFactory(ItemMd, FormCaption) ;
			// Each memo starts as an empty string and is followed by its three flags, which all
			// use the same constructor arguments.
			this.AddModel(new TStrMd("specialinterest-memo", ""), true) ;
			this.AddModel(new TBoolMd("add-to-pm-special-interest", false, true), true) ;
			this.AddModel(new TBoolMd("add-to-letter-special-interest", false, true), true) ;
			this.AddModel(new TBoolMd("add-to-modified-special-interest", false, true), true) ;
			// Same layout as the special interest block, with general-condition keys.
			this.AddModel(new TStrMd("generalcondition-memo", ""), true) ;
			this.AddModel(new TBoolMd("add-to-pm-general-condition", false, true), true) ;
			this.AddModel(new TBoolMd("add-to-letter-general-condition", false, true), true) ;
			this.AddModel(new TBoolMd("add-to-modified-general-condition", false, true), true) ;
		}

		public override void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TItemMd TreeMd, TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage) {
			// The frame is built only to read the Label29 and Label30 captions as note headings
			// and is disposed when the block ends.
			using(var XOwnContainer = new TMvCompanyDescriptionFrame(null)) {
				if(XOwnContainer != null) {
					// The memo and flag keys must match those added in PageFactory, and the flags
					// are given in pm, letter, modified order.
					ReportPage.AddNoteCb3(XOwnContainer.Label29.Caption, this, "specialinterest-memo", new string[3] {"add-to-pm-special-interest", "add-to-letter-special-interest", "add-to-modified-special-interest"}, TReportIncludeNCOption.ncNotes, ReportOptions.Options) ;
					ReportPage.AddNoteCb3(XOwnContainer.Label30.Caption, this, "generalcondition-memo", new string[3] {"add-to-pm-general-condition", "add-to-letter-general-condition", "add-to-modified-general-condition"}, TReportIncludeNCOption.ncNotes, ReportOptions.Options) ;
				}
			}

			// Runs after both notes, so the risk data follows them on the report page.
			RiskFrameUnit.TRisk_Frame.AddOwnReportData(this, ReportOptions, ReportPage) ;
		}

		public TOwnerManagementDescriptionModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
			: base(ItemMd) {
		}

		[TIdentifier("CreateXml")]
		public TOwnerManagementDescriptionModel(IXMLNode ModelElement, String FileVersion, [In] ModelNode.OptionalModelFlag ModelFlag = default(ModelNode.OptionalModelFlag))
			: base(ModelElement, FileVersion, ModelFlag) {
		}
	}
}
