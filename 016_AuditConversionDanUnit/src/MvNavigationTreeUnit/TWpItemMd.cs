/*
 * Navigation tree item for a word processor document or a document template, identified by a
 * string id and a type. Both values are read from and written to the "wp-id" and "wp-md-type"
 * child text nodes, next to the base item XML. GetModels turns the id and type into a word
 * processor model, a template model or both, through the storage unit. Execute uses that result to
 * open a view, or to create a new document from a template and queue a command that opens it.
 * FactoryPrintNode builds a print node, and the static FindWpItem overloads do depth-first
 * searches of the tree.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using PrintTreeUnit;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MvNavigationTreeUnit
{
	/// <summary>The details of a spesific wordprocessor model</summary>
	/// <remarks>The wordprocessor may be one in the wordprocessor manager or it
	/// may be an edit template</remarks>
	[TUnitNameAttribute("MvNavigationTreeUnit")]
	public partial class TWpItemMd : TItemMd
	{
		/// <summary>Identification of model.</summary>
		/// <remarks>Could be wm-id or doctemplateguid</remarks>
		internal string FWpId;
		/// <summary>
		/// Decides how FWpId is read in GetModels: wmtWp means a numeric model id, and every other
		/// value means a template guid.
		/// </summary>
		internal TWpMdType FWpMdType;

		/// <summary>Create object from file</summary>
		[TIdentifierAttribute("CreateXml")]
		public TWpItemMd(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [Optional, DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))][In] MvModelUnit.ModelNode.OptionalModelFlag Flag) : base(ModelElement, FileVersion, default(MvModelUnit.ModelNode.OptionalModelFlag))
		{
			// Reads both values after the base constructor has loaded the common item data from
			// the same element.
			FWpId = MvModelUnit.ModelNode.ChildTextValue(TObjectHelper.ClassType(this) as TWpItemMd.WpItemMdMeta, ModelElement, "wp-id");
			// A missing or unrecognized type string falls back to wmtWp through StrToWpMdType.
			FWpMdType = StrToWpMdType(TObjectHelper.ClassType(this) as TWpItemMd.WpItemMdMeta, MvModelUnit.ModelNode.ChildTextValue(TObjectHelper.ClassType(this) as TWpItemMd.WpItemMdMeta, ModelElement, "wp-md-type"));
		}

		/// <summary>produce xml element</summary>
		public override Elrevia.Vcl.IXMLNode ToXmlElement(Elrevia.Vcl.IXMLNode ParentElement, [Optional, DefaultParameterValue(null)] MvModelUnit.TWriteXmlParam Param)
		{
			Elrevia.Vcl.IXMLNode Result;
			Result = base.ToXmlElement(ParentElement, Param);
			// Writes the same two child nodes the XML constructor reads, so a saved item loads
			// back with the same id and type.
			MvModelUnit.ModelNode.AppendTextNode(TObjectHelper.ClassType(this) as TWpItemMd.WpItemMdMeta, Result, "wp-id", FWpId);
			// Converting the type back to text covers only wmtWp, wmtWpDocTemplate and
			// wmtEditWpDocTemplate; any other value yields a null string.
			MvModelUnit.ModelNode.AppendTextNode(TObjectHelper.ClassType(this) as TWpItemMd.WpItemMdMeta, Result, "wp-md-type", WpMdTypeToStr(TObjectHelper.ClassType(this) as TWpItemMd.WpItemMdMeta, FWpMdType));
			return Result;
		}

		/// <summary>gets the model</summary>
		public void GetModels(out DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel, out WordProcessorModelUnit.TWordProcessorModel WpModel)
		{
			AuditStorageUnit.TAuditStorageUnit LAuditStorageUnit;
			// Both outputs start as null, so callers see null for any model that could not be
			// resolved.
			DgdModel = null;
			WpModel = null;
			LAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit) MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
			if (FWpMdType == TWpMdType.wmtWp)
			{
				// For wmtWp the id is parsed as an integer and looked up directly in the model
				// manager; DgdModel stays null.
				WpModel = LAuditStorageUnit.WpModelManager.FindModel(Elrevia.Vcl.Units.SysUtils.StrToInt(FWpId));
			}
			else
			{
				// For template types the template is found by guid first, and then any document
				// connected to it, so both outputs can be non-null.
				DgdModel = AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(LAuditStorageUnit, FWpId);
				WpModel = AuditWpRoutinesUnit.TWpRoutines.FindWpConnectedToTemplate(LAuditStorageUnit, DgdModel);
			}
		}

		/// <summary>Visit the item</summary>
		public override void Execute()
		{
			AuditStorageUnit.TAuditStorageUnit LAuditStorageUnit;
			// Entry and exit of Execute are logged as a matching pair of messages.
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{09D09E6C-CE24-4CC7-9D9C-471FB52EB00B}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltNone, "=> TWpItemMd.Execute");
			PostData();

			bool LCreateNewAnalysis;
			WordProcessorViewOptionsUnit.TWordProcessorViewOptions LWpViewOptions;
			bool LShowDoNotRecalcOption;
			int LWpId;

			WordProcessorModelUnit.TWordProcessorModel LWpModel = null;
			DocumentGeneratorModelUnit.TDocumentGeneratorModel LDgdModel = null;
			ExpandParents();
			LAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit) MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
			GetModels(out LDgdModel, out LWpModel);
			// The item is editable only when the access manager grants access to this item's Id
			// and UserHasLockedFile is false; otherwise the view opens read-only.
			if ((LAuditStorageUnit.AccessManager.HasAccess(Id)) && (!LAuditStorageUnit.UserHasLockedFile))
			{
				LCreateNewAnalysis = true;
			}
			else
			{
				LCreateNewAnalysis = false;
			}
			// When neither model resolves, nothing is shown or expanded, and only the exit log
			// runs.
			if (LDgdModel != null || LWpModel != null)
			{
				// An existing document takes precedence over its template; a template alone leads
				// to creating a new document.
				if (LWpModel != null)
				{
					LWpViewOptions = new WordProcessorViewOptionsUnit.TWordProcessorViewOptions();
					// LWpModel is already known to be non-null here, so the option is shown
					// exactly when a template was also resolved.
					LShowDoNotRecalcOption = (LDgdModel != null) && (LWpModel != null);
					LWpViewOptions.ShowDoNotCompileOption = LShowDoNotRecalcOption;
					LWpViewOptions.ReadOnly = !LCreateNewAnalysis;
					AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(LWpModel, LWpViewOptions);
					// The main form's lock state follows the read-only flag that was just chosen.
					AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked = LWpViewOptions.ReadOnly;
					// Records this document, by storage unit id and FWpId, in the application's
					// navigator list.
					AuditAppUnit.Units.AuditAppUnit.AuditApp.NavigatorList.InsertItem(new AuditWpNavigatorUnit.TAuditWpNavigator(LAuditStorageUnit.StorageUnit.Id, FWpId));
				}
				else if (LDgdModel != null)
				{
          // A new document is created when the user may edit, or when the template's MakePureWp
          // attribute is false, so a read-only user can still create from a template that is not
          // MakePureWp.
          if (LCreateNewAnalysis || (!AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(LDgdModel).MakePureWp))
          {
            LWpId = AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance.CreateNewWpModelFromDgdTemplate(LAuditStorageUnit, FWpId, Caption);

            //Analytics tracking
            AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("Created from WPDoc Templates", Caption);
            // A negative id means no document was created, and then nothing is queued.
            if (LWpId >= 0)
            {
              // The new document is opened later by the queued command, which finds it by integer
              // id, rather than within this call.
              AuditAppUnit.Units.AuditAppUnit.AuditApp.EnqueueCommand(new ExecuteWpItemWithIdCommand.TExecuteWpItemWithIdCommand(LAuditStorageUnit, LWpId));
            }
          }
				}

        // Path expansion and latest-item tracking are skipped only for doc-template items whose
        // template has MakePureWp set.
        if (!(FWpMdType == TWpMdType.wmtWpDocTemplate && LDgdModel != null && AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(LDgdModel).MakePureWp))
				{
					ExpandNodeInPath();
					LatestItemMd = this;
				}
				// Runs whenever at least one model was resolved, whichever branch was taken.
				GenerateParentFormModelsInStage();
			}
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{768027C2-854D-46D1-9972-2E56873C9513}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltNone, "TWpItemMd.Execute =>");
		}

		/// <summary>can the model be attached to the viewmenu</summary>
		public override bool OkToAttach()
		{
			// Items of this type are never attached to the view menu.
			return false;
		}

		/// <summary>Create printnode</summary>
		public override PrintTreeUnit.TPrintNode FactoryPrintNode()
		{
			string Str;
			AuditStorageUnit.TAuditStorageUnit LAuditStorageUnit;
			PrintTreeUnit.TPrintNode Result = null;
			LAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit) MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
			WordProcessorModelUnit.TWordProcessorModel Model;
			DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel;
			GetModels(out DgdModel, out Model);
			// Appends the formatted page-count resource text only when the document has pages; for
			// example, a model with 3 pages gets the resource string formatted with "3" after the
			// caption.
			if (Model != null)
				Str = Caption + Elrevia.Vcl.Units.StrUtils.IfThen(Model.NrOfPagesInDocument > 0, System.String.Format(AuditAppRes.Properties.Resources.MvNavigationTree_PageNumberString, Elrevia.Vcl.Units.SysUtils.IntToStr(Model.NrOfPagesInDocument)), "") ;
			else
				Str = Caption;

			// The print node uses the document's identifier when one exists, otherwise the
			// template's; with neither, the method returns null.
			if (Model != null)
				Result = new RePrintTreeClassUnit.TWpPrintNode(Str, MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this), Model.Identifier, this, false);
			else
				if (DgdModel != null)
				Result = new RePrintTreeClassUnit.TWpPrintNode(Str, MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this), DgdModel.Identifier, this, false);

			return Result;
		}

		[Browsable(false)]
		public string WpId
		{
			get
			{
				return FWpId;
			}
			set
			{
				FWpId = value;
			}
		}

		[Browsable(false)]
		public TWpMdType WpMdType
		{
			get
			{
				return FWpMdType;
			}
			set
			{
				FWpMdType = value;
			}
		}

		/// <returns>WpMdType</returns>
		public static TWpMdType StrToWpMdType(TWpItemMd.WpItemMdMeta Self, string WpMdTypeStr)
		{
			// Matching is case-insensitive, and empty or unknown text gives wmtWp; Self is not
			// used.
			TWpMdType Result;
			if (Elrevia.Vcl.Units.SysUtils.SameText(WpMdTypeStr, "wp"))
			{
				Result = TWpMdType.wmtWp;
			}
			else if (Elrevia.Vcl.Units.SysUtils.SameText(WpMdTypeStr, "wp-doc-template"))
			{
				Result = TWpMdType.wmtWpDocTemplate;
			}
			else if (Elrevia.Vcl.Units.SysUtils.SameText(WpMdTypeStr, "edit-wp-doc-template"))
			{
				Result = TWpMdType.wmtEditWpDocTemplate;
			}
			else
			{
				Result = TWpMdType.wmtWp;
			}
			return Result;
		}

		/// <returns>string representation of wp type</returns>
		public static string WpMdTypeToStr(TWpItemMd.WpItemMdMeta Self, TWpMdType WpMdType)
		{
			// Inverse of StrToWpMdType for the three named types; other values leave the result
			// null.
			string Result = default(string);
			switch (WpMdType)
			{
				case TWpMdType.wmtWp:
					Result = "wp";
					break;
				case TWpMdType.wmtWpDocTemplate:
					Result = "wp-doc-template";
					break;
				case TWpMdType.wmtEditWpDocTemplate:
					Result = "edit-wp-doc-template";
					break;
			}
			return Result;
		}
		/// <returns>type of item</returns>
		/// <remarks>this is done because I can not rely on the FWpType field when
		/// dealing with connected wps</remarks>
		public static TWpMdType CheckTypeOfModel(TWpItemMd.WpItemMdMeta Self, WordProcessorModelUnit.TWordProcessorModel WpModel)
		{
			// Works from the model itself rather than FWpMdType: a document connected to a
			// template reports wmtWpConnected.
			if (AuditWpRoutinesUnit.TWpRoutines.IsWpConnectedToTemplate(WpModel))
			{
				return TWpMdType.wmtWpConnected;
			}else
				return TWpMdType.wmtWp;
		}

		/// <summary>simple utility to ease understandability of code</summary>
		public static TWpMdType CheckTypeOfModel(TWpItemMd.WpItemMdMeta Self, DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel)
		{
			// Always returns wmtWpDocTemplate, whatever template is passed.
			return TWpMdType.wmtWpDocTemplate;
		}

		/// <returns>WpItem</returns>
		public static TWpItemMd FindWpItem(TWpItemMd.WpItemMdMeta Self, WordProcessorModelUnit.TWordProcessorModel WpModel, TItemMd StartMd)
		{
			// Pre-order depth-first search that returns the first item whose resolved document is
			// the same object as WpModel; StartMd must not be null.
			int Index;
			TWpItemMd Result = null;
			DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel;
			WordProcessorModelUnit.TWordProcessorModel TempWpModel;
			if (StartMd is TWpItemMd)
			{
				// cast our self
				TWpItemMd WpItem = (TWpItemMd) StartMd;
				WpItem.GetModels(out DgdModel, out TempWpModel);
				if (TempWpModel == WpModel)
				{
					return WpItem;
				}
			}
			// Visits children in index order and stops at the first subtree that returns a match.
			int LastIndex = StartMd.ModelCount() - 1;
			for (Index = 0; Index <= LastIndex; Index++)
			{
				Result = TWpItemMd.FindWpItem(TWpItemMd.WpItemMdMeta.Instance, WpModel, (TItemMd) StartMd.GetModel(Index));
				if (Result != null)
				{
					break;
				}
			}
			return Result;
		}

		/// <returns>WpItem</returns>
		public static TWpItemMd FindWpItem(TWpItemMd.WpItemMdMeta Self, int WpId, TItemMd StartMd)
		{
			// Like the model overload, but it matches on the resolved document's Identifier and
			// skips items that have no document.
			int Index;
			TWpItemMd Result = null;
			DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel;
			WordProcessorModelUnit.TWordProcessorModel WpModel;
			if (StartMd is TWpItemMd)
			{
				// cast our self
				TWpItemMd WpItem = (TWpItemMd) StartMd;
				WpItem.GetModels(out DgdModel, out WpModel);
				if ((WpModel != null) && (WpModel.Identifier == WpId))
				{
					return WpItem;
				}
			}
			int LastIndex = StartMd.ModelCount() - 1;
			for (Index = 0; Index <= LastIndex; Index++)
			{
				Result = TWpItemMd.FindWpItem(TWpItemMd.WpItemMdMeta.Instance, WpId, (TItemMd) StartMd.GetModel(Index));
				if (Result != null)
				{
					break;
				}
			}
			return Result;
		}
		/// <returns>WpItem</returns>
		public static TWpItemMd FindWpItem(TWpItemMd.WpItemMdMeta Self, string WpNavigatorId, TItemMd StartMd)
		{
			// Compares the stored WpId text with an ordinal, case-sensitive match and resolves no
			// models, so it also finds template items by guid.
			int Index;
			TWpItemMd Result = null;
			TWpItemMd MyWpItem;
			
			if (StartMd is TWpItemMd)
			{
				// cast our self
				MyWpItem = StartMd as TWpItemMd;
				// The as-cast cannot give null after the is-check; the null test only guards the
				// comparison.
				if ((MyWpItem != null) && (System.String.Compare(MyWpItem.WpId, WpNavigatorId, System.StringComparison.Ordinal) == 0))
				{
					return MyWpItem;
				}
			}
			int LastIndex = StartMd.ModelCount() - 1;
			for (Index = 0; Index <= LastIndex; Index++)
			{
				Result = TWpItemMd.FindWpItem(TWpItemMd.WpItemMdMeta.Instance, WpNavigatorId, (TItemMd) StartMd.GetModel(Index));
				if (Result != null)
				{
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Forces the MvNavigationTreeUnit unit class constructor to run before the type is used.
		/// </summary>
		static TWpItemMd()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
		}

		public TWpItemMd([In] string Caption, string Guid, [Optional, DefaultParameterValue(false)] bool IsMenu, [Optional, DefaultParameterValue(false)] bool IsDefault, [Optional, DefaultParameterValue(true)] bool Signable, [Optional, DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked) : base(Caption, Guid, IsMenu, IsDefault, Signable, IsManuallyChecked)
		{}

		public TWpItemMd([In] string Caption, [In] string ActiveStageStr, string Guid, [Optional, DefaultParameterValue(false)] bool IsMenu, [Optional, DefaultParameterValue(false)] bool IsDefault, [Optional, DefaultParameterValue(true)] bool Signable, [Optional, DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked) : base(Caption, ActiveStageStr, Guid, IsMenu, IsDefault, Signable, IsManuallyChecked)
		{}

		public TWpItemMd([In] string Id) : base(Id)
		{}

		public TWpItemMd([In] string Id, [In] string Caption) : base(Id, Caption)
		{}

		public TWpItemMd()
		{}
	}
}
