// AuditFormMdUnit.TAuditFormMd (not in the tree): the model of one page (form) of the audit file, made for a form item
// of the navigation tree (TMvFormItemMd) and kept under /root/years[1]/<group>/<form id>. The form class's reference
// (AuditFormMdFactory) names the group and, for one-of-a-kind forms, the form id, and makes the model for an item.
// The report members (GenerateReport, own reports, print node) are in TAuditFormMd.Reports.cs.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace AuditFormMdUnit
{
	[TUnitName("AuditFormMdUnit")]
	public partial class TAuditFormMd : TMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AuditFormMdFactory : MdClassBase
		{
			public static new AuditFormMdFactory Instance;
			public static AuditFormMdFactory AuditFormMdFactoryInstance;
			public AuditFormMdFactory() { FInstanceTypeHandle = typeof(TAuditFormMd).TypeHandle; FClassParent = MdClassBase.Instance; }
			static AuditFormMdFactory() { Instance = AuditFormMdFactoryInstance = new AuditFormMdFactory(); }

			/// <summary>The model group under the year the forms of the class are kept in ("workpaper", "fundamentaldata"...).</summary>
			public virtual string GroupString() { return ""; }
			/// <summary>The form id of a class that has one form only ("" for the others: their items name it).</summary>
			public virtual string HardCodedFormId() { return ""; }
			/// <summary>A new model of the class for the form item ItemMd.</summary>
			public virtual object Create(TMvFormItemMd ItemMd)
			{
				return Activator.CreateInstance(InstanceType, ItemMd);
			}
			public object CreateInstance(TMvFormItemMd ItemMd) { return Create(ItemMd); }
		}

		internal TMvFormItemMd FItemMd;

		public TAuditFormMd() : base() { }

		/// <summary>The form model of ItemMd: its id is the item's form id (addresses are lower case); the page's models are made.</summary>
		public TAuditFormMd(TMvFormItemMd ItemMd) : base(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(ItemMd.FormId), ItemMd.Caption)
		{
			FItemMd = ItemMd;
			PageFactory(ItemMd, ItemMd.Caption);
		}

		[TIdentifier("CreateXml")]
		public TAuditFormMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag))
			: base(ModelElement, FileVersion, (LoadMode)Flag) { }

		/// <summary>The form item the page was last opened from.</summary>
		[Browsable(false)] public TMvFormItemMd ItemMd { get { return FItemMd; } set { FItemMd = value; } }

		/// <summary>Makes the models of the page (top panel, grids, fields); each form class builds its own.</summary>
		public virtual void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption) { }

		/// <summary>Runs once the new page stands in the model (after PageFactory): what needs the rest of the file.</summary>
		public virtual void InitPage(TMvFormItemMd ItemMd) { }

		/// <summary>Takes the guide text of the item again (the guide texts changed).</summary>
		public virtual void ReloadHelpText(TMvFormItemMd ItemMd) { }

		/// <summary>Whether the user entered anything on the page: a value under it differs from its default, or a grid has rows.</summary>
		public virtual bool GetHasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			return AnyEntered(this);
		}

		/// <summary>The data test of the materiality and risk page (the same as the others unless the form says otherwise).</summary>
		public virtual bool GetHasMatRiskData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			return GetHasData(AppStorageUnit);
		}

		static bool AnyEntered(ModelNode Md)
		{
			for (int I = 0; I < Md.ModelCount(); I++)
			{
				ModelNode M = Md.GetModel(I);
				if (Entered(M) || (!(M is TCustomGridMd) && AnyEntered(M))) return true;
			}
			return false;
		}

		static bool Entered(ModelNode M)
		{
			if (M is TCustomGridMd) return ((TCustomGridMd)M).RowCount() > 0;
			if (M is TStrMd) return ((TStrMd)M).Value != ((TStrMd)M).DefaultValue;
			if (M is TBoolMd) return ((TBoolMd)M).Value != ((TBoolMd)M).DefaultValue;
			if (M is TIntMd) return ((TIntMd)M).Value != ((TIntMd)M).DefaultValue;
			if (M is TFloatMd) return ((TFloatMd)M).Value != ((TFloatMd)M).DefaultValue;
			if (M is TDateMd) return M.ValueAsFloat() != (double)((TDateMd)M).DefaultValue;
			return false;
		}
	}
}
