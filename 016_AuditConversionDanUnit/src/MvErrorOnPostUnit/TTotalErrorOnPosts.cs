// MvErrorOnPostUnit.TTotalErrorOnPosts (not in the tree): the error notations of all posts summed for the error summary
// (TPrintErrorNotationSummary, TPrintReportGenerator.PrintErrorSummary). AllErrorsGrid lists this year's errors post
// by post (post, text, value difference, sample size, population, deviation and classification error and their
// corrected parts); the sums are this year's and the earlier years' (the notations of "/root/years[2]/"): confirmed,
// corrected, value differences and their corrected part, remaining; then this year's estimated error, the errors before
// and after the earlier years' remaining ones are added, the acceptable errors of the materiality page and the margin
// (acceptable less the total, as the error notation dialog counts it). The notations mark no error as a value
// difference (their dialog has no such mark), so those sums stay 0.
using Elrevia.Delphi;
using BaseAppStorageUnit;
using MvModelUnit;

namespace MvErrorOnPostUnit
{
	[TUnitName("MvErrorOnPostUnit")]
	public partial class TTotalErrorOnPosts
	{
		internal readonly TModelManager FManager;
		internal readonly TGridMd FAllErrorsGrid;

		/// <summary>The errors of the posts in Posts (null: all posts) of AppStorageUnit.</summary>
		public TTotalErrorOnPosts(TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TStrings Posts)
		{
			TMd Totals = new TMd("total-error-on-posts");
			FManager = new TModelManager(null);
			FManager.Model = Totals;
			FAllErrorsGrid = Totals.AddModel(new TGridMd("all-errors"), true);
			FAllErrorsGrid.AddModel(new TColMd("post", new TStrMd("", "")), true);
			FAllErrorsGrid.AddModel(new TColMd("text", new TStrMd("", "")), true);
			FAllErrorsGrid.AddModel(new TColMd("value-diff", new TBoolMd("", false, false)), true);
			foreach (string Col in new[] { "sizeofsel", "population", "deviation", "corr-deviation", "class", "corr-class" })
				FAllErrorsGrid.AddModel(new TColMd(Col, new TIntMd("", 0)), true);
			foreach (string Sum in new[] { "confirmed", "corrected", "value-differences", "corrected-value-differences", "remaining" })
				foreach (string Kind in new[] { "dev", "class" })
				{
					Totals.AddModel(new TFloatMd(Sum + "-" + Kind, 0), true);
					Totals.AddModel(new TFloatMd(Sum + "-" + Kind + "-prev-years", 0), true);
				}
			foreach (string Sum in new[] { "estimated-dev", "before-last-year-dev", "before-last-year-class", "from-prev-year-dev", "from-prev-year-class",
				"total-dev", "total-class", "accepted-dev", "accepted-class", "margin-dev", "margin-class" })
				Totals.AddModel(new TFloatMd(Sum, 0), true);

			AddYear(TErrorOnPost.GetErrorNotationGroupModel(AppStorageUnit, false), Posts, "", true);
			AddYear(MvUtilsUnit.TMvUtil.GetGroupModel(AppStorageUnit, "/root/years[2]/", TErrorOnPost.GroupId, false), Posts, "-prev-years", false);
			Sum("remaining-dev").Value = Sum("confirmed-dev").Value - Sum("corrected-dev").Value + Sum("value-differences-dev").Value - Sum("corrected-value-differences-dev").Value;
			Sum("remaining-class").Value = Sum("confirmed-class").Value - Sum("corrected-class").Value + Sum("value-differences-class").Value - Sum("corrected-value-differences-class").Value;
			Sum("remaining-dev-prev-years").Value = Sum("confirmed-dev-prev-years").Value - Sum("corrected-dev-prev-years").Value + Sum("value-differences-dev-prev-years").Value - Sum("corrected-value-differences-dev-prev-years").Value;
			Sum("remaining-class-prev-years").Value = Sum("confirmed-class-prev-years").Value - Sum("corrected-class-prev-years").Value + Sum("value-differences-class-prev-years").Value - Sum("corrected-value-differences-class-prev-years").Value;
			Sum("before-last-year-dev").Value = Sum("remaining-dev").Value + Sum("estimated-dev").Value;
			Sum("before-last-year-class").Value = Sum("remaining-class").Value;
			Sum("from-prev-year-dev").Value = Sum("remaining-dev-prev-years").Value;
			Sum("from-prev-year-class").Value = Sum("remaining-class-prev-years").Value;
			Sum("total-dev").Value = Sum("before-last-year-dev").Value + Sum("from-prev-year-dev").Value;
			Sum("total-class").Value = Sum("before-last-year-class").Value + Sum("from-prev-year-class").Value;
			ModelNode MatModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetMaterialityNumberModel(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.CompanyDescriptionKeys.DefaultInstance, AppStorageUnit, TErrorOnPost.YearStr);
			if (MatModel != null)
			{
				Sum("accepted-dev").Value = MvUtilsUnit.TMvUtil.GetFloatModelValue(MatModel, "total-result-error-in-qualified-opinion");
				Sum("accepted-class").Value = MvUtilsUnit.TMvUtil.GetIntModelValue(MatModel, "classification-error");
			}
			Sum("margin-dev").Value = Sum("accepted-dev").Value - System.Math.Abs(Sum("total-dev").Value);
			Sum("margin-class").Value = Sum("accepted-class").Value - System.Math.Abs(Sum("total-class").Value);
		}

