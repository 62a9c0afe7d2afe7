/*
 * Navigation-tree item for a workpaper form that also carries a workpaper kind, reads and writes
 * that kind as a "kind" child in XML, and decides visibility in the navigation, signing and print
 * trees. HasData asks the workpaper model whether the form has data and caches the answer in
 * FDataExist. GetVisibleInSigningTree returns that cached value, so it reflects the last HasData
 * call and is false before any call. GetVisible narrows the base visibility by the navigation
 * view's workpaper filter, and FactoryPrintNode creates a print node only for items with data.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using RxUnit;

namespace MvNavigationTreeUnit
{
	[
		TUnitName("MvNavigationTreeUnit"),
	]
	public partial class TWorkpaperItemMd : TMvFormItemMd
	{
		/// <summary>
		/// Set only by the XML constructor; every other constructor leaves it at its default.
		/// </summary>
		internal ReTypes.TMvWorkPaperKind FKind;
		internal bool FDataExist;

		/// <summary>
		/// Every call refreshes FDataExist as a side effect.
		/// </summary>
		internal override bool HasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			return FDataExist = MvWorkPaperUnit.TMvWorkPaperModel.HasData(AppStorageUnit, this, (MvWorkPaperUnit.TMvWorkPaperModel)GetAuditFormMd());
		}

		protected internal override string GetCaption()
		{
			// The caption is rebuilt from the form id and the current storage on each call instead
			// of using a stored caption.
			return CompDataUnit.TAccountConnections.GetVisualPostAndName(MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this), FormId);
		}

		[TIdentifier("CreateXml")]
		public TWorkpaperItemMd(IXMLNode
			ModelElement, string FileVersion, [In][DefaultParameterValue(MvModelUnit.ModelNode.OptionalModelFlag.ptXML)] MvModelUnit.ModelNode.OptionalModelFlag a)
			: base(ModelElement, FileVersion, MvModelUnit.ModelNode.OptionalModelFlag.ptXML)
		{
			// The "kind" child text is parsed as an integer and narrowed to a byte; StrToInt
			// throws when the text is not a number.
			FKind = (ReTypes.TMvWorkPaperKind)(byte)SysUtils.StrToInt(MvModelUnit.ModelNode.ChildTextValue(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as MvNavigationTreeUnit.TWorkpaperItemMd.WorkpaperClassRef, ModelElement,
				 "kind"));
		}

		public override IXMLNode ToXmlElement(IXMLNode ParentElement, [DefaultParameterValue(null)] MvModelUnit.TWriteXmlParam Param)
		{
			IXMLNode a = base.ToXmlElement(ParentElement, Param);
			// Writes the kind, after the base element, as the decimal text that the XML
			// constructor reads back.
			MvModelUnit.ModelNode.AppendTextNode(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as MvNavigationTreeUnit.TWorkpaperItemMd.WorkpaperClassRef, a, "kind", SysUtils.IntToStr((sbyte)(byte)(FKind)));
			return a;
		}

		public override PrintTreeUnit.TPrintNode FactoryPrintNode()
		{
			// The storage from the model must be a TAuditStorageUnit. Returning null means an item
			// without data gets no print node.
			AuditStorageUnit.TAuditStorageUnit a = (AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
			if (HasData(a))
				return new RePrintTreeClassUnit.TAuditFormPrintNode(GetCaption(), false, a, this);
			else
				return null;
		}

		public override bool GetVisible(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			bool i = false;
			// Filters only narrow visibility, so an item hidden by the base stays hidden.
			bool a = base.GetVisible(AppStorageUnit);
			if (a)
			{
				// The audit post model for this form may be null, and the materiality and risk
				// filters then hide the item.
				MvAuditStepModelsUnit.TPostMd b = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(AppStorageUnit, FormId, 1);
				switch (NavigationViewInterface.TNavigationViewServices.NavigationView.WorkPaperFilter)
				{
					case NavigationViewTypesUnit.TWorkPaperFilterOptions.wpfoAccountsOrNotes:
						if (this != null)
						{
							PostConnectionUnit.ISortedFormMdGroupList l = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(AppStorageUnit);
							i = RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(l, FormId);
						}

						// Inside this branch a is already true, so the item shows when it has data
						// or when the form has an inherent specific risk. Filter values not listed
						// keep the base result.
						a = a && HasData(AppStorageUnit) || i;
						break;
					case NavigationViewTypesUnit.TWorkPaperFilterOptions.wpfoHighMateriality:
						a = a && b != null && b.Materiality == MvAuditStepModelsUnit.TMateriality.mtHigh;
						break;
					case NavigationViewTypesUnit.TWorkPaperFilterOptions.wpfoHighCombinedRisk:
						a = a && b != null && (byte)(b.CombinedRisk) >= 4;
						break;
				}
			}

			return a;
		}

		public override
			bool GetVisibleInSigningTree(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			return FDataExist;
		}

		public override bool GetVisibleInPrintTree(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			return true;
		}

		/// <summary>
		/// Does nothing when the storage is null or when no form with id Post is found in the tree
		/// model.
		/// </summary>
		public static void ExecuteWorkPaper(BaseAppStorageUnit.TBaseAppStorageUnit
			AppStorageUnit, string Post)
		{
			if ((AppStorageUnit != null))
			{
				TMvFormItemMd a = TMvFormItemMd.FindMvForm(((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetTreeModel(false), Post);
				if ((a != null))
					a.Execute();
			}
		}

		[Browsable(false)]
		public
			ReTypes.TMvWorkPaperKind Kind
		{
			get
			{
				return FKind;
			}
		}

		static TWorkpaperItemMd()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
		}

		/// <summary>
		/// These constructors only forward to the base, so FKind stays at its default.
		/// </summary>
		public TWorkpaperItemMd(string ReDocTypeStr, [In] string FormId,
			[In] string Caption, int Year, int GuideTextNumber, string Guid, [DefaultParameterValue(false)] bool
				IsMenu, [DefaultParameterValue(false)] bool IsDefault, [DefaultParameterValue(TItemType.itForm)] TItemType
					ItemType, [DefaultParameterValue(true)] bool Signable, [DefaultParameterValue(TVisible.vsNotSet)] TVisible
						IsManuallyChecked)
			: base(ReDocTypeStr, FormId, Caption, Year, GuideTextNumber, Guid, IsMenu, IsDefault, ItemType, Signable, IsManuallyChecked)

		{
		}

		public TWorkpaperItemMd(string ReDocTypeStr, [In] string Caption, int Year, int
			GuideTextNumber, string Guid, [DefaultParameterValue(false)] bool IsMenu, [DefaultParameterValue(false)] bool
				IsDefault, [DefaultParameterValue(TItemType.itForm)] TItemType ItemType,
			[DefaultParameterValue(true)] bool Signable)
			: base(ReDocTypeStr, Caption, Year, GuideTextNumber, Guid, IsMenu, IsDefault, ItemType, Signable)
		{
		}

		public TWorkpaperItemMd(string AuditFormMdStr, [In] string FormId, [In] string Caption, int
			GuideTextNumber, string Guid, [DefaultParameterValue(false)] bool IsMenu, [DefaultParameterValue(false)] bool
				IsDefault, [DefaultParameterValue(TItemType.itForm)] TItemType ItemType, [DefaultParameterValue(true)] bool
					Signable, [DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked)
			: base(AuditFormMdStr, FormId, Caption, GuideTextNumber, Guid, IsMenu, IsDefault, ItemType, Signable, IsManuallyChecked)
		{
		}

		public TWorkpaperItemMd(string AuditFormMdStr, [In] string Caption, int GuideTextNumber,
			 string Guid, [DefaultParameterValue(false)] bool IsMenu, [DefaultParameterValue(false)] bool IsDefault,
			 [DefaultParameterValue(TItemType.itForm)] TItemType ItemType, [DefaultParameterValue(true)] bool
				Signable)
			: base(AuditFormMdStr, Caption, GuideTextNumber, Guid, IsMenu, IsDefault, ItemType, Signable)
		{
		}

		public TWorkpaperItemMd([In] string Caption, string Guid, [DefaultParameterValue(false)] bool IsMenu,
			 [DefaultParameterValue(false)] bool IsDefault, [DefaultParameterValue(true)] bool Signable, [DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked)
			: base(Caption, Guid, IsMenu, IsDefault, Signable, IsManuallyChecked)
		{
		}

		public TWorkpaperItemMd([In] string Caption, [In] string ActiveStageStr, string Guid, [DefaultParameterValue(false)] bool IsMenu,
			 [DefaultParameterValue(false)] bool IsDefault, [DefaultParameterValue(true)] bool Signable, [DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked)
			: base(Caption, ActiveStageStr, Guid, IsMenu, IsDefault, Signable, IsManuallyChecked)

		{
		}

		public TWorkpaperItemMd([In] string Id)
			: base(Id)

		{
		}

		public TWorkpaperItemMd([In] string Id, [In] string Caption)
			: base(Id, Caption)
		{
		}

		public TWorkpaperItemMd()
		{
		}
	}
}
