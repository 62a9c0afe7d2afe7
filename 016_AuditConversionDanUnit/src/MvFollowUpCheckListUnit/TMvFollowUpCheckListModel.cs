/*
 * Defines the model for a follow-up checklist page and how it is built, filled, found, reported
 * and validated. PageFactory builds the model tree: top-panel fields, three row grids for
 * follow-up, management and modification points, include flags, a summary text and splitter
 * positions. LoadTemplateFile fills rows of the first grid from an XML template file. The static
 * lookups find a saved instance by storage path or navigation item. The report hooks act only when
 * this instance's Id equals the factory's hard-coded form id, and AuditErrorsControles registers
 * three warnings computed from the modification grid of the stored follow-up model.
 */
namespace MvFollowUpCheckListUnit {
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using System.Runtime.InteropServices;

  [global::Elrevia.Delphi.TUnitNameAttribute("MvFollowUpCheckListUnit")]
  public partial class TMvFollowUpCheckListModel : global::AuditFormMdUnit.TAuditFormMd
  {
    /// <summary>
    /// Builds the model for a navigation-tree form item; all setup is left to the base class, and
    /// the page content comes from PageFactory.
    /// </summary>
    public TMvFollowUpCheckListModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
    {
    }

    /// <summary>
    /// Builds the model from a stored XML element and file version, with Flag defaulting to the
    /// enum's zero value; loading is done entirely by the base constructor.
    /// </summary>
    [global::Elrevia.Delphi.TIdentifierAttribute("CreateXml")]
    public TMvFollowUpCheckListModel(IXMLNode ModelElement, global::System.String FileVersion,
      [In] MvModelUnit.ModelNode.OptionalModelFlag Flag = default(MvModelUnit.ModelNode.OptionalModelFlag))
      : base(ModelElement, FileVersion, Flag)
    {
    }

