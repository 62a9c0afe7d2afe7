/*
 * Lets the user pick an audit programme (a post) and view, filter, reorder, create, delete and
 * edit the audit steps stored under it. The chosen post id lives in FPost; UpdateStepList rebuilds
 * FList, a list of TRow objects, together with the owner-drawn StepsListBox, so each list-box
 * index maps to the FList entry at the same index, and rows with a null StepModel are group
 * headers. Selecting a row loads its step into the edit controls through
 * UpdateSelectedStepsViewData. Edits reach the model through Apply, which HeaderEditExit calls
 * from many control events. ViewOpen must run first: it resolves the storage unit, creates
 * FPostList and FList, computes the drawing margins, then calls InitPost to fill everything.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace MvAuditStepViewUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("MvAuditStepViewUnit")]
	public partial class TAuditStepFrame : Elrevia.Vcl.TFrame, DataModelTypes.IMEPView, DataModelTypes.IMEPModelNotification
	{
		/// <summary>
		/// Source icons for the step-state column. Drawing and hit-testing use the rescaled copy in
		/// FScaledImageList.
		/// </summary>
		public Elrevia.Vcl.TImageList ImageList;
		public Elrevia.Vcl.TPanel MainTopPanel;
		public Elrevia.Vcl.TPanel TopPanel;
		public Elrevia.Vcl.TPanel AccountCompilation_Panel;
		public Elrevia.Vcl.TButton NewAuditStepButton;
		public Elrevia.Vcl.TButton DeleteAuditStepButton;
		public Elrevia.Vcl.TButton ToggleSelectionButton;
		public Elrevia.Vcl.TButton GetFarStepButton;
		public Elrevia.Vcl.TButton UpButton;
		public Elrevia.Vcl.TButton DownButton;
		public Elrevia.Vcl.TButton ConnectSelectionQueriesButton;
		public Elrevia.Vcl.TPanel Panel1;
		public Elrevia.Vcl.TShape LineShape;
		public Elrevia.Vcl.TLabel ProgrammeLabel;
		public Elrevia.Vcl.TLabel Label2;
		public Elrevia.Vcl.TLabel Label3;
		public Elrevia.Vcl.TLabel Label4;
		public Elrevia.Vcl.TShape Shape2;
		public Elrevia.Vcl.TLabel AccountCompilation_Label;
		public Elrevia.Vcl.TComboBox ProgrammeComboBox;
		public Elrevia.Vcl.TComboBox FulFillComboBox;
		public Elrevia.Vcl.TComboBox MarkComboBox;
		public Elrevia.Vcl.TPanel Panel2;
		public Elrevia.Vcl.TImage Image1;
		public Elrevia.Vcl.TImage Image2;
		public Elrevia.Vcl.TImage Image3;
		public Elrevia.Vcl.TImage Image4;
		public Elrevia.Vcl.TLabel InfoNothingLabel;
		public Elrevia.Vcl.TLabel InfoTemplateLabel;
		public Elrevia.Vcl.TLabel InfoForcedLabel;
		public Elrevia.Vcl.TLabel InfoErrorLabel;
		public Elrevia.Vcl.TLabel Label1;
		public Elrevia.Vcl.TLabel Label5;
		public Elrevia.Vcl.TLabel Label10;
		public Elrevia.Vcl.TLabel Label11;
		public Elrevia.Vcl.TImage Image5;
		public Elrevia.Vcl.TLabel Label8;
		public Elrevia.Vcl.TLabel Label12;
		/// <summary>
		/// Owner-drawn list whose item strings are all empty; every row's content comes from the
		/// TRow at the same index in FList, so both lists must always be changed together.
		/// </summary>
		public Elrevia.Vcl.TListBox StepsListBox;
		public Elrevia.Vcl.TPanel MiddleLine_Panel;
		/// <summary>
		/// Holds the temporary grid model that UpdateTimeOfControlList builds for the current step,
		/// or null when no step is selected.
		/// </summary>
		public MvModelUnit.TModelManager TmpModelManager;
		public MvViewUnit.TView View1;
		public Elrevia.Vcl.TPanel StepPanel;
		public Elrevia.Vcl.TPanel SelectedStepHeaderPanel;
		public Elrevia.Vcl.TScrollBox StepScrollBox;
		public Elrevia.Vcl.TLabel Label6;
		public Elrevia.Vcl.TLabel Label7;
		public Elrevia.Vcl.TLabel Label9;
		public MvModelViewControlsUnit.TMvLabel TimeOfControlTextMvLabel;
		public Elrevia.Vcl.TRadioButton ManuallyRadioButton;
		/// <summary>
		/// Enabled and shown only when the current post has a time of control; its state also
		/// decides which maximized height SetSelectedStepPanelMaximized uses.
		/// </summary>
		public MvEndlessControlUnit.TMvEndless TimeOfControlMvEndless;
		public Elrevia.Vcl.TEdit HeaderEdit;
		public Elrevia.Vcl.TMemo DescriptionMemo;
		public Elrevia.Vcl.TCheckListBox FulFilledCheckListBox;
		public MvModelViewControlsUnit.TMvCheckBox TimeOfControlMvCheckBox;
		public MvModelViewControlsUnit.TStrMvEdit PeriodStrMvEdit;
		public Elrevia.Vcl.TRadioButton ObligatoryRadioButton;
		public Elrevia.Vcl.TRadioButton ExtendedRadioButton;
		public Elrevia.Vcl.TCheckListBox PostConnectionsCheckListBox;
		public MvModelViewControlsUnit.TStrMvEdit AmountStrMvEdit;
		public Elrevia.Vcl.TImageList ImageList1;
		public Elrevia.Vcl.TPaintBox PaintBox;
		public Elrevia.Vcl.TButton UpdateAuditButton;
		public MvModelViewControlsUnit.TMvLinkLabel MvLinkLabel1;
		public Elrevia.Vcl.TRadioButton AnalyticRadioButton;
		public Elrevia.Vcl.TRadioButton TestRadioButton;
		/// <summary>
		/// Ratio M/D from the latest ChangeScale call, 1.0 until then; FontHeight, ScaleOffset and
		/// the panel heights multiply by it.
		/// </summary>
		internal double FScaleRatio;
		
		/// <summary>
		/// Scaled copy of ImageList, rebuilt on each ChangeScale; its Width and Height set the
		/// clickable icon square in StepsListBoxMouseDown and the minimum height of a step row.
		/// </summary>
		internal Elrevia.Vcl.TImageList FScaledImageList;
		/// <summary>
		/// Scaled copy of ImageList1, drawn in the paint box: image 0 when the step panel is
		/// maximized, image 1 when it is collapsed.
		/// </summary>
		internal Elrevia.Vcl.TImageList FScaledImageList1;
		/// <summary>
		/// Set only by SetModel; several methods cast it to TMvAuditStepModel to read or store Post
		/// and HideStepData.
		/// </summary>
		internal CYVEVIAModelUnit.TMEPModel FModel;
		
		internal Elrevia.Vcl.TInterfaceList FViewObserverList;
		/// <summary>
		/// Resolved in ViewOpen from the model manager's storage unit id; several methods cast it
		/// to TAuditStorageUnit.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		
		/// <summary>
		/// Id of the selected programme. The Post setter also updates the model and the navigator,
		/// while InitPost assigns the field directly.
		/// </summary>
		internal string FPost;
		
		/// <summary>
		/// Copied from the post type model's Sort flag; when true, steps are grouped under header
		/// rows built from post types.
		/// </summary>
		internal bool FSort;
		/// <summary>
		/// Copied from the post type model's Multiple flag; when false, FulFilledCheckListBox
		/// behaves as a single choice.
		/// </summary>
		internal bool FMult;
		/// <summary>
		/// Step currently loaded into the edit controls; null when the selected row is a header or
		/// nothing is selected.
		/// </summary>
		internal MvAuditStepModelsUnit.TStepMd FActiveStepModel;
		/// <summary>
		/// Step just created by NewAuditStepButtonClick; ValidModel never filters it out while this
		/// field points to it.
		/// </summary>
		internal MvAuditStepModelsUnit.TStepMd FNewStepModel;
		internal MvAuditStepModelsUnit.TPostMd FActivePostModel;
		/// <summary>
		/// Post ids in the same order as the ProgrammeComboBox items. It is created in ViewOpen,
		/// and ChangeScale treats a non-null value as a sign that the view is open.
		/// </summary>
		internal Elrevia.Vcl.TStringList FPostList;
		/// <summary>
		/// True when the user lacks access to the post's form or the file is locked; LockHandle
		/// turns it into control states, and ToggleActiveOnSelectedStep does nothing while it is
		/// set.
		/// </summary>
		internal bool FLocked;
		/// <summary>
		/// One TRow per StepsListBox item, in the same order.
		/// </summary>
		internal Elrevia.Vcl.TObjectList FList;
		/// <summary>
		/// Rebuilt for each newly selected step; its entry order matches the items of
		/// PostConnectionsCheckListBox.
		/// </summary>
		internal PostConnectionUnit.IPostConnections FPostConnections;
		
		/// <summary>
		/// Copies the clicked item's check state into the connection at the same index, then writes
		/// the whole set back to the step as a comma list. This relies on both lists having been
		/// filled in the same order by UpdateSelectedStepsViewData.
		/// </summary>
		public void PostConnectionsCheckListBoxClickCheck(object Sender)
		{
			int Index;
			
			Index = PostConnectionsCheckListBox.ItemIndex;
			if (Index != -1)
			{
				FPostConnections[Index].Checked = PostConnectionsCheckListBox.get_Checked(Index);
				FActiveStepModel.PostConnections = FPostConnections.MakeCommaList();
			}
		}
		
		/// <summary>
		/// Switches the view to the programme at the combo index and refreshes everything that
		/// depends on it. FLocked is cleared first so the refresh runs unlocked, then recomputed at
		/// the end and applied by LockHandle. The caller must make sure ItemIndex is valid;
		/// InitPost calls this only when it is at least 0.
		/// </summary>
		public void ProgrammeComboBoxChange(object Sender)
		{
			MvNavigationTreeUnit.TItemMd ItemMd;
			string TimeOfControlRef;
			
			FLocked = false;
			// Assigning through the Post property runs SetPost, which also stores the post on the
			// model and adds a navigator entry.
			Post = FPostList.get_Strings(ProgrammeComboBox.ItemIndex);
			FActivePostModel = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FPost, 1);
			AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LastVisitedPost = FPost;
			TimeOfControlMvEndless.Enabled = MvAuditStepModelsUnit.TPostHandler.PostHasTimeOfControl(FPost, out TimeOfControlRef);
			TimeOfControlMvEndless.Visible = TimeOfControlMvEndless.Enabled;
			// Re-applies the maximized state so the panel height follows the time-of-control
			// setting just computed: 290 or 175 times the scale ratio.
			if (SelectedStepPanelMaximized())
				SetSelectedStepPanelMaximized(true);
			// UpdateGoalList resets the post-type filter before FulFillComboBoxChange rebuilds the
			// step list with that filter.
			UpdateGoalList();
			FulFillComboBoxChange(Sender);
			SelectFirstRow();
			StepScrollBox.Invalidate();
			ItemMd = (FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).GetTreeModel(false);
			// Locked when the access manager denies the form GUID found for this post in the
			// navigation tree, or when the user has locked the file.
			FLocked = ((! (FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).AuditManager.AccessManager.HasAccess(MvNavigationTreeUnit.TMvFormItemMd.FindGuidFromFormId(FPost, ItemMd))) || (FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).UserHasLockedFile);
			LockHandle();
			// LockHandle does not touch the programme combo box, so it is enabled here whatever
			// FLocked is.
			ProgrammeComboBox.Enabled = true;
		}
		
		/// <summary>
		/// Measuring uses the same routine as drawing, with an empty rectangle, so the measured
		/// height matches the painted layout.
		/// </summary>
		public void StepsListBoxMeasureItem(System.Windows.Forms.Control Control, int Index, ref int Height)
		{
			Height = PrintOrCalcHeight(Control, true, Index, Elrevia.Vcl.Units.Types.Rect(0, 0, 0, 0), 0);
		}
		
		/// <summary>
		/// Draw mode; the height the routine returns is not needed here.
		/// </summary>
		public void StepsListBoxDrawItem(System.Windows.Forms.Control Control, int Index, Elrevia.Vcl.TRect Rect, Elrevia.Vcl.TOwnerDrawState State)
		{
			PrintOrCalcHeight(Control, false, Index, Rect, State);
		}
		
		/// <summary>
		/// Clearing FNewStepModel ends its exemption from the filters in ValidModel before the
		/// selected row is loaded.
		/// </summary>
		public void StepsListBoxClick(object Sender)
		{
			if (StepsListBox.ItemIndex >= 0)
			{
				FNewStepModel = null;
				UpdateSelectedStepsViewData();
				SetButtonStatus();
			}
		}
		
		public void ToggleSelectionButtonClick(object Sender)
		{
			ToggleActiveOnSelectedStep(true);
		}
		
		/// <summary>
		/// Toggles the step only when the click falls strictly inside the icon square drawn at
		/// Left+1, Top+1. With a 16×16 scaled icon and a row at Top 40, Y must lie between 41 and
		/// 57 exclusive. The toggle acts on StepsListBox.ItemIndex, not on RowIndex.
		/// </summary>
		public void StepsListBoxMouseDown(object Sender, Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.TShiftState Shift, int X, int Y)
		{
			int RowIndex;
			Elrevia.Vcl.TRect RectThis;
			
			RowIndex = StepsListBox.ItemAtPos(Elrevia.Vcl.Units.Types.Point(X, Y), true);
			RectThis = StepsListBox.ItemRect(RowIndex);
			if (Y > (RectThis.Top + 1)
				&& Y < (RectThis.Top + 1 + FScaledImageList.Height)
				&& X > (RectThis.Left + 1)
				&& X < (RectThis.Left + 1 + FScaledImageList.Width))
				ToggleActiveOnSelectedStep(false);
		}
		
		/// <summary>
		/// Scans backwards from I-1 for the nearest step row, skipping headers, and returns -1 if
		/// there is none. For rows [header, step, header, step] and I = 2, it returns 1.
		/// </summary>
		public int FindPrevStep(int I)
		{
			int _;
			int Result;
			MvAuditStepModelsUnit.TStepMd StepModel;
			Result = -1;
			for (_ = I - 1; _ >= 0; _--)
			{
				StepModel = (FList.get_Items(_) as TRow).StepModel;
				if (StepModel != null)
				{
					Result = _;
					break;
				}
			}
			return Result;
		}
		
		public int FindNextStep(int I)
		{
			int _;
			int Result;
			MvAuditStepModelsUnit.TStepMd StepModel;
			Result = -1;
			int TempCounter;
			TempCounter = FList.Count - 1;
			for (_ = I; _ <= TempCounter; _++)
			{
				StepModel = (FList.get_Items(_) as TRow).StepModel;
				if (StepModel != null)
				{
					Result = _;
					break;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Deletes the selected step, then selects the nearest step row before the old position, or
		/// failing that the one at or after it, and reloads the edit controls. The selection moves
		/// this way even when the row was a header or the delete was declined, since
		/// DeleteAuditStep then changes nothing.
		/// </summary>
		public void DeleteAuditStepButtonClick(object Sender)
		{
			int I;
			int Index;
			MvAuditStepModelsUnit.TStepMd StepModel;
			FNewStepModel = null;
			I = StepsListBox.ItemIndex;
			if (I >= 0)
			{
				StepModel = (FList.get_Items(StepsListBox.ItemIndex) as TRow).StepModel;
				DeleteAuditStep(StepModel, true);
				Index = FindPrevStep(I);
				if (Index == -1)
					Index = FindNextStep(I);
				if (Index != -1)
					StepsListBox.ItemIndex = Index;
				UpdateSelectedStepsViewData();
			}
		}
		
		/// <summary>
		/// Opens the step panel, creates an empty step with a new GUID in the template stage, adds
		/// it to the post's step list, and selects it for editing. Nothing happens when the post
		/// has no step list model.
		/// </summary>
		public void NewAuditStepButtonClick(object Sender)
		{
			MvAuditStepModelsUnit.TStepMd NewStep;
			MvModelUnit.ModelNode Model;
			
			if (! SelectedStepPanelMaximized())
				SetSelectedStepPanelMaximized(true);
			Model = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(FAppStorageUnit, FPost, 1);
			if (Model != null)
			{
				NewStep = new MvAuditStepModelsUnit.TStepMd(AuditBasicUnit.TAuditBasic.CreateGUID(false), "", "", "", MvAuditStepModelsUnit.TActiveStages.asTemplate, "", "", "", false, false, false);
				// Set before UpdateStepList so ValidModel keeps the new, still empty step visible
				// whatever filters are chosen.
				FNewStepModel = NewStep;
				string TimeOfControlRef;
				// When PostHasTimeOfControl returns false and the step has no When entries yet,
				// one When is added using the reference that call returned in TimeOfControlRef.
				if ((! MvAuditStepModelsUnit.TPostHandler.PostHasTimeOfControl(FPost, out TimeOfControlRef)) && NewStep.WhenListCount() == 0)
					NewStep.AddWhen(new MvAuditStepModelsUnit.TWhen(NewStep, TimeOfControlRef, "", "", "", ReTypes.TWhenStatusSet.wssNoStatus, "", false));
				MvUtilsUnit.TMvUtil.AddModel(FAppStorageUnit, Model, NewStep);
				UpdateStepList();
				int I;
				I = FindIndexOfStepModel(NewStep);
				if (I >= 0)
					StepsListBox.ItemIndex = I;
				// This click handler clears FNewStepModel again, so the exemption lasts only for
				// the rebuild above.
				StepsListBoxClick(null);
				StepsListBox.Invalidate();
				SetButtonStatus();
				HeaderEdit.SetFocus();
			}
		}
		
		/// <summary>
		/// Writes the edit controls into the active step. Leaving the manual review type resets
		/// Active to the template stage, and switching to manual turns a template-stage step into
		/// one forced to the workpaper. The last branch covers the extended button, which is the
		/// only one left when none of the other four is checked. Afterwards it stores the checked
		/// post types and re-measures the active row, whose text may have changed height.
		/// </summary>
		public void Apply()
		{
			if (FActiveStepModel != null)
			{
				FActiveStepModel.Header = HeaderEdit.Text;
				FActiveStepModel.Text = DescriptionMemo.Text;
				if (ObligatoryRadioButton.Checked)
				{
					if (FActiveStepModel.ReviewType == MvAuditStepModelsUnit.TReviewType.rtManually)
						FActiveStepModel.Active = MvAuditStepModelsUnit.TActiveStages.asTemplate;
					FActiveStepModel.ReviewType = MvAuditStepModelsUnit.TReviewType.rtObligatory;
				}
				else if (ManuallyRadioButton.Checked)
				{
					FActiveStepModel.ReviewType = MvAuditStepModelsUnit.TReviewType.rtManually;
					if (FActiveStepModel.Active == MvAuditStepModelsUnit.TActiveStages.asTemplate)
						FActiveStepModel.Active = MvAuditStepModelsUnit.TActiveStages.asForcedToWorkpaper;
				}
				else if (AnalyticRadioButton.Checked)
				{
					if (FActiveStepModel.ReviewType == MvAuditStepModelsUnit.TReviewType.rtManually)
						FActiveStepModel.Active = MvAuditStepModelsUnit.TActiveStages.asTemplate;
					FActiveStepModel.ReviewType = MvAuditStepModelsUnit.TReviewType.rtAnalytic;
				}
				else if (TestRadioButton.Checked)
				{
					if (FActiveStepModel.ReviewType == MvAuditStepModelsUnit.TReviewType.rtManually)
						FActiveStepModel.Active = MvAuditStepModelsUnit.TActiveStages.asTemplate;
					FActiveStepModel.ReviewType = MvAuditStepModelsUnit.TReviewType.rtTest;
				}
				else
				{
					if (FActiveStepModel.ReviewType == MvAuditStepModelsUnit.TReviewType.rtManually)
						FActiveStepModel.Active = MvAuditStepModelsUnit.TActiveStages.asTemplate;
					FActiveStepModel.ReviewType = MvAuditStepModelsUnit.TReviewType.rtExtended;
				}
				UpdateFulFilledInStep(FulFilledCheckListBox);
				ForceRecalcHeightOfActiveRow();
				StepsListBox.Invalidate();
			}
        }
		
		/// <summary>
		/// Deletes the selected list-box item and inserts an empty one at the same index so the
		/// list box measures it again through StepsListBoxMeasureItem. FList is untouched, so the
		/// row mapping still holds. A row is assumed to be selected.
		/// </summary>
		public void ForceRecalcHeightOfActiveRow()
		{
			int I;
			I = StepsListBox.ItemIndex;
			
			StepsListBox.Items.Delete(I);
			if (I == StepsListBox.Count)
				StepsListBox.Items.Add("");
			else
				StepsListBox.Items.Insert(I, "");
			StepsListBox.ItemIndex = I;
		}
		
		/// <summary>
		/// When multiple choice is off and an item becomes checked, every other checked item is
		/// cleared. For example, if item 2 is checked and the user checks item 1, item 2 is
		/// unchecked. The result is then committed through HeaderEditExit.
		/// </summary>
		public void FulFilledCheckListBoxClick(object Sender)
		{
			int I;
			int _;
			
			I = FulFilledCheckListBox.ItemIndex;
			if (Elrevia.Vcl.Units.Math.InRange(I, 0, FulFilledCheckListBox.Items.Count - 1))
			{
				if (FulFilledCheckListBox.get_Checked(I) && ! FMult)
				{
					int TempCounter;
					TempCounter = FulFilledCheckListBox.Count - 1;
					for (_ = 0; _ <= TempCounter; _++)
					{
						if (FulFilledCheckListBox.get_Checked(_) && I != _)
							FulFilledCheckListBox.set_Checked(_, false);
					}
				}
				HeaderEditExit(null);
			}
		}
		
		/// <summary>
		/// Rebuilds the list under the new filter, reloads the selection, refreshes buttons, and
		/// moves to the first row.
		/// </summary>
		public void FulFillComboBoxChange(object Sender)
		{
			UpdateInformation();
			UpdateSelectedStepsViewData();
			SetButtonStatus();
			SelectFirstRow();
		}
		
		/// <summary>
		/// Shared by the up and down buttons. It moves the active step in the post's model list to
		/// the position of the step shown in the neighbouring row, rebuilds, and selects the
		/// neighbouring index. SetButtonStatus enables the buttons only when, in sorted mode, that
		/// neighbour is a step row.
		/// </summary>
		public void UpButtonClick(object Sender)
		{
			int Direction;
			MvModelUnit.TIndLstMd List;
			int CurrentPos;
			int NewPos;
			
			// -1 for the up button and any other sender, +1 only for the down button.
			Direction = Elrevia.Vcl.Units.Math.IfThen(Sender == DownButton, 1, -1);
			if (FActiveStepModel != null)
			{
				List = (MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(FAppStorageUnit, FPost, 1) as MvModelUnit.TIndLstMd);
				if (List != null)
				{
					CurrentPos = List.IndexOf(FActiveStepModel);
					NewPos = List.IndexOf((FList.get_Items(StepsListBox.ItemIndex + Direction) as TRow).StepModel);
					List.Move(CurrentPos, NewPos, true);
					int Index;
					Index = StepsListBox.ItemIndex;
					UpdateStepList();
					StepsListBox.ItemIndex = Index + Direction;
					StepsListBox.Invalidate();
					SetButtonStatus();
				}
			}
        }
		
		/// <summary>
		/// Only refreshes the button states.
		/// </summary>
		public void GetFarStepButtonClick(object Sender)
		{
			SetButtonStatus();
        }
		
		/// <summary>
		/// For the steps list the hint stays up for 7000 ms and appears at the bottom-right corner
		/// of the selected row, in screen coordinates.
		/// </summary>
		public void DoShowHint(ref string HintStr, ref bool CanShow, ref Elrevia.Vcl.THintInfo HintInfo)
		{
			if (HintInfo.HintControl == StepsListBox)
			{
				HintInfo.HideTimeout = 7000;
				HintInfo.HintPos = StepsListBox.ClientToScreen(StepsListBox.ItemRect(StepsListBox.ItemIndex).BottomRight);
			}
		}
		
		public void StepScrollBoxExit(object Sender)
		{
		}
		
		/// <summary>
		/// Edits the memo text in a modal editor and copies the result back only when the editor
		/// returns true. The model itself takes the new text the next time Apply runs.
		/// </summary>
		public void DescriptionMemoDblClick(object Sender)
		{
			Elrevia.Vcl.TMemo EditObject;
			string S;
			
			EditObject = (Sender as Elrevia.Vcl.TMemo);
			S = EditObject.Text;
			// The editor opens read-only when the memo is read-only or disabled.
			if (MvMemoEditFormUnit.TMvMemoEditForm.CreateModal(MvMemoEditFormUnit.TMvMemoEditForm.MemoEditMode.MemoEditStandard, ! ((! EditObject.ReadOnly) && EditObject.Enabled), ref S))
				EditObject.Text = S;
		}
		
		/// <summary>
		/// Central commit handler, also wired to the radio buttons and called by the check boxes.
		/// It applies the edit controls to the active step. In sorted mode a change of post-type
		/// refs moves the step to other groups, so the list is rebuilt and the step reselected. The
		/// tree-status flag is set even when no step is active.
		/// </summary>
		public void HeaderEditExit(object Sender)
		{
			string OldPostTypeRefs;
			
			if (FActiveStepModel != null)
			{
				OldPostTypeRefs = FActiveStepModel.PostTypeRefs;
				Apply();
				// Prefixing with "" makes a null ref compare as an empty string.
				if (FSort && (! ("" + OldPostTypeRefs).Equals("" + FActiveStepModel.PostTypeRefs)))
				{
					UpdateStepList();
					StepsListBox.ItemIndex = FindIndexOfStepModel(FActiveStepModel);
					SetButtonStatus();
				}
			}
			(FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).UpdatedTreeStatusNeeded = true;
		}
		
		public void TimeOfControlMvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect)
		{
        }
		
		/// <summary>
		/// Edits the selected step's text in a modal editor, writes the result straight into the
		/// model and the memo, and re-measures the row. Header rows are ignored.
		/// </summary>
		public void StepsListBoxDblClick(object Sender)
		{
			TRow Row;
			string S;
			
			if (StepsListBox.ItemIndex >= 0)
			{
				Row = FList.get_Items(StepsListBox.ItemIndex) as TRow;
				if (Row.StepModel != null)
				{
					S = Row.StepModel.Text;
					if (MvMemoEditFormUnit.TMvMemoEditForm.CreateModal(MvMemoEditFormUnit.TMvMemoEditForm.MemoEditMode.MemoEditStandard, DescriptionMemo.ReadOnly, ref S))
					{
						Row.StepModel.Text = S;
						DescriptionMemo.Text = S;
						ForceRecalcHeightOfActiveRow();
						StepsListBox.Invalidate();
					}
				}
			}
		}
		
		/// <summary>
		/// Opens the selection-query dialog for the current post, passing whether the application
		/// is in system template mode.
		/// </summary>
		public void ConnectSelectionQueriesButtonClick(object Sender)
		{
			AuditStepSelectionQueriesFormUnit.TAuditStepSelectionQueriesForm.ShowDlg(AuditStepSelectionQueriesFormUnit.TAuditStepSelectionQueriesForm.MainAction.Query, FAppStorageUnit, FPost, AuditAppUnit.Units.AuditAppUnit.AuditApp.IsSystemTemplateMode);
		}
		
		/// <summary>
		/// Each click flips the step panel between maximized and collapsed.
		/// </summary>
		public void PaintBoxClick(object Sender)
		{
			SetSelectedStepPanelMaximized(! SelectedStepPanelMaximized());
		}
		
		public void PaintBoxPaint(object Sender)
		{
			// Draws glyph 0 at (2,1) when the panel is maximized and glyph 1 when it is collapsed.
			FScaledImageList1.Draw((Sender as Elrevia.Vcl.TPaintBox).Canvas, 2, 1, Elrevia.Vcl.Units.Math.IfThen(SelectedStepPanelMaximized(), 0, 1), true);
		}
		
		/// <summary>
		/// When the update dialog returns true, the navigation view goes back to its default page.
		/// </summary>
		public void UpdateAuditButtonClick(object Sender)
		{
			if (UpdateAuditFormUnit.TUpdateAuditForm.ShowDlg(UpdateAuditFormUnit.TUpdateAuditForm.PostTypeConverter.NewAudit, FModel, FAppStorageUnit, Post))
				NavigationViewInterface.TNavigationViewServices.NavigationView.SetDefaultPage();
		}
		
		public void Inherent_risk_MvLinkLabelClick(object Sender)
		{
			AuditAppUnit.Units.AuditAppUnit.AuditApp.EnqueueCommand("BrowseBackCommand");
		}
		
		/// <summary>
		/// Paints a post-type item: the active-row colour when selected, otherwise the window
		/// colour, then black single-line text centred vertically. The text is inset 2 pixels from
		/// the side it starts on, which is the right side in right-to-left layouts.
		/// </summary>
		public void FulFilledCheckListBoxDrawItem(System.Windows.Forms.Control Control, int Index, Elrevia.Vcl.TRect Rect, Elrevia.Vcl.TOwnerDrawState State)
		{
			Elrevia.Vcl.TCheckListBox ListBoxControl;
			int R;
			Elrevia.Vcl.TCanvas WithVar;
			
			WithVar = (Control as Elrevia.Vcl.TCheckListBox).Canvas;
			if ((State & Elrevia.Vcl.TOwnerDrawState.odSelected) != 0)
				WithVar.Brush.Color = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			else
				WithVar.Brush.Color = Elrevia.Vcl.TColorValues.Window;
			WithVar.FillRect(Rect);
			ListBoxControl = (Control as Elrevia.Vcl.TCheckListBox);
			WithVar = ListBoxControl.Canvas;
			WithVar.Font.Color = Elrevia.Vcl.TColorValues.Black;
			// DrawTextBiDiModeFlags adds the right-to-left flags the control needs to the base
			// flags.
			R = ListBoxControl.DrawTextBiDiModeFlags((int)(Elrevia.Vcl.Units.Windows.DT_SINGLELINE | Elrevia.Vcl.Units.Windows.DT_VCENTER | Elrevia.Vcl.Units.Windows.DT_NOPREFIX));
			if (! ListBoxControl.UseRightToLeftAlignment())
				Rect.Left = Rect.Left + 2;
			else
				Rect.Right = Rect.Right - 2;
			Elrevia.Vcl.Units.Windows.DrawText(ListBoxControl.Canvas.Handle, ListBoxControl.Items.get_Strings(Index), ("" + ListBoxControl.Items.get_Strings(Index)).Length, ref Rect, (uint)R);
		}
		
		/// <summary>
		/// Commits the step through the same path as leaving the header edit.
		/// </summary>
		public void TimeOfControlMvCheckBoxClick(object Sender)
		{
			HeaderEditExit(this);
		}
		
		/// <summary>
		/// Shows the post stored on the model. If that post is not in FPostList, it falls back to
		/// the first programme. If the list is empty, which happens for a file without an audit
		/// template, the programme refresh is skipped. Afterwards the mark filter is reset to its
		/// first entry and the main caption is set.
		/// </summary>
		internal void InitPost()
		{
			FPost = (FModel as MvAuditStepUnit.TMvAuditStepModel).Post;
			AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LastVisitedPost = FPost;
			FActivePostModel = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FPost, 1);
			// IndexOf gives -1 when the stored post is not among the programmes.
			ProgrammeComboBox.ItemIndex = FPostList.IndexOf(FPost);
			if ((ProgrammeComboBox.ItemIndex < 0) && ProgrammeComboBox.Items.Count > 0)
			{
				ProgrammeComboBox.ItemIndex = 0;
				// Goes through the Post property, so the fallback post is also written to the
				// model.
				Post = FPostList.get_Strings(0);
				FActivePostModel = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FPost, 1);
			}
			if (ProgrammeComboBox.ItemIndex >= 0) // a file without an audit template has no programmes
				ProgrammeComboBoxChange(null);
			MarkComboBox.ItemIndex = 0;
			SetButtonStatus();
			NavigationViewInterface.TNavigationViewServices.NavigationView.ActiveItem = null;
			AuditAppUnit.Units.AuditAppUnit.NewMainForm.HeaderText = AuditAppUnit.Units.AuditAppUnit.AuditApp.GetResourceValue(AuditAppUnit.TResourceId.ridAuditStepViewCaption);
		}
		
		/// <summary>
		/// Linear search by reference that returns the first row showing the step, or -1. In sorted
		/// mode a step can appear under several headers, and only its first row is found.
		/// </summary>
		internal int FindIndexOfStepModel(MvAuditStepModelsUnit.TStepMd StepModel)
		{
			int _;
			int Result;
			
			int TempCounter;
			TempCounter = FList.Count - 1;
			for (_ = 0; _ <= TempCounter; _++)
			{
				if ((FList.get_Items(_) as TRow).StepModel == StepModel)
				{
					Result = _;
					return Result;
				}
			}
			Result = -1;
			return Result;
		}
		
		/// <summary>
		/// Rebuilds FPostList and the programme combo box in parallel, one entry per post model,
		/// with the display text taken from GetVisualPostAndName.
		/// </summary>
		internal void UpdateProgrammeList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			int _;
			MvModelUnit.ModelNode Md;
			string ModelId;
			
			ProgrammeComboBox.Clear();
			FPostList.Clear();
			Md = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(FAppStorageUnit, 1);
			int TempCounter;
			TempCounter = Md == null ? -1 : Md.ModelCount() - 1; // a file without an audit template has no posts
			for (_ = 0; _ <= TempCounter; _++)
			{
				ModelId = Md.GetModel(_).Id;
				FPostList.Add(ModelId);
				ProgrammeComboBox.Items.Add(CompDataUnit.TAccountConnections.GetVisualPostAndName(FAppStorageUnit, ModelId));
			}
		}
		
		/// <summary>
		/// Fills the post-type filter: entry 0 is "Alle", which means no filter, and entry i+1 is
		/// post-type model i. That offset is why UpdateStepList passes ItemIndex - 1. Each label is
		/// the value followed by the short value in brackets when one exists, for example "X [Y]".
		/// </summary>
		internal void UpdateGoalList()
		{
			int _;
			string S;
			MvModelUnit.ModelNode Md;
			
			FulFillComboBox.Items.Clear();
			FulFillComboBox.Items.Add("Alle");
			Md = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(FAppStorageUnit, FPost, 1);
			if (Md != null)
			{
				int TempCounter;
				TempCounter = Md.ModelCount() - 1;
				for (_ = 0; _ <= TempCounter; _++)
				{
					S = (Md.GetModel(_) as MvAuditStepModelsUnit.TShortStrMd).ShortValue;
					if (!("" + S).Equals(""))
						S = " [" + S + ("]");
					FulFillComboBox.Items.Add((Md.GetModel(_) as MvAuditStepModelsUnit.TShortStrMd).Value + S);
				}
				FulFillComboBox.ItemIndex = 0;
			}
		}
		
		/// <summary>
		/// Stores on the active step a comma-separated list of the ids of the checked post types.
		/// Check-list item i is mapped to post-type model i + Start; Start is 6 for version 101
		/// templates on balance posts and 0 otherwise, so with Start 6 item 0 maps to model 6. With
		/// Start 0 and items 0 and 2 checked, the result is "id0,id2".
		/// </summary>
		internal void UpdateFulFilledInStep(Elrevia.Vcl.TCheckListBox List)
		{
			int _;
			int Start;
			MvModelUnit.ModelNode Md;
			string NewFulFilledRef;
			
			if (MvAuditStepModelsUnit.TAuditStepHandler.GetAuditStepVersion(FAppStorageUnit) == ReTypes.TAuditStepTempVersion.astvVer101)
			{
				if (AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, FAppStorageUnit, FPost) == ReTypes.TPostAccountType.pacBalance)
					Start = 6;
				else
					Start = 0;
			}
			else
				Start = 0;
			NewFulFilledRef = "";
			Md = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(FAppStorageUnit, FPost, 1);
			int TempCounter;
			TempCounter = List.Count - 1;
			for (_ = 0; _ <= TempCounter; _++)
			{
				if (List.get_Checked(_))
				{
					if (! ("" + NewFulFilledRef).Equals(""))
						NewFulFilledRef = NewFulFilledRef + ",";
					NewFulFilledRef = NewFulFilledRef + (Md.GetModel(_ + Start) as MvAuditStepModelsUnit.TShortStrMd).Id;
				}
			}
			FActiveStepModel.PostTypeRefs = NewFulFilledRef;
		}
		
		/// <summary>
		/// Lists only the post types that CheckACtoPostInRange accepts for this post and checks
		/// those found in the step's PostTypeRefs. P counts the items added, so check indexes stay
		/// aligned when a model is skipped.
		/// </summary>
		internal void GetModelsFulFilledToStepView(Elrevia.Vcl.TCheckListBox List)
		{
			int _;
			int P;
			MvModelUnit.ModelNode Md;
			string S;
			string ModelId;
			
			P = 0;
			List.Items.Clear();
			Md = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(FAppStorageUnit, FPost, 1);
			int TempCounter;
			TempCounter = Md.ModelCount() - 1;
			for (_ = 0; _ <= TempCounter; _++)
			{
				if (CountryAppSpecificBaseUnit.TBaseCountryAppUtils.CheckACtoPostInRange(CountryAppSpecificBaseUnit.TBaseCountryAppUtils.BaseCountryAppUtilsFactory.Instance, FPost, (Md.GetModel(_) as MvAuditStepModelsUnit.TShortStrMd).Id))
				{
					S = (Md.GetModel(_) as MvAuditStepModelsUnit.TShortStrMd).ShortValue;
					if (!("" + S).Equals(""))
						S = " [" + S + ("]");
					List.Items.Add((Md.GetModel(_) as MvAuditStepModelsUnit.TShortStrMd).Value + S);
					ModelId = (Md.GetModel(_) as MvAuditStepModelsUnit.TShortStrMd).Id;
					List.set_Checked(P, MvAuditStepModelsUnit.TAuditStepHandler.ExistInList(MvAuditStepModelsUnit.TAuditStepHandler.AuditStepHandlerFactory.Instance, ModelId, FActiveStepModel.PostTypeRefs));
					P++;
				}
			}
		}
		
		/// <summary>
		/// Rebuilds FList and StepsListBox in lockstep from the post's step models, keeping only
		/// the steps ValidModel accepts. In sorted mode a header row is first added for every post
		/// type. Steps without refs are inserted at the top in model order, and a step with refs is
		/// inserted once under each matching header, so it can appear several times. Headers left
		/// with no steps are then removed. In unsorted mode there is one row per accepted step, in
		/// model order.
		/// </summary>
		internal void UpdateStepList()
		{
			int _, _2;
			MvAuditStepModelsUnit.TStepMd StepModel;
			string FulFilledRef;
			MvModelUnit.ModelNode Model;
			Elrevia.Vcl.TObjectList PostTypeRefList;
			int NoRefCount;
			
			FList.Clear();
			StepsListBox.Items.Clear();
			// Filter entry 0 ("Alle") gives index -1 and no selection gives -2; both return an
			// empty ref, which means no post-type filter.
			FulFilledRef = GetModelsFulFilledRefFromIndex(FulFillComboBox.ItemIndex - 1);
			Model = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(FAppStorageUnit, FPost, 1);
			if (Model != null)
			{
				if (FSort)
				{
					//by FulFilledRef
					AddFulFilledHeaders();
					NoRefCount = 0;
					int TempCounter;
					TempCounter = Model.ModelCount() - 1;
					for (_ = 0; _ <= TempCounter; _++)
					{
						StepModel = (Model.GetModel(_) as MvAuditStepModelsUnit.TStepMd);
						if (ValidModel(StepModel, FulFilledRef))
						{
							PostTypeRefList = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeRefsModelList(FAppStorageUnit, FPost, StepModel.PostTypeRefs, 1);
							try
							{
								if (PostTypeRefList.Count == 0)
								{
									// NoRefCount keeps steps without refs in model order ahead of
									// the first header. For example, two such steps land at rows 0
									// and 1.
									FList.Insert(NoRefCount, new TRow("", StepModel));
									StepsListBox.Items.Insert(NoRefCount, "");
									NoRefCount++;
								}
								else
								{
									int TempCounter2;
									TempCounter2 = PostTypeRefList.Count - 1;
									for (_2 = 0; _2 <= TempCounter2; _2++)
									{
										InternalInsert((PostTypeRefList.get_Items(_2) as MvAuditStepModelsUnit.TShortStrMd).Value, StepModel);
									}
								}
							}
							finally
							{
								// The ref list returned by the handler is freed here on every
								// path.
								PostTypeRefList.Free();
							}
						}
					}
					DeleteEmptyFulFilledHeaders();
				}
				else
				{
					//not sorted
					int TempCounter3;
					TempCounter3 = Model.ModelCount() - 1;
					for (_ = 0; _ <= TempCounter3; _++)
					{
						StepModel = (Model.GetModel(_) as MvAuditStepModelsUnit.TStepMd);
						if (ValidModel(StepModel, FulFilledRef))
						{
							FList.Add(new TRow("", StepModel));
							StepsListBox.Items.Add("");
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Builds a fresh four-column grid (on, text, period, amount) with one row per entry of the
		/// template's when list. Each field's VirtualData points at its when-list entry, so the get
		/// and set callbacks can look up the active step's When by that entry's Id. The text column
		/// is a plain copy of the entry's value. A null step leaves no model.
		/// </summary>
		internal void UpdateTimeOfControlList(MvAuditStepModelsUnit.TStepMd StepModel)
		{
			int _;
			MvModelUnit.ModelNode WhenList;
			
			if (StepModel != null)
			{
				// A new grid replaces the previous one on every call, so no rows carry over
				// between steps.
				TmpModelManager.Model = new MvModelUnit.TGridMd("tmp");
				MvModelUnit.TColMd On;
				On = new MvModelUnit.TColMd("on", new MvModelUnit.TBoolMd("", false, true));
				(On.DefaultValue as MvModelUnit.TBoolMd).OnVirtualGetData = GetChecked;
				(On.DefaultValue as MvModelUnit.TBoolMd).OnVirtualSetData = SetChecked;
				TmpModelManager.AddModel(TmpModelManager.Model, On);
				MvModelUnit.TColMd Text;
				Text = new MvModelUnit.TColMd("text", new MvModelUnit.TStrMd("", ""));
				TmpModelManager.AddModel(TmpModelManager.Model, Text);
				MvModelUnit.TColMd Period;
				Period = new MvModelUnit.TColMd("period", new MvModelUnit.TStrMd("", ""));
				(Period.DefaultValue as MvModelUnit.TStrMd).OnVirtualGetData = GetPeriodNumber;
				(Period.DefaultValue as MvModelUnit.TStrMd).OnVirtualSetData = SetPeriodNumber;
				TmpModelManager.AddModel(TmpModelManager.Model, Period);
				MvModelUnit.TColMd Amount;
				Amount = new MvModelUnit.TColMd("amount", new MvModelUnit.TStrMd("", ""));
				(Amount.DefaultValue as MvModelUnit.TStrMd).OnVirtualGetData = GetAmountPost;
				(Amount.DefaultValue as MvModelUnit.TStrMd).OnVirtualSetData = SetAmountPost;
				TmpModelManager.AddModel(TmpModelManager.Model, Amount);
				WhenList = MvUtilsUnit.TMvUtil.GetModel(FAppStorageUnit, "/root/years[1]/", "audit-template/when-list");
				if (WhenList != null)
				{
					int TempCounter;
					TempCounter = WhenList.ModelCount() - 1;
					for (_ = 0; _ <= TempCounter; _++)
					{
						(TmpModelManager.Model as MvModelUnit.TGridMd).AddRow();
						((TmpModelManager.Model as MvModelUnit.TGridMd).GetModel(0).GetModel(_) as MvModelUnit.TFldMd).VirtualData = WhenList.GetModel(_);
						(((TmpModelManager.Model as MvModelUnit.TGridMd).GetModel(1) as MvModelUnit.TColMd).get_Value(_) as MvModelUnit.TStrMd).Value = (WhenList.GetModel(_) as MvAuditStepModelsUnit.TShortStrMd).Value;
						((TmpModelManager.Model as MvModelUnit.TGridMd).GetModel(2).GetModel(_) as MvModelUnit.TFldMd).VirtualData = WhenList.GetModel(_);
						((TmpModelManager.Model as MvModelUnit.TGridMd).GetModel(3).GetModel(_) as MvModelUnit.TFldMd).VirtualData = WhenList.GetModel(_);
					}
				}
			}
			else
				TmpModelManager.Model = null;
			// The four bound controls are reconnected after the model is replaced, in both
			// branches.
			TimeOfControlMvCheckBox.ReconnectToView(null);
			TimeOfControlTextMvLabel.ReconnectToView(null);
			PeriodStrMvEdit.ReconnectToView(null);
			AmountStrMvEdit.ReconnectToView(null);
		}
		
		/// <summary>
		/// Returns the id of post-type model Index, or an empty string when Index is outside
		/// 0..count-1.
		/// </summary>
		internal string GetModelsFulFilledRefFromIndex(int Index)
		{
			string Result;
			MvModelUnit.ModelNode Md;
			Result = "";
			Md = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(FAppStorageUnit, FPost, 1);
			if (Index >= 0 && Index < Md.ModelCount())
				Result = (Md.GetModel(Index) as MvAuditStepModelsUnit.TShortStrMd).Id;
			return Result;
		}
		
		/// <summary>
		/// With no selection or a header row, it clears and disables the edit controls and shows
		/// the header hint. When a different step is selected, it loads that step into every edit
		/// control. Reselecting the step that is already active reloads nothing, so pending text in
		/// the controls is kept.
		/// </summary>
		internal void UpdateSelectedStepsViewData()
		{
			int _;
			int I;
			PostConnectionUnit.TPostConnection PostConnection;
			
			I = StepsListBox.ItemIndex;
			if (I < 0 || (FList.get_Items(I) as TRow).StepModel == null)
			{
				FActiveStepModel = null;
				HeaderEdit.Text = "";
				HeaderEdit.Enabled = false;
				DescriptionMemo.Text = "";
				DescriptionMemo.Enabled = false;
				FulFilledCheckListBox.Items.Clear();
				FulFilledCheckListBox.Enabled = false;
				UpdateTimeOfControlList(null);
				TimeOfControlMvEndless.Enabled = false;
				StepsListBox.ShowHint = true;
				StepsListBox.Hint = "Rubrikrad";
			}
			else if ((FList.get_Items(I) as TRow).StepModel != FActiveStepModel)
			{
				FActiveStepModel = (FList.get_Items(I) as TRow).StepModel;
				HeaderEdit.Text = FActiveStepModel.Header;
				HeaderEdit.Enabled = true;
				DescriptionMemo.Text = FActiveStepModel.Text;
				DescriptionMemo.Enabled = true;
				DescriptionMemo.Enabled = true;
				GetModelsFulFilledToStepView(FulFilledCheckListBox);
				FulFilledCheckListBox.Enabled = true;
				UpdateTimeOfControlList(FActiveStepModel);
				string TimeOfControlRef;
				TimeOfControlMvEndless.Enabled = MvAuditStepModelsUnit.TPostHandler.PostHasTimeOfControl(FPost, out TimeOfControlRef);
				// The hint shows when the step is switched off, or is in the template stage but
				// the post's filter drops it, which means it is not shown on the workpaper.
				if (FActiveStepModel.Active == MvAuditStepModelsUnit.TActiveStages.asOff || (FActiveStepModel.Active == MvAuditStepModelsUnit.TActiveStages.asTemplate && ! MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FPost, 1).KeepAuditStepFilter(FActiveStepModel)))
				{
					StepsListBox.ShowHint = true;
					StepsListBox.Hint = "Den valgte handling vises ikke i arbejdsprogrammet. For at vise handlingen i arbejdsprogrammet klikker du i feltet til venstre for handlingen eller anvende knappen \"Marker\".";
				}
				else
					StepsListBox.ShowHint = false;
				// Handlers are detached while the radio buttons are set from the model. Otherwise
				// setting Checked would run HeaderEditExit and write half-loaded values back into
				// the step.
				AnalyticRadioButton.OnClick = null;
				ObligatoryRadioButton.OnClick = null;
				ExtendedRadioButton.OnClick = null;
				ManuallyRadioButton.OnClick = null;
				TestRadioButton.OnClick = null;
				ObligatoryRadioButton.Checked = (FActiveStepModel.ReviewType == MvAuditStepModelsUnit.TReviewType.rtObligatory);
				ExtendedRadioButton.Checked = (FActiveStepModel.ReviewType == MvAuditStepModelsUnit.TReviewType.rtExtended);
				ManuallyRadioButton.Checked = (FActiveStepModel.ReviewType == MvAuditStepModelsUnit.TReviewType.rtManually);
				// Analytic and test review types are shown only for version 101 templates; for
				// version 100, InitVisual hides these buttons.
				AnalyticRadioButton.Checked = ((FActiveStepModel.ReviewType == MvAuditStepModelsUnit.TReviewType.rtAnalytic) && MvAuditStepModelsUnit.TAuditStepHandler.GetAuditStepVersion(FAppStorageUnit) == ReTypes.TAuditStepTempVersion.astvVer101);
				TestRadioButton.Checked = ((FActiveStepModel.ReviewType == MvAuditStepModelsUnit.TReviewType.rtTest) && MvAuditStepModelsUnit.TAuditStepHandler.GetAuditStepVersion(FAppStorageUnit) == ReTypes.TAuditStepTempVersion.astvVer101);
				ObligatoryRadioButton.OnClick = HeaderEditExit;
				ExtendedRadioButton.OnClick = HeaderEditExit;
				ManuallyRadioButton.OnClick = HeaderEditExit;
				AnalyticRadioButton.OnClick = HeaderEditExit;
				TestRadioButton.OnClick = HeaderEditExit;
				PostConnectionsCheckListBox.Clear();
				// Rebuilt from the step's stored comma list, and the check list is filled in the
				// same order so indexes match.
				FPostConnections = new PostConnectionUnit.TPostConnections(FAppStorageUnit, FActiveStepModel.PostConnections);
				int TempCounter;
				TempCounter = FPostConnections.PostConnectionCount - 1;
				for (_ = 0; _ <= TempCounter; _++)
				{
					PostConnection = FPostConnections[_];
					PostConnectionsCheckListBox.Items.Add(PostConnection.PostAndCaption);
					PostConnectionsCheckListBox.set_Checked(_, PostConnection.Checked);
				}
			}
		}
		
		/// <summary>
		/// Reads Sort and Multiple before rebuilding, because UpdateStepList depends on FSort. It
		/// then copies the chosen programme's text into the label.
		/// </summary>
		internal void UpdateInformation()
		{
			MvAuditStepModelsUnit.TPostTypeMd PostTypeMd;
			
			PostTypeMd = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(FAppStorageUnit, FPost, 1);
			FSort = PostTypeMd.Sort;
			FMult = PostTypeMd.Multiple;
			UpdateStepList();
			if (ProgrammeComboBox.ItemIndex != -1)
				ProgrammeLabel.Caption = ProgrammeComboBox.Items.get_Strings(ProgrammeComboBox.ItemIndex);
			else
				ProgrammeLabel.Caption = "";
		}
		
		/// <summary>
		/// Draws a row when Calc is false and only measures it when Calc is true, using one shared
		/// layout so measured and painted heights agree. A header row uses bold 10-point text, over
		/// the button-face colour unless selected. A step row has a bold 8-point title next to its
		/// state icon, the post types on the right in unsorted mode, and the word-wrapped
		/// description below. The height is capped at ScaleOffset(255).
		/// </summary>
		internal int PrintOrCalcHeight(System.Windows.Forms.Control Control, bool Calc, int RowIndex, Elrevia.Vcl.TRect R, Elrevia.Vcl.TOwnerDrawState State)
		{
			int Result;
			TRow Row;
			Elrevia.Vcl.TCanvas ListCanvas;
			int Y;
			Elrevia.Vcl.TBitmap BMP;
			
			Elrevia.Vcl.TRect ResizeRect;
			string TypeListText;
			Elrevia.Vcl.TColor Tmp;
			ushort Flags;
			bool HaveToExtend;
			
			// A drawn rectangle taller than ScaleOffset(254) can only come from a capped row; the
			// text is then shortened and "...". At ratio 1.0, a row of 255 is greater than 254, so
			// the text is marked as cut off.
			HaveToExtend = R.Bottom - R.Top > ScaleOffset(254);
			Row = (FList.get_Items(RowIndex) as TRow);
			ListCanvas = (Control as Elrevia.Vcl.TListBox).Canvas;
			if (! Calc)
			{
				if ((State & Elrevia.Vcl.TOwnerDrawState.odSelected) != 0)
				{
					ListCanvas.Brush.Color = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
					ListCanvas.Font.Color = Elrevia.Vcl.TColorValues.Black;
				}
				ListCanvas.FillRect(R);
			}
			ListCanvas.Font.Name = "Arial";
			if (Row.StepModel == null)
			{
				ListCanvas.Font.Style = ListCanvas.Font.Style | Elrevia.Vcl.TFontStyles.fsBold;
				ListCanvas.Font.Height = FontHeight(10);
				Y = ListCanvas.TextHeight(Row.Header);
				// At 96 dpi the vertical margin is round(96 / 25.4 × 0.5) = 2, so a header whose
				// text is 16 pixels high gets a row height of 20.
				Y += (2 * MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cRevMalVerticalMargin);
				if (! Calc)
					if ((State & Elrevia.Vcl.TOwnerDrawState.odSelected) == 0)
					{
						// Keeps the brush colour so it can be restored after the header band is
						// filled.
						Tmp = ListCanvas.Brush.Color;
						ListCanvas.Brush.Color = Elrevia.Vcl.TColorValues.BtnFace;
						ListCanvas.FillRect(R);
						ListCanvas.TextOut(R.Left + MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cRevMalLeftMargin, R.Top + MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cRevMalVerticalMargin, Row.Header);
						ListCanvas.Brush.Color = Tmp;
					}
					else
						ListCanvas.TextOut(R.Left + MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cRevMalLeftMargin, R.Top + MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cRevMalVerticalMargin, Row.Header);
				ListCanvas.Font.Style = ListCanvas.Font.Style & ~Elrevia.Vcl.TFontStyles.fsBold;
				ListCanvas.Font.Height = FontHeight(8);
			}
			else
			{
				ListCanvas.Font.Style = ListCanvas.Font.Style | Elrevia.Vcl.TFontStyles.fsBold;
				ListCanvas.Font.Height = FontHeight(8);
				Y = ListCanvas.TextHeight(Row.StepModel.Header);
				// The row is at least one pixel taller than the icon, which is drawn at Top+1.
				if (Y < FScaledImageList.Height + 1)
					Y = FScaledImageList.Height + 1;
				if (! Calc)
				{
					ListCanvas.TextOut(R.Left + MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cTextLeftMargin, R.Top, Row.StepModel.Header);
					if (! FSort)
					{
						// The post-type list is drawn only when unsorted, because in sorted mode
						// the group headers already show it.
						TypeListText = MvAuditStepModelsUnit.TAuditStepHandler.GetPostTypeListText(FAppStorageUnit, FPost, Row.StepModel);
						ListCanvas.TextOut(R.Right - MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cTextRightMargin - ListCanvas.TextWidth(TypeListText), R.Top, TypeListText);
					}
					BMP = new Elrevia.Vcl.TBitmap();
					try
					{
						FScaledImageList.GetBitmap(BitmapImageForStep(Row.StepModel), BMP);
						BMP.Transparent = false;
						BMP.TransparentColor = Elrevia.Vcl.TColorValues.White;
						BMP.TransparentMode = Elrevia.Vcl.TTransparentMode.tmFixed;
						ListCanvas.Draw(R.Left + 1, R.Top + 1, BMP);
					}
					finally
					{BMP.Free();}
					ResizeRect = Elrevia.Vcl.Units.Types.Rect(R.Left + MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cTextLeftMargin, R.Top + Y, R.Right - MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cTextRightMargin, R.Bottom);
				}
				else
					ResizeRect = Elrevia.Vcl.Units.Types.Rect(MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cTextLeftMargin, 0, Control.ClientSize.Width - Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CXVSCROLL) - MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cTextRightMargin, 0);
				ListCanvas.Font.Style = ListCanvas.Font.Style & ~Elrevia.Vcl.TFontStyles.fsBold;
				ListCanvas.Font.Height = FontHeight(8);
				Flags = (ushort)(Elrevia.Vcl.Units.Windows.DT_NOPREFIX | Elrevia.Vcl.Units.Windows.DT_EXTERNALLEADING | Elrevia.Vcl.Units.Windows.DT_WORDBREAK);
				if (Calc)
					Flags = (ushort)(Flags | Elrevia.Vcl.Units.Windows.DT_CALCRECT);
				if ((!Calc) && HaveToExtend)
				{
					ResizeRect.Bottom = ResizeRect.Bottom - ScaleOffset(20);
					ListCanvas.TextOut(ResizeRect.Left, ResizeRect.Bottom, "...");
				}
				// DrawText returns the height of the wrapped text, which is added under the title;
				// with DT_CALCRECT nothing is painted.
				Y += Elrevia.Vcl.Units.Windows.DrawText((Control as Elrevia.Vcl.TListBox).Canvas.Handle, Row.StepModel.Text, -1, ref ResizeRect, Flags);
				Y += MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cBottomAtgMargin;
				// Example: at ratio 1.25 the cap is round(255 × 1.25) = 319 pixels.
				if (Y > ScaleOffset(255))
					Y = ScaleOffset(255);
			}
			
			Result = Y;
			return Result;
		}
		
		/// <summary>
		/// Selects row 1 instead of row 0 when sorted, or clears the selection when the list is
		/// empty. It then runs the click handler so the edit controls follow the selection.
		/// </summary>
		internal void SelectFirstRow()
		{
			if (StepsListBox.Count > 0)
				StepsListBox.ItemIndex = 0 + Convert.ToInt32(FSort);
			else
				StepsListBox.ItemIndex = -1;
			StepsListBox.SetFocus();
			StepsListBoxClick(null);
		}
		
		/// <summary>
		/// Up is allowed from row 1 downward and Down up to the second-to-last row, both only with
		/// an active step and, in sorted mode, only when the neighbouring row is a step rather than
		/// a header. LockHandle runs last so a lock can still disable the query button that was
		/// just enabled.
		/// </summary>
		internal void SetButtonStatus()
		{
			int I;
			
			I = StepsListBox.ItemIndex;
			UpButton.Enabled = I > 0 && (FList.get_Items(I) is TRow) && (((FSort && (FList.get_Items(I - 1) as TRow).FStepModel != null) || ! FSort) && FActiveStepModel != null);
			DownButton.Enabled = - 1 < I && I < (StepsListBox.Count - 1) && (FList.get_Items(I) is TRow) && (((FSort && (FList.get_Items(I + 1) as TRow).FStepModel != null) || ! FSort) && FActiveStepModel != null);
			ConnectSelectionQueriesButton.Enabled = AuditAppUnit.Units.AuditAppUnit.AuditApp.GetUseAptaDocumentation(FAppStorageUnit);
			LockHandle();
		}
		
		/// <summary>
		/// Besides storing the id, it writes the post to the model and registers a navigator entry
		/// for this post.
		/// </summary>
		internal void SetPost([System.Runtime.InteropServices.In] string Value)
		{
			FPost = Value;
			(FModel as MvAuditStepUnit.TMvAuditStepModel).Post = Value;
			AuditAppUnit.Units.AuditAppUnit.AuditApp.NavigatorList.InsertItem(new TMvAuditStepDocumentNavigator(FAppStorageUnit.StorageUnit.Id, (MvAuditStepUnit.TMvAuditStepModel)FModel));
		}
		
		/// <summary>
		/// Deletes the step from storage by its model address, asking first when AskForPermission
		/// is set, then rebuilds and reselects. If the step is no longer found, Index is -1, which
		/// is below any Count, so the selection becomes -1. A null step does nothing.
		/// </summary>
		internal void DeleteAuditStep(MvAuditStepModelsUnit.TStepMd StepModel, bool AskForPermission)
		{
			int Index;
			
			if (StepModel != null)
			{
				if (AskForPermission)
				{
					// Any answer other than Yes cancels the delete.
					if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1085, Elrevia.Vcl.Units.SysUtils.Format("Vil du slette udvalgte handlinger?", new object[] {StepModel.Header}), CYVEVIAMessagesUnit.TAskMsgBtn.ambYesNo) != CYVEVIAMessagesUnit.TAskMsgResult.amrYes)
						return;
				}
				MvUtilsUnit.TMvUtil.DeleteModel(FAppStorageUnit, StepModel.GetAddress());
				UpdateStepList();
				Index = FindIndexOfStepModel(StepModel);
				if (StepsListBox.Count > Index)
					StepsListBox.ItemIndex = Index;
				else
					StepsListBox.ItemIndex = StepsListBox.Count - 1;
				StepsListBoxClick(null);
				StepsListBox.Invalidate();
				SetButtonStatus();
			}
        }
		
		/// <summary>
		/// Flips whether the selected step appears on the workpaper; nothing happens when locked,
		/// when nothing is selected, or on a header row. Manual steps switch directly between off
		/// and forced. Other steps first go back to the template stage, and are set to off or
		/// forced only if the template alone does not give the wanted visibility.
		/// </summary>
		internal void ToggleActiveOnSelectedStep(bool JumpToNext)
		{
			MvAuditStepModelsUnit.TStepMd StepModel;
			
			if (! FLocked)
			{
				if (StepsListBox.ItemIndex >= 0)
				{
					StepModel = (FList.get_Items(StepsListBox.ItemIndex) as TRow).StepModel;
					if (StepModel != null)
					{
						if (StepModel.ShowOnWorkpaper(MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FPost, 1)))
						{
							// The question is asked only when the step already has a note or a
							// status.
							if ((! StepModel.NoteOrStatusExist()) || CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1174, "Du har notering eller status markeret på handlingen! Hvis du afmarkerer, forsvinder disse. Vil du afmarkere?", CYVEVIAMessagesUnit.TAskMsgBtn.ambYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.amrYes)
							{
								if (StepModel.ReviewType == MvAuditStepModelsUnit.TReviewType.rtManually)
									StepModel.Active = MvAuditStepModelsUnit.TActiveStages.asOff;
								else
								{
									StepModel.Active = MvAuditStepModelsUnit.TActiveStages.asTemplate;
									if (StepModel.ShowOnWorkpaper(MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FPost, 1)))
										StepModel.Active = MvAuditStepModelsUnit.TActiveStages.asOff;
								}
							}
						}
						else
						{
							if (StepModel.ReviewType == MvAuditStepModelsUnit.TReviewType.rtManually)
								StepModel.Active = MvAuditStepModelsUnit.TActiveStages.asForcedToWorkpaper;
							else
							{
								StepModel.Active = MvAuditStepModelsUnit.TActiveStages.asTemplate;
								if (! StepModel.ShowOnWorkpaper(MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FPost, 1)))
									StepModel.Active = MvAuditStepModelsUnit.TActiveStages.asForcedToWorkpaper;
							}
						}
						StepsListBox.Invalidate();
						if (JumpToNext)
							FindNextAuditStep();
					}
				}
			}
		}
		
		/// <summary>
		/// Moves the selection to the next step row after the current one, skipping headers, and
		/// leaves it unchanged when there is none.
		/// </summary>
		internal void FindNextAuditStep()
		{
			int Index;
			int _;
			
			Index = StepsListBox.ItemIndex;
			if (Index >= 0)
			{
				int TempCounter;
				TempCounter = StepsListBox.Items.Count - 1;
				for (_ = Index + 1; _ <= TempCounter; _++)
				{
					if ((FList.get_Items(_) as TRow).StepModel != null)
					{
						StepsListBox.ItemIndex = _;
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Applies the colour scheme to the panels and the time-of-control grid. For version 100
		/// templates it also unchecks, hides and disables the analytic and test review buttons.
		/// </summary>
		internal void InitVisual()
		{
			TopPanel.ParentBackground = false;
			MiddleLine_Panel.ParentBackground = false;
			MainTopPanel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			MiddleLine_Panel.Color = ColorStyleUnit.TColorStyle.GetMiddleLinePanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			MvEndlessControlUnit.TMvEndless WithVar;
			WithVar = TimeOfControlMvEndless;
			WithVar.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			WithVar.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			WithVar.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			WithVar.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			WithVar.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			WithVar.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			DeleteAuditStepButton.Width = 73;
			if (MvAuditStepModelsUnit.TAuditStepHandler.GetAuditStepVersion(FAppStorageUnit) == ReTypes.TAuditStepTempVersion.astvVer100)
			{
				AnalyticRadioButton.Checked = false;
				AnalyticRadioButton.Visible = false;
				AnalyticRadioButton.Enabled = false;
				TestRadioButton.Checked = false;
				TestRadioButton.Visible = false;
				TestRadioButton.Enabled = false;
			}
		}
		
		/// <summary>
		/// Sets every editing control from FLocked, including the goEditing option of the grid. The
		/// query button is only ever disabled here; SetButtonStatus is what enables it.
		/// </summary>
		internal void LockHandle()
		{
			GetFarStepButton.Enabled = ! FLocked;
			NewAuditStepButton.Enabled = ! FLocked;
			DeleteAuditStepButton.Enabled = ! FLocked;
			if (FLocked)
				ConnectSelectionQueriesButton.Enabled = ! FLocked;
			ToggleSelectionButton.Enabled = ! FLocked;
			HeaderEdit.ReadOnly = FLocked;
			DescriptionMemo.ReadOnly = FLocked;
			FulFilledCheckListBox.Enabled = ! FLocked;
			ObligatoryRadioButton.Enabled = ! FLocked;
			ExtendedRadioButton.Enabled = ! FLocked;
			ManuallyRadioButton.Enabled = ! FLocked;
			AnalyticRadioButton.Enabled = ! FLocked;
			TestRadioButton.Enabled = ! FLocked;
			PostConnectionsCheckListBox.Enabled = ! FLocked;
			if (FLocked)
				TimeOfControlMvEndless.Options = TimeOfControlMvEndless.Options & ~Elrevia.Vcl.TGridOptions.goEditing;
			else
				TimeOfControlMvEndless.Options = TimeOfControlMvEndless.Options | Elrevia.Vcl.TGridOptions.goEditing;
			UpdateAuditButton.Enabled = ! FLocked;
		}
		
		/// <summary>
		/// Virtual getter for the grid's "on" column: true when the active step has a When whose
		/// ref equals the row's when-list id.
		/// </summary>
		internal bool GetChecked(MvModelUnit.TBoolMd Md)
		{
			int Index;
			
			Index = 0;
			if (FActiveStepModel != null)
				return FActiveStepModel.FindWhenRef((Md.VirtualData as MvAuditStepModelsUnit.TShortStrMd).Id, ref Index);
			else
				return false;
		}
		
		/// <summary>
		/// Virtual setter for the "on" column. Checking adds an empty When for the row's id.
		/// Unchecking deletes the When directly when it holds no data; otherwise a dialog offers to
		/// move its data to another When or delete it, and a false dialog result leaves it
		/// untouched.
		/// </summary>
		internal void SetChecked(MvModelUnit.TBoolMd Md, bool Value, Elrevia.Vcl.TCheckBoxState State)
		{
			bool Found;
			bool WhenRefs;
			int Index;
			string ModelId;
			ToggleActiveWhenFormUnit.TCheckWhenOption CheckWhenOption;
			string NewWhenRef;
			
			ModelId = (Md.VirtualData as MvAuditStepModelsUnit.TShortStrMd).Id;
			Index = 0;
			if (FActiveStepModel != null)
			{
				Found = FActiveStepModel.FindWhenRef(ModelId, ref Index);
				if (Value == true && Found == false)
					FActiveStepModel.AddWhen(new MvAuditStepModelsUnit.TWhen(FActiveStepModel, ModelId, "", "", "", ReTypes.TWhenStatusSet.wssNoStatus, "", false));
				else if (Value == false && Found == true)
				{
					WhenRefs = WhenHasData(Index);
					if (! WhenRefs)
						FActiveStepModel.DeleteWhenIndex(Index);
					else if (ToggleActiveWhenFormUnit.TToggleActiveWhenForm.ShowDlg(ToggleActiveWhenFormUnit.TToggleActiveWhenForm.FormClassRef.Instance, FAppStorageUnit, FActiveStepModel, ModelId, out CheckWhenOption, out NewWhenRef))
					{
						switch (CheckWhenOption)
						{
							case ToggleActiveWhenFormUnit.TCheckWhenOption.cwoMoveAllInfoToNewWhenObject:
								if (WhenHasData(Index))
								{
									// If the target When exists and holds data, a No answer
									// aborts; otherwise the target is deleted so the source can
									// take over its ref.
									if (FActiveStepModel.FindWhenRef(NewWhenRef, ref Index))
									{
										if (WhenHasData(Index) && (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1243, "Tidpunktet indeholder data! Vil du overskrive?", CYVEVIAMessagesUnit.TAskMsgBtn.ambYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.amrNo))
											return;
										FActiveStepModel.DeleteWhenIndex(Index);
									}
									// The source is looked up again because deleting the target
									// may have shifted the indexes.
									if (FActiveStepModel.FindWhenRef(ModelId, ref Index))
										FActiveStepModel[Index].WhenRef = NewWhenRef;
								}
								else
									FActiveStepModel.DeleteWhenIndex(Index);
								break;
							case ToggleActiveWhenFormUnit.TCheckWhenOption.cwoDeleteAllInfoInWhenObject:
								FActiveStepModel.DeleteWhenIndex(Index);
								break;
							}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns an empty string when there is no active step or no When for this row.
		/// </summary>
		internal string GetPeriodNumber(MvModelUnit.TStrMd Md)
		{
			int Index;
			string Result;
			
			Result = "";
			Index = 0;
			if (FActiveStepModel != null && FActiveStepModel.FindWhenRef((Md.VirtualData as MvAuditStepModelsUnit.TShortStrMd).Id, ref Index))
				Result = FActiveStepModel[Index].PeriodNumber;
			return Result;
		}
		
		/// <summary>
		/// Silently ignored when there is no active step or no When for this row.
		/// </summary>
		internal void SetPeriodNumber(MvModelUnit.TStrMd Md, string Value)
		{
			int Index;
			
			Index = 0;
			if (FActiveStepModel != null && FActiveStepModel.FindWhenRef((Md.VirtualData as MvAuditStepModelsUnit.TShortStrMd).Id, ref Index))
				FActiveStepModel[Index].PeriodNumber = Value;
        }
		
		/// <summary>
		/// Returns an empty string when there is no active step or no When for this row.
		/// </summary>
		internal string GetAmountPost(MvModelUnit.TStrMd Md)
		{
			int Index;
			string Result;
			
			Result = "";
			Index = 0;
			if (FActiveStepModel != null && FActiveStepModel.FindWhenRef((Md.VirtualData as MvAuditStepModelsUnit.TShortStrMd).Id, ref Index))
				Result = FActiveStepModel[Index].Amount;
			return Result;
		}
		
		/// <summary>
		/// Silently ignored when there is no active step or no When for this row.
		/// </summary>
		internal void SetAmountPost(MvModelUnit.TStrMd Md, string Value)
		{
			int Index;
			
			Index = 0;
			if (FActiveStepModel != null && FActiveStepModel.FindWhenRef((Md.VirtualData as MvAuditStepModelsUnit.TShortStrMd).Id, ref Index))
				FActiveStepModel[Index].Amount = Value;
        }
		
		/// <summary>
		/// The panel counts as maximized when its height reaches the smaller of the two maximized
		/// heights. At ratio 1.0 that threshold is 175, so any collapsed height below it reads as
		/// not maximized.
		/// </summary>
		internal bool SelectedStepPanelMaximized()
		{
			bool Result;
			int V1, V2;
			
			V1 = (int)System.Math.Round(FScaleRatio * 290);
			V2 = (int)System.Math.Round(FScaleRatio * 175);
			if (V2 < V1)
				V1 = V2;
			Result = StepPanel.Height >= V1;
			return Result;
		}
		
		/// <summary>
		/// Maximized uses 290 scaled pixels when the time-of-control grid is enabled and 175
		/// otherwise. Collapsed leaves only the header panel plus 2 pixels and disables the scroll
		/// box. The state is saved on the model so ViewOpen can restore it.
		/// </summary>
		internal void SetSelectedStepPanelMaximized(bool Maximized)
		{
			if (Maximized)
			{
				if (TimeOfControlMvEndless.Enabled)
					StepPanel.Height = (int)System.Math.Round(FScaleRatio * 290);
				else
					StepPanel.Height = (int)System.Math.Round(FScaleRatio * 175);
				StepScrollBox.Enabled = true;
			}
			else
			{
				StepPanel.Height = SelectedStepHeaderPanel.Height + 2;
				StepScrollBox.Enabled = false;
			}
			(FModel as MvAuditStepUnit.TMvAuditStepModel).HideStepData = (! SelectedStepPanelMaximized());
        }
		
		/// <summary>
		/// Stores M/D from this call, for example 144/96 = 1.5, then scales the check-list item
		/// height and the images. The image lists are rebuilt from the design-time lists, not from
		/// the previous scaled copies. The view is refilled only after ViewOpen has created
		/// FPostList.
		/// </summary>
		protected internal override void ChangeScale(int M, int D)
		{
			FScaleRatio = (M / (double)(D));
			base.ChangeScale(M, D);
			// Rounded up: an item height of 15 at ratio 1.5 becomes 23.
			FulFilledCheckListBox.ItemHeight = (int)(System.Math.Ceiling((FulFilledCheckListBox.ItemHeight * FScaleRatio)));
			ScaleUtilsUnit.TScaleUtils.ScaleImageAutoTransparent(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, Image1, true);
			ScaleUtilsUnit.TScaleUtils.ScaleImageAutoTransparent(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, Image2, true);
			ScaleUtilsUnit.TScaleUtils.ScaleImageAutoTransparent(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, Image3, true);
			ScaleUtilsUnit.TScaleUtils.ScaleImageAutoTransparent(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, Image4, true);
			ScaleUtilsUnit.TScaleUtils.ScaleImageAutoTransparent(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, Image5, true);
			FScaledImageList.Free();
			FScaledImageList = ScaleUtilsUnit.TScaleUtils.ScaleImageList(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, ImageList, FScaleRatio, 1, Elrevia.Vcl.TColorValues.Window);
			FScaledImageList1.Free();
			FScaledImageList1 = ScaleUtilsUnit.TScaleUtils.ScaleImageList(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, ImageList1, FScaleRatio, 1, Elrevia.Vcl.TColorValues.Window);
			if (FPostList != null)
				InitPost();
		}
		
		/// <summary>
		/// The scaled image lists start as plain copies of the design-time lists at ratio 1.0 until
		/// ChangeScale replaces them.
		/// </summary>
		public TAuditStepFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FViewObserverList = new Elrevia.Vcl.TInterfaceList();
			FModel = null;
			FScaleRatio = 1.0;
			FScaledImageList = new Elrevia.Vcl.TImageList(null);
			FScaledImageList.Assign(ImageList);
			FScaledImageList1 = new Elrevia.Vcl.TImageList(null);
			FScaledImageList1.Assign(ImageList1);
		}
		
		/// <summary>
		/// Guarded by Disposed_, so a second call does nothing. The model is detached before base
		/// destruction.
		/// </summary>
		public override void Destroy()
		{
			if (! Disposed_)
			{
				FScaledImageList1.Free();
				FScaledImageList.Free();
				SetModel(null, null);
				FPostList.Free();
				FList.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		public object GetInstance()
		{
			object Result;
			Result = this;
			return Result;
		}
		
		public void Embed(Elrevia.Vcl.TWinControl Container)
		{
			CYVEVIAViewUnit.TMEPView.Embed(this, Container);
		}
		
		public void Disembed()
		{
			CYVEVIAViewUnit.TMEPView.Disembed(this);
		}
		
		public object GetModel()
		{
			object Result;
			Result = FModel;
			return Result;
		}
		
		/// <summary>
		/// TMEPView.SetModel receives the previous and the new model before the field is replaced.
		/// </summary>
		public void SetModel([System.Runtime.InteropServices.In] object aModel, [System.Runtime.InteropServices.In] object aOptions)
		{
			CYVEVIAViewUnit.TMEPView.SetModel(this, FModel, aModel);
			FModel = (MvAuditStepUnit.TMvAuditStepModel)(aModel);
		}
		
		/// <summary>
		/// Prepares the view for the model's storage unit. The storage unit is resolved first
		/// because every later step uses it. Margins are computed in millimetres from screen DPI:
		/// at 96 dpi, 5 mm is round(18.9) = 19 pixels and 10 mm is 38. UpdateProgrammeList must run
		/// before InitPost, which looks up the post in FPostList.
		/// </summary>
		public void ViewOpen()
		{
			FNewStepModel = null;
			FAppStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList.Find((FModel.ModelManager as AuditModelManagerUnit.TAuditModelManager).StorageUnit.Id);
			FActiveStepModel = null;
			FPostList = new Elrevia.Vcl.TStringList();
			MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cRevMalVerticalMargin = (int)System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 0.5);
			MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cRevMalLeftMargin = (int)System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 5);
			MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cRevMalRightMargin = (int)System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 8);
			MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cAtgNrTabPos = (int)System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 4);
			MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cTextLeftMargin = (int)System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 5);
			MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cTextRightMargin = (int)System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 10);
			MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cBottomAtgMargin = (int)System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 1);
			MvAuditStepViewUnit.Units.MvAuditStepViewUnit.cMarkRightMargin = (int)System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 2);
			FList = new Elrevia.Vcl.TObjectList();
			InitVisual();
			// Restores the collapsed or maximized state saved on the model.
			SetSelectedStepPanelMaximized(! (FModel as MvAuditStepUnit.TMvAuditStepModel).HideStepData);
			UpdateProgrammeList(FAppStorageUnit);
			InitPost();
        }
		
		public void SaveDataToModel()
		{
        }
		
		public void ViewClose(DataModelTypes.TViewResult ModalViewResult)
		{
		}
		
		public void ModelNotification(object Sender, int Command, object Value)
		{
		}
		
		public void AddObserver(DataModelTypes.IMEPViewObserver Observer)
		{
			FViewObserverList.Add(Observer);
		}
		
		public void RemoveObserver(DataModelTypes.IMEPViewObserver Observer)
		{
			FViewObserverList.Remove(Observer);
		}
		
		public void FreeInterface(out object ObjectReference)
		{
			ObjectReference = this;
        }
		
		/// <summary>
		/// Asks for printout options and prints the current post only when the options dialog
		/// returns true, either to preview or to the printer.
		/// </summary>
		public void Print(bool PreView)
		{
			CyveviaSystemTypes.TReportBehaviour ReportBehaviour;
			SelectAuditStepPrintoutOptionsFormUnit.TAuditStepPrintoutOptions AuditStepPrintoutOptions;
			
			if (PreView)
				ReportBehaviour = CyveviaSystemTypes.TReportBehaviour.apPreview;
			else
				ReportBehaviour = CyveviaSystemTypes.TReportBehaviour.apPrinter;
			AuditStepPrintoutOptions = default(SelectAuditStepPrintoutOptionsFormUnit.TAuditStepPrintoutOptions);
			if (RePrintAuditStepUnit.TAuditStepReport.SelectPrintout(RePrintAuditStepUnit.TAuditStepReport.TargetSystem.ApplicationSystem, ref AuditStepPrintoutOptions))
				RePrintAuditStepUnit.TAuditStepReport.Print(RePrintAuditStepUnit.TAuditStepReport.TargetSystem.ApplicationSystem, FAppStorageUnit, FPost, AuditStepPrintoutOptions, ReportBehaviour, 1);
        }
		
		public string GetHelpId()
		{
			string Result;
			Result = "Actiondatabase";
			return Result;
		}
		
		[System.ComponentModel.Browsable(false)]
		public string Post {
			get {
				return FPost;
			}
			[param: System.Runtime.InteropServices.In]
			set {
				SetPost(value);
			}
		}
		
		public int FInfo0;
		[System.ComponentModel.Browsable(false)]
		public int Info0 {
			get {
				return FInfo0;
			}
			set {
				FInfo0 = value;
			}
		}
		
		public int FInfo1;
		[System.ComponentModel.Browsable(false)]
		public int Info1 {
			get {
				return FInfo1;
			}
			set {
				FInfo1 = value;
			}
		}
		
		public string FInfo2;
		[System.ComponentModel.Browsable(false)]
		public string Info2 {
			get {
				return FInfo2;
			}
			set {
				FInfo2 = value;
			}
		}
		
		/// <summary>
		/// Chooses the state icon for a step: 3 when data is missing, 0 when off, 1 or 2 for the
		/// template stage depending on whether the post's filter keeps the step, 4 when forced, and
		/// 0 for any other stage.
		/// </summary>
		private int BitmapImageForStep(MvAuditStepModelsUnit.TStepMd Step)
		{
			int Result;
			
			if (Step.HasAllDataThatAreNeeded())
			{
				switch (Step.Active)
				{
					case MvAuditStepModelsUnit.TActiveStages.asOff:
						Result = 0;
						break;
					case MvAuditStepModelsUnit.TActiveStages.asTemplate:
						Result = 1 + Convert.ToInt32(MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FPost, 1).KeepAuditStepFilter(Step));
						break;
					case MvAuditStepModelsUnit.TActiveStages.asForcedToWorkpaper:
						Result = 4;
						break;
					default:
						Result = 0;
						break;
				}
			}
			else
				Result = 3;
			return Result;
		}
		
		/// <summary>
		/// Returns a negative pixel height, the form a font height takes for character height, for
		/// a point size at 96 dpi times the scale ratio. At ratio 1.0, 8 points gives -11 and 10
		/// points gives -13.
		/// </summary>
		private int FontHeight(int FontSize)
		{
			return -(int)System.Math.Round(FontSize / 72.0 * FScaleRatio * 96);
		}
		
		/// <summary>
		/// Reduces to Offset × FScaleRatio rounded; for example 20 at ratio 1.25 gives 25.
		/// </summary>
		private int ScaleOffset(int Offset)
		{
			return (int)System.Math.Round(Offset / 96.0 * FScaleRatio * 96);
		}
		
		/// <summary>
		/// A When counts as having data if it has a note or status, a non-blank period, a non-empty
		/// amount, or a non-blank reference.
		/// </summary>
		private bool WhenHasData(int Index)
		{
			return FActiveStepModel[Index].NoteOrStatusExist() || !("" + Elrevia.Vcl.Units.SysUtils.Trim(FActiveStepModel[Index].PeriodNumber)).Equals("") || !("" + FActiveStepModel[Index].Amount).Equals("") || !("" + Elrevia.Vcl.Units.SysUtils.Trim(FActiveStepModel[Index].Referens)).Equals("");
		}
		
		/// <summary>
		/// Adds one header row per post type, in model order, with the post type's value as its
		/// text.
		/// </summary>
		private void AddFulFilledHeaders()
		{
			int _;
			MvModelUnit.ModelNode Md;
			
			Md = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeModel(FAppStorageUnit, FPost, 1);
			int TempCounter;
			TempCounter = Md.ModelCount() - 1;
			for (_ = 0; _ <= TempCounter; _++)
			{
				FList.Add(new TRow((Md.GetModel(_) as MvAuditStepModelsUnit.TShortStrMd).Value, null));
				StepsListBox.Items.Add("");
			}
		}
		
		/// <summary>
		/// Walks backwards counting step rows since the last header seen, and removes any header
		/// with no steps after it. Walking backwards keeps the indexes still to be visited valid.
		/// For [H1, S, H2, H3, S], H2 is removed.
		/// </summary>
		private void DeleteEmptyFulFilledHeaders()
		{
			int _;
			int StepCount;
			TRow Row;
			
			StepCount = 0;
			for (_ = FList.Count - 1; _ >= 0; _--)
			{
				Row = FList.get_Items(_) as TRow;
				if (Row.FStepModel != null)
					StepCount++;
				else
				{
					if (StepCount == 0)
					{
						FList.Delete(_);
						StepsListBox.Items.Delete(_);
					}
					StepCount = 0;
				}
			}
		}
		
		/// <summary>
		/// Inserts the step at the end of the group whose header text equals S, just before the
		/// next header. If that group is the last one, or no header matches, the step is appended
		/// at the end. For [H1, S, H2], inserting under H1 puts the new row at index 2.
		/// </summary>
		private void InternalInsert(string S, MvAuditStepModelsUnit.TStepMd StepModel)
		{
			int _;
			bool HeaderFound;
			
			HeaderFound = false;
			int TempCounter;
			TempCounter = FList.Count - 1;
			for (_ = 0; _ <= TempCounter; _++)
			{
				if ((FList.get_Items(_) as TRow).FStepModel == null)
				{
					if (HeaderFound)
					{
						FList.Insert(_, new TRow("", StepModel));
						StepsListBox.Items.Insert(_, "");
						return;
					}
					HeaderFound = ("" + (FList.get_Items(_) as TRow).FHeader).Equals("" + S);
				}
			}
			FList.Add(new TRow("", StepModel));
			StepsListBox.Items.Add("");
		}
		
		/// <summary>
		/// Returns true to show the step. A step missing required data, or the step just created,
		/// is always shown. Mark filter index 1 hides the steps the post's filter keeps, index 2
		/// hides those it drops, and index 3 or higher hides every step. A non-empty post-type ref
		/// also hides steps whose PostTypeRefs lack it.
		/// </summary>
		private bool ValidModel(MvAuditStepModelsUnit.TStepMd StepModel, string FulFilledRef)
		{
			bool Keep;
			
			Keep = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FPost, 1).KeepAuditStepFilter(StepModel);
			return ! (StepModel.HasAllDataThatAreNeeded() && StepModel != FNewStepModel
				&& ((MarkComboBox.ItemIndex > 0 && (MarkComboBox.ItemIndex != 1 || Keep) && ! (MarkComboBox.ItemIndex == 2 && Keep))
					|| (! ("" + FulFilledRef).Equals("") && ! MvAuditStepModelsUnit.TAuditStepHandler.ExistInList(MvAuditStepModelsUnit.TAuditStepHandler.AuditStepHandlerFactory.Instance, FulFilledRef, StepModel.PostTypeRefs))));
		}
	}
}
