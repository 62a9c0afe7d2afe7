// The audit-step document (unit MvAuditStepUnit, not in the tree): TAuditModelManager.InsertAuditStepModel keeps one,
// TAuditStepFrame shows the steps of its post (Post) and keeps whether the step data panel is hidden.
using System.ComponentModel;
using Elrevia.Delphi;
using CYVEVIAModelUnit;
using DataModelTypes;

namespace MvAuditStepUnit
{
	[TUnitName("MvAuditStepUnit")]
	public partial class TMvAuditStepModel : TMEPModel
	{
		internal string FYear;
		internal string FPost;
		internal bool FHideStepData;

		public TMvAuditStepModel(IMEPModelManager ModelManager, string Year, string Post) : base(ModelManager)
		{
			FYear = Year;
			FPost = Post;
		}

		[Browsable(false)] public string Year { get { return FYear; } }
		[Browsable(false)] public string Post { get { return FPost; } set { FPost = value; } }
		[Browsable(false)] public bool HideStepData { get { return FHideStepData; } set { FHideStepData = value; } }
	}
}
