// The types of unit UpdateAuditFormUnit that TUpdateAuditForm.cs uses and the tree lacks: what a list rebuild was asked
// from (TSelection), the rows of the file's step list (TRow) and of the template's (TRowCommon), a template in the
// template combo box (TTemplate), how the 1.0.0 -> 1.0.1 post type conversion treats a post (TForceRRBR), the form's
// class reference (the Self of its class methods), and the frames of its nested routines.
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace UpdateAuditFormUnit
{
	/// <summary>What UpdateLists rebuilds for: the form opening or a post chosen, a click in the file's or the template's
	/// list, or the selection combo box's choice (changed, added, deleted, all that differ).</summary>
	public enum TSelection { fromFormShow, fromClient, fromMain, fromChanged, fromAdded, fromDeleted, fromAllDiffer }

	/// <summary>Whether a post's post type refs convert as result (RR) or balance (BR) items, or as the post's own kind.</summary>
	public enum TForceRRBR { foasPost, foasRR, foasBR }

	/// <summary>A row of the file's step list: a heading (no step) or a step of post Post, drawn in TestColor.</summary>
	[TUnitName("UpdateAuditFormUnit")]
	public partial class TRow
	{
		internal string FHeader;
		internal MvAuditStepModelsUnit.TStepMd FStepModel;
		internal Elrevia.Vcl.TColor FTestColor;
		internal string FPost;
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

		public TRow([In] string Header, MvAuditStepModelsUnit.TStepMd StepModel, Elrevia.Vcl.TColor TestColor, [In] string Post, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			FHeader = Header;
			FStepModel = StepModel;
			FTestColor = TestColor;
			FPost = Post;
			FAppStorageUnit = AppStorageUnit;
		}

		public string Header { get { return FHeader; } }
		public MvAuditStepModelsUnit.TStepMd StepModel { get { return FStepModel; } }
		public Elrevia.Vcl.TColor TestColor { get { return FTestColor; } }
		public string Post { get { return FPost; } }
	}

	/// <summary>A row of the template's step list: a heading (no step) or a template step of post Post.</summary>
	[TUnitName("UpdateAuditFormUnit")]
	public partial class TRowCommon
	{
		/// <summary>The type of the constructor's last (unused) parameter; its callers pass the default.</summary>
		public enum afl { }

		internal string FHeaderCommon;
		internal MvAuditStepModelsUnit.TStepMd FStepModelCommon;
		internal string FPost;
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

		public TRowCommon([In] string HeaderCommon, MvAuditStepModelsUnit.TStepMd StepModelCommon, [In] string Post, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, afl Flag)
		{
			FHeaderCommon = HeaderCommon;
			FStepModelCommon = StepModelCommon;
			FPost = Post;
			FAppStorageUnit = AppStorageUnit;
		}

		public string HeaderCommon { get { return FHeaderCommon; } }
		public MvAuditStepModelsUnit.TStepMd StepModelCommon { get { return FStepModelCommon; } }
		public string Post { get { return FPost; } }
	}

	/// <summary>A template the combo box offers: its name, its file, and whether it is the user's own template.</summary>
	[TUnitName("UpdateAuditFormUnit")]
	public partial class TTemplate
	{
		internal string FName;
		internal string FTemplateFile;
		internal bool FOwnTemplate;

		public TTemplate([In] string Name, [In] string TemplateFile, bool OwnTemplate)
		{
			FName = Name;
			FTemplateFile = TemplateFile;
			FOwnTemplate = OwnTemplate;
		}

		public string Name { get { return FName; } }
		public string TemplateFile { get { return FTemplateFile; } }
		public bool OwnTemplate { get { return FOwnTemplate; } }
	}

	/// <summary>The locals FindLoadedTemplateStepList fills for UpdateLists: the loaded template's model of the current
	/// post and that post's audit-step-list.</summary>
	internal struct TemplateLoadState
	{
		public MvModelUnit.ModelNode CurrentPostModel_LoadedTemplate;
		public MvModelUnit.ModelNode AuditStepListCurrentPostModel_LoadedTemplate;
	}

	/// <summary>The result list PostTypeRefConvertVer100ToVer101 builds and CheckIfExistThenAdd adds to.</summary>
	internal struct PostTypeRefResult
	{
		public Elrevia.Vcl.TStringList ResultList;
	}

	/// <summary>The arguments of ShowDlg that its nested CheckIfListHasDuplicates reads.</summary>
	internal struct ShowDlgArgs
	{
		public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
	}

	public partial class TUpdateAuditForm
	{
		/// <summary>TUpdateAuditForm's class reference, the Self of its class methods under the names its callers use.</summary>
		[ComVisible(false)]
		public partial class PostTypeConverter : Elrevia.Vcl.TForm.FormClassRef
		{
			public static new readonly PostTypeConverter Instance = new PostTypeConverter();
			public static PostTypeConverter NewAudit { get { return Instance; } }

			public PostTypeConverter() { FInstanceTypeHandle = typeof(TUpdateAuditForm).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}
