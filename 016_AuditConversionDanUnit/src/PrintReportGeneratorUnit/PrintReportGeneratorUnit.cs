/*
 * Builds and prints an audit report from per-form report data. TBuildReport walks three stages of
 * the navigation tree and asks each audit form for its report data. It keeps only entries that
 * have comments or risks, and when a follow-up grid exists it can replace comment text with
 * matching grid rows. TPrintReportGenerator builds that list in its constructor, frees it in
 * Destroy, and in Body prints each entry followed by the optional risk, ASM and SRM sections. In
 * letter-to-board mode a country-specific header and footer wrap the body, and a page-number line
 * replaces the normal header and footer. Print either previews the report or prints it a given
 * number of times, while CreateRtf exports it to a file only when there is content to show.
 */
#pragma warning disable 109

namespace PrintReportGeneratorUnit
{

	// TYPE DECLARATIONS
	public partial class TPrintReportGenerator : AuditPrint.TAuditPrintout
	{
		/// <summary>
		/// Prints every entry whose Header is non-empty as a bold "Header:" line, then each of its
		/// comments as a bold heading followed by the comment text wrapped into lines. An entry
		/// with an empty header is skipped along with all its comments, and risks are not printed
		/// here.
		/// </summary>
		internal void PrintLetterToBoardAndPM()
		{
			int dataCount, lineCount;
			MemoTextSplitUnit.TMemoLines lines;
			AuditReportGeneratorUnit.TReportGeneratorComment comment;
			AuditReportGeneratorUnit.TReportGeneratorData data;
			int dataIndex, commentIndex;
			string header;
			// Counted-loop pattern used throughout: the last index is compared first, so an empty
			// list gives -1 >= 0, which is false, and nothing runs; otherwise the count is
			// restored for the exit test. With 3 items, 2 becomes 3 and the indexes 0, 1 and 2 are
			// visited.
			dataCount = FList.Count - 1;
			dataIndex = 0;
			if (dataCount >= dataIndex)
			{
				dataCount++;
				do
				{
					data = (AuditReportGeneratorUnit.TReportGeneratorData)(FList.get_Items(dataIndex));
					header = data.Header;
					if (!string.IsNullOrEmpty(header))
					{
						base.TextPrint(header + ":", 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBoldHeading), ReportTypesUnit.TTabAlignment.taLeft);
						base.NewRow(ReportTypesUnit.TRowSpacing.rsDouble, 23);
						int commentCount;
						commentCount = data.Comments.Count - 1;
						commentIndex = 0;
						if (commentCount >= commentIndex)
						{
							commentCount++;
							do
							{
								comment = (AuditReportGeneratorUnit.TReportGeneratorComment)(data.Comments.get_Items(commentIndex));
								// The text is split to fit between column 0 and the right margin
								// in the normal font; the try/finally frees the resulting line
								// list even if printing a line throws.
								lines = base.LongTextSplit(comment.Text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), false);
								try
								{
									base.TextPrint(comment.Header, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBoldHeading), ReportTypesUnit.TTabAlignment.taLeft);
									base.NewRow(ReportTypesUnit.TRowSpacing.rsDouble, 14, null);
									int lineIndex;
									lineCount = lines.Count - 1;
									lineIndex = 0;
									if (lineCount >= lineIndex)
									{
										lineCount++;
										do
										{
											base.TextPrint(lines.get_Items(lineIndex).JustGetText(), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
											base.NewRow(ReportTypesUnit.TRowSpacing.rsDouble, 14, null);
											lineIndex++;
										} while (!(lineIndex == lineCount));
									}
								}
								finally
								{
									lines.Free();
								}
								commentIndex++;
							} while (!(commentIndex == commentCount));
						}
						// An extra blank double row separates one headed entry from the next.
						base.NewRow(ReportTypesUnit.TRowSpacing.rsDouble, 14, null);
					}
					dataIndex++;
				} while (!(dataIndex == dataCount));
			}
		}


		/// <summary>
		/// Fills six out-parameters with signer names and formatted dates read from the model at
		/// BaseAddress. Every value starts as an empty string, so when the address has no model the
		/// caller still receives empty strings rather than stale values.
		/// </summary>
		internal void SetupInitDates(MvModelUnit.TModelManager MM, string BaseAddress, ref object ApprovedSignDate, ref string ApprovedSign, ref object AuditRespSignDate, ref string AuditRespSign, ref object ClientRespDate, ref string ClientRespSign)
		{
			ApprovedSignDate = "";
			ApprovedSign = "";
			AuditRespSignDate = "";
			AuditRespSign = "";
			ClientRespDate = "";
			ClientRespSign = "";
			MvModelUnit.ModelNode model = MM.GetModelWithAddress(BaseAddress);
			if ((model != null))
			{
				ApprovedSign = MvUtilsUnit.TMvUtil.GetStrModelValue(model, "approved-by-sign");
				// A date is formatted only when the stored value is above zero, so an unset (zero)
				// date leaves the empty string in place; the model is read a second time to get
				// the value to format.
				if (MvUtilsUnit.TMvUtil.GetDateModelValue(model, "approved-by-date") > (Elrevia.Delphi.TDateTime)0)
					ApprovedSignDate = Elrevia.Vcl.Units.SysUtils.DateToStr(MvUtilsUnit.TMvUtil.GetDateModelValue(model, "approved-by-date"));
				AuditRespSign = MvUtilsUnit.TMvUtil.GetStrModelValue(model, "approved-by-audit-sign");
				if (MvUtilsUnit.TMvUtil.GetDateModelValue(model, "approved-by-audit-date") > (Elrevia.Delphi.TDateTime)0)
					AuditRespSignDate = Elrevia.Vcl.Units.SysUtils.DateToStr(MvUtilsUnit.TMvUtil.GetDateModelValue(model, "approved-by-audit-date"));
				ClientRespSign = MvUtilsUnit.TMvUtil.GetStrModelValue(model, "approved-by-client-sign");
				if (MvUtilsUnit.TMvUtil.GetDateModelValue(model, "approved-by-client-date") > (Elrevia.Delphi.TDateTime)0)
					ClientRespDate = Elrevia.Vcl.Units.SysUtils.DateToStr(MvUtilsUnit.TMvUtil.GetDateModelValue(model, "approved-by-client-date"));
			}
		}

		/// <summary>
		/// The report list is built here, so the whole form traversal runs when the object is
		/// created, before any preview, print or export.
		/// </summary>
		public TPrintReportGenerator(DataProviderInterfaceUnit.IDataProvider DataProvider, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditReportGeneratorUnit.TReportGeneratorSettings Settings) :
		 base(DataProvider, Settings.ReportHeader, "", AppStorageUnit)
		{
			FRptSettings = Settings;
			FList = TBuildReport.Build(TBuildReport.BuildReportClassRef.Instance, AppStorageUnit, Settings);
		}

		/// <summary>
		/// The Disposed_ flag makes repeated calls do nothing, and the report list built in the
		/// constructor is freed before the base teardown.
		/// </summary>
		public override void Destroy()
		{
			if (!this.Disposed_)
			{
				FList.Free();
				base.Destroy();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// In letter mode the standard page header is replaced by a right-aligned page-number
		/// pattern ending at the right margin, followed by one single row.
		/// </summary>
		public override void Header(int aPage)
		{
			if (!FRptSettings.LetterToBoardReport)
				base.Header(aPage);
			else
			{
				base.PageNumberPrint("%P (%T)", GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight, null);
				base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
			}
		}

		/// <summary>
		/// In letter mode no footer is printed at all.
		/// </summary>
		public override void Footer(int aPage)
		{
			if (!FRptSettings.LetterToBoardReport)
				base.Footer(aPage);
		}

		/// <summary>
		/// Print order is the base body, then the letter header, then one block per report entry,
		/// then the optional summary sections, and finally the letter footer. Only the Nor and Sve
		/// country-specific types get a letter header and footer; any other country prints the body
		/// without them.
		/// </summary>
		public override void Body()
		{
			base.Body();
			if (FRptSettings.LetterToBoardReport)
				if (((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).CountrySpecific is CountrySpecificNorUnit.TNorCountrySpecific)
					PrintLetterToBoardHeader_Nor();
				else
					if (((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).CountrySpecific is CountrySpecificSveUnit.TSveCountrySpecific)
					PrintLetterToBoardHeader_Sve();
			// Each list entry is printed in the order TBuildReport produced it; an empty list
			// skips straight to the optional sections.
			int i = 0;
			int count = FList.Count - 1;
			int index = i;
			if (count >= index)
			{
				count++;
				do
				{
					PrintPageData((AuditReportGeneratorUnit.TReportGeneratorData)(FList.get_Items(index)));
					index++;
				} while (!(index == count));
			}
			if (FRptSettings.SumOfRisksReport)
				PrintRisks(true);
			if (FRptSettings.ASMReport)
				PrintASMReport();
			if (FRptSettings.SRMReport)
				PrintSRMReport();
			if (FRptSettings.LetterToBoardReport)
				if (((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).CountrySpecific is CountrySpecificNorUnit.TNorCountrySpecific)
					PrintLetterToBoardFooterNor();
				else
					if (((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).CountrySpecific is CountrySpecificSveUnit.TSveCountrySpecific)
					PrintLetterToBoardFooterSve();
		}

		/// <summary>
		/// Preview ignores NoOfPrintOuts. Otherwise the same report object is printed NoOfPrintOuts
		/// times, for example 3 gives i = 0, 1, 2. A value of zero or less prints nothing.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static void Print(TPrintReportGenerator.PrintReportGeneratorClassRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditReportGeneratorUnit.TReportGeneratorSettings Settings, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, [System.Runtime.InteropServices.DefaultParameterValue(1)]int NoOfPrintOuts)
		{
			int count, i;
			ReportTypesUnit.IRendableReportData report;
			DataProviderInterfaceUnit.IDataProvider dataProvider = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetDataProvider();

			report = new TPrintReportGenerator(dataProvider, AppStorageUnit, Settings);
			if ((report != null))
			{
				if (ReportBehaviour == CyveviaSystemTypes.TReportBehaviour.rbPreview)
					ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Preview(report);
				else
				{
					int first = 0;
					count = NoOfPrintOuts - 1;
					i = first;
					if (count >= i)
					{
						count++;
						do
						{
							ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Print(report, null);
							i++;
						} while (!(i == count));
					}
				}
			}
		}

		/// <summary>
		/// Exports the report to FileName with fixed default margins. It returns true only when an
		/// export was attempted.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static bool CreateRtf(TPrintReportGenerator.PrintReportGeneratorClassRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditReportGeneratorUnit.TReportGeneratorSettings Settings, string FileName)
		{
			TPrintReportGenerator FObj;
			bool Result = false;
			DataProviderInterfaceUnit.IDataProvider dataProvider = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetDataProvider();

			FObj = new TPrintReportGenerator(dataProvider, AppStorageUnit, Settings);
			ReportTypesUnit.IRendableReportData report = FObj;
			// Margins are set before InitReport so that the page layout is computed with these
			// values.
			FObj.DefaultUserLeftMargin = 20;
			FObj.DefaultUserTopMargin = 15;
			FObj.DefaultUserRightMargin = 15;
			FObj.DefaultUserBottomMargin = 15;
			// The export runs only when there is at least one report entry or at least one summary
			// section is requested; otherwise no file is written and false is returned.
			if (((FObj.FList != null) && (FObj.FList.Count > 0)) || (Settings.SumOfRisksReport || Settings.ASMReport || Settings.SRMReport))
			{
				report.InitReport();
				ExportAsRtfUnit.TExportRtf.SendAllPagesToRtfFile(FObj, FileName);
				Result = true;
			}
			report = null;
			return Result;
		}

		/// <summary>
		/// Forces the class constructor of the
		/// PrintReportGeneratorUnit.Units.PrintReportGeneratorUnit type to run before this class is
		/// used.
		/// </summary>
		static TPrintReportGenerator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintReportGeneratorUnit.Units.PrintReportGeneratorUnit).TypeHandle);
		}

		/// <summary>
		/// Builds an account-claim connection set from the storage unit and MdText and returns its
		/// short comma-separated value list.
		/// </summary>
		private static string MakeShortValueCommaList([System.Runtime.InteropServices.In] TPrintReportGenerator Self, string MdText)
		{
			string Result;
			AccountClaimConnectionUnit.IAccountClaimConnections connections = new AccountClaimConnectionUnit.TAccountClaimConnections(Self.AppStorageUnit, MdText);
			Result = connections.MakeShortValueCommaList();
			return Result;
		}
	} // TPrintReportGenerator

	// TYPE DECLARATIONS
	[Elrevia.Delphi.TUnitNameAttribute("PrintReportGeneratorUnit")]
	public partial class TBuildReport
	{
		/// <summary>
		/// FAppStorageUnit is cast to TAuditStorageUnit in BuildPage to reach the model manager.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		/// <summary>
		/// Collects the kept report entries; Build hands this list to the caller instead of freeing
		/// it.
		/// </summary>
		internal Elrevia.Vcl.TObjectList FList2;
		/// <summary>
		/// Passed to each form's GenerateReport so that the settings decide what data a form
		/// contributes.
		/// </summary>
		public AuditReportGeneratorUnit.TReportGeneratorSettings FSettings;
		/// <summary>
		/// Depth-first, pre-order walk: a node is handled before its children, so list order
		/// follows tree order. Only nodes that are form items whose model is a TAuditFormMd produce
		/// data, and other nodes only recurse.
		/// </summary>
		internal void BuildPage(MvNavigationTreeUnit.TItemMd Md, MvModelUnit.TGridMd GridMd)
		{
			int count, i;
			if ((Md is MvNavigationTreeUnit.TMvFormItemMd))
			{
				MvModelUnit.ModelNode formModel = ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).ModelManager.GetModelWithAddress(((MvNavigationTreeUnit.TMvFormItemMd)(Md)).GetMvAddress());
				if (formModel != null && (formModel is AuditFormMdUnit.TAuditFormMd))
				{
					AuditReportGeneratorUnit.TReportGeneratorData data = ((AuditFormMdUnit.TAuditFormMd)(formModel)).GenerateReport(FSettings);
					if ((data != null))
					{
						// Data with neither comments nor risks is freed at once, so the list only
						// holds entries worth printing.
						if (data.Comments.Count > 0 || data.Risks.Count > 0)
						{
							data.Header = ((MvNavigationTreeUnit.TMvFormItemMd)(Md)).Caption;
							// When a follow-up grid is given, each comment is matched against grid
							// rows to replace its text.
							if (GridMd != null)
							{
								int commentIndex;
								bool found;
								string pageHeader = data.Header;
								for (commentIndex = 0; commentIndex < data.Comments.Count; commentIndex++)
								{
									// The key is "page header, comment header"; for example a page
									// "Cash" and a comment "Bank" give "Cash, Bank", which must
									// appear inside a row caption.
									string commentCaption = pageHeader + ", " + (data.Comments.List[commentIndex] as AuditReportGeneratorUnit.TReportGeneratorComment).Header;
									found = false;
									i = 0;
									// The scan stops at the first matching row, so a later
									// matching row never overrides an earlier one.
									while (!found && i < GridMd.RowCount())
									{
										string rowCaption = ((GridMd.GetModelWithAddress("caption") as MvModelUnit.TColMd).get_Value(i) as MvModelUnit.TStrMd).Value;
										string rowText = ((GridMd.GetModelWithAddress("col-edit") as MvModelUnit.TColMd).get_Value(i) as MvModelUnit.TStrMd).Value;
										// A row counts only when its edit text is non-empty and
										// the key occurs in its caption, where a positive position
										// means it was found. An empty edit text leaves the
										// comment's own text unchanged.
										if (!string.IsNullOrEmpty(rowText) && Elrevia.Delphi.Units.System.Pos(commentCaption, rowCaption) > 0)
										{
											(data.Comments.List[commentIndex] as AuditReportGeneratorUnit.TReportGeneratorComment).Text = rowText;
											found = true;
										}
										i++;
									}
								}
							}
							FList2.Add(data);
						}
						else
							data.Free();
					}
				}
			}
			int first = 0;
			// Recursion covers every child, whether or not the node itself produced data.
			count = Md.ModelCount() - 1;
			i = first;
			if (count >= i)
			{
				count++;
				do
				{
					BuildPage((MvNavigationTreeUnit.TItemMd)(Md.GetModel(i)), GridMd);
					i++;
				} while (!(i == count));
			}
		}
		public TBuildReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditReportGeneratorUnit.TReportGeneratorSettings Settings)
		{
			FAppStorageUnit = AppStorageUnit;
			FSettings = Settings;
			FList2 = new Elrevia.Vcl.TObjectList();
		}
		/// <summary>
		/// Builds the report list in the fixed stage order plan, examining, conclusion, each walked
		/// with BuildPage.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static Elrevia.Vcl.TObjectList Build(TBuildReport.BuildReportClassRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditReportGeneratorUnit.TReportGeneratorSettings Settings)
		{
			MvNavigationTreeUnit.TItemMd A;
			TBuildReport O;
			MvNavigationTreeUnit.TItemMd ITree;
			MvModelUnit.TGridMd GFollowup = default;
			Elrevia.Vcl.TObjectList Result;
			MvFollowUpCheckListUnit.TMvFollowUpCheckListModel Model;
			AuditStorageUnit.TAuditStorageUnit WrapperStorage;

			WrapperStorage = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit);
			// The follow-up checklist model is looked up at the fixed first-year address; if it is
			// missing, GFollowup stays null and comment texts are not overridden.
			Model = MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.GetFollowUpCheckListModel(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, WrapperStorage, "/root/years[1]/", MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
			if (Model != null)
				GFollowup = (MvModelUnit.TGridMd)(Model.FindModel("followup-endless-managment", false));
			ITree = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetTreeModel(true);
			O = new TBuildReport(AppStorageUnit, Settings);
			A = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(ITree, NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asPlane));
			O.BuildPage(A, GFollowup);
			A = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(ITree, NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asExamening));
			O.BuildPage(A, GFollowup);
			A = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(ITree, NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asConclusion));
			O.BuildPage(A, GFollowup);
			// The collected list outlives the builder that is freed next; the caller owns it from
			// here, and TPrintReportGenerator frees it in Destroy.
			Result = O.FList2;
			O.Free();
			return Result;
		}

		/// <summary>
		/// This and the following members forward to TObjectHelper with this instance or the class
		/// reference.
		/// </summary>
		public void Free() => Elrevia.Delphi.TObjectHelper.Free(this);

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
		public Elrevia.Delphi.ObjectClassRef ClassType() => Elrevia.Delphi.TObjectHelper.ClassType(this);

		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static string ClassName(TBuildReport.BuildReportClassRef Self) => Elrevia.Delphi.TObjectHelper.ClassName(Self);

		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static bool ClassNameIs(TBuildReport.BuildReportClassRef Self, [System.Runtime.InteropServices.In]string Name) => Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);

		[Elrevia.Delphi.TMethodAttribute(4U)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
		public static Elrevia.Delphi.ObjectClassRef ClassParent(TBuildReport.BuildReportClassRef Self) => Elrevia.Delphi.TObjectHelper.ClassParent(Self);

		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static System.Type ClassInfo(TBuildReport.BuildReportClassRef Self) => Elrevia.Delphi.TObjectHelper.ClassInfo(Self);

		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static bool InheritsFrom(TBuildReport.BuildReportClassRef Self, Elrevia.Delphi.ObjectClassRef AClass) => Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);

		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static System.Reflection.MemberInfo MethodAddress(TBuildReport.BuildReportClassRef Self, [System.Runtime.InteropServices.In]string AName) => Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);

		[Elrevia.Delphi.TMethodAttribute(4U)]
		public static string MethodName(TBuildReport.BuildReportClassRef Self, System.Reflection.MemberInfo ACode) => Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);

		public object FieldAddress([System.Runtime.InteropServices.In]string AName) => Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);

		public void Dispatch(ref System.Object Message) => Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		/// <summary>
		/// Forces the same unit class constructor as TPrintReportGenerator, so it has run whichever
		/// class is used first.
		/// </summary>
		static TBuildReport()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintReportGeneratorUnit.Units.PrintReportGeneratorUnit).TypeHandle);
		}
	} // TBuildReport
} // PrintReportGeneratorUnit
