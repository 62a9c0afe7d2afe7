// MvRoutineDescriptionConsiderFrameUnit.TMvRoutineDescriptionConsiderFrame (not in the tree, nor its form file; its class
// reference stands in MvAptaTestUnit/AptaTestConsiderUnit.cs): the view of the "consider" routine description page, with
// the members of IAuditViewGui. Its controls (TMvRoutineDescriptionConsiderFrame.Controls.cs): the top panel, the only
// models its page factory makes.
using AuditFormMdUnit;
using BaseAppStorageUnit;
using Elrevia.Vcl;

namespace MvRoutineDescriptionConsiderFrameUnit
{
	public partial class TMvRoutineDescriptionConsiderFrame
	{
		internal TBaseAppStorageUnit FAppStorageUnit;
		internal MvRoutineDescriptionUnit.TMvRoutineDescriptionConsiderModel FFormData;

		public TMvRoutineDescriptionConsiderFrame(System.ComponentModel.Component AOwner) : base(AOwner) { CreateControls(); }

		public void InitGui(TWinControl ParentGui, TBaseAppStorageUnit AppStorageUnit, TAuditFormMd AuditFormMd)
		{
			FAppStorageUnit = AppStorageUnit;
			FFormData = (MvRoutineDescriptionUnit.TMvRoutineDescriptionConsiderModel)AuditFormMd;
			MainTopPanel.Height = TopPanel_Frame.Init(AppStorageUnit, FFormData, true);
		}

		public void DoneGui() { }

		/// <summary>The country's help id for the page when it has one, else the frame's own.</summary>
		public string GetHelpId()
		{
			string Result;
			if (((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, GetType().Name, 0, out Result))
				return Result;
			return global::AuditStrings.Units.AuditStrings.cRoutineDescriptionConsiderFrame_HelpId;
		}
	}
}