		TFloatMd Sum(string Id) { return (TFloatMd)FManager.Model.FindModel(Id, false); }

		/// <summary>Adds the errors of a year's notations (Group: its "errornotation" group) to the sums with Suffix; this
		/// year's (Listed) also to the grid and the estimated error.</summary>
		void AddYear(ModelNode Group, Elrevia.Vcl.TStrings Posts, string Suffix, bool Listed)
		{
			if (Group == null) return;
			for (int N = 0; N < Group.ModelCount(); N++)
			{
				ModelNode Notation = Group.GetModel(N);
				if (Posts != null && Posts.IndexOf(Notation.Id) < 0) continue;
				TGridMd Errors = Notation.FindModel(TErrorOnPost.RealizedErrorsId, false) as TGridMd;
				for (int Row = 0; Errors != null && Row < Errors.RowCount(); Row++)
				{
					bool Corrected = ((TBoolMd)At(Errors, "corrected-checkbox", Row)).Value;
					int Dev = ((TIntMd)At(Errors, "deviation-intedit", Row)).Value;
					int Class = ((TIntMd)At(Errors, "class-intedit", Row)).Value;
					Sum("confirmed-dev" + Suffix).Value += Dev;
					Sum("confirmed-class" + Suffix).Value += Class;
					if (Corrected)
					{
						Sum("corrected-dev" + Suffix).Value += Dev;
						Sum("corrected-class" + Suffix).Value += Class;
					}
					if (!Listed) continue;
					int R = FAllErrorsGrid.AddRow();
					((TStrMd)At(FAllErrorsGrid, "post", R)).Value = Notation.Id;
					((TStrMd)At(FAllErrorsGrid, "text", R)).Value = ((TStrMd)At(Errors, "confirmederror-stredit", Row)).Value;
					((TIntMd)At(FAllErrorsGrid, "sizeofsel", R)).Value = ((TIntMd)At(Errors, "sizeofsel-intedit", Row)).Value;
					((TIntMd)At(FAllErrorsGrid, "population", R)).Value = ((TIntMd)At(Errors, "population-intedit", Row)).Value;
					((TIntMd)At(FAllErrorsGrid, "deviation", R)).Value = Dev;
					((TIntMd)At(FAllErrorsGrid, "corr-deviation", R)).Value = Corrected ? Dev : 0;
					((TIntMd)At(FAllErrorsGrid, "class", R)).Value = Class;
					((TIntMd)At(FAllErrorsGrid, "corr-class", R)).Value = Corrected ? Class : 0;
				}
				TFloatMd Estimated = Notation.FindModel("estimated-dev-error", false) as TFloatMd;
				if (Listed && Estimated != null)
					Sum("estimated-dev").Value += Estimated.Value;
			}
		}

