/*
 * Keeps the assignment-staff grid and the budget grid in step by reacting to observer messages
 * from the model tree. Adding or deleting a staff row fills each blank guid cell with a new GUID.
 * A position change inside the staff grid copies staff into the budget and recalculates every
 * budget row. A tariff edit recalculates the budget rows that use that staff member, and an hours
 * edit recalculates the one matching row. All work goes through FAppStorageUnit, which Changed
 * casts to the audit storage unit.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using MvModelUnit;
using System;
using System.Runtime.InteropServices;
using MvCalculationUnit.Units;

namespace MvCalculationUnit
{
	[TUnitName("MvCalculationUnit")]
	public partial class TExprCalculation : IObserver
	{
		/// <summary>
		/// Storage given to the constructor. Changed casts it to TAuditStorageUnit on every
		/// message, so an instance built with another storage type throws InvalidCastException on
		/// its first notification.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		
		internal void Changed(IObserverMessage Msg)
		{
			AuditStorageUnit.TAuditStorageUnit vAuditStorageUnit;
			TGridMd vGridModel;
			int i;
			ModelNode vModel = null;
			
			vAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit;
			if (TObserverEvent.oeAfterAddModel == Msg.GetEvent() || TObserverEvent.oeAfterDeleteModel == Msg.GetEvent())
			{
				// The guid column is looked up as a child model of the staff grid. FindModel fills
				// vModel by reference, and each child of that model is one row's guid cell.
				vGridModel = MvUtilsUnit.TMvUtil.GetGridModel(vAuditStorageUnit, "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless");
				if ((vGridModel != null) && vGridModel.FindModel("guid", ref vModel, false))
				{
					if (vModel != null)
						for (i = 0; i <= vModel.ModelCount() - 1; i++)
						{
							// Trimming first means a cell holding only spaces also counts as blank
							// and gets a GUID. Cells that already hold a value keep it, so
							// existing rows keep their identity across adds and deletes.
							if (System.String.Compare(SysUtils.Trim(((TStrMd) vModel.GetModel(i)).Value), "", StringComparison.Ordinal) == 0)
								((TStrMd) vModel.GetModel(i)).Value = AuditBasicUnit.TAuditBasic.CreateGUID(false);
						}
				}
			}
			else if (TObserverEvent.oePosChanged == Msg.GetEvent())
			{
				vGridModel = MvUtilsUnit.TMvUtil.GetGridModel(vAuditStorageUnit, "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless");
				// Only a position change inside the staff grid itself triggers the full budget
				// rebuild; position changes in other grids, or in a file without the assignment
				// entry page yet, are ignored.
				if ((vGridModel != null) && System.String.Compare(Msg.GetAddress().GetAsString(), vGridModel.GetAddress().GetAsString(), StringComparison.Ordinal) == 0)
				{
					TGridMd vBudgetGrid = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetBudgetGrid(vAuditStorageUnit);
					if (vBudgetGrid != null)
					{
						// Staff are copied into the budget before the loop, so each row is
						// recalculated against the current staff list. Rows run from 1 to RowCount
						// inclusive: with 3 rows, CalculateBudgetRow is called for 1, 2 and 3.
						MvAssignmentEntryUnit.TMvAssignmentEntryModel.UpdateAssignmentStaffInBudget(vAuditStorageUnit);
						for (i = 1; i <= vBudgetGrid.RowCount(); i++)
							MvAssignmentEntryUnit.TMvAssignmentEntryModel.CalculateBudgetRow(vAuditStorageUnit, i);
					}
				}
			}
			else if (TObserverEvent.oeValueChanged == Msg.GetEvent())
			{
				// Example: a message addressed to row 2 gives vBudgetRow 3.
				int vBudgetRow = Msg.GetAddress().GetRow() + 1; // rowcount of assignmentstaff-model does not include first empty row, data rows start at 1
				vModel = vAuditStorageUnit.ModelManager.GetModelWithAddress(Msg.GetAddress());
				if (vModel != null)
				{
					if ((vModel.Owner != null) && (System.String.Compare(vModel.Owner.Id, "tariff-floatedit", StringComparison.Ordinal) == 0))
					{
						// Tariff value has changed, we need to update the budget:
						vGridModel = MvUtilsUnit.TMvUtil.GetGridModel(vAuditStorageUnit, "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless");
						// The staff row's guid names the budget-grid column that holds that staff
						// member's figures.
						var vItemGuid = MvUtilsUnit.TMvUtil.GetGridCellStrValue(vGridModel, "guid", vBudgetRow);
						TGridMd vBudgetGrid = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetBudgetGrid(vAuditStorageUnit);
						if ((vBudgetGrid != null) && vBudgetGrid.FindModel(vItemGuid, ref vModel, false))
							// Find items where this tariff is used and recalculate them:
							for (i = 0; i <= vModel.ModelCount() - 1; i++)
							{
								// A non-zero cell in that column marks a budget row this staff
								// member takes part in. Zero cells are skipped, so unrelated rows
								// are not recalculated.
								if (((TFloatMd)vModel.GetModel(i)).Value != 0)
									MvAssignmentEntryUnit.TMvAssignmentEntryModel.CalculateBudgetRow(vAuditStorageUnit, i + 1); // Modeltree and grid do not share the same indexing (graph annoyance). Modeltree include first empty row, grid doesn't.
							}
					}
					else
					{
						// Any other changed value whose Id is not hours causes no recalculation
						// here.
						if (System.String.Compare(vModel.Id, "hours", StringComparison.Ordinal) == 0)
							MvAssignmentEntryUnit.TMvAssignmentEntryModel.CalculateBudgetRow(vAuditStorageUnit, vBudgetRow);
					}
				}
			}
		}
		
		/// <summary>
		/// Explicit interface member that forwards to the internal Changed, so the observer
		/// mechanism reaches it through IObserver.
		/// </summary>
		void IObserver.Changed(IObserverMessage Msg) => Changed(Msg);
		
		/// <summary>
		/// Wraps the runtime class name in "- [" and "]", so a subclass reports its own name.
		/// </summary>
		internal string GetObserverName() => 
			"- [" + TExprCalculation.ClassName(ClassType() as ExprCalculationClassRef) + "]";
		
		string IObserver.GetObserverName() => GetObserverName();
		
		public TExprCalculation(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string DestinationAddress, string ExprStr) => FAppStorageUnit = AppStorageUnit;
		
		public void Free() => TObjectHelper.Free(this);
		
		[return: TAliasType(typeof(ObjectClassRef))]
		public ObjectClassRef ClassType() => TObjectHelper.ClassType(this);
		
		[TMethod(4u)]
		public static string ClassName(ExprCalculationClassRef Self) => TObjectHelper.ClassName(Self);
		
		[TMethod(4u)]
		public static bool ClassNameIs(ExprCalculationClassRef Self, [In()] string Name) => TObjectHelper.ClassNameIs(Self,Name);
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(ExprCalculationClassRef Self) => TObjectHelper.ClassParent(Self);
		
		[TMethod(4u)]
		public static Type ClassInfo(ExprCalculationClassRef Self) => TObjectHelper.ClassInfo(Self);
		
		[TMethod(4u)]
		public static bool InheritsFrom(ExprCalculationClassRef Self, ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(ExprCalculationClassRef Self, [In()] string AName) => TObjectHelper.MethodAddress(Self,AName);
		
		[TMethod(4u)]
		public static string MethodName(ExprCalculationClassRef Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self,ACode);
		
		public Object FieldAddress([In()] string AName) => TObjectHelper.FieldAddress(this,AName);
		
		public void Dispatch(ref Object Message) => TObjectHelper.Dispatch(this,ref Message);
		
		/// <summary>
		/// Forces the MvCalculationUnit unit class's static constructor to run before this class is
		/// first used, so unit-level initialisation is already in place.
		/// </summary>
		static TExprCalculation() => RuntimeHelpers.RunClassConstructor(typeof(Units.MvCalculationUnit).TypeHandle);
		
    }
}
