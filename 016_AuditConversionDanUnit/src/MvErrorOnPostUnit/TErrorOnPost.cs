// Unit MvErrorOnPostUnit (not in the tree): the error notation of a post, the errors found on it in the audit: the grid
// "realized-error-model-endless" (the error's text, corrected, deviation, classification error, sample size,
// population; the columns TMvWorkPaperModel.GetErrorSum and TMvErrorNotationForm read), the estimated deviation error
// ("estimated-dev-error") and the totals TMvErrorNotationForm writes ("total-dev-error", "total-class-error").
// There is one per post (its id is the post's id) in the year's group "errornotation".
// A TErrorOnPost holds the sums of one notation's deviation and classification errors (SumDevError, SumClassError) in
// a model tree of its own, shown through ErrorView (the work paper's read-only edits, the work paper printout).
using Elrevia.Delphi;
using BaseAppStorageUnit;
using MvModelUnit;
using MvViewUnit;

namespace MvErrorOnPostUnit
{
	[TUnitName("MvErrorOnPostUnit")]
	public partial class TErrorOnPost
	{
		internal const string GroupId = "errornotation";
		internal const string YearStr = "/root/years[1]/";
		internal const string RealizedErrorsId = "realized-error-model-endless";

		internal readonly TModelManager FManager;
		internal readonly TView FErrorView;
		internal readonly TIntMd FSumDevError;
		internal readonly TIntMd FSumClassError;

		/// <summary>The sums of the notation ErrorModel (none: both 0).</summary>
		public TErrorOnPost(ModelNode ErrorModel)
		{
			TMd Sums = new TMd("error-on-post");
			FSumDevError = Sums.AddModel(new TIntMd("sum-dev-error", 0), true);
			FSumClassError = Sums.AddModel(new TIntMd("sum-class-error", 0), true);
			FManager = new TModelManager(null);
			FManager.Model = Sums;
			FErrorView = new TView(null);
			FErrorView.ModelManager = FManager;

			TGridMd Grid = ErrorModel == null ? null : ErrorModel.FindModel(RealizedErrorsId, false) as TGridMd;
			if (Grid != null)
			{
				TColMd ColDev = (TColMd)Grid.GetModelWithAddress("deviation-intedit");
				TColMd ColClass = (TColMd)Grid.GetModelWithAddress("class-intedit");
				for (int I = 0; I < ColDev.RowCount(); I++) FSumDevError.Value = FSumDevError.Value + ((TIntMd)ColDev.GetModel(I)).Value;
				for (int I = 0; I < ColClass.RowCount(); I++) FSumClassError.Value = FSumClassError.Value + ((TIntMd)ColClass.GetModel(I)).Value;
			}
		}

		public TIntMd SumDevError { get { return FSumDevError; } }
		public TIntMd SumClassError { get { return FSumClassError; } }
		public TView ErrorView { get { return FErrorView; } }

		public void Free()
		{
			TObjectHelper.Free(FErrorView);
			TObjectHelper.Free(FManager);
		}

		/// <summary>The year's group of the posts' error notations (made when missing and Create; null when none).</summary>
		public static ModelNode GetErrorNotationGroupModel(TBaseAppStorageUnit AppStorageUnit, bool Create)
		{
			return MvUtilsUnit.TMvUtil.GetGroupModel(AppStorageUnit, YearStr, GroupId, Create);
		}

		/// <summary>The error notation of the post PostId (made when missing and Create; null when none).</summary>
		public static ModelNode GetErrorNotationModel(TBaseAppStorageUnit AppStorageUnit, string PostId, bool Create)
		{
			ModelNode Group = GetErrorNotationGroupModel(AppStorageUnit, Create);
			if (Group == null) return null;
			ModelNode Result = Group.FindModel(PostId, false);
			if (Result == null && Create)
			{
				Result = MvUtilsUnit.TMvUtil.AddModel(AppStorageUnit, Group, new TMd(PostId));
				TGridMd Grid = new TGridMd(RealizedErrorsId);
				Grid.AddModel(new TColMd("confirmederror-stredit", new TStrMd("", "")), true);
				Grid.AddModel(new TColMd("corrected-checkbox", new TBoolMd("", false, true)), true);
				Grid.AddModel(new TColMd("deviation-intedit", new TIntMd("", 0)), true);
				Grid.AddModel(new TColMd("class-intedit", new TIntMd("", 0)), true);
				Grid.AddModel(new TColMd("sizeofsel-intedit", new TIntMd("", 0)), true);
				Grid.AddModel(new TColMd("population-intedit", new TIntMd("", 0)), true);
				Result.AddModel(Grid, true);
				Result.AddModel(new TFloatMd("estimated-dev-error", 0.0), true);
				Result.AddModel(new TFloatMd("total-dev-error", 0.0), true);
				Result.AddModel(new TFloatMd("total-class-error", 0.0), true);
			}
			return Result;
		}

		/// <summary>Makes the error notation of the post PostId when it has none (a work paper page's models).</summary>
		public static void Factory(TBaseAppStorageUnit AppStorageUnit, string PostId)
		{
			GetErrorNotationModel(AppStorageUnit, PostId, true);
		}

		/// <summary>The year change: the new year's notations start without errors (each post keeps its notation).</summary>
		public static void YearConvertAllPosts(AuditStorageUnit.TAuditStorageUnit AuditStorage)
		{
			ModelNode Group = GetErrorNotationGroupModel(AuditStorage, false);
			if (Group == null) return;
			for (int I = 0; I < Group.ModelCount(); I++)
			{
				ModelNode Notation = Group.GetModel(I);
				TGridMd Grid = Notation.FindModel(RealizedErrorsId, false) as TGridMd;
				if (Grid != null) Grid.DeleteAllRows();
				TFloatMd Estimated = Notation.FindModel("estimated-dev-error", false) as TFloatMd;
				if (Estimated != null) Estimated.Value = 0;
			}
		}

		/// <summary>Removes the year's error notations of all posts.</summary>
		public static void ClearAllErrorNotationModels(TBaseAppStorageUnit AppStorageUnit)
		{
			ModelNode Year = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, YearStr);
			if (Year != null) Year.DeleteModelIfExists(GroupId, false);
		}
	}
}

namespace MvErrorOnPostUnit.Units
{
	[TUnitName("MvErrorOnPostUnit")]
	public sealed partial class MvErrorOnPostUnit
	{
	}
}
