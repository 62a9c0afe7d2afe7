/*
 * Holds the documentation guide form: a checklist grid with question and answer columns filled
 * from an XML file beside the executable, plus string models for the documentation amount, the
 * documentation options and several free-text fields, all created in PageFactory. Documentation
 * options are stored in the "documentation-options" model as comma-separated language-independent
 * option names. StrToDocumentationOptions and DocumentationOptionsToStr convert between that text
 * and the option set, and the DocumentationOptions property reads and writes it. Static helpers
 * find the first-year guide in a storage and report whether documentation is large or minimal, or
 * whether an option is on. When the guide is absent, they fall back to country-specific defaults.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace MvDocumentationGuideUnit
{
    [TUnitNameAttribute("MvDocumentationGuideUnit")]
    public partial class TMvDocumentationGuideModel : AuditFormMdUnit.TAuditFormMd
    {
        /// <summary>
        /// Parses the stored text on every read; the model is cast without a null check, so it must
        /// exist, as PageFactory creates it.
        /// </summary>
        internal TDocumentationOptionSet GetDocumentationOptions()
        {
            return StrToDocumentationOptions(
                Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationGuideClassRef,
                ((MvModelUnit.TStrMd)this.FindModel("documentation-options", false)).Value);
        }
        internal void SetDocumentationOptions(
            [InAttribute] TDocumentationOptionSet Value)
        {
            bool StateChanged;
            MvModelUnit.TStrMd DocumentationOptionsModel = ((MvModelUnit.TStrMd)
                this.FindModel("documentation-options", false));
            // Computed before the new value is written because IsUseAptaDocumentationOnInModel
            // reads the stored text; it is true only when doUseAptaDocumentation goes from off to
            // on, so switching it off or leaving it on triggers nothing.
            StateChanged = !this.IsUseAptaDocumentationOnInModel() &&
                (Value & TDocumentationOptionSet.doUseAptaDocumentation) != 0;
            // Stored with language-independent names, so the saved text does not depend on the
            // user interface language.
            DocumentationOptionsModel.Value = DocumentationOptionsToStr(
                Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationGuideClassRef,
                Value);
            if (StateChanged)
            {
                // Reached only on the off-to-on change, so the last argument is always true here.
                MvWorkPaperUnit.TMvWorkPaperModel.ChangeStateOnUseSelectionQueries(
                    MvWorkPaperUnit.TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup,
                    MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this),
                    StateChanged);
            }
        }
        /// <summary>
        /// Scans the stored text instead of parsing it into a set, so an unknown item just fails to
        /// match rather than raising the exception StrToDocumentationOption throws.
        /// </summary>
        internal bool IsUseAptaDocumentationOnInModel()
        {
            int I;
            TStringList AMomentItems;
            string ADocumentationOptions = ((MvModelUnit.TStrMd)
                this.FindModel("documentation-options", false)).Value;
            AMomentItems = new TStringList();
            try
            {
                // With StrictDelimiter only commas split items;
                // "RisksAreSetOnAccountClaims,UseAptaDocumentation" gives two items, and the
                // second one matches.
                AMomentItems.StrictDelimiter = true;
                AMomentItems.CommaText = ADocumentationOptions;
                {
                    int LastIndex = AMomentItems.Count - 1;
                    int Start_ = 0;
                    if (LastIndex >= Start_)
                    {
                        for (I = Start_; I <= LastIndex; I++)
                        {
                            if (Elrevia.Delphi.Units.System.
                                CompareStrings(AMomentItems.get_Strings(I),
                                DocumentationOptionToStr(
                                Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationGuideClassRef,
                                TDocumentationOption.doUseAptaDocumentation, true)) == 0)
                            {
                                // Returning inside try still runs the finally block, so the list
                                // is freed on both exits.
                                return true;
                            }
                        }
                    }

                    return false;
                }
            }
            finally
            {
                AMomentItems.Free();
            }
        }
        public TMvDocumentationGuideModel GetDocumentationGuideModel()
        {
            return this;
        }
        /// <summary>
        /// Replaces the checklist questions from the XML file; when the file does not exist nothing
        /// changes, and existing rows are kept.
        /// </summary>
        public void LoadQuestionList([InAttribute] string FilePath)
        {
            if (Elrevia.Vcl.Units.SysUtils.FileExists(FilePath))
            {
                int I;
                // The "checklist" grid must already be added, which PageFactory does before
                // calling this.
                MvModelUnit.TGridMd checklist = ((MvModelUnit.TGridMd)
                    this.GetModelWithAddress("checklist"));
                // All rows are deleted before reloading, so earlier answers are dropped along with
                // the old questions.
                checklist.DeleteAllRows();
                MvModelUnit.TColMd checklistQuestion = ((MvModelUnit.TColMd)
                    checklist.GetModel(0));
                string QuestionText;
                IXMLNode AnElement;
                IXMLDocument ADocument =
                    new TXMLDocument(null);
                ADocument.SetOptions(0);
                ADocument.SetActive(true);
                // Whitespace is preserved both in the parse options and on the DOM document, so
                // question text keeps its inner spacing; FilterCrLf then handles line breaks.
                ADocument.SetParseOptions(ADocument.GetParseOptions() |
                    TParseOptions.poPreserveWhiteSpace);
                ((IDOMParseOptions)ADocument.GetDOMDocument()).preserveWhiteSpace =
                    true;
                ADocument.LoadFromFile(FilePath);
                if (ADocument.GetDocumentElement() != null)
                {
                    I = 0;
                    // Only direct children of the root element are visited; a root with no
                    // children adds no rows.
                    if ((AnElement = ADocument.GetDocumentElement().GetChildNodes().
                        First()) != null)
                        do
                        {
                            QuestionText = string.Empty;
                            if (Elrevia.Delphi.Units.System.
                                CompareStrings(AnElement.GetLocalName(),
                                "question") == 0)
                            {
                                QuestionText =
                                    MvModelUnit.TXml.FilterCrLf(
                                    MvModelUnit.TXml.XmlClassRef.Instance, AnElement.GetText());
                                checklist.AddRow();
                                ((MvModelUnit.TStrMd)checklistQuestion.get_Value(I)).Value = QuestionText;
                                I++;
                            }

                            AnElement = AnElement.NextSibling();
                        }
                        while (AnElement != null);
                }
            }

        }
        /// <summary>
        /// Builds this page's models: top panel parts, the checklist grid, default documentation
        /// amount and options, and empty note, assignment, environment and regulatory fields.
        /// </summary>
        public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd,
            [InAttribute] string FormCaption)
        {
            TopPanelFrameUnit.TTopPanel_Frame.EstablishBasicMd(
                TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, FormCaption,
                CustMsgUnit.TCustomerOverrideMsg.GetMsg(
                CustMsgUnit.TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage,
                ItemMd.GuideTextNumber));
            TopPanelFrameUnit.TTopPanel_Frame.EstablishApprovedByMd(
                TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "",
                (TDateTime)0);
            TopPanelFrameUnit.TTopPanel_Frame.EstablishClientRespSignAndDateMd(
                TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "",
                (TDateTime)0, false);
            TopPanelFrameUnit.TTopPanel_Frame.EstablishAuditRespSignAndDateMd(
                TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "",
                (TDateTime)0, false);
            MvModelUnit.TGridMd ChecklistGridMd = new MvModelUnit.TGridMd(
                "checklist");
            ChecklistGridMd.AddModel(new MvModelUnit.TColMd("question",
                new MvModelUnit.TStrMd("", "")), true);
            ChecklistGridMd.AddModel(new MvModelUnit.TColMd("answer",
                new MvModelUnit.TStrMd("", "")), true);
            // Added before LoadQuestionList, which looks the grid up by the address "checklist".
            this.AddModel(ChecklistGridMd, true);
            AuditStorageUnit.TAuditStorageUnit AuditStorage = (
                AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.
                GetAppStorageUnitFromModel(ItemMd);
            CountrySpecificBaseUnit.TBaseCountrySpecific CountrySpecific =
                AuditStorage.CountrySpecific;
            this.LoadQuestionList(QuestionFilePath(
                Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationGuideClassRef));
            // A new guide starts at "limited", which LargeDocumentation reads as not large and
            // MinimalDocumentation reads as not minimal.
            this.AddModel(new MvModelUnit.TStrMd("amount-of-doc", "limited"),
                true);
            // Initial options come from the country-specific default set, written in the same text
            // format the property parses.
            this.AddModel(new MvModelUnit.TStrMd("documentation-options",
                DocumentationOptionsToStr(
                Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationGuideClassRef,
                CountrySpecific.DefaultDocumentationOption())), true);
            this.AddModel(new MvModelUnit.TStrMd("note", ""), true);
            this.AddModel(new MvModelUnit.TStrMd("assignement-type", ""), true);
            this.AddModel(new MvModelUnit.TBoolMd("clientenvironment", ""), true);
            this.AddModel(new MvModelUnit.TStrMd("regulatory", ""), true);
        }
        /// <summary>
        /// Builds the address from the year prefix, the guide group string, "/" and the form id,
        /// lowercases it and looks it up in the storage; the static helpers pass "/root/years[1]/"
        /// to reach the first year and treat a null result as no guide.
        /// </summary>
        [TMethodAttribute(4u)]
        public static TMvDocumentationGuideModel GetDocumentationGuideModel(DocumentationGuideClassRef Self,
            BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
            string aYear)
        {
            return (TMvDocumentationGuideModel)
                MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit,
                Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(
                aYear + DocumentationGuideClassRef.GuideInstance.GroupString() + "/" +
                DocumentationGuideClassRef.GuideInstance.HardCodedFormId()));
        }
        /// <summary>
        /// Takes the storage and year string from a navigation item and delegates to the
        /// address-based overload.
        /// </summary>
        [TMethodAttribute(4u)]
        public static TMvDocumentationGuideModel GetDocumentationGuideModel(
            DocumentationGuideClassRef Self, MvNavigationTreeUnit.TMvFormItemMd ItemMd)
        {
            return
                TMvDocumentationGuideModel.GetDocumentationGuideModel(Self,
                MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd),
                ItemMd.GetYearStr());
        }
        /// <summary>
        /// Matches S against each option's name in the chosen form; any other text, an empty string
        /// included, throws, so stored text may contain only known names.
        /// </summary>
        [TMethodAttribute(4u)]
        public static TDocumentationOption StrToDocumentationOption(DocumentationGuideClassRef Self,
            [InAttribute] string S,
            [DefaultParameterValueAttribute(false)] bool LanguageIndependentText)
        {
            if (Elrevia.Delphi.Units.
                System.CompareStrings(S,
                DocumentationOptionToStr(Self,
                TDocumentationOption.doRisksAreSetOnAccountClaims,
                LanguageIndependentText)) == 0)
            {
                return TDocumentationOption.doRisksAreSetOnAccountClaims;
            }
            else
            {
                if (Elrevia.Delphi.Units.System.CompareStrings(
                    S, DocumentationOptionToStr(Self,
                    TDocumentationOption.doUseAptaDocumentation,
                    LanguageIndependentText)) == 0)
                {
                    return TDocumentationOption.doUseAptaDocumentation;
                }
                else
                {
                    throw Elrevia.Vcl.ExceptionHelper.CreateFmt(
                        Elrevia.Delphi.Units.System.GetMetaFromHandle(
                        typeof(System.Exception).TypeHandle),
                        "Internal error: TMvDocumentationGuideModel.StrToMateriality " +
                        "called with \"%0:S\"", new object[1] { S });
                }
            }
        }
        /// <summary>
        /// Sets bit n for each listed option with ordinal n; for example, ordinal 1 adds value 2.
        /// An empty string gives the empty set.
        /// </summary>
        [TMethodAttribute(4u)]
        public static TDocumentationOptionSet StrToDocumentationOptions(DocumentationGuideClassRef Self,
            [InAttribute] string S)
        {
            int I;
            TStringList DocumentationOptions;
            TDocumentationOptionSet Result = 0;
            DocumentationOptions = new TStringList();
            DocumentationOptions.StrictDelimiter = true;
            // Splits on commas only, as IsUseAptaDocumentationOnInModel does, so both read the
            // same item boundaries.
            DocumentationOptions.CommaText = S;
            {
                int LastIndex = DocumentationOptions.Count - 1;
                int Start_ = 0;
                if (LastIndex >= Start_)
                {
                    for (I = Start_; I <= LastIndex; I++)
                    {
                        // Expects language-independent names, matching what
                        // DocumentationOptionsToStr writes; an unknown name throws out of this
                        // method.
                        TDocumentationOption DocumentationOption =
                            TMvDocumentationGuideModel.StrToDocumentationOption(Self,
                            DocumentationOptions.get_Strings(I), true);
                        if (DocumentationOption <= TDocumentationOption.doUseAptaDocumentation)
                            Result |= (TDocumentationOptionSet)
                                (((byte)DocumentationOption) < 8 ? (1 <<
                                ((byte)DocumentationOption)) : 0);
                    }
                }
            }

            DocumentationOptions.Free();
            return Result;
        }
        /// <summary>
        /// Returns the fixed name used for storage when LanguageIndependentText is true, and
        /// otherwise the display resource string; an option with no case returns an empty string.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string DocumentationOptionToStr(DocumentationGuideClassRef Self,
            TDocumentationOption DocumentationOption,
            [DefaultParameterValueAttribute(false)] bool LanguageIndependentText)
        {
            string Result = "";
            if (LanguageIndependentText)
            {
                switch (DocumentationOption)
                {
                    case TDocumentationOption.doRisksAreSetOnAccountClaims:
                        Result = "RisksAreSetOnAccountClaims";
                        break;
                    case TDocumentationOption.doUseAptaDocumentation:
                        Result = "UseAptaDocumentation";
                        break;
                }
            }
            else
            {
                switch (DocumentationOption)
                {
                    case TDocumentationOption.doRisksAreSetOnAccountClaims:
                        Result = AuditAppRes.Properties.Resources.
                                 MvDocumentationGuide_RisksAreSetOnAccountClaimsStr;
                        break;
                    case TDocumentationOption.doUseAptaDocumentation:
                        Result = AuditAppRes.Properties.Resources.
                                 MvDocumentationGuide_UseAptaDocumentationStr;
                        break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Walks ordinals from doRisksAreSetOnAccountClaims up to 7 and appends the
        /// language-independent name of each set bit. Output follows ordinal order, the empty set
        /// gives "", and StrToDocumentationOptions reads the result back.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string DocumentationOptionsToStr(DocumentationGuideClassRef Self,
            TDocumentationOptionSet DocumentationOptionSet)
        {
            TDocumentationOption DocumentationOption;
            TDocumentationOptionSet J;
            string Result = "";
            J = DocumentationOptionSet;
            DocumentationOption =
                TDocumentationOption.doRisksAreSetOnAccountClaims;
            do
            {
                if (((byte)DocumentationOption) < 8 ? ((((byte)J) & (1 <<
                    ((byte)DocumentationOption))) != 0) : false)
                {
                    // A comma is added only once Result is non-empty, so there is no leading
                    // separator.
                    if (Elrevia.Delphi.Units.System.CompareStrings(
                        Result, "") != 0)
                        Result += ",";
                    Result += TMvDocumentationGuideModel.DocumentationOptionToStr(
                        Self, DocumentationOption, true);
                }

                { DocumentationOption = (TDocumentationOption)(((byte)DocumentationOption) + 1) ;}
            }
            while (!(((byte)DocumentationOption) == 8));
            return Result;
        }
        /// <summary>
        /// ExtractFilePath keeps the trailing path separator, so the file name is appended
        /// directly.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string QuestionFilePath(DocumentationGuideClassRef Self)
        {
            return Elrevia.Vcl.Units.SysUtils.ExtractFilePath(
                Elrevia.Vcl.Units.Forms.Application.ExeName) +
                "DocGuideQuestions.xml";
        }
        /// <summary>
        /// True unless the first-year guide exists and its amount equals "limited", compared
        /// case-insensitively; with no guide the result is true.
        /// </summary>
        [TMethodAttribute(4u)]
        public static bool LargeDocumentation(DocumentationGuideClassRef Self,
            BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            bool Result = true;
            TMvDocumentationGuideModel DocumentationGuideModel;
            DocumentationGuideModel =
                TMvDocumentationGuideModel.GetDocumentationGuideModel(
                DocumentationGuideClassRef.GuideInstance, AppStorageUnit, @"/root/years[1]/");
            if (DocumentationGuideModel != null)
            {
                Result = !Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "limited");
            }
            return Result;
        }

        /// <summary>
        /// False when there is no guide; otherwise true only when the amount matches none of the
        /// listed codes, compared case-insensitively, so "limited" and every listed code give
        /// false.
        /// </summary>
        [TMethodAttribute(4u)]
        public static bool MinimalDocumentation(DocumentationGuideClassRef Self,
            BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TMvDocumentationGuideModel DocumentationGuideModel =
                TMvDocumentationGuideModel.GetDocumentationGuideModel(
                DocumentationGuideClassRef.GuideInstance, AppStorageUnit, @"/root/years[1]/");
            if (DocumentationGuideModel != null)
            {
                return !(
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "limited") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "full") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "fullmin") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "fulllim") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "fullfull") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "fullacc") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "fulladd") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "found") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "change") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "budg") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "moms") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "taxcre") ||
                    Elrevia.Vcl.Units.SysUtils.AnsiSameText(
                    MvUtilsUnit.TMvUtil.GetStrModelValue(DocumentationGuideModel,
                    "amount-of-doc"), "covidend"));
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the option set from the first-year guide and tests one option's bit.
        /// </summary>
        [TMethodAttribute(4u)]
        public static bool IsDocumentationOptionsOn(DocumentationGuideClassRef Self,
            BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
            TDocumentationOption Option)
        {
            TMvDocumentationGuideModel DocumentationGuideModel =
                TMvDocumentationGuideModel.GetDocumentationGuideModel(
                DocumentationGuideClassRef.GuideInstance, AppStorageUnit, @"/root/years[1]/");
            TDocumentationOptionSet DocumentationOptions;
            if (DocumentationGuideModel != null)
            {
                MvModelUnit.ModelNode ADocumentationOptionsMd =
                    DocumentationGuideModel.FindModel("documentation-options", false);
                // If the guide lacks the "documentation-options" model, or it is not a string
                // model, the country default set is used instead, so callers get defaults before a
                // guide is stored.
                if (ADocumentationOptionsMd != null &&
                    ADocumentationOptionsMd is MvModelUnit.TStrMd)
                {
                    DocumentationOptions = StrToDocumentationOptions(Self,
                        ((MvModelUnit.TStrMd)ADocumentationOptionsMd).Value);
                }
                else
                {
                    DocumentationOptions = ((AuditStorageUnit.TAuditStorageUnit)
                        AppStorageUnit).CountrySpecific.DefaultDocumentationOption();
                }
            }
            else
            {
                DocumentationOptions = ((AuditStorageUnit.TAuditStorageUnit)
                    AppStorageUnit).CountrySpecific.DefaultDocumentationOption();
            }
            // Ordinals of 8 or more have no bit and are always reported off.
            return ((byte)Option) < 8 &&
                (((byte)DocumentationOptions) & (1 << ((byte)Option))) != 0;
        }

        /// <summary>
        /// Applies Value to two things found by GUID: the visibility of one navigation folder, and
        /// the lock flag of items under a submenu of another folder.
        /// </summary>
        public static void LockTreeItems(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
            bool Value)
        {
            int I;
            MvNavigationTreeUnit.TItemMd ValueSubMenu;
            MvNavigationTreeUnit.TItemMd Folder;
            AuditStorageUnit.TAuditStorageUnit AuditStorage =
                (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
            MvNavigationTreeUnit.TItemMd PostKodFolder, ItemMd;
            PostKodFolder = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(
                "{003E982A-CD34-4E4D-A8B0-EFD78C638687}", AuditStorage);
            // The first folder is optional; when it is not found, only the locking below is done.
            if (PostKodFolder != null)
            {
                PostKodFolder.SetVisibleManually(Value);
            }
            Folder = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(
                "{47C89EBB-FB43-4A85-A64D-19DF881451E9}", AuditStorage);
            ValueSubMenu = (MvNavigationTreeUnit.TItemMd)Folder.FindModel(
                "{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", false);
            // Children at indices 1 through 18 are locked or unlocked; index 0 is left alone, and
            // missing children are skipped.
            if (ValueSubMenu != null)
            {
                I = 1;
                do
                {
                    ItemMd = (MvNavigationTreeUnit.TItemMd)ValueSubMenu.GetModel(I);
                    if (ItemMd != null)
                    {
                        ItemMd.Lock = Value;
                    }

                    ++I;
                }
                while (I != 19);
            }
        }

        /// <summary>
        /// Hidden from the designer. The getter parses the stored text each time, and the setter
        /// can trigger the work paper state change described at SetDocumentationOptions.
        /// </summary>
        [BrowsableAttribute(false)]
        public TDocumentationOptionSet DocumentationOptions
        {
            get
            {
                return GetDocumentationOptions();
            }
            [param: InAttribute]
            set
            {
                SetDocumentationOptions(value);
            }
        }

        /// <summary>
        /// Adds no child models itself; PageFactory builds them.
        /// </summary>
        public TMvDocumentationGuideModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
            : base(ItemMd)
        {
        }

        /// <summary>
        /// Loading constructor, registered as "CreateXml": the base class rebuilds the model from
        /// an XML element and file version.
        /// </summary>
        [TIdentifierAttribute("CreateXml")]
        public TMvDocumentationGuideModel(IXMLNode ModelElement, string FileVersion,
            [InAttribute][DefaultParameterValueAttribute((MvModelUnit.ModelNode.OptionalModelFlag)0)]
            MvModelUnit.ModelNode.OptionalModelFlag ModelFlag)
            : base(ModelElement, FileVersion, ModelFlag)
        {
        }
    }
}