		static TFldMd At(TGridMd Grid, string Col, int Row) { return ((TColMd)Grid.FindModel(Col, false)).get_Value(Row); }

		public TGridMd AllErrorsGrid { get { return FAllErrorsGrid; } }
		public TFloatMd SumConfirmedDevError { get { return Sum("confirmed-dev"); } }
		public TFloatMd SumConfirmedClassError { get { return Sum("confirmed-class"); } }
		public TFloatMd SumConfirmedDevError_PrevYears { get { return Sum("confirmed-dev-prev-years"); } }
		public TFloatMd SumConfirmedClassError_PrevYears { get { return Sum("confirmed-class-prev-years"); } }
		public TFloatMd SumCorrectedDevError { get { return Sum("corrected-dev"); } }
		public TFloatMd SumCorrectedClassError { get { return Sum("corrected-class"); } }
		public TFloatMd SumCorrectedDevError_PrevYears { get { return Sum("corrected-dev-prev-years"); } }
		public TFloatMd SumCorrectedClassError_PrevYears { get { return Sum("corrected-class-prev-years"); } }
		public TFloatMd SumValueDifferencesDevError { get { return Sum("value-differences-dev"); } }
		public TFloatMd SumValueDifferencesClassError { get { return Sum("value-differences-class"); } }
		public TFloatMd SumValueDifferencesDevError_PrevYears { get { return Sum("value-differences-dev-prev-years"); } }
		public TFloatMd SumValueDifferencesClassError_PrevYears { get { return Sum("value-differences-class-prev-years"); } }
		public TFloatMd SumCorrectedValueDifferencesDevError { get { return Sum("corrected-value-differences-dev"); } }
		public TFloatMd SumCorrectedValueDifferencesClassError { get { return Sum("corrected-value-differences-class"); } }
		public TFloatMd SumCorrectedValueDifferencesDevError_PrevYears { get { return Sum("corrected-value-differences-dev-prev-years"); } }
		public TFloatMd SumCorrectedValueDifferencesClassError_PrevYears { get { return Sum("corrected-value-differences-class-prev-years"); } }
		public TFloatMd SumRemainingDevError { get { return Sum("remaining-dev"); } }
		public TFloatMd SumRemainingClassError { get { return Sum("remaining-class"); } }
		public TFloatMd SumRemainingDevError_PrevYears { get { return Sum("remaining-dev-prev-years"); } }
		public TFloatMd SumRemainingClassError_PrevYears { get { return Sum("remaining-class-prev-years"); } }
		public TFloatMd SumEstimatedDevError { get { return Sum("estimated-dev"); } }
		public TFloatMd SumDevErrorBeforeConsideringLastYear { get { return Sum("before-last-year-dev"); } }
		public TFloatMd SumClassErrorBeforeConsideringLastYear { get { return Sum("before-last-year-class"); } }
		public TFloatMd SumDevErrorsFromPrevYear { get { return Sum("from-prev-year-dev"); } }
		public TFloatMd SumClassErrorsFromPrevYear { get { return Sum("from-prev-year-class"); } }
		public TFloatMd SumDevError { get { return Sum("total-dev"); } }
		public TFloatMd SumClassError { get { return Sum("total-class"); } }
		public TFloatMd AcceptedDevError { get { return Sum("accepted-dev"); } }
		public TFloatMd AcceptedClassError { get { return Sum("accepted-class"); } }
		public TFloatMd MarginDevError { get { return Sum("margin-dev"); } }
		public TFloatMd MarginClassError { get { return Sum("margin-class"); } }

		public void Free() { TObjectHelper.Free(FManager); }
	}
}
