/*
 * Sets up the planning model of the materiality and risk evaluation page. PageFactory lets the
 * base planning model build its page first, then adds four flags. The default of the
 * high-materiality risk flag comes from the country-specific settings of the storage unit. Three
 * view-state values are kept in fields and exposed through properties hidden from the designer.
 * The report overrides add nothing: AddOwnReportData is empty and GenerateReport returns an empty
 * result.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl.Samples.Spin;
using Elrevia.Delphi.Classes.Generics;
using Elrevia.Delphi.Generics;
using Elrevia.Delphi.Exceptions;
using MvControls1_0_R_Assembly.KeyBoardScrollUnit;
using MvControls1_0_R_Assembly.NewMaskEditUnit;
using CyveviaSystemUtils;
using CyveviaGuiUtils;
using CyveviaGuiAssembly.RoundDoubleUnit;
using Cyvevia.Utils.Exchange;
using Cyvevia.Gui.ValidationMessageBoxUnit;
using Cyvevia.Localization;
using AuditDelphiAssembly.AppRes;
using CyveviaSystemUtils.CyveviaSystemUtils;
using MepgrafDelphiAssembly;
using AppRes.Properties;
using AuditReportGeneratorUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using CountrySpecificBaseUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using PrintOwnReportUnit;
using ReTypes;

namespace MvPlanningUnit
{
	[TUnitNameAttribute("MvPlanningUnit")]
	public partial class TMvEvalOfMaterialityAndRiskPlanningModel : TMvPlanningModel
	{
		/// <summary>
		/// Exposed through LastActivePost; the ItemMd constructor starts it as an empty string.
		/// </summary>
		internal string FLastActivePost;
		
		
		internal bool FHideRowsWithoutBalance;
		
		/// <summary>
		/// Not set in either constructor shown, so it keeps its field default unless set elsewhere.
		/// </summary>
		internal bool FShowOnlyEssentialPosts;
		
		
		/// <summary>
		/// Form id of this page.
		/// </summary>
		public const string cFormId = "EvalOfMaterialityAndRisk";
		public TMvEvalOfMaterialityAndRiskPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd)
		{
			this.FLastActivePost = "";
			this.FHideRowsWithoutBalance = false;
		}
		
		/// <summary>
		/// The base page is built before the flags are added, so the flags follow the base models.
		/// </summary>
		public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			
			TAuditStorageUnit AuditStorageUnit = TMvUtil.GetAppStorageUnitFromModel(ItemMd) as TAuditStorageUnit;
			
			TBaseCountrySpecific TheCountrySpecific = AuditStorageUnit.CountrySpecific;
			
			this.AddModel(new TBoolMd("show-cnv-msg", false, true));
			this.AddModel(new TBoolMd("hide-posts-without-balance", false, true));
			this.AddModel(new TBoolMd("show-only-essential-posts", false, true));
			// Its starting value is whatever the country-specific settings return, not a fixed
			// false like the three flags above.
			this.AddModel(new TBoolMd("risks-on-post-with-high-materiality", TheCountrySpecific.SetOnlyRisksOnPostWithHighMaterialityDefaultValue(), true));
		}
		/// <summary>
		/// Adds nothing to the page.
		/// </summary>
		public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage)
		{
		}
		
		/// <summary>
		/// Returns a new, empty result.
		/// </summary>
		public override TReportGeneratorData GenerateReport(TReportGeneratorSettings Settings)
		{
			TReportGeneratorData Result = new TReportGeneratorData();
			return Result;
		}
		
		[Browsable(false)]
		public string LastActivePost { get { return this.FLastActivePost; } set { this.FLastActivePost = value; } }
		
		[Browsable(false)]
		public bool HideRowsWithoutBalance { get { return this.FHideRowsWithoutBalance; } set { this.FHideRowsWithoutBalance = value; } }
		
		[Browsable(false)]
		public bool ShowOnlyEssentialPosts { get { return this.FShowOnlyEssentialPosts; } set { this.FShowOnlyEssentialPosts = value; } }
		/// <summary>
		/// Rebuilds the model from a saved XML element. It does not set the view-state fields the
		/// way the ItemMd constructor does.
		/// </summary>
		[TIdentifierAttribute("CreateXml")]
		public TMvEvalOfMaterialityAndRiskPlanningModel(IXMLNode ModelElement, string FileVersion, TMd.OptionalModelFlag Flag = default(TMd.OptionalModelFlag)) : base(ModelElement, FileVersion, Flag)
		{
		}
	}
}
