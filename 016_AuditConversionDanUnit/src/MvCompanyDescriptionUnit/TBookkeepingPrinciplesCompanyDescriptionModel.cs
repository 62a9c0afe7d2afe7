// Missing class of MvCompanyDescriptionUnit (not in the tree): the company description form "bookkeeping principles and
// other issues" (form id bookkeeping-principles). Its fields are the common layout that the Danish, Norwegian and Swedish
// conversions (BookkeepingPrinciples*ToCommon) migrate to and that the print report generator prints.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using BaseAppStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit
{
	[TUnitName("MvCompanyDescriptionUnit")]
	public partial class TBookkeepingPrinciplesCompanyDescriptionModel : TMvCompanyDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class BookkeepingPrinciplesKind : TMvCompanyDescriptionModel.CompanyDescriptionKeys
		{
			public static new BookkeepingPrinciplesKind Instance;
			public static BookkeepingPrinciplesKind SourceGuid { get { return Instance; } }
			public static BookkeepingPrinciplesKind BookkeepingPrinciplesModelId { get { return Instance; } }
			public BookkeepingPrinciplesKind() { FInstanceTypeHandle = typeof(TBookkeepingPrinciplesCompanyDescriptionModel).TypeHandle; FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance; }
			static BookkeepingPrinciplesKind() { Instance = new BookkeepingPrinciplesKind(); }
			public override string HardCodedFormId() { return "bookkeeping-principles"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TBookkeepingPrinciplesCompanyDescriptionModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TBookkeepingPrinciplesCompanyDescriptionModel(ModelElement, FileVersion, Flag);
			}
		}

		/// <summary>The text fields of the form, in the order of the form and of the printout.</summary>
		internal static readonly string[] cTextIds = new string[] { "accounting-and-valuation-principles", "accounting-issues",
			"related-parties", "accounting-estimates", "unusual-transactions", "tax-issues", "charge-issues",
			"audit-related-challenges", "conclusion" };

		public TBookkeepingPrinciplesCompanyDescriptionModel(TMvFormItemMd ItemMd) : base(ItemMd) { }

		public TBookkeepingPrinciplesCompanyDescriptionModel(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			: base(ModelElement, FileVersion, Flag) { }

		/// <summary>Each text with its add-to-pm and add-to-letter flags.</summary>
		public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			foreach (string Id in cTextIds)
			{
				AddModel(new TStrMd(Id, ""), true);
				AddModel(new TBoolMd("add-to-pm-" + Id, false, true), true);
				AddModel(new TBoolMd("add-to-letter-" + Id, false, true), true);
			}
		}

		/// <summary>The form's texts that are filled in, one after the other (null when the first year has no such form).</summary>
		public static ReTypes.TCaptionValueBox GetAllBookKText(BookkeepingPrinciplesKind Self, TBaseAppStorageUnit AppStorageUnit)
		{
			ModelNode md = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + Self.HardCodedFormId()));
			if (md == null)
				return null;
			string Text = "";
			foreach (string Id in cTextIds)
			{
				TStrMd StrMd = md.GetModelWithAddress(Id) as TStrMd;
				if (StrMd != null && Elrevia.Vcl.Units.SysUtils.Trim(StrMd.Value) != "")
					Text = Text == "" ? StrMd.Value : Text + "\r\n" + StrMd.Value;
			}
			ReTypes.TCaptionValueBox Result = new ReTypes.TCaptionValueBox();
			Result.StrValue = Text;
			Result.Caption = "Regnskabsprincipper og øvrige problemstillinger";
			return Result;
		}
	}
}
