/*
 * Backs an audit-form frame where the user records inherent risks in a grid model and one
 * control-risk text. It also has static helpers that create, query, clear, convert and report
 * those risk models for any audit form. Init must run first: it stores the storage unit, base
 * model, risk type and callback in fields that every instance method reads. Instance methods look
 * up the "inherentrisk-grid" model by address and work on the row selected in
 * InherentRisk_MvEndless. Each risk row holds four parallel column values: a note, a special-risk
 * flag, a comma list of post ids, and a claim connection string.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvEndlessControlUnit;
using MvModelViewControlsUnit;
using ReTypes;
using System;
using System.Runtime.InteropServices;

namespace RiskFrameUnit
{
	[TUnitName("RiskFrameUnit")]
	public partial class TRisk_Frame : TFrame
	{
		public TPanel BasePanel;

		public TPanel Control_TextPanel;

		public TShape Shape13;

		public TLabel Label15;

		public TMvMemo ControlRiskTextMvMemo;

		public TPanel InherentRiskTextPanel;

		public TShape Shape14;

		public TLabel Label3;

		/// <summary>
		/// Grid view over the "inherentrisk-grid" model. Its Row property picks the row that the
		/// dialogs, the checkbox handler and the CurrentRow_ helpers act on; row 0 is never treated
		/// as a data row.
		/// </summary>
		public TMvEndless InherentRisk_MvEndless;

		public TMvCheckBox InherentSpecialRisk_MvCheckBox;

		public TBitBtn OpenPostList_BitBtn;

		public TStrMvEdit ConnectedPostList_StrMvEdit;

		public TMvMemo RiskNotation_MvMemo;

		public TPanel AllRisks_Panel;

		public TShape Shape1;

		public TLabel AllRisks_Label;

		/// <summary>
		/// Read-only overview of the risks on the other forms. Fill_AllRisk fills it, and
		/// ChangeScale saves and restores its RTF around scaling.
		/// </summary>
		public TRichEdit AllRisks_RichEdit;

		public TBitBtn AccountClaimBitBtn;

		public TStrMvEdit ConnectedAccountClaim_StrMvEdit;

		public TButton ConnectToActionButton;

		/// <summary>
		/// Audit form model that holds the risk grid, "control-risk" and "caption-label". Init sets
		/// it, and most instance methods dereference it with no null check.
		/// </summary>
		internal MvModelUnit.ModelNode FBaseModel;

		/// <summary>
		/// Decides both the frame layout and which risk kinds Fill_AllRisk lists; only
		/// rtControlRisk and the values ordered below it have an effect.
		/// </summary>
		internal TRiskType FRiskType;

		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

		/// <summary>
		/// Optional callback that receives a single post id. The button handler and
		/// PostConnectionDlg skip it when it is null.
		/// </summary>
		internal TGotoAuditSteps FCallback_GotoAuditSteps;

		/// <summary>
		/// Font size passed to FillControl for the overview text. Init sets it to 8.
		/// </summary>
		internal int FFontSizeAllRisks;

		/// <summary>
		/// Last M/D ratio seen by ChangeScale. It starts at 1.0 from Init.
		/// </summary>
		internal double FScaleRatio;

		public void InherentRisk_MvEndlessDblClick(System.Object Sender)
		{
			this.PostConnectionDlg();
		}

		public void OpenPostList_BitBtnClick(System.Object Sender)
		{
			this.PostConnectionDlg();
		}

		public void InherentSpecialRisk_MvCheckBoxClick(System.Object Sender)
		{
			this.UpdateMaterialityOnPost();
		}

		public void AccountClaimBitBtnClick(System.Object Sender)
		{
			this.AccountClaimConnectionDlg();
		}

		public void ConnectedAccountClaim_StrMvEditDblClick(System.Object Sender)
		{
			this.AccountClaimConnectionDlg();
		}

		/// <summary>
		/// Turns the stored claim connection text into the short comma list shown in the edit. The
		/// stored model text itself is left unchanged; only the displayed form is built here.
		/// </summary>
		public System.String ConnectedAccountClaim_StrMvEditConvertMdTextToUiText(System.String @ModelText)
		{
			AccountClaimConnectionUnit.IAccountClaimConnections @a;System.String RESULT;
			@a = new AccountClaimConnectionUnit.TAccountClaimConnections(FAppStorageUnit, @ModelText);
			RESULT = @a.MakeShortValueCommaList();
			return RESULT;
		}

		public void ConnectToActionButtonClick(System.Object Sender)
		{
			MvModelUnit.TGridMd @a;Int32 @i;MvModelUnit.TColMd @lc;MvModelUnit.TStrMd @j;System.String @s;
			// Without a callback nothing happens. With one, it is called even when no valid row is
			// found, and then it receives an empty string.
			if (FCallback_GotoAuditSteps != null)
			{
				@s = "";
				@a = (MvModelUnit.TGridMd) (FBaseModel.GetModelWithAddress("inherentrisk-grid"));
				if (@a != null)
				{
					// The view row counts data rows from 1, but the column's get_Value takes a
					// 0-based model index, so view row 3 reads model index 2.
					@i = InherentRisk_MvEndless.Row - 1;
					// Only an index inside the model rows passes this test, so the header row
					// and rows past the last model row are skipped.
					if (@i >= 0 && @i < @a.RowCount())
					{
						@lc = (MvModelUnit.TColMd) (@a.FindModel("postconnectionlist-str", false));
						@j = (MvModelUnit.TStrMd) (@lc.get_Value(@i));
						@s = @j.Value;
						// Pos is 1-based, so Pos-1 is the number of characters before the first
						// comma. For "A1,B2", Pos gives 3 and Substring(0, 2) keeps "A1", so only
						// the first post is passed on.
						if (Elrevia.Delphi.Units.System.Pos(",", @s) > 0)
							@s = @s.Substring(0, Elrevia.Delphi.Units.System.Pos(",", @s) - 1);
					}
				}
				FCallback_GotoAuditSteps(@s);
			}
		}

		/// <summary>
		/// Shows the text panel that fits the risk type and sizes the frame to that panel plus the
		/// overview panel. The inherent types (ordered below rtControlRisk) get 266 pixels against
		/// 153 for control risk. Types ordered above rtControlRisk change neither visibility nor
		/// height.
		/// </summary>
		internal void Expand_Shrink_Frame(TRiskType @aType)
		{
			if (aType == TRiskType.rtControlRisk)
			{
				InherentRiskTextPanel.Visible = false;
				Control_TextPanel.Visible = true;
				Height = 153 + AllRisks_Panel.Height;
			}
			else if (aType < TRiskType.rtControlRisk)
			{
				Control_TextPanel.Visible = false;
				InherentRiskTextPanel.Visible = true;
				Height = 266 + AllRisks_Panel.Height;
			}
		}

		internal void PostConnectionDlg()
		{
			MvModelUnit.TGridMd @a;Int32 @i;System.String @s;System.Boolean @GotoAuditSteps;
			@a = (MvModelUnit.TGridMd) (FBaseModel.GetModelWithAddress("inherentrisk-grid"));
			@i = InherentRisk_MvEndless.Row;
			@GotoAuditSteps = false;
			if (@i > 0 && @a != null)
			{
				@s = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@a, "postconnectionlist-str", @i);
				if (PostConnectionsFormUnit.TPostConnectionsForm.ShowPostConnections(PostConnectionsFormUnit.TPostConnectionsForm.PostConnectionsFormFactory.Instance, FAppStorageUnit, ref @s, ref @GotoAuditSteps))
				{
					// The stored value gets a space after each comma, but the unspaced @s is what
					// the callback below truncates to its first post.
					MvUtilsUnit.TMvUtil.SetGridCell(@a, "postconnectionlist-str", @i, Elrevia.Vcl.Units.StrUtils.ReplaceStr(@s, ",", ", "));
					if (@GotoAuditSteps && FCallback_GotoAuditSteps != null)
					{
						if (Elrevia.Delphi.Units.System.Pos(",", @s) > 0)
							@s = @s.Substring(0, Elrevia.Delphi.Units.System.Pos(",", @s) - 1);

						FCallback_GotoAuditSteps(@s);
					}
				}
			}
			InherentRisk_MvEndless.SetFocus();
		}

		/// <summary>
		/// Same row selection and write-back pattern as PostConnectionDlg, for the claim connection
		/// column. The dialog also receives the row's first post id, which is empty when the row
		/// has no posts.
		/// </summary>
		internal void AccountClaimConnectionDlg()
		{
			MvModelUnit.TGridMd @a;Int32 @i;System.String @s;
			@a = (MvModelUnit.TGridMd) (FBaseModel.GetModelWithAddress("inherentrisk-grid"));
			@i = InherentRisk_MvEndless.Row;
			if (@i > 0 && @a != null)
			{
				@s = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@a, "accountclaimconnection-str", @i);
				if (AccountClaimConnectionFormUnit.TAccountClaimConnectionsForm.ShowAccountClaimConnections(AccountClaimConnectionFormUnit.TAccountClaimConnectionsForm.AccountClaimConnectionsFormFactory.Instance, FAppStorageUnit, ref @s, CurrentRow_FirstPost()))
				{
					MvUtilsUnit.TMvUtil.SetGridCell(@a, "accountclaimconnection-str", @i, @s);
				}
			}
			InherentRisk_MvEndless.SetFocus();
		}

		internal void Fill_AllRisk(System.String @ExcludedForm)
		{
			AllRisks_RichEdit.Clear();
			if (FRiskType == TRiskType.rtControlRisk)
			{
				GetRisksByRiskTypeStrList(FAppStorageUnit, TRiskTypes.rtControlRisk, MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(FAppStorageUnit), "", true, @ExcludedForm).FillControl(FAppStorageUnit, AllRisks_RichEdit, FFontSizeAllRisks, false, false, true, false, false);
			}
			else if (FRiskType < TRiskType.rtControlRisk)
			{
				GetRisksByRiskTypeStrList(FAppStorageUnit, TRiskTypes.rtInherentRisk | TRiskTypes.rtInherentSpecRisk, MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(FAppStorageUnit), "", true, @ExcludedForm).FillControl(FAppStorageUnit, AllRisks_RichEdit, FFontSizeAllRisks, false, false, true, false, false);
			}
		}

		/// <summary>
		/// Result is the widest of the column's current width and each caption line's text width
		/// plus 8 pixels of padding. Splitting through Text treats a multi-line caption as separate
		/// lines. For example, a width of 60 with lines measuring 45 and 70 gives max(60, 53, 78) =
		/// 78.
		/// </summary>
		internal Int32 GetSrCaptionWidth()
		{
			System.Int32 RESULT;
			Int32 @w, @i;
			TStringList @s;
			TControlCanvas @c;

			@w = InherentRisk_MvEndless.Columns.get_List(1).Width;
			@s = new TStringList();
			@s.Text = InherentRisk_MvEndless.Columns.get_List(1).Caption;
			// The temporary canvas measures text with the grid's own font. The finally block frees
			// it even if measuring throws.
			@c = new TControlCanvas();
			@c.Control = InherentRisk_MvEndless;
			try
			{
				for (@i = 0; @i <= @s.Count - 1; @i++)
				{
					@w = Elrevia.Vcl.Units.Math.Max(@w, @c.TextWidth(@s.get_Strings(@i)) + 8);
				}
			}
			finally
			{
				@c.Free();
			}

			RESULT = @w;
			return RESULT;
		}

		/// <summary>
		/// Runs when the special-risk checkbox is clicked. Every post in the selected row's comma
		/// list is marked high risk, along with any of its claims named in the row's claim
		/// connection text.
		/// </summary>
		internal void UpdateMaterialityOnPost()
		{
			Int32 @i;TStringList @f;MvModelUnit.TGridMd @r;System.String @m, @a;Int32 @Row;
			@f = new TStringList();
			@r = (MvModelUnit.TGridMd) (FBaseModel.GetModelWithAddress("inherentrisk-grid"));
			@Row = InherentRisk_MvEndless.Row;
			if (@Row > 0 && @r != null)
			{
				@m = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "postconnectionlist-str", @Row);
				@f.CommaText = @m;
				@a = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "accountclaimconnection-str", @Row);
				for (@i = 0; @i <= @f.Count - 1; @i++)
				{
					SetPostsHighRisk(this, @f.get_Strings(@i), @a);
				}
				// A row with no posts cannot keep the special-risk flag. If the flag was set, an
				// error message is shown first, and the flag is then cleared in either case.
				if (@f.Count == 0)
				{
					if (MvUtilsUnit.TMvUtil.GetGridCellBoolValue(@r, "inherentspecialrisk-toggel", @Row))
						CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emkError, 6539, "Vælg en eller flere regnskabsposter inden særlig risiko tilknyttes.", "", "");
					MvUtilsUnit.TMvUtil.SetGridCell(@r, "inherentspecialrisk-toggel", @Row, false);
				}
			}
		}

		/// <summary>
		/// Returns the account type of the first post on the selected row. When there is no data
		/// row, no grid or no post, it returns the enum's default value.
		/// </summary>
		internal TPostAccountType CurrentRow_TypeOfPostAccounts()
		{
			TPostAccountType RESULT;
			MvModelUnit.TGridMd @r;Int32 @Row;System.String @m;TStringList @l;
			RESULT = default(TPostAccountType);
			@l = new TStringList();
			@r = (MvModelUnit.TGridMd) (FBaseModel.GetModelWithAddress("inherentrisk-grid"));
			@Row = InherentRisk_MvEndless.Row;
			if (@Row > 0 && @r != null)
			{
				@m = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "postconnectionlist-str", @Row);
				@l.CommaText = @m;
				if (@l.Count > 0)
				{
					RESULT = AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, FAppStorageUnit, @l.get_Strings(0));
				}
			}

			return RESULT;
		}

		/// <summary>
		/// Returns the first id in the selected row's post list, or an empty string when there is
		/// no row, no grid or an empty list.
		/// </summary>
		internal System.String CurrentRow_FirstPost()
		{
			System.String RESULT;
			MvModelUnit.TGridMd @r;Int32 @Row;System.String @m;TStringList @l;
			RESULT = "";
			@l = new TStringList();
			@r = (MvModelUnit.TGridMd) (FBaseModel.GetModelWithAddress("inherentrisk-grid"));
			@Row = InherentRisk_MvEndless.Row;
			if (@Row > 0 && @r != null)
			{
				@m = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "postconnectionlist-str", @Row);
				@l.CommaText = @m;
				if (@l.Count > 0)
				{
					RESULT = @l.get_Strings(0);
				}
			}

			return RESULT;
		}

		/// <summary>
		/// The ratio is computed before scaling. A zero D gives infinity (or NaN for 0/0), which is
		/// rejected with OverflowException before any field or control changes.
		/// </summary>
		protected internal override void ChangeScale(System.Int32 @M, System.Int32 @D)
		{
			System.Double @a;TStream @s;

			@a = (System.Double) (@M) / (System.Double) (@D);
			if (System.Double.IsInfinity(@a) || System.Double.IsNaN(@a)) throw new System.OverflowException();
			FScaleRatio = @a;
			// The rich edit's RTF is saved before base scaling and reloaded after it, so the text
			// is rebuilt once the control has been rescaled.
			@s = ScaleUtilsUnit.TScaleUtils.SaveTempRtf(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, AllRisks_RichEdit);
			base.ChangeScale(@M, @D);
			ScaleUtilsUnit.TScaleUtils.LoadTempRtfAndFreeStream(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, AllRisks_RichEdit, @s);
		}

		public override void Destroy()
		{
			// The Disposed_ flag makes repeated Destroy calls run the base teardown only once.
			if (!Disposed_)
			{
				base.Destroy();
				Disposed_ = true;
			}
		}

		public TRisk_Frame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			CreateControls();
		}

		/// <summary>
		/// Must be called after construction and before any event handler runs. It returns the
		/// frame height as set by Expand_Shrink_Frame, taken before the grid's columns are changed.
		/// </summary>
		public System.Int32 Init(BaseAppStorageUnit.TBaseAppStorageUnit @AppStorageUnit, MvModelUnit.ModelNode @aBaseModel, TRiskType @aRiskType, MvViewUnit.TView @aView, TGotoAuditSteps @Callback_GotoAuditSteps)
		{
			System.Int32 RESULT;
			MvModelUnit.TStrMd @sm;

			FScaleRatio = 1.0;
			FBaseModel = @aBaseModel;
			FFontSizeAllRisks = 8;
			FRiskType = @aRiskType;
			FAppStorageUnit = @AppStorageUnit;
			FCallback_GotoAuditSteps = @Callback_GotoAuditSteps;
			AllRisks_Panel.Visible = true;
			InherentRisk_MvEndless.ReconnectToView(@aView);
			ControlRiskTextMvMemo.ReconnectToView(@aView);
			BasePanel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			ControlRiskTextMvMemo.Color = ColorStyleUnit.TColorStyle.GetMemoColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			AllRisks_RichEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			ColorStyleUnit.TColorStyle.InitEndless(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, InherentRisk_MvEndless);
			Expand_Shrink_Frame(@aRiskType);
			// The overview leaves out this frame's own form by passing its caption as the excluded
			// form.
			if (FBaseModel != null)
				Fill_AllRisk((System.String) ((MvModelUnit.TStrMd) (FBaseModel.GetModelWithAddress("caption-label"))).Value);
			RESULT = Height;
			@sm = (MvModelUnit.TStrMd) (MvUtilsUnit.TMvUtil.GetModel(@AppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc"));
			// For these three documentation-level values, grid columns 2 and 1 are removed. Column
			// 2 is deleted first so that index 1 still refers to the same column when it is
			// deleted. For any other value, column 1 is widened to fit its caption instead.
			if (CompareStrings(@sm.Value, "fullmin") == 0 || CompareStrings(@sm.Value, "fulllim") == 0 || CompareStrings(@sm.Value, "fullacc") == 0)
			{
				InherentRisk_MvEndless.Columns.Delete(2);
				InherentRisk_MvEndless.Columns.Delete(1);
			}
			else
				InherentRisk_MvEndless.Columns.get_List(1).Width = GetSrCaptionWidth();
			ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, InherentRisk_MvEndless, InherentRisk_MvEndless.Width, 0);
			return RESULT;
		}

		/// <summary>
		/// Makes sure a form model has both risk structures: the inherent-risk grid and the
		/// control-risk string.
		/// </summary>
		public static void EstablishAllRiskMd(BaseAppStorageUnit.TBaseAppStorageUnit @AppStorageUnit, MvModelUnit.ModelNode aModel)
		{
			EstablishInherentRiskMd(@AppStorageUnit, aModel);
			EstablishControlRiskMd(@AppStorageUnit, aModel);
		}

		/// <summary>
		/// Builds the grid with its four columns only when none exists. The AddRow at the end runs
		/// on every call, so calling this on an existing grid adds one more empty row.
		/// </summary>
		public static void EstablishInherentRiskMd(BaseAppStorageUnit.TBaseAppStorageUnit @AppStorageUnit, MvModelUnit.ModelNode aModel)
		{
			MvModelUnit.TGridMd @gm;

			@gm = (MvModelUnit.TGridMd) (aModel.GetModelWithAddress("inherentrisk-grid"));
			if (@gm == null)
			{
				@gm = new MvModelUnit.TGridMd("inherentrisk-grid");
				@gm.AddModel(new MvModelUnit.TColMd("inherentrisknot-str", new MvModelUnit.TStrMd("", "")), true);
				@gm.AddModel(new MvModelUnit.TColMd("inherentspecialrisk-toggel", new MvModelUnit.TBoolMd("", false, true)), true);
				@gm.AddModel(new MvModelUnit.TColMd("postconnectionlist-str", new MvModelUnit.TStrMd("", "")), true);
				@gm.AddModel(new MvModelUnit.TColMd("accountclaimconnection-str", new MvModelUnit.TStrMd("", "")), true);
				MvUtilsUnit.TMvUtil.AddModel(@AppStorageUnit, aModel, @gm);
			}

			@gm.AddRow();
		}

		public static void EstablishControlRiskMd(BaseAppStorageUnit.TBaseAppStorageUnit @AppStorageUnit, MvModelUnit.ModelNode aModel)
		{
			MvModelUnit.ModelNode @md;

			// Adds the empty control-risk string only when it is missing, so repeated calls keep
			// an existing text.
			@md = aModel.GetModelWithAddress("control-risk");
			if (@md == null)
				MvUtilsUnit.TMvUtil.GetModelManager(@AppStorageUnit).AddModel(aModel, new MvModelUnit.TStrMd("control-risk", ""));
		}

		/// <summary>
		/// True when some row has a non-blank note and is not flagged special. Grid rows are read
		/// 1-based here, from 1 to RowCount.
		/// </summary>
		public static System.Boolean ExistsInherentRisk(MvModelUnit.ModelNode aModel)
		{
			System.Boolean RESULT;
			MvModelUnit.TGridMd @r;Int32 @i;

			RESULT = false;
			@r = (MvModelUnit.TGridMd) (aModel.GetModelWithAddress("inherentrisk-grid"));
			if (@r != null)
			{
				for (@i = 1; @i <= @r.RowCount(); @i++)
				{
					if (CompareStrings(Elrevia.Vcl.Units.SysUtils.Trim(MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "inherentrisknot-str", @i)), "") != 0 && !MvUtilsUnit.TMvUtil.GetGridCellBoolValue(@r, "inherentspecialrisk-toggel", @i)) {RESULT = true; break; }
				}
			}

			return RESULT;
		}

		/// <summary>
		/// Mirror of ExistsInherentRisk: it needs a non-blank note with the special flag set.
		/// </summary>
		public static System.Boolean ExistsInherentSpecRisk(MvModelUnit.ModelNode aModel)
		{
			System.Boolean RESULT;
			MvModelUnit.TGridMd @r;Int32 @i;

			RESULT = false;
			@r = (MvModelUnit.TGridMd) (aModel.GetModelWithAddress("inherentrisk-grid"));
			if (@r != null)
			{
				for (@i = 1; @i <= @r.RowCount(); @i++)
				{
					if (CompareStrings(Elrevia.Vcl.Units.SysUtils.Trim(MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "inherentrisknot-str", @i)), "") != 0 && MvUtilsUnit.TMvUtil.GetGridCellBoolValue(@r, "inherentspecialrisk-toggel", @i)) {RESULT = true; break; }
				}
			}

			return RESULT;
		}

		/// <summary>
		/// Only checks that the model node exists. HasData_ControlRisk also requires non-blank
		/// text.
		/// </summary>
		public static System.Boolean ExistsControlRisk(MvModelUnit.ModelNode aModel)
		{
			System.Boolean RESULT;
			RESULT = (aModel.GetModelWithAddress("control-risk") != null);
			return RESULT;
		}

		public static void RemoveInherentRiskWhen(MvModelUnit.ModelNode aModel, System.Boolean @SR, System.Boolean @ClearAll)
		{
			Int32 @i;MvModelUnit.TGridMd @g;

			@g = (MvModelUnit.TGridMd) (aModel.GetModelWithAddress("inherentrisk-grid"));
			if (@g != null)
			{

				// Walking from the last row down keeps the rows not yet visited at their positions
				// while DeleteRow shifts the rows after it. DeleteRow takes a 0-based index, hence
				// @i - 1.
				for (@i = @g.RowCount(); @i >= 1; @i--)
				{
					if (@ClearAll || 
						@SR == MvUtilsUnit.TMvUtil.GetGridCellBoolValue(@g, "inherentspecialrisk-toggel", @i))
							@g.DeleteRow(@i - 1);
				}

				// The grid is never left empty; one blank row is added back.
				if (@g.RowCount() == 0)
					@g.AddRow();
			}
		}

		/// <summary>
		/// Blanks the text but keeps the node, so ExistsControlRisk still returns true afterwards.
		/// </summary>
		public static void RemoveControlRisk(MvModelUnit.ModelNode aModel)
		{
			MvModelUnit.ModelNode @md;

			@md = aModel.GetModelWithAddress("control-risk");
			if (@md != null)
				((MvModelUnit.TStrMd) (@md)).Value = "";
		}

		/// <summary>
		/// Changes the column's default flag, which is the value given to rows created later;
		/// existing rows are not changed.
		/// </summary>
		public static void SetInherentSpecRiskDefault(MvModelUnit.ModelNode aModel, System.Boolean @DefaultValue)
		{
			MvModelUnit.TColMd @col;MvModelUnit.TGridMd @g;

			@g = (MvModelUnit.TGridMd) (aModel.GetModelWithAddress("inherentrisk-grid"));
			if (@g != null)
			{
				@col = (MvModelUnit.TColMd) (@g.FindModel("inherentspecialrisk-toggel", false));
				if (@col != null)
					((MvModelUnit.TBoolMd) (@col.DefaultValue)).Value = DefaultValue;
			}
		}

		/// <summary>
		/// Sets the special flag on every existing row. It reads the column models with 0-based
		/// indexes from 0 to RowCount-1.
		/// </summary>
		public static void SetInherentSpecRiskOnAllRows(MvModelUnit.ModelNode aModel, System.Boolean @Value)
		{
			Int32 @i;MvModelUnit.TGridMd @grid;

			@grid = (MvModelUnit.TGridMd) (aModel.GetModelWithAddress("inherentrisk-grid"));
			if (@grid != null)
				for (@i = 0; @i <= @grid.RowCount() - 1; @i++)
				{
					((MvModelUnit.TBoolMd) (((MvModelUnit.TColMd) (@grid.FindModel("inherentspecialrisk-toggel", false))).GetModel(@i))).Value = @Value;
				}
		}

		/// <summary>
		/// True if either ExistsInherentSpecRisk or ExistsInherentRisk finds a row.
		/// </summary>
		public static System.Boolean HasData_InherentRisk(MvModelUnit.ModelNode aModel)
		{
			System.Boolean RESULT;
			RESULT = false;

			if (ExistsInherentSpecRisk(aModel) || ExistsInherentRisk(aModel)) RESULT = true;
			return RESULT;
		}

		/// <summary>
		/// Control-risk text that is empty or only whitespace counts as no data.
		/// </summary>
		public static System.Boolean HasData_ControlRisk(MvModelUnit.ModelNode aModel)
		{
			System.Boolean RESULT;
			RESULT = false;

			if (ExistsControlRisk(aModel))
				RESULT = CompareStrings(Elrevia.Vcl.Units.SysUtils.Trim(((MvModelUnit.TStrMd) (aModel.GetModelWithAddress("control-risk"))).Value), "") != 0;
			return RESULT;
		}

		public static System.Boolean HasWorkpaperInherentRisk(PostConnectionUnit.ISortedFormMdGroupList @aFormList, System.String aFormId)
		{
			System.Boolean RESULT;
			Int32 @i;MvModelUnit.TGridMd @r;Int32 @k;MvModelUnit.ModelNode @m;System.String @l;TStringList @s;

			RESULT = false;

			for (@i = 0; @i <= @aFormList.FormCount - 1; @i++)
			{
				@m = (MvModelUnit.ModelNode) (@aFormList[@i]);
				if (@m != null)
				{
					@r = (MvModelUnit.TGridMd) (@m.GetModelWithAddress("inherentrisk-grid"));
					if (@r != null)
					{
						for (@k = 1; @k <= @r.RowCount(); @k++)
						{
							if (CompareStrings(Elrevia.Vcl.Units.SysUtils.Trim(MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "inherentrisknot-str", @k)), "") != 0 && !MvUtilsUnit.TMvUtil.GetGridCellBoolValue(@r, "inherentspecialrisk-toggel", @k))
							{
								@l = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "postconnectionlist-str", @k);
								@s = new TStringList();
								try
								{
									@s.CommaText = @l;
									if (@s.IndexOf(aFormId) >= 0)
									{
										RESULT = true;
										return RESULT;
									}
								}
								finally
								{
									@s.Free();
								}
							}
						}
					}
				}
			}
			return RESULT;
		}

		/// <summary>
		/// Same scan as HasWorkpaperInherentRisk, but it counts only rows flagged as special risk.
		/// </summary>
		public static System.Boolean HasWorkpaperInherentSpecRisk(PostConnectionUnit.ISortedFormMdGroupList @aFormList, System.String aFormId)
		{
			System.Boolean RESULT;
			Int32 @i;MvModelUnit.TGridMd @r;Int32 @k;MvModelUnit.ModelNode @m;System.String @l, @n;TStringList @s;

			RESULT = false;

			for (@i = 0; @i <= @aFormList.FormCount - 1; @i++)
			{
				@m = (MvModelUnit.ModelNode) (@aFormList[@i]);
				if (@m != null)
				{
					@r = (MvModelUnit.TGridMd) (@m.GetModelWithAddress("inherentrisk-grid"));
					if (@r != null)
					{
						for (@k = 1; @k <= @r.RowCount(); @k++)
						{
							@n = Elrevia.Vcl.Units.SysUtils.Trim(MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "inherentrisknot-str", @k));
							if (CompareStrings(@n, "") != 0 && MvUtilsUnit.TMvUtil.GetGridCellBoolValue(@r, "inherentspecialrisk-toggel", @k))
							{
								@l = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "postconnectionlist-str", @k);
								@s = new TStringList();
								try
								{
									@s.CommaText = @l;
									if (@s.IndexOf(aFormId) >= 0)
									{
										RESULT = true;
										return RESULT;
									}
								}
								finally
								{
									@s.Free();
								}
							}
						}
					}
				}
			}

			return RESULT;
		}

		public static IFormRiskList GetRisksByRiskTypeStrList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TRiskTypes aRiskTypes, PostConnectionUnit.ISortedFormMdGroupList @aFormList, [In] System.String aWorkPaperIdList, System.Boolean @AllWorkPapers, [DefaultParameterValue("")] System.String @ExcludedForm)
		{
			IFormRiskList RESULT;
			Int32 @i, @k;
			TStringList @l;
			System.Boolean @m;
			MvModelUnit.ModelNode @md;
			System.Boolean @s;
			MvModelUnit.TGridMd @r;
			System.String @n, @o;
			TStringList @j, @p;
			System.String @q, @u;
			Int32 @a;
			TFormRisks @e;
			TFormRiskList @h;

			RESULT = null;
			@j = null;
			@l = new TStringList();
			@h = new TFormRiskList();
			@l.CommaText = aWorkPaperIdList;
			// The id list is sorted once and then reused for every IndexOf lookup across all forms
			// and rows.
			@l.Sort();
			try
			{
				if (@aFormList != null && @aFormList.FormCount > 0)
				{
					for (@i = 0; @i <= @aFormList.FormCount - 1; @i++)
					{
						@e = null;
						@md = (MvModelUnit.ModelNode) (@aFormList[@i]);
						@q = ((MvModelUnit.TStrMd) (@md.GetModelWithAddress("caption-label"))).Value;
						if (CompareStrings(@q, @ExcludedForm) != 0)
						if ((aRiskTypes & TRiskTypes.rtInherentRisk) != 0 || (aRiskTypes & TRiskTypes.rtInherentSpecRisk) != 0)
						{
							// The grid is dereferenced with no null check, so each listed form
							// needs its "inherentrisk-grid" model.
							@r = (MvModelUnit.TGridMd) (@md.GetModelWithAddress("inherentrisk-grid"));
							for (@k = 1; @k <= @r.RowCount(); @k++)
							{
								// A row starts as included exactly when all workpapers are wanted.
								// Otherwise it becomes included only if one of its post ids or
								// claim ids is in the filter. For example, filter "P1,P3" and
								// posts "P2,P3" include the row through P3.
								@m = @AllWorkPapers;
								@n = "";
								@n = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "postconnectionlist-str", @k);
								if (!@AllWorkPapers && @l.Count > 0)
								{
									@j = new TStringList();
									try
									{
										@j.CommaText = @n;
										for (@a = 0; @a <= @j.Count - 1; @a++)
										{
											if (@l.IndexOf(@j.get_Strings(@a)) >= 0)
													{@m = true; break; }
										}
									}
									finally
									{
										@j.Free();
										@j = null;
									}
								}
								@o = "";
								@o = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "accountclaimconnection-str", @k);
								if (!@AllWorkPapers && @l.Count > 0)
								{
									@p = new TStringList();
									try
									{
										@p.CommaText = @o;
										for (@a = 0; @a <= @p.Count - 1; @a++)
										{
											if (@l.IndexOf(@p.get_Strings(@a)) >= 0)
													{@m = true; break; }
										}
									}
									finally
									{
										@p.Free();
									}
								}
								@s = MvUtilsUnit.TMvUtil.GetGridCellBoolValue(@r, "inherentspecialrisk-toggel", @k);
								// The flag then picks which requested kind must cover the row. For
								// example, a special row that passed the filter is dropped when
								// only rtInherentRisk was asked for.
								if (@s) {
									if (@m && (aRiskTypes & TRiskTypes.rtInherentSpecRisk) != 0)
										@m = true;
									else
										@m = false;
								} else {
									if (@m && (aRiskTypes & TRiskTypes.rtInherentRisk) != 0)
										@m = true;
									else
										@m = false;
								}
								if (@m)
								{
									@u = Elrevia.Vcl.Units.SysUtils.Trim(MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "inherentrisknot-str", @k));
									if (CompareStrings(@u, "") != 0)
									{
										// A form entry is created only when the form has a risk to
										// show, so forms with no listed risks have no entry.
										// Control risk below reuses the same entry.
										if (@e == null)
											@e = @h.Add(@q);

										if (@e == null)
											@e = @h.Add(@q);

										@e.AddInherentRisk(@u, @s, @n, @o);
									}
								}
							}
						}

						// The control-risk node is dereferenced with no null check when control
						// risks are requested, so each listed form needs a "control-risk" model.
						if (CompareStrings(@q, @ExcludedForm) != 0 && (aRiskTypes & TRiskTypes.rtControlRisk) != 0 && @md != null)
						{
							@u = Elrevia.Vcl.Units.SysUtils.Trim(((MvModelUnit.TStrMd) (@md.GetModelWithAddress("control-risk"))).Value);
							if (CompareStrings(@u, "") != 0)
							{
								if (@e == null)
									@e = @h.Add(@q);

								@e.AddControlRisk(@u);
							}
						}
					}
				}
			}
			finally
			{
				@l.Free();
				if (@j != null)
					@j.Free();
			}

			RESULT = @h;
			return RESULT;
		}

		/// <summary>
		/// Rewrites each form's risk grid. Every row that has posts is split into one new row for
		/// income posts and one for the other posts, each carrying its claim references converted
		/// for that post type. The new rows go after the originals. After a form is done, if any of
		/// its rows had posts, all of its original rows are deleted, including rows that had no
		/// posts.
		/// </summary>
		public static System.Boolean ConvertRisks(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, PostConnectionUnit.ISortedFormMdGroupList @aFormList)
		{
			System.Boolean RESULT;
			Int32 @i;MvModelUnit.TGridMd @r;Int32 @k;TStringList @l;System.Boolean @m;MvModelUnit.ModelNode @md;TStringList @s;System.String @n, @o, @j, @p, @q, @u;TStringList @a;TStringList @b;TStringList @c;Int32 @d;System.String @e;System.Boolean @f;

			RESULT = false;
			@m = false;
			@q = null;
			@u = null;
			@l = new TStringList();
			@s = new TStringList();
			@a = new TStringList();
			@b = new TStringList();
			@c = new TStringList();
			try
			{
				if (@aFormList != null && @aFormList.FormCount > 0)
				{
					for (@i = 0; @i <= @aFormList.FormCount - 1; @i++)
					{
						@md = (MvModelUnit.ModelNode) (@aFormList[@i]);
						@r = (MvModelUnit.TGridMd) (@md.GetModelWithAddress("inherentrisk-grid"));
						if (@r != null)
						{
							// @d holds the original row count, so rows appended inside this loop
							// are not visited, and DeleteRowsUpTo removes exactly the original
							// rows.
							@d = @r.RowCount();
							for (@k = 1; @k <= @d; @k++)
							{
								@n = "";
								@e = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "inherentrisknot-str", @k);
								@n = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "postconnectionlist-str", @k);
								if (CompareStrings(@n, "") != 0)
								{
									@m = true;
									SplitPostListByAccountType(AppStorageUnit, @n, out @o, out @j);
									@l.CommaText = @o;
									@s.CommaText = @j;
									@p = MvUtilsUnit.TMvUtil.GetGridCellStrValue(@r, "accountclaimconnection-str", @k);
									@c.CommaText = @p;
									// The claim references are converted using only the first post
									// of each group as the reference post.
									if (@l.Count > 0)
										@q = UpdateAuditFormUnit.TUpdateAuditForm.PostTypeRefConvertVer100ToVer101(UpdateAuditFormUnit.TUpdateAuditForm.PostTypeConverter.Instance, AppStorageUnit, @c.CommaText, @l.get_Strings(0), UpdateAuditFormUnit.TForceRRBR.foasPost);
									if (@s.Count > 0)
										@u = UpdateAuditFormUnit.TUpdateAuditForm.PostTypeRefConvertVer100ToVer101(UpdateAuditFormUnit.TUpdateAuditForm.PostTypeConverter.Instance, AppStorageUnit, @c.CommaText, @s.get_Strings(0), UpdateAuditFormUnit.TForceRRBR.foasPost);
									@f = MvUtilsUnit.TMvUtil.GetGridCellBoolValue(@r, "inherentspecialrisk-toggel", @k);
									// The note of each new row is the old note with a fixed suffix
									// added.
									if (@l.Count > 0)
										AddRiskRow(@r, @e + " Ny", @l.CommaText, @q, @f);

									if (@s.Count > 0)
										AddRiskRow(@r, @e + " Ny", @s.CommaText, @u, @f);
								}
							}

							if (@m)
							{
								DeleteRowsUpTo(@r, @d);
								@m = false;
							}
						}
					}
				}
			}
			finally
			{
				@l.Free();
				@c.Free();
				@a.Free();
				@s.Free();
				@b.Free();
			}

			return RESULT;
		}

		/// <summary>
		/// Sends every risk row to the report data, marked special or normal by its flag, and then
		/// adds the control-risk text as a control-kind entry with empty post and claim fields. The
		/// columns are read directly by address with 0-based indexes, and the note column's length
		/// sets the count.
		/// </summary>
		public static void GetAllRisksToReport(MvModelUnit.ModelNode aBaseModel, AuditReportGeneratorUnit.TReportGeneratorData @Data)
		{
			Int32 @i;AuditReportGeneratorUnit.TReportGeneratorRiskKind @a;MvModelUnit.ModelNode @md;

			md = aBaseModel.GetModelWithAddress("inherentrisk-grid/inherentrisknot-str");
			if (md != null)
			{
				MvModelUnit.ModelNode @ml = md;
				MvModelUnit.ModelNode @m = aBaseModel.GetModelWithAddress("inherentrisk-grid/inherentspecialrisk-toggel");
				MvModelUnit.ModelNode @p = aBaseModel.GetModelWithAddress("inherentrisk-grid/postconnectionlist-str");
				MvModelUnit.ModelNode @ac = aBaseModel.GetModelWithAddress("inherentrisk-grid/accountclaimconnection-str");
				for (@i = 0; @i <= @ml.ModelCount() - 1; @i++)
				{
					if (((MvModelUnit.TBoolMd) (@m.GetModel(@i))).Value)
						@a = AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkSpecial;
					else
						@a = AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkNormal;

					Data.AddRisk((System.String) (((MvModelUnit.TStrMd) (@ml.GetModel(@i))).Value), (System.String) (((MvModelUnit.TStrMd) (@p.GetModel(@i))).Value), (System.String) (((MvModelUnit.TStrMd) (@ac.GetModel(@i))).Value), @a);
				}
			}

			md = aBaseModel.GetModelWithAddress("control-risk");
			if (md != null)
				Data.AddRisk((System.String) (((MvModelUnit.TStrMd) (md)).Value), "", "", AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkControl);
		}

		public static void AddOwnReportData(MvModelUnit.ModelNode BaseModel, TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage @Page)
		{
		}

		/// <summary>
		/// Clears the risks in every audit form below a fixed navigation-tree item, which is looked
		/// up by its GUID in this storage unit.
		/// </summary>
		public static void EmptyRiscs(BaseAppStorageUnit.TBaseAppStorageUnit @AppStorageUnit)
		{
			RiskFrameState G;

			G.AppStorageUnit = AppStorageUnit;
			MvNavigationTreeUnit.TItemMd @Child = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{2311BC9B-2EEE-4076-9870-FFFE14C74D32}", G.@AppStorageUnit);
			ClearRisksInTree(ref G, @Child);
		}

		/// <summary>
		/// True when some row with a non-blank note is flagged special but has an empty claim
		/// connection. Rows are checked only if the first row's note is non-blank.
		/// </summary>
		public static System.Boolean GetAllRisksCheckError(MvModelUnit.ModelNode aBaseModel)
		{
			System.Boolean RESULT;
			Int32 @i;MvModelUnit.ModelNode @md;

			RESULT = false;

			if (aBaseModel != null)
			{
				md = aBaseModel.GetModelWithAddress("inherentrisk-grid/inherentrisknot-str");
				if (md != null && CompareStrings(md.GetModel(0).ValueAsString(), "") != 0)
				{
					MvModelUnit.ModelNode @ml = md;
					MvModelUnit.ModelNode @m = aBaseModel.GetModelWithAddress("inherentrisk-grid/inherentspecialrisk-toggel");
					MvModelUnit.ModelNode @ac = aBaseModel.GetModelWithAddress("inherentrisk-grid/accountclaimconnection-str");
					for (@i = 0; @i <= @ml.ModelCount() - 1; @i++)
					{
						if (CompareStrings(md.GetModel(@i).ValueAsString(), "") != 0)
						{
							AuditReportGeneratorUnit.TReportGeneratorRiskKind rk;

							if (((MvModelUnit.TBoolMd) (@m.GetModel(@i))).Value)
								rk = AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkSpecial;
							else
								rk = AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkNormal;
							if (rk == AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkSpecial && CompareStrings(((MvModelUnit.TStrMd) (@ac.GetModel(@i))).Value, "") == 0) RESULT = true;

						}
					}
				}
			}

			return RESULT;
		}

		/// <summary>
		/// For each of the four grid columns, entries are deleted from the last one down to index
		/// 1, and entry 0 is reset to empty text or false. The grid is left with a single blank
		/// row. The control-risk text is blanked as well.
		/// </summary>
		private static void ClearAuditFormRisks(MvModelUnit.ModelNode @AuditFormMd)
		{
			Int32 @i;MvModelUnit.ModelNode @r;MvModelUnit.ModelNode @m;

			if (AuditFormMd != null)
			{
				m = AuditFormMd.GetModelWithAddress("inherentrisk-grid");
				if (m != null)
				{
					r = m.GetModelWithAddress("inherentrisknot-str");
					if (r != null)
						for (@i = r.ModelCount() - 1; @i >= 0; @i--)
						{
							if (@i == 0)
								((MvModelUnit.TStrMd) (r.GetModel(@i))).Value = ""; else
							r.DeleteModel(@i, true);
						}
					r = m.GetModelWithAddress("inherentspecialrisk-toggel");
					if (r != null)
						for (@i = r.ModelCount() - 1; @i >= 0; @i--)
						{
							if (@i == 0)
								((MvModelUnit.TBoolMd) (r.GetModel(@i))).Value = false; else
							r.DeleteModel(@i, true);
						}
					r = m.GetModelWithAddress("postconnectionlist-str");
					if (r != null)
						for (@i = r.ModelCount() - 1; @i >= 0; @i--)
						{
							if (@i == 0)
								((MvModelUnit.TStrMd) (r.GetModel(@i))).Value = ""; else
							r.DeleteModel(@i, true);
						}
					r = m.GetModelWithAddress("accountclaimconnection-str");
					if (r != null)
						for (@i = r.ModelCount() - 1; @i >= 0; @i--)
						{
							if (@i == 0)
								((MvModelUnit.TStrMd) (r.GetModel(@i))).Value = ""; else
							r.DeleteModel(@i, true);
						}
				}
				m = AuditFormMd.GetModelWithAddress("control-risk");
				if (m != null)
					((MvModelUnit.TStrMd) (m)).Value = "";
			}
		}

		/// <summary>
		/// Depth-first walk over the navigation item and all of its descendants. Each item's
		/// address is resolved in the model manager, and only models that are audit forms are
		/// cleared.
		/// </summary>
		private static void ClearRisksInTree(ref RiskFrameState @G, MvNavigationTreeUnit.TItemMd @Child)
		{
			Int32 @i;MvModelUnit.ModelNode @m;

			if (Child != null)
			{
				m = ((AuditStorageUnit.TAuditStorageUnit) (G.AppStorageUnit)).ModelManager.GetModelWithAddress(Child.GetMvAddress());
				if (m != null && m is AuditFormMdUnit.TAuditFormMd)
					ClearAuditFormRisks((AuditFormMdUnit.TAuditFormMd) (m));
				for (@i = 0; @i <= Child.ModelCount() - 1; @i++)
				{
					ClearRisksInTree(ref G, (MvNavigationTreeUnit.TItemMd)Child.GetModel(@i));
				}
			}
		}

		private static void SetPostsHighRisk([In] TRisk_Frame @Self, System.String @PostId, [In] System.String @Claims)
		{
			MvAuditStepModelsUnit.TPostMd @post;Int32 @i, @k;MvModelUnit.ModelNode @mm;

			mm = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(@Self.FAppStorageUnit, 1);
			for (@i = 0; @i <= mm.ModelCount() - 1; @i++)
			{
				@post = (MvAuditStepModelsUnit.TPostMd) (mm.GetModel(@i));
				if (CompareStrings(@post.Id, @PostId) == 0)
				{
					@post.Materiality = MvAuditStepModelsUnit.TMateriality.mtHigh;
					@post.SubstantiveTesting = MvAuditStepModelsUnit.TSubstantiveTesting.stObligatory;
					@post.InherentRisk = MvAuditStepModelsUnit.TInherentRisk.irHigh;
					for (@k = 0; @k <= @post.AccountClaimList.Count - 1; @k++)
					{
						if (Elrevia.Vcl.Units.StrUtils.ContainsText(@Claims, @post.AccountClaimList[@k].PostTypeItemRef)) @post.AccountClaimList[@k].InherentRisk = MvAuditStepModelsUnit.TInherentRisk.irHigh;
					}
				}
			}
		}

		/// <summary>
		/// True only for the income account type. Every other type counts as not income.
		/// </summary>
		private static System.Boolean IsIncomePost(BaseAppStorageUnit.TBaseAppStorageUnit @AppStorageUnit, [In] System.String @aPost)
		{
			return (AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, @AppStorageUnit, @aPost) == TPostAccountType.pacIncome);
		}

		/// <summary>
		/// Column positions are looked up by name, so the row is written correctly whatever the
		/// column order. The new row's 0-based index is RowCount()-1 after AddRow.
		/// </summary>
		private static void AddRiskRow(MvModelUnit.TGridMd @GridModel, [In] System.String @NotStr, [In] System.String @PostList, [In] System.String @Accs, System.Boolean @Risk)
		{
			Int32 @Col, @Col2, @Col3, @Col4, @Row;

			@Col = GridModel.FindIndex("inherentrisknot-str");
			@Col2 = GridModel.FindIndex("postconnectionlist-str");
			@Col3 = GridModel.FindIndex("accountclaimconnection-str");
			@Col4 = GridModel.FindIndex("inherentspecialrisk-toggel");
			GridModel.AddRow();
			@Row = (Int32) (GridModel.RowCount() - 1);
			((MvModelUnit.TStrMd) (((MvModelUnit.TColMd) (GridModel.GetModel(@Col))).get_Value(@Row))).Value = @NotStr;
			((MvModelUnit.TStrMd) (((MvModelUnit.TColMd) (GridModel.GetModel(@Col2))).get_Value(@Row))).Value = @PostList;
			((MvModelUnit.TStrMd) (((MvModelUnit.TColMd) (GridModel.GetModel(@Col3))).get_Value(@Row))).Value = @Accs;
			((MvModelUnit.TBoolMd) (((MvModelUnit.TColMd) (GridModel.GetModel(@Col4))).get_Value(@Row))).Value = @Risk;
		}

		private static System.Boolean DeleteRowsUpTo(MvModelUnit.TGridMd @GridModel, System.Int32 @RowNo)
		{
			System.Boolean RESULT = default(System.Boolean);
			Int32 @k;

			for (@k = 0; @k <= RowNo - 1; @k++)
			{
				GridModel.DeleteRow(0);
			}

			return RESULT;
		}

		/// <summary>
		/// Splits the comma list into income posts and all other posts, keeping their order. Either
		/// output is an empty comma text when no post falls into it.
		/// </summary>
		private static void SplitPostListByAccountType(BaseAppStorageUnit.TBaseAppStorageUnit @AppStorageUnit, System.String @PostList, out System.String @IncPostList, out System.String @BalPostList)
		{
			Int32 @i;TStringList @l;TStringList @f;TStringList @s;

			l = new TStringList();
			f = new TStringList();
			s = new TStringList();
			try
			{
				l.CommaText = PostList;
				for (@i = 0; @i <= l.Count - 1; @i++)
				{
					if (IsIncomePost(AppStorageUnit, l.get_Strings(@i))) f.Add(l.get_Strings(@i));
					else s.Add(l.get_Strings(@i));
				}
				IncPostList = f.CommaText;
				BalPostList = s.CommaText;
			}
			finally
			{
				l.Free();
				f.Free();
				s.Free();
			}
		}

		/// <summary>
		/// Ordinal comparison that treats null as empty, so a null value and "" compare equal (0),
		/// and the result is case-sensitive.
		/// </summary>
		private static System.Int32 CompareStrings(System.String @S1, System.String @S2)
		{
			return System.String.CompareOrdinal(@S1 ?? "", @S2 ?? "");
		}
	}
}
