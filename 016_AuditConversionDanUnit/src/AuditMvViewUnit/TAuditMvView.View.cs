// The view of an audit form page (TAuditMvView itself is not in the tree): TAuditModelManager.CreateView makes one for a
// TAuditMvModel. It shows the page's GUI frame (an IAuditViewGui: TMvAssignmentEntryFrame, TMvWorkPaperFrame...) for the
// form model at the model's address; a locked view hands every control to the GUI's ILockView.
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using DataModelTypes;
using AuditFormMdUnit;

namespace AuditMvViewUnit
{
	public partial class TAuditMvView : TFrame, IMEPView
	{
		internal AuditMvModelUnit.TAuditMvModel FModel;
		internal TAuditMvViewOptions FOptions;
		internal TWinControl FGuiParent;
		internal IAuditViewGui FGui;
		internal TAuditFormMd FFormMd;
		internal TInterfaceList FViewObserverList;

		public TAuditMvView(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FViewObserverList = new TInterfaceList();
			FGuiParent = new TWinControl(this);
			FGuiParent.Parent = this;
			FGuiParent.Dock = System.Windows.Forms.DockStyle.Fill;
		}

		/// <summary>The frames of the form models whose names differ (the view units registered them; their
		/// registrations are not in the tree).</summary>
		static readonly System.Collections.Generic.Dictionary<Type, Type> FGuiTypes = new System.Collections.Generic.Dictionary<Type, Type>
		{
			{ typeof(MvRoutineDescriptionUnit.TMvRoutineDescription_Model), typeof(MvRoutineDescriptionViewUnit.TMvRoutineDescriptionFrame) },
			{ typeof(MvPlanningUnit.TMvBudgetPlanningModel), typeof(MvPlanning_BudgetViewUnit.TMvPlanning_BudgetFrame) },
			{ typeof(MvPlanningUnit.TMvEvalOfInternalControlPlanningModel), typeof(MvPlanning_EvaluationOfInternalControlViewUnit.TMvPlanning_EvaluationOfInternalControlFrame) },
			{ typeof(MvPlanningUnit.TMvEvalOfMaterialityAndRiskPlanningModel), typeof(MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.TEvaluationOfMaterialityAndRiskFrame) },
			{ typeof(MvPlanningUnit.TMvPreparationMeetingModel), typeof(MvPlanning_PreparationMeetingViewUnit.TMvPlanning_PreparationMeetingFrame) },
			// the Danish tree's head and planning pages whose view units are not in the tree: the top panel with the page's memo;
			// the summary judgement's yes/no list in the checklist view, the events pages' texts in the preparation meeting frame
			{ typeof(MvStartPlanningHeadUnit.TMvStartPlanningHeadModel), typeof(MvOtherInformationTopFrameUnit.TMvOtherInformationTopFrame) },
			{ typeof(MvSummaryJudgeMentListUnit.TMvSummaryJudgementListModel), typeof(MvCheckListViewUnit.TMvCheckListViewFrame) },
			{ typeof(MvPlanningUnit.TMvRelationLetterModel), typeof(MvOtherInformationTopFrameUnit.TMvOtherInformationTopFrame) },
			{ typeof(MvPlanningUnit.TMvEventsAndObservationsPlanningModel), typeof(MvPlanning_PreparationMeetingViewUnit.TMvPlanning_PreparationMeetingFrame) },
			{ typeof(MvPlanningUnit.TMvInstructionsPlanningModel), typeof(MvOtherInformationTopFrameUnit.TMvOtherInformationTopFrame) },
			{ typeof(MvPlanningUnit.TMvEventsAndObservationsPlanning2Model), typeof(MvPlanning_PreparationMeetingViewUnit.TMvPlanning_PreparationMeetingFrame) },
			{ typeof(MvRoutineDescriptionUnit.TMvRoutineDescriptionHeadModel), typeof(MvOtherInformationTopFrameUnit.TMvOtherInformationTopFrame) },
			{ typeof(MvPlanningUnit.TMvSummaryPlanningModel), typeof(MvOtherInformationTopFrameUnit.TMvOtherInformationTopFrame) },
			{ typeof(MvDiagram_AnalysisUnit.TMvDiagram_AnalysisHead_Model), typeof(MvDiagram_AnalysisHeadFrameUnit.TMvDiagram_AnalysisHeadFrame) },
		};

