/*
 * Shows the confirmed, corrected, remaining, estimated and total errors for one error model, next
 * to running totals for the year and the materiality limits. Two model managers are in play. The
 * endless grid edits rows of the given error model through ErrorNotationModelView on the storage
 * unit's shared manager. The computed sums go into a private manager that only this form creates,
 * and the float edits read them through FErrorView. Init must run before the form is shown, and
 * ShowDlg does this. Each grid update recomputes the item's sum, swaps it into the year total, and
 * rewrites every displayed value through UpdateSums.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace MvErrorNotationFormUnit
{
    [TUnitName("MvErrorNotationFormUnit")]
    public partial class TMvErrorNotationForm : TForm
    {
        /// <summary>
        /// Init binds this view to the storage unit's model manager, with its base address at the
        /// error model. Its updates call ErrorNotationModelViewUpdated.
        /// </summary>
        public MvViewUnit.TView ErrorNotationModelView;
        public TPanel PresentItem_Panel;
        public TShape Shape2;
        public TLabel Summary_confirmed_error_Label;
        public TLabel Corrected_error_Label;
        public TLabel Remaning_error_after_corr_Label;
        public TLabel Amount_estimated_error_Label;
        public TLabel Total_error_Label;
        public TPanel Realized_Error_Endless_Panel;
        public TShape Shape11;
        public TLabel Label2;
        /// <summary>
        /// ValidateSelection_Population uses this control's current Row to build the address of the
        /// row being edited.
        /// </summary>
        public MvEndlessControlUnit.TMvEndless ConfirmedErrorList_MvEndless;
        public MvModelViewControlsUnit.TStrMvEdit ConfirmedErrorList_ConfirmedError_StrMvEdit;
        public MvModelViewControlsUnit.TIntMvEdit ConfirmedErrorList_SizeOfSelection_IntMvEdit;
        public MvModelViewControlsUnit.TIntMvEdit ConfirmedErrorList_Population_IntMvEdit;
        public MvModelViewControlsUnit.TMvCheckBox ConfirmedErrorList_Corrected_MvCheckBox;
        public MvModelViewControlsUnit.TIntMvEdit ConfirmedErrorList_Deviation_IntMvEdit;
        public MvModelViewControlsUnit.TIntMvEdit ConfirmedErrorList_ClassifyingError_IntMvEdit;
        public TPanel Button_Panel;
        public TButton OKButton;
        public TButton HelpButton;
        public TLabel Label4;
        public TLabel Label3;
        public TLabel Label1;
        public TLabel Label5;
        public TLabel Label8;
        public TLabel Label7;
        public TLabel MarginLabel;
        public TShape Shape1;
        /// <summary>
        /// CreateErrorView reconnects this edit and the other float edits to FErrorView. They
        /// therefore show values from the private model manager, not from the error model.
        /// </summary>
        public MvModelViewControlsUnit.TFloatMvEdit ConfirmedDevErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit CorrectedDevErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit RemainingDevErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit EstimatedDevErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit TotalDevErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit ConfirmedClassErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit CorrectedClassErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit RemainingClassErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit TotalClassErrorFloatMvEdit;
        public TButton UpdateEstimatedErrorButton;
        public MvModelViewControlsUnit.TFloatMvEdit TotalConfirmedDevErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit TotalCorrectedDevErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit TotalRemainingDevErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit TotalEstimatedDevErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit TotalTotalDevErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit TotalConfirmedClassErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit TotalCorrectedClassErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit TotalRemainingClassErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit TotalTotalClassErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit AcceptableDevErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit AcceptableClassErrorFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit DevErrorDifferenceFloatMvEdit;
        public MvModelViewControlsUnit.TFloatMvEdit ClassErrorDifferenceFloatMvEdit;
        public TLabel PresentItemLabel;
        public TLabel AllItemsLabel;
        /// <summary>
        /// Init casts this to TAuditStorageUnit to reach the shared model manager, so any other
        /// storage type fails there.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        internal MvModelUnit.ModelNode FErrorModel;
        internal string FYear;
        /// <summary>
        /// FErrorSum is this item's current sum, and FTotalErrorSum is the year total. The update
        /// handler subtracts FErrorSum from the total before replacing it, so the two have to be
        /// replaced together.
        /// </summary>
        internal MvWorkPaperUnit.TErrorNotationSum FErrorSum;
        internal MvWorkPaperUnit.TErrorNotationSum FTotalErrorSum;
        /// <summary>
        /// The form creates the view and the manager itself, frees them in Destroy, and gives
        /// neither an owner.
        /// </summary>
        internal MvViewUnit.TView FErrorView;
        internal MvModelUnit.TModelManager FErrorModelManager;
        /// <summary>
        /// These limits come from the year's materiality model, or are 0 when that model is
        /// missing. UpdateSums compares the totals against them.
        /// </summary>
        internal int FAcceptableDeviationError;
        internal int FAcceptableClassificationError;
        /// <summary>
        /// Writes into the private model manager, not the error model. The address must be one of
        /// the float nodes added in CreateErrorModelManager, or the cast to TFloatMd fails.
        /// </summary>
        private static void SetFloatValue([In] TMvErrorNotationForm Self, String aAddress, Double aValue)
        {
            ((MvModelUnit.TFloatMd)Self.FErrorModelManager.Model.GetModelWithAddress(aAddress)).Value = aValue;
        }

        public void FormShow(object Sender)
        {
            // Applies the default colour scheme to the form and, separately, to the endless grid.
            ColorStyleUnit.TColorStyle.InitForm(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, this);
            ColorStyleUnit.TColorStyle.InitEndless(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, ConfirmedErrorList_MvEndless);
        }

        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            // 112 is the Windows virtual key code for F1. An empty shift set means help opens only
            // when no modifier is held.
            if ((Key == 112) && (Shift == new TShiftState()))
                HelpButtonClick(Sender);
        }

        public void HelpButtonClick(object Sender)
        {
            HelpSystemUnit.THelpSystem.ShowHelp("Felnot");
        }

        /// <summary>
        /// Recomputes the sum into a fresh object. On success, the old item sum leaves the total
        /// and the new one enters it. Example: a total of 500 with an old item sum of 120 and a new
        /// one of 150 gives 500 - 120 + 150 = 530. On failure the fresh object is freed and nothing
        /// changes.
        /// </summary>
        public void ErrorNotationModelViewUpdated(MvViewUnit.TView View, MvModelUnit.IObserverMessage Msg)
        {
            MvWorkPaperUnit.TErrorNotationSum NewErrorSum;
            NewErrorSum = new MvWorkPaperUnit.TErrorNotationSum();
            if (MvWorkPaperUnit.TMvWorkPaperModel.GetErrorSum(MvWorkPaperUnit.TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, FErrorModel, NewErrorSum))
            {
                // Subtracting must happen before FErrorSum is freed and replaced, or the old
                // amount could no longer be taken out of the total.
                FTotalErrorSum.Sub(FErrorSum);
                FErrorSum.Free();
                FErrorSum = NewErrorSum;
                FTotalErrorSum.Add(FErrorSum);
                UpdateSums();
            }
            else NewErrorSum.Free();
        }

        public void UpdateEstimatedErrorButtonClick(object Sender)
        {
            UpdateEstimatedError();
        }

        /// <summary>
        /// Handles the edited row only. If the sample size exceeds a positive population, it shows
        /// an error and raises the population to the sample size. Example: a sample of 40 with a
        /// population of 30 sets the population to 40. A population of 0 is never checked.
        /// </summary>
        public void ValidateSelection_Population(object Sender)
        {
            MvModelUnit.TIntMd SizeOfSel;
            MvModelUnit.TIntMd Population;

            // Cells are addressed as column-name[row] under the grid node, with the row taken from
            // the endless control.
            SizeOfSel = (MvModelUnit.TIntMd)FErrorModel.GetModelWithAddress("realized-error-model-endless/sizeofsel-intedit[" + SysUtils.IntToStr(ConfirmedErrorList_MvEndless.Row) + "]");
            Population = (MvModelUnit.TIntMd)FErrorModel.GetModelWithAddress("realized-error-model-endless/population-intedit[" + SysUtils.IntToStr(ConfirmedErrorList_MvEndless.Row) + "]");
            if ((Population.Value > 0) && (SizeOfSel.Value > Population.Value))
            {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.Error, 1291, AuditBasicUnit.TAuditBasic.GetMsgText(1137), "", "");
                Population.Value = SizeOfSel.Value;
            }
        }

        /// <summary>
        /// The private manager is created before the view because CreateErrorView reads
        /// FErrorModelManager.Model. FErrorModel has to be set before the view's base address is
        /// taken from it.
        /// </summary>
        internal void Init(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvModelUnit.ModelNode aErrorModel, [In] string aYear)
        {
            FAppStorageUnit = AppStorageUnit;

            CreateErrorModelManager();
            CreateErrorView();

            FErrorModel = aErrorModel;
            FYear = aYear;

            // The grid view works on the storage unit's shared manager. The private manager is
            // used only for the computed sums.
            ErrorNotationModelView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager;
            ErrorNotationModelView.BaseAddress = FErrorModel.GetAddress().GetAsString();

            FErrorSum = new MvWorkPaperUnit.TErrorNotationSum();
            FTotalErrorSum = new MvWorkPaperUnit.TErrorNotationSum();
            // The GetErrorSum result is ignored here. If it fails, FErrorSum keeps whatever state
            // a new TErrorNotationSum has.
            MvWorkPaperUnit.TMvWorkPaperModel.GetErrorSum(MvWorkPaperUnit.TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, FErrorModel, FErrorSum);
            MvWorkPaperUnit.TMvWorkPaperModel.GetErrorTotals(MvWorkPaperUnit.TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, FAppStorageUnit, FYear, FTotalErrorSum);

            MvModelUnit.ModelNode MatModel;
            // Without a materiality model both limits are 0, and the margins are computed against
            // 0.
            MatModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetMaterialityNumberModel(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.CompanyDescriptionKeys.DefaultInstance, FAppStorageUnit, FYear);
            if (MatModel != null)
            {
                FAcceptableDeviationError = MvUtilsUnit.TMvUtil.GetIntModelValue(MatModel, "total-result-error-in-qualified-opinion");
                FAcceptableClassificationError = MvUtilsUnit.TMvUtil.GetIntModelValue(MatModel, "classification-error");
            }
            else
            {
                FAcceptableDeviationError = 0;
                FAcceptableClassificationError = 0;
            }

            // All displayed sums are written once before update callbacks for every address are
            // switched on.
            UpdateSums();
            ErrorNotationModelView.CallUpdatedForAllAddresses = true;
        }

        /// <summary>
        /// Writes the item sums, then the year totals, the limits and the margins into the private
        /// model. The two item totals, total-dev-error and total-class-error, go straight into
        /// FErrorModel instead. Ends by setting the margin label from both margins.
        /// </summary>
        internal void UpdateSums()
        {
            SetFloatValue(this, "confirmed-dev-error", FErrorSum.ConfirmedErrorDeviation);
            SetFloatValue(this, "corrected-dev-error", FErrorSum.CorrectedErrorDeviation);
            SetFloatValue(this, "remaining-dev-error", FErrorSum.DeviationErrorsAfterCorrection);
            ((MvModelUnit.TFloatMd)FErrorModel.GetModelWithAddress("total-dev-error")).Value = FErrorSum.DeviationTotalError;

            SetFloatValue(this, "confirmed-class-error", FErrorSum.ConfirmedErrorClassification);
            SetFloatValue(this, "corrected-class-error", FErrorSum.CorrectedErrorClassification);
            SetFloatValue(this, "remaining-class-error", FErrorSum.ClassificationErrorsAfterCorrection);
            ((MvModelUnit.TFloatMd)FErrorModel.GetModelWithAddress("total-class-error")).Value = FErrorSum.ClassificationTotalError;


            SetFloatValue(this, "total-confirmed-dev-error", FTotalErrorSum.ConfirmedErrorDeviation);
            SetFloatValue(this, "total-corrected-dev-error", FTotalErrorSum.CorrectedErrorDeviation);
            SetFloatValue(this, "total-remaining-dev-error", FTotalErrorSum.DeviationErrorsAfterCorrection);
            SetFloatValue(this, "total-estimated-dev-error", FTotalErrorSum.EstimatedErrorDeviation);
            SetFloatValue(this, "total-total-dev-error", FTotalErrorSum.DeviationTotalError);

            SetFloatValue(this, "total-confirmed-class-error", FTotalErrorSum.ConfirmedErrorClassification);
            SetFloatValue(this, "total-corrected-class-error", FTotalErrorSum.CorrectedErrorClassification);
            SetFloatValue(this, "total-remaining-class-error", FTotalErrorSum.ClassificationErrorsAfterCorrection);
            SetFloatValue(this, "total-total-class-error", FTotalErrorSum.ClassificationTotalError);

            SetFloatValue(this, "acceptable-dev-error", FAcceptableDeviationError);
            // TErrorNotationSum computes the margin from the year total and the limit. The
            // difference edit shows it, and the label text at the end uses it too.
            Double AcceptableDev = FTotalErrorSum.GetDeviationMargin(FAcceptableDeviationError);
            SetFloatValue(this, "dev-error-difference", AcceptableDev);

            SetFloatValue(this, "acceptable-class-error", FAcceptableClassificationError);
            Double AcceptableClass = FTotalErrorSum.GetClassificationMargin(FAcceptableClassificationError);
            SetFloatValue(this, "class-error-difference", AcceptableClass);

            MarginLabel.Caption = MvWorkPaperUnit.TErrorNotationSum.GetMarginText(MvWorkPaperUnit.TErrorNotationSum.TErrorNotationSumClass.DefaultInstance, AcceptableDev, AcceptableClass);
        }

        /// <summary>
        /// Adds up the extrapolated error of every grid row and stores the sum in the error model's
        /// estimated-dev-error node. An empty grid gives LastRow = -1, skips the loop and stores 0.
        /// </summary>
        internal void UpdateEstimatedError()
        {
            MvModelUnit.TGridMd Error_Grid;
            MvModelUnit.TColMd SizeOfSel;
            MvModelUnit.TColMd Population;
            MvModelUnit.TColMd Deviation;
            Double Estimation;
            int i;

            Error_Grid = (MvModelUnit.TGridMd)FErrorModel.GetModelWithAddress("realized-error-model-endless");
            SizeOfSel = (MvModelUnit.TColMd)Error_Grid.GetModelWithAddress("sizeofsel-intedit");
            Population = (MvModelUnit.TColMd)Error_Grid.GetModelWithAddress("population-intedit");
            Deviation = (MvModelUnit.TColMd)Error_Grid.GetModelWithAddress("deviation-intedit");
            Estimation = 0;
            int LastRow = Error_Grid.RowCount() - 1;
            for (i = 0; i <= LastRow; i++)
            {
                Estimation += EstimateError(((MvModelUnit.TIntMd)SizeOfSel.GetModel(i)).Value, ((MvModelUnit.TIntMd)Population.GetModel(i)).Value, ((MvModelUnit.TIntMd)Deviation.GetModel(i)).Value);
            }
            ((MvModelUnit.TFloatMd)FErrorModel.GetModelWithAddress("estimated-dev-error")).Value = Estimation;
        }

        /// <summary>
        /// Extrapolates a sample's errors to the population and returns only the errors not found
        /// in the sample. Example: a sample of 20 from a population of 100 with 3 errors gives 100
        /// / 20 * 3 - 3 = 12. A sample of 0, or one larger than the population, returns 0.
        /// </summary>
        private static Double EstimateError(int aSelection, int aPopulation, int aErrors)
        {
            // The cast to Double keeps 100 / 30 at 3.33 instead of integer division's 3.
            if (aSelection != 0 && aSelection <= aPopulation)
                return aPopulation / (Double)aSelection * aErrors - aErrors;
            return 0;
        }

        /// <summary>
        /// Builds a standalone base-model with 19 float nodes, all starting at 0. Their names must
        /// match the addresses used by SetFloatValue in UpdateSums.
        /// </summary>
        internal void CreateErrorModelManager()
        {
            MvModelUnit.ModelNode aBaseModel;
            FErrorModelManager = new MvModelUnit.TModelManager(null);
            aBaseModel = new MvModelUnit.ModelNode("base-model");
            FErrorModelManager.Model = aBaseModel;

            aBaseModel.AddModel(new MvModelUnit.TFloatMd("confirmed-dev-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("corrected-dev-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("remaining-dev-error", 0), true);

            aBaseModel.AddModel(new MvModelUnit.TFloatMd("confirmed-class-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("corrected-class-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("remaining-class-error", 0), true);

            aBaseModel.AddModel(new MvModelUnit.TFloatMd("total-confirmed-dev-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("total-corrected-dev-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("total-remaining-dev-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("total-estimated-dev-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("total-total-dev-error", 0), true);

            aBaseModel.AddModel(new MvModelUnit.TFloatMd("total-confirmed-class-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("total-corrected-class-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("total-remaining-class-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("total-total-class-error", 0), true);

            aBaseModel.AddModel(new MvModelUnit.TFloatMd("acceptable-dev-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("dev-error-difference", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("acceptable-class-error", 0), true);
            aBaseModel.AddModel(new MvModelUnit.TFloatMd("class-error-difference", 0), true);
        }

        /// <summary>
        /// Binds a new view to the private manager's root. Each float edit is then reconnected to
        /// it, so those edits stop reading through ErrorNotationModelView.
        /// </summary>
        internal void CreateErrorView()
        {
            FErrorView = new MvViewUnit.TView(null);
            FErrorView.ModelManager = FErrorModelManager;
            FErrorView.BaseAddress = FErrorModelManager.Model.GetAddress().GetAsString();

            ConfirmedDevErrorFloatMvEdit.ReconnectToView(FErrorView);
            CorrectedDevErrorFloatMvEdit.ReconnectToView(FErrorView);
            RemainingDevErrorFloatMvEdit.ReconnectToView(FErrorView);

            ConfirmedClassErrorFloatMvEdit.ReconnectToView(FErrorView);
            CorrectedClassErrorFloatMvEdit.ReconnectToView(FErrorView);
            RemainingClassErrorFloatMvEdit.ReconnectToView(FErrorView);

            TotalConfirmedDevErrorFloatMvEdit.ReconnectToView(FErrorView);
            TotalCorrectedDevErrorFloatMvEdit.ReconnectToView(FErrorView);
            TotalRemainingDevErrorFloatMvEdit.ReconnectToView(FErrorView);
            TotalEstimatedDevErrorFloatMvEdit.ReconnectToView(FErrorView);
            TotalTotalDevErrorFloatMvEdit.ReconnectToView(FErrorView);

            TotalConfirmedClassErrorFloatMvEdit.ReconnectToView(FErrorView);
            TotalCorrectedClassErrorFloatMvEdit.ReconnectToView(FErrorView);
            TotalRemainingClassErrorFloatMvEdit.ReconnectToView(FErrorView);
            TotalTotalClassErrorFloatMvEdit.ReconnectToView(FErrorView);

            AcceptableDevErrorFloatMvEdit.ReconnectToView(FErrorView);
            DevErrorDifferenceFloatMvEdit.ReconnectToView(FErrorView);
            AcceptableClassErrorFloatMvEdit.ReconnectToView(FErrorView);
            ClassErrorDifferenceFloatMvEdit.ReconnectToView(FErrorView);
        }

        /// <summary>
        /// Disposed_ stops a second call from freeing the sums, view and manager twice.
        /// base.Destroy runs before the view and manager are freed.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                FErrorSum.Free();
                FTotalErrorSum.Free();
                base.Destroy();
                FErrorView.Free();
                FErrorModelManager.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Creates an ownerless form and shows it modally. The finally block frees the form even
        /// when Init throws.
        /// </summary>
        [TMethod(4u)]
        public static void ShowDlg(TMvErrorNotationFormClass Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvModelUnit.ModelNode aErrorModel, [In] string aYear)
        {
            TMvErrorNotationForm Dlg;
            Dlg = new TMvErrorNotationForm(null);
            try
            {
                Dlg.Init(AppStorageUnit, aErrorModel, aYear);
                Dlg.ShowModal();
            }
            finally { Dlg.Free(); }
        }
        /// <summary>
        /// Forces the unit's class constructor to run before this form type is first used.
        /// </summary>
        static TMvErrorNotationForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MvErrorNotationFormUnit.Units.MvErrorNotationFormUnit).TypeHandle);
        }

        public TMvErrorNotationForm(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// The CreateNew constructor form, which passes its arguments through to the base form
        /// unchanged.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TMvErrorNotationForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption a) : base(AOwner, Dummy, a)
        {
        }
    }
}
