// SignatureFrameUnit.TSignatureFrame, the assignment staff lookup (the frame is not in the tree): the staff of the
// assignment entry page (".../AssignmentEntry/assignmentstaff-model-endless", columns of
// TMvAssignmentEntryModel.AssignmentGridModelFactory) found by a person's guid, as the budget pages and printout use it.
using System;
using Elrevia.Delphi;
using MvModelUnit;
using MvUtilsUnit;

namespace SignatureFrameUnit
{
	public partial class TSignatureFrame
	{
		/// <summary>
		/// The staff row whose "guid" is Guid; FoundInRow is its row counted from 1 (the index of the row's cells in an
		/// address). No such row (or no staff grid) gives a cleared person with FoundInRow 0.
		/// </summary>
		public static void AssignmentstaffSignersFromGuid(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Guid, out TAssignmentPerson Person)
		{
			Person = new TAssignmentPerson();
			Person.Clear();
			TGridMd Grid = TMvUtil.GetGridModel(AppStorageUnit, "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless");
			if (Grid == null || String.IsNullOrEmpty(Guid)) return;
			for (int Row = 1; Row <= Grid.RowCount(); Row++)
			{
				if (TMvUtil.GetGridCellStrValue(Grid, "guid", Row) != Guid) continue;
				Person.Guid = Guid;
				Person.FirstName = TMvUtil.GetGridCellStrValue(Grid, "first-name-edit", Row);
				Person.Surname = TMvUtil.GetGridCellStrValue(Grid, "surname-edit", Row);
				Person.Perscode = TMvUtil.GetGridCellStrValue(Grid, "perscode-edit", Row);
				Person.Sign = TMvUtil.GetGridCellStrValue(Grid, "initials-edit", Row);
				Person.Employeeno = TMvUtil.GetGridCellStrValue(Grid, "employeno-edit", Row);
				Person.Position = TMvUtil.GetGridCellStrValue(Grid, "value-position-strcombo", Row);
				Person.Tariff = TMvUtil.GetGridCellFloatValue(Grid, "tariff-floatedit", Row);
				Person.Password = TMvUtil.GetGridCellStrValue(Grid, "password", Row);
				Person.FoundInRow = Row;
				return;
			}
		}

		/// <summary>
		/// The short form a position carries in brackets (the staff positions of the assignment entry page, e.g.
		/// "Klientansv./godkendt revisor(KA)" gives "KA", "(KA)" with Brackets); a position without one is given whole.
		/// </summary>
		public static string ShortPosition(TAssignmentPerson Person, bool Brackets)
		{
			string Position = Person.Position ?? "";
			int Open = Position.LastIndexOf('(');
			int Close = Position.LastIndexOf(')');
			if (Open < 0 || Close < Open) return Position;
			return Brackets ? Position.Substring(Open, Close - Open + 1) : Position.Substring(Open + 1, Close - Open - 1);
		}
	}
}
