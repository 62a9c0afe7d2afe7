// The account row model manager of unit AccountRowModelManagerUnit (not in the tree): the model manager of an audit file
// that owns its data row managers (by id: "IncomeStatement", "BalanceSheet") and their visual row managers (by data id
// and visual id: "default", "keyratio"), made on first use and announced through OnRowManagerCreated /
// OnVisualRowManagerCreated, and opens row manager templates (*.arm) from the paths OnGetTemplatePaths gives.
using System.Collections.Generic;
using Elrevia.Delphi;
using CYVEVIAModelManagerUnit;

namespace AccountRowModelManagerUnit
{
	public delegate CustomRuntimeVisualRows.TCustomSummation TOnGetSummationObj(string DataId, string VisualId);
	public delegate void TOnRowManagerCreated(TAccountRowModelManager Sender, CustomDataRows.TCustomDataRowManager aRowManager);
	public delegate void TOnVisualRowManagerCreated(TAccountRowModelManager Sender, CustomVisualRows.TCustomVisualRowManager aRowManager);
	public delegate string TGetTemplatePathsEvent();

	[TUnitName("AccountRowModelManagerUnit")]
	public partial class TAccountRowModelManager : TMEPModelManager
	{
		readonly List<AccountRows.TDataRowManager> FRowManagers = new List<AccountRows.TDataRowManager>();
		readonly List<AccountVisualRows.TVisualRowManager> FVisualRowManagers = new List<AccountVisualRows.TVisualRowManager>();

		public TOnGetSummationObj OnGetSummationObj { get; set; }
		public TOnRowManagerCreated OnRowManagerCreated { get; set; }
		public TOnVisualRowManagerCreated OnVisualRowManagerCreated { get; set; }
		public TGetTemplatePathsEvent OnGetTemplatePaths { get; set; }

		public AccountRows.TDataRowManager FindRowManager(string DataId)
		{
			return FRowManagers.Find(M => M.Id == DataId);
		}

		/// <summary>The data row manager DataId, made (and announced) when there is none.</summary>
		public AccountRows.TDataRowManager InsertRowManager(string DataId)
		{
			AccountRows.TDataRowManager Result = FindRowManager(DataId);
			if (Result == null)
			{
				Result = new AccountRows.TDataRowManager(DataId);
				FRowManagers.Add(Result);
				if (OnRowManagerCreated != null)
					OnRowManagerCreated(this, Result);
			}
			return Result;
		}

		public AccountVisualRows.TVisualRowManager FindVisualRowManager(string DataId, string VisualId)
		{
			return FVisualRowManagers.Find(M => M.DataRowManager.Id == DataId && M.Id == VisualId);
		}

		/// <summary>The visual row manager VisualId of the data row manager DataId, made (with the summation
		/// OnGetSummationObj gives) and announced when there is none.</summary>
		public AccountVisualRows.TVisualRowManager InsertVisualRowManager(string DataId, string VisualId)
		{
			AccountVisualRows.TVisualRowManager Result = FindVisualRowManager(DataId, VisualId);
			if (Result == null)
			{
				CustomRuntimeVisualRows.TCustomSummation Summation = OnGetSummationObj != null ? OnGetSummationObj(DataId, VisualId) : null;
				Result = new AccountVisualRows.TVisualRowManager(InsertRowManager(DataId), VisualId, Summation);
				FVisualRowManagers.Add(Result);
				if (OnVisualRowManagerCreated != null)
					OnVisualRowManagerCreated(this, Result);
			}
			return Result;
		}

		/// <summary>The template file: FileName as given when it exists, else in the template path.</summary>
		internal string GetTemplateFileName(string FileName)
		{
			if (System.IO.File.Exists(FileName) || OnGetTemplatePaths == null)
				return FileName;
			return System.IO.Path.Combine(OnGetTemplatePaths(), System.IO.Path.GetFileName(FileName));
		}

		/// <summary>Opens the row manager template FileName: the visual row managers are built again and their
		/// observers get TEMPLATEOPENED. KeepIntervals: the rows keep their account intervals.</summary>
		public void OpenTemplate(string FileName, bool KeepIntervals)
		{
			string TemplateFileName = GetTemplateFileName(FileName);
			if (!System.IO.File.Exists(TemplateFileName))
				throw new System.IO.FileNotFoundException("The row manager template \"" + FileName + "\" is missing.", TemplateFileName);
			foreach (AccountVisualRows.TVisualRowManager RowManager in FVisualRowManagers)
			{
				RowManager.Build();
				RowManager.NotifyObservers(CustomVisualRows.TVisualRowManagerCommand.TEMPLATEOPENED, (CustomVisualRows.TCustomVisualRow)RowManager.Root);
			}
		}

		public partial class AccountRowModelManagerClass : MEPModelManagerClassRef
		{
			public static readonly AccountRowModelManagerClass Instance = new AccountRowModelManagerClass { FInstanceTypeHandle = typeof(TAccountRowModelManager).TypeHandle };
		}
	}
}

namespace AccountRowModelManagerUnit.Units
{
	[TUnitName("AccountRowModelManagerUnit")]
	public sealed partial class AccountRowModelManagerUnit { }
}