		/// <summary>The GUI frame class of a form model: the frame implementing IAuditViewGui named after the model
		/// (TMvXxxModel -> TMvXxxFrame, TXxxFrame or TMvXxxViewFrame) or after the nearest model class it derives from
		/// (the company description forms show TMvCompanyDescriptionFrame), null when there is none.</summary>
		public static Type GetGuiType(TAuditFormMd FormMd)
		{
			for (Type ModelType = FormMd.GetType(); ModelType != typeof(TAuditFormMd); ModelType = ModelType.BaseType)
			{
				Type Result;
				if (FGuiTypes.TryGetValue(ModelType, out Result))
					return Result;
				string Name = ModelType.Name;
				if (Name.EndsWith("Model", StringComparison.Ordinal))
					Name = Name.Substring(0, Name.Length - 5);
				string[] Candidates = { Name + "Frame", Name + "ViewFrame", Name.StartsWith("TMv", StringComparison.Ordinal) ? "T" + Name.Substring(3) + "Frame" : null };
				foreach (Type T in typeof(TAuditMvView).Assembly.GetTypes())
					if (typeof(IAuditViewGui).IsAssignableFrom(T) && !T.IsAbstract && Array.IndexOf(Candidates, T.Name) >= 0)
						return T;
			}
			return null;
		}

		public object GetInstance() { return this; }
		public void Embed(TWinControl Container) { CYVEVIAViewUnit.TMEPView.Embed(this, Container); }
		public void Disembed() { CYVEVIAViewUnit.TMEPView.Disembed(this); }
		public object GetModel() { return FModel; }

		public void SetModel([System.Runtime.InteropServices.In] object aModel, [System.Runtime.InteropServices.In] object aOptions)
		{
			CYVEVIAViewUnit.TMEPView.SetModel(this, FModel, aModel);
			FModel = (AuditMvModelUnit.TAuditMvModel)aModel;
			FOptions = aOptions as TAuditMvViewOptions;
		}

		/// <summary>Finds the form model at the model's address, shows its GUI frame and locks it when the view is locked.</summary>
		public void ViewOpen()
		{
			AuditStorageUnit.TAuditStorageUnit StorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList.Find(FModel.StorageUnitId);
			TAuditFormMd FormMd = StorageUnit.ModelManager.GetModelWithAddress(FModel.FormAddress) as TAuditFormMd;
			FFormMd = FormMd;
			if (FormMd == null)
				throw new Exception("TAuditMvView: no form at " + FModel.FormAddress);
			Type GuiType = GetGuiType(FormMd);
			if (GuiType == null)
				throw new Exception("TAuditMvView: no view for " + FormMd.GetType().Name);
			FGui = (IAuditViewGui)Activator.CreateInstance(GuiType, new object[] { this });
			System.Windows.Forms.Control GuiControl = FGui as System.Windows.Forms.Control;
			if (GuiControl != null)
			{
				GuiControl.Parent = FGuiParent;
				GuiControl.Dock = System.Windows.Forms.DockStyle.Fill;
			}
			FGui.InitGui(FGuiParent, StorageUnit, FormMd);
			if ((FOptions != null) && FOptions.ViewLocked && (FGui is ILockView))
			{
				LockControls((ILockView)FGui, FGuiParent);
				((ILockView)FGui).AfterLock();
			}
		}

		static void LockControls(ILockView LockView, System.Windows.Forms.Control Parent)
		{
			foreach (System.Windows.Forms.Control C in Parent.Controls)
			{
				if (C is TControl)
					LockView.LockControl((TControl)C, true);
				LockControls(LockView, C);
			}
		}

		public void SaveDataToModel() { }

		public void ViewClose(TViewResult ModalViewResult)
		{
			if (FGui != null)
			{
				FGui.DoneGui();
				if (FGui is TFrame)
					((TFrame)FGui).Free(); // its Destroy (a frame's idle hook goes with it)
				else
					(FGui as IDisposable)?.Dispose();
				FGui = null;
			}
		}

		public void AddObserver(IMEPViewObserver Observer) { FViewObserverList.Add(Observer); }
		public void RemoveObserver(IMEPViewObserver Observer) { FViewObserverList.Remove(Observer); }
		public void FreeInterface(out object ObjectReference) { ObjectReference = this; }

		/// <summary>Prints the page shown: its form item's print node (as the print tree prints it).</summary>
		public void Print(bool PreView)
		{
			PrintTreeUnit.TPrintNode Node = (FFormMd != null) && (FFormMd.ItemMd != null) ? FFormMd.ItemMd.FactoryPrintNode() : null;
			if (Node != null)
				using (Node)
					Node.PrintNode(PreView);
		}

		public string GetHelpId() { return FGui != null ? FGui.GetHelpId() : ""; }
	}
}
