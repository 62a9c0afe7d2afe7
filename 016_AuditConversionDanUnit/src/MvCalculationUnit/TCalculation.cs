// The calculations of unit MvCalculationUnit (not in the tree besides TExprCalculation) that TAuditStorageUnit keeps
// in its calculation list while a file is open: each is an observer of the file's model manager.
// TCalculation runs the file's expression calculation (TExprCalculation: the assignment entry's staff and budget);
// TShareSummation keeps the sums of the share columns of the shareholder grid ("stock-and-shareholders" of the
// fundamental data) in the models "<column>-sum" beside the grid.
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using MvModelUnit;

namespace MvCalculationUnit
{
	[TUnitName("MvCalculationUnit")]
	public partial class TCalculation
	{
		internal TExprCalculation FExprCalculation;

		public TCalculation(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			FExprCalculation = new TExprCalculation(AppStorageUnit, "", "");
			((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.AddObserver(FExprCalculation);
		}
	}

	[TUnitName("MvCalculationUnit")]
	public partial class TShareSummation : IObserver
	{
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

		static readonly string[] ShareColumns = { "a-share-amount", "a-share-votes", "b-share-amount", "b-share-votes" };

		public TShareSummation(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			FAppStorageUnit = AppStorageUnit;
			((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.AddObserver(this);
		}

		public void Changed(IObserverMessage Msg)
		{
			if (Msg.GetEvent() != TObserverEvent.oeValueChanged && Msg.GetEvent() != TObserverEvent.oeAfterAddModel && Msg.GetEvent() != TObserverEvent.oeAfterDeleteModel)
				return;
			string Address = Msg.GetAddress().GetAsString();
			int At = Address.IndexOf("stock-and-shareholders");
			if (At < 0)
				return;
			TCustomGridMd Grid = ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).ModelManager.GetModelWithAddress(Address.Substring(0, At) + "stock-and-shareholders") as TCustomGridMd;
			if (Grid == null || Grid.Owner == null)
				return;
			foreach (string Column in ShareColumns)
			{
				TColMd Col = Grid.FindModel(Column) as TColMd;
				TIntMd Sum = Grid.Owner.FindModel(Column + "-sum") as TIntMd;
				if (Col == null || Sum == null)
					continue;
				int Total = 0;
				for (int Row = 0; Row < Grid.RowCount(); Row++)
				{
					TIntMd Cell = Col.get_Value(Row) as TIntMd;
					if (Cell != null)
						Total += Cell.Value;
				}
				if (Sum.Value != Total)
					Sum.Value = Total;
			}
		}

		public string GetObserverName() { return "- [TShareSummation]"; }
	}

	public partial class TExprCalculation
	{
		public partial class ExprCalculationClassRef : ObjectClassRef
		{
			public static readonly ExprCalculationClassRef Instance = new ExprCalculationClassRef { FInstanceTypeHandle = typeof(TExprCalculation).TypeHandle };
		}
	}
}

namespace MvCalculationUnit.Units
{
	[TUnitName("MvCalculationUnit")]
	public sealed partial class MvCalculationUnit { }
}