    /// <summary>
    /// Adds every child model of the page, in a fixed order: top-panel fields, the three grids, the
    /// include flags and summary text, then the splitter positions. FormCaption only reaches the
    /// basic top-panel block, together with the fixed help text.
    /// </summary>
    public override void PageFactory(global::MvNavigationTreeUnit.TMvFormItemMd ItemMd, [In] global::System.String FormCaption)
    {
      
      MvModelUnit.TGridMd vOwnGrid;
      global::AuditStorageUnit.TAuditStorageUnit vStorageUnit = (global::AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd);
      
      // Inledande avsnitt
      TopPanelFrameUnit.TTopPanel_Frame.EstablishBasicMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, FormCaption, "På denne arbejdsside hentes alle noteringer fra udførelse som skal medtages på revisornotat (RN) eller kommunikeres til ledelsens i brev eller protokol (BTL) ved at markere hvilke oplysninger der skal medtages op klik opdater. Første kolonne angiver hvor notatet hentes fra. Bemærkningskolonne det angivne forhold som skal følges op eller rapporteres. Når oplysningerne er hentet til listen er det muligt i konklusion og reference kolonnen at notere konklusionen på opfølgningen, status og angive init og tidspunkt for hvornår punktet er afsluttet.Arbejdssiden dokumenter opfølgning og afslutning på åbenstående poster, forudsat de er angivet RN eller BTL under udførelsen.Anvendelse af arbejdssiden har ikke indvirkning på den øvrige dokumentation. Der skal således ikke tilbageløb af oplysninger frasiden til fx øvrige områdekonklusioner, arbejdssider.");
      // Approval, client-responsible and audit-responsible signatures start with empty name and
      // position and a zero date, so they begin unsigned.
      TopPanelFrameUnit.TTopPanel_Frame.EstablishApprovedByMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0);
      TopPanelFrameUnit.TTopPanel_Frame.EstablishClientRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);
      TopPanelFrameUnit.TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);
      
      // Uppföljningspunkter
      vOwnGrid = new MvModelUnit.TGridMd("followup-endless", 
        "");
      // LoadTemplateFile writes to this grid's columns by position through GetModel(0),
      // GetModel(1) and GetModel(2), so the order of these AddModel calls decides which column
      // each template value lands in.
      vOwnGrid.AddModel(new MvModelUnit.TColMd("caption", new MvModelUnit.TStrMd("caption", "")), true);
      vOwnGrid.AddModel(new MvModelUnit.TColMd("col-note", new MvModelUnit.TStrMd("col-note", "")), true);
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-ref", new MvModelUnit.TStrMd("", "")), true);
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-status", new MvModelUnit.TStrMd("", "")), true);
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-clear", new MvModelUnit.TStrMd("", "")), true);
      this.AddModel(vOwnGrid, true);
      
      // Uppföljningspunkter ledning
      vOwnGrid = new MvModelUnit.TGridMd("followup-endless-managment", 
        "");
      // The management grid repeats the caption, note, ref, status and clear columns of the first
      // grid and adds col-letter and col-edit between note and ref.
      vOwnGrid.AddModel(new MvModelUnit.TColMd("caption", new MvModelUnit.TStrMd("caption", "")), true);
      vOwnGrid.AddModel(new MvModelUnit.TColMd("col-note", new MvModelUnit.TStrMd("col-note", "")), true);
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-letter", new MvModelUnit.TStrMd("", "")), true);
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-edit", new MvModelUnit.TStrMd("", "")), true);
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-ref", new MvModelUnit.TStrMd("", "")), true);
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-status", new MvModelUnit.TStrMd("", "")), true);
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-clear", new MvModelUnit.TStrMd("", "")), true);
      this.AddModel(vOwnGrid, true);
      
      // Uppföljningspunkter modifikationer
      vOwnGrid = new MvModelUnit.TGridMd("followup-endless-modified", 
        "");
      // CollectUnmodifiedCaptions and HasUnselectedModificationChoice read this grid from the
      // stored follow-up model by column name: caption, col-hasmod and col-status2.
      vOwnGrid.AddModel(new MvModelUnit.TColMd("caption", new MvModelUnit.TStrMd("caption", "")), true);
      vOwnGrid.AddModel(new MvModelUnit.TColMd("col-note", new MvModelUnit.TStrMd("col-note", "")), true);
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-ref", new MvModelUnit.TStrMd("", "")), true);
      // The col-hasmod flag is the per-row tick that CollectUnmodifiedCaptions checks against a
      // "Modifikationer" status choice.
      vOwnGrid.AddModel(new MvModelUnit.TColMd("col-hasmod", new MvModelUnit.TBoolMd("", false, true)), true);
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-status", new MvModelUnit.TStrMd("", "")), true);
      // New rows start with the placeholder "[Foretag valg]" in col-status2.
      // HasUnselectedModificationChoice treats that placeholder, or an empty value, as no choice
      // made.
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-status2", new MvModelUnit.TStrMd("col-status2", "[Foretag valg]")), true);
      vOwnGrid.AddModel(
        new MvModelUnit.TColMd("col-clear", new MvModelUnit.TStrMd("", "")), true);
        
      this.AddModel(vOwnGrid, true);
      
      // GetHasData and AddOwnReportData read followup-summation by this address.
      this.AddModel(new MvModelUnit.TBoolMd("numbered-letter", ""), true);
      this.AddModel(new MvModelUnit.TStrMd("followup-summation", ""), true);
      // The three add-to flags are the switches GenerateReport and AddOwnReportData pass by name,
      // one for each report target.
      this.AddModel(new MvModelUnit.TBoolMd("add-to-pm-conclusion", false, true), true);
      this.AddModel(new MvModelUnit.TBoolMd("add-to-letter-conclusion", false, true), true);
      this.AddModel(new MvModelUnit.TBoolMd("add-to-modified-conclusion", false, true), true);

      // All three splitter positions start at 250.
      this.AddModel(new MvModelUnit.TIntMd("splitter1-pos", 250), true);
      this.AddModel(new MvModelUnit.TIntMd("splitter2-pos", 250), true);
      this.AddModel(new MvModelUnit.TIntMd("splitter3-pos", 250), true);

    }

    /// <summary>
    /// Appends one row to the followup-endless grid for each "item" element under the template's
    /// "list" element, and copies metadata values into the page. Nothing happens when the template
    /// name resolves to an empty path or no stream can be read.
    /// </summary>
    [global::Elrevia.Delphi.TMethodAttribute(4)]
    public static void LoadTemplateFile(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory Self, [In] global::System.String TemplateName, 
      global::MvModelUnit.ModelNode FormMd)
    {
      // The grid is looked up before the template is opened, and it is used only inside the item
      // loop.
      MvModelUnit.TGridMd ownGrid = (MvModelUnit.TGridMd)FormMd.FindModel("followup-endless", false);
      // The template name is resolved through the customer extensions, and an empty result skips
      // the whole load.
      string vFullTemplatePath = AuditBasicUnit.TCustomerExtensions.GetFileName(AuditBasicUnit.TCustomerExtensions.CustomerExtensionsFactory.Instance, TemplateName);
      if (!string.IsNullOrEmpty(vFullTemplatePath))
      {
        TStream vTemplateStream = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(vFullTemplatePath);
        if (vTemplateStream != null)
        {
          try
          {
            IXMLNode vNode;
            // Options are set to zero and whitespace is preserved before loading, so text node
            // values are not trimmed by the parser; GetXmlNodeText then removes CR/LF itself.
            IXMLDocument vXML = new TXMLDocument(null);
            vXML.SetOptions(0);
            vXML.SetParseOptions(TParseOptions.poPreserveWhiteSpace);
            vXML.LoadFromStream(vTemplateStream, 0);
            if (vXML.GetDocumentElement() != null)
            {
              // The id, help text, caption and conclusion caption all come from the "metadata"
              // element. If it is absent, GetXmlNodeText returns an empty string for each of them,
              // and existing target fields are set to empty.
              vNode = vXML.GetDocumentElement().GetChildNodes().FindNode("metadata", "");
              MvModelUnit.ModelNode md = FormMd.FindModel("id", false);
              if (md != null)
                ((MvModelUnit.TStrMd)(md)).Value = GetXmlNodeText(vNode, "id");

              TopPanelFrameUnit.TTopPanel_Frame.InsertHelptext_MemoMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, FormMd, GetXmlNodeText(vNode, "help-text"));

              md = FormMd.FindModel("caption", false);
              if (md != null)
                ((MvModelUnit.TStrMd)(md)).Value = GetXmlNodeText(vNode, "col-note");

              md = FormMd.FindModel("conclusion-caption", false);
              if (md != null)
                ((MvModelUnit.TStrMd)(md)).Value = GetXmlNodeText(vNode, "conclusion-caption");

              // vCount tracks the index of the row just added, so it advances only for "item"
              // elements. Example: children item, comment, item give row indexes 0 and 1.
              int vCount = 0;
              
              vNode = vXML.GetDocumentElement().GetChildNodes().FindNode("list", "");
              IXMLNode vChild = vNode.GetChildNodes().First();
              if (vChild != null)
              {
                do
                {
                  // Sibling nodes with any other local name, such as whitespace text nodes kept by
                  // poPreserveWhiteSpace, are stepped over without adding a row.
                  if (vChild.GetLocalName() == "item")
                  {
                    ownGrid.AddRow();
                    // The item's id is written to column 0, the menu flag to column 1 only when
                    // that cell is a TBoolMd ("t" means true), and the item caption to column 2.
                    string vUnikeId = GetXmlNodeText(vChild, "id");
                    ((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(ownGrid.GetModel(0))).get_Value(vCount))).Value = vUnikeId;
                    MvModelUnit.TBoolMd vMenuMd = ((MvModelUnit.TColMd)(ownGrid.GetModel(1))).get_Value(vCount) as MvModelUnit.TBoolMd;
                    if (vMenuMd != null)
                      vMenuMd.Value = (GetXmlNodeText(vChild, "menu") == "t");
                    ((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(ownGrid.GetModel(2))).get_Value(vCount))).Value = GetXmlNodeText(vChild, "caption");
                    // A missing id does not stop the load. The user is shown a Yes-only
                    // confirmation naming the caption, and the row is kept.
                    if (string.IsNullOrEmpty(vUnikeId))
                    {
                      string vMessage = "This question has no unique GUID. Make a mark on this Caption: " + ((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(ownGrid.GetModel(2))).get_Value(vCount))).Value;
                      AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(vMessage, TMsgDlgType.mtConfirmation, new TMsgDlgBtn[] { TMsgDlgBtn.mbYes }, 0);
                    }

                    vCount = vCount + 1;
                  }
                  // The loop walks siblings until NextSibling returns null, so every child of the
                  // "list" element is visited once.
                  vChild = vChild.NextSibling();
                } while (vChild != null);
              }
            }
          }
          finally
          {
            // The stream is freed in finally, so it is released even when parsing or a dialog
            // raises.
            vTemplateStream.Free();
          }
        }
      }
    }

    /// <summary>
    /// Instance form of the lookup, which returns this model itself.
    /// </summary>
    public TMvFollowUpCheckListModel GetFollowUpCheckListModel()
    { 
      return this;
    }

    /// <summary>
    /// Finds a stored instance by its model path. Self is the factory, and it is unused here except
    /// to be passed through by the overload below.
    /// </summary>
    [global::Elrevia.Delphi.TMethodAttribute(4)]
    public static TMvFollowUpCheckListModel GetFollowUpCheckListModel(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, 
      [In] global::System.String aYear, [In] global::System.String FormId)
    { 
      // The path is aYear + group string + "/" + FormId, lower-cased as a whole. Example: year
      // "Y", group "G" and form "F" give "yg/f". The cast assumes the model found there is of this
      // class.
      return (TMvFollowUpCheckListModel)MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, global::Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.GroupString() + "/" + FormId));
    }

    /// <summary>
    /// Takes the storage unit, year string and FormId from the navigation item and delegates to the
    /// path-based lookup.
    /// </summary>
    [global::Elrevia.Delphi.TMethodAttribute(4)]
    public static TMvFollowUpCheckListModel GetFollowUpCheckListModel(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory Self, MvNavigationTreeUnit.TMvFormItemMd ItemMd)
    { 
      return GetFollowUpCheckListModel(Self, MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr(), ItemMd.FormId);
    }
      
    /// <summary>
    /// Writes the client-responsible sign, position and date into the stored follow-up model, but
    /// only when that model exists and already has an approved-by entry; otherwise it does nothing.
    /// </summary>
    [global::Elrevia.Delphi.TMethodAttribute(4)]
    public static void SetSignAndDate(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear,
      string aSign, string aPosition, 
      TDateTime aDate)
    { 
      // The path is the lower-cased aYear followed directly by "followup", with no separator
      // added, so aYear must already end with the needed path delimiter. Example: "Y" gives
      // "yfollowup".
      MvModelUnit.ModelNode md = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, global::Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + "followup"));
      if ((md != null) && SignatureFrameUnit.TSignatureFrame.ExistsApprovedBy(md)) 
      { 
        SignatureFrameUnit.TSignatureFrame.UpdateClientRespSignAndDate(md, aSign, aPosition, aDate, false);
      }
    }
 
    /// <summary>
    /// Returns the navigation group that holds this form: the tree is searched for the form item
    /// whose model class name matches this class, and that item's owner is returned.
    /// </summary>
    [global::Elrevia.Delphi.TMethodAttribute(4)]
    public static MvNavigationTreeUnit.TItemMd FindGroupMenu(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    { 
      MvNavigationTreeUnit.TItemMd vGroupMd = null;
      MvNavigationTreeUnit.TMvFormItemMd vFormMd = MvNavigationTreeUnit.TMvFormItemMd.FindMvForm_FromModelClass((((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit))).GetTreeModel(true), MvModelUnit.ModelNode.ClassName(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance));
      // The result stays null when no form item is found or its owner is missing or not a TItemMd.
      if (vFormMd != null && vFormMd.Owner != null && vFormMd.Owner is MvNavigationTreeUnit.TItemMd)
        vGroupMd = vFormMd.Owner as MvNavigationTreeUnit.TItemMd;
      return vGroupMd;
      }

    /// <summary>
    /// Reports data only when followup-summation exists and its trimmed text is non-empty. Example:
    /// "  " gives false, " x " gives true.
    /// </summary>
    public override bool GetHasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    {
      bool vHasData = false;
      MvModelUnit.ModelNode md = GetModelWithAddress("followup-summation");
      vHasData = !(md == null || global::Elrevia.Delphi.Units.System.WStrCmp(global::Elrevia.Vcl.Units.SysUtils.Trim(((MvModelUnit.TStrMd)(md)).Value), "")  == 0);
      return vHasData;

    }

    /// <summary>
    /// Adds the conclusion caption as one report comment, and only for the instance whose Id equals
    /// the factory's hard-coded form id; other instances return empty report data.
    /// </summary>
    public override AuditReportGeneratorUnit.TReportGeneratorData GenerateReport(AuditReportGeneratorUnit.TReportGeneratorSettings Settings)
    {
      AuditReportGeneratorUnit.TReportGeneratorData vReportData = new AuditReportGeneratorUnit.TReportGeneratorData();
      if (global::Elrevia.Delphi.Units.System.WStrCmp(Id, TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId()) == 0)
      {
        MvModelUnit.ModelNode vMd = GetModelWithAddress("conclusion-caption");
        if (vMd != null)
        {
          string vCaption = ((MvModelUnit.TStrMd)(vMd)).Value;
          // Targets are tried in order: PM, letter to board, modified. A later call runs only when
          // the earlier one returned false. Example: if the PM call returns true, the letter and
          // modified calls are skipped. Each call gets a flag saying whether its status bit is set
          // in Settings.Statuses.
          if (!vReportData.AddComment(vCaption, this, "conclusion", "add-to-pm-conclusion", 
            (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
            if (!vReportData.AddComment(vCaption, this, "conclusion", "add-to-letter-conclusion", 
              (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
              vReportData.AddComment(vCaption, this, "conclusion", "add-to-modified-conclusion", 
                (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
        }
      }
      return vReportData;

    }

    /// <summary>
    /// Own reports for this page are laid out in landscape.
    /// </summary>
    public override AuditPrint.TPageLayout OwnReportDirection()
    {
      return AuditPrint.TPageLayout.plLandscape;
    }

    /// <summary>
    /// For the hard-coded form only, adds the follow-up summary text to the own-report page as a
    /// note, along with its three include-flag names.
    /// </summary>
    public override void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TItemMd TreeMd, 
      ReTypes.TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage)
    {
      if (global::Elrevia.Delphi.Units.System.WStrCmp(Id, TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId()) == 0)
      {
        MvModelUnit.ModelNode vMd = GetModelWithAddress("followup-summation");
        if (vMd != null)
        {
          string vObs = ((MvModelUnit.TStrMd)(vMd)).Value;
          // The three add-to flag names are passed as one list, so the note is tied to all the
          // report targets at once instead of one comment per target.
          ReportPage.AddNoteCb3(vObs, this, $"followup-summation", new [] { "add-to-pm-conclusion"
            , "add-to-letter-conclusion"
            , "add-to-modified-conclusion"
          }, ReTypes.TReportIncludeNCOption.ncNotes, ReportOptions.Options);
        }
      }
    }

    /// <summary>
    /// Runs three warning checks and updates their registered status through the shared error
    /// registry. The first and third link to this form, and the second links to the audit report
    /// form.
    /// </summary>
    public static void AuditErrorsControles(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    {
      AuditErrorContext vContext = new AuditErrorContext();
      vContext.AppStorageUnit = AppStorageUnit;
      vContext.AuditStorageUnit = ((AuditStorageUnit.TAuditStorageUnit)vContext.AppStorageUnit);
      // All three checks are skipped, and their status is left unchanged, unless both the base
      // model and the list base model of the modified-report handler exist.
      if (ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetBaseModel(vContext.AppStorageUnit) != null && ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetListBaseModel(vContext.AppStorageUnit) != null)
      {
        // Only whether the collected caption string is empty matters here. Any matching row makes
        // the warning active.
        bool vHasError = global::Elrevia.Delphi.Units.System.WStrCmp(CollectUnmodifiedCaptions(ref vContext), "")  != 0;
        ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(vContext.AuditStorageUnit, "{8D4C5853-35B8-423A-8C64-88C9DD56FF77}", 
          TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId(), vHasError, ErrorRegistrationUnit.TValidationControlType.vcWarning, 
          "Modifikation/fremhævelse er ikke valgt", "", new NavigationViewTypesUnit.TExecuteMvForm(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId()));
        
        // The warning is active when modifications exist but none of the three conclusion choices
        // has been made.
        ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(vContext.AuditStorageUnit, "{06148520-BF7E-4D38-BCC1-8B82DCAB47A0}", 
          TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId(), NeedsModifiedConclusion(ref vContext), ErrorRegistrationUnit.TValidationControlType.vcWarning, 
          "Valg af modificeret konklusion mangler", "", 
          new NavigationViewTypesUnit.TExecuteMvForm(AuditReportDanDocumentUnit.TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind.HardCodedFormId()));
        
        // The warning is active when any captioned row still has the placeholder or an empty
        // status choice.
        ErrorRegistrationUnit.TRegisterError.GetInstance().UpdateErrorStatus(vContext.AuditStorageUnit, "{F17DD493-1842-4C4A-AE8A-529D8CE11A22}", 
          TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId(), HasUnselectedModificationChoice(ref vContext), ErrorRegistrationUnit.TValidationControlType.vcWarning, 
          "Modifikation/ikke modifikation er ikke valgt i dropdown", "", new NavigationViewTypesUnit.TExecuteMvForm(TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId()));
      }
    }

    /// <summary>
    /// Concatenates the captions of rows in the stored modification grid whose col-status2 is
    /// exactly "Modifikationer" but whose col-hasmod is unticked. Captions are joined with no
    /// separator, and a missing grid gives an empty string.
    /// </summary>
    private static string CollectUnmodifiedCaptions([In] ref AuditErrorContext Context)
    {
      MvModelUnit.TGridMd vErrorGrid;
      int vRowCount;
      int vRow;
      bool vHasModification;
      string ErrorDescriptions;
      MvModelUnit.ModelNode md = MvUtilsUnit.TMvUtil.GetModel(Context.AppStorageUnit, global::Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("root/years[1]/summary-review/followup"));
      ErrorDescriptions = "";
      vErrorGrid = ((MvModelUnit.TGridMd)md.FindModel("followup-endless-modified", false));
      if (vErrorGrid != null)
      {
        vRow = 0;
        // The bound is taken once as RowCount() - 1. The cell helpers are passed vRow + 1, so rows
        // 0..n-1 are requested as 1..n.
        for (vRowCount = vErrorGrid.RowCount() - 1; vRow <= vRowCount; vRow++)
        {
          global::System.String vManagementComments = MvUtilsUnit.TMvUtil.GetGridCellStrValue(vErrorGrid, "col-status2", vRow + 1);
          global::System.String vCaption = MvUtilsUnit.TMvUtil.GetGridCellStrValue(vErrorGrid, "caption", vRow + 1);
          vHasModification = MvUtilsUnit.TMvUtil.GetGridCellBoolValue(vErrorGrid, "col-hasmod", vRow + 1);

          // The comparison is exact and case-sensitive through WStrCmp, so any other spelling of
          // the status does not count.
          if (global::Elrevia.Delphi.Units.System.WStrCmp(vManagementComments, "Modifikationer") == 0 && !vHasModification)
            ErrorDescriptions = ErrorDescriptions + vCaption;
        }
      }
      return ErrorDescriptions;

    }

    /// <summary>
    /// Returns true only when the "1. MODIFIKATIONER" category holds modifications and none of the
    /// three conclusion getters (lack of conclusion, offensive, with reservation) returns true.
    /// </summary>
    private static bool NeedsModifiedConclusion([In] ref AuditErrorContext Context)
    {
      bool IsForeckomConclusions = false;

      // The && chain stops at the first false term, so the conclusion getters are not called when
      // the category has no modifications.
      if (ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.IsThereModificationsInCategory(Context.AuditStorageUnit, "1. MODIFIKATIONER", 0, false) 
        && !ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetLackOfConclusion(Context.AppStorageUnit) 
        && !ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetOffensiveConclusion(Context.AppStorageUnit) 
        && !ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetConclusionWithReservation(Context.AppStorageUnit))
          IsForeckomConclusions = true;

      return IsForeckomConclusions;
    }

    /// <summary>
    /// Scans the same stored modification grid and returns true as soon as any row with a caption
    /// has no status choice. A missing grid or a grid with no rows gives false.
    /// </summary>
    private static bool HasUnselectedModificationChoice([In] ref AuditErrorContext Context)
    {
      MvModelUnit.TGridMd vErrorGrid;
      int vRowCount;
      int vRow;
      bool vHasModificationsError;
      MvModelUnit.ModelNode md = MvUtilsUnit.TMvUtil.GetModel(Context.AppStorageUnit, global::Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("root/years[1]/summary-review/followup"));
      vHasModificationsError = false;
      vErrorGrid = ((MvModelUnit.TGridMd)md.FindModel("followup-endless-modified", false));
      if (vErrorGrid != null)
      {
        vRow = 0;
        for (vRowCount = vErrorGrid.RowCount() - 1; vRow <= vRowCount; vRow++)
        {
          global::System.String vManagementComments = MvUtilsUnit.TMvUtil.GetGridCellStrValue(vErrorGrid, "col-status2", vRow + 1);
          global::System.String vCaption = MvUtilsUnit.TMvUtil.GetGridCellStrValue(vErrorGrid, "caption", vRow + 1);
          // Rows with an empty caption are ignored, so blank rows never raise the warning.
          if (global::Elrevia.Delphi.Units.System.WStrCmp(vCaption, "") != 0)
          {
            // The new-row default "[Foretag valg]" and an empty value both count as unselected.
            // Example: a captioned row left at its default sets the flag.
            if ((global::Elrevia.Delphi.Units.System.WStrCmp(vManagementComments, "[Foretag valg]")  == 0
              || global::Elrevia.Delphi.Units.System.WStrCmp(vManagementComments, "")  == 0))
              vHasModificationsError = true;
          }
        }
      }
      return vHasModificationsError;

    }

    /// <summary>
    /// Returns the filtered text of the named child of ParentNode, or an empty string when the
    /// parent is null, the child is missing, or the child's value is null.
    /// </summary>
    private static string GetXmlNodeText(IXMLNode ParentNode, [In] string NodeName)
    {
      string vText = "";
      if (ParentNode != null)
      {
        IXMLNode vNode = ParentNode.GetChildNodes().FindNode(NodeName, "");
        // A null node value is checked first so that Convert.ToString never sees it. Line breaks
        // are then passed through TXml.FilterCrLf before the text is stored in single-line fields.
        if (vNode != null && !global::Elrevia.Vcl.Units.Variants.VarIsNull(vNode.GetNodeValue()))
          vText = MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.MetaTXml.Instance, global::System.Convert.ToString(vNode.GetNodeValue()));
      }
      return vText;
    }
  }

}
