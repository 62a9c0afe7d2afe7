/*
 * Declares checklist columns and a flag set over them. Each flag is 1 shifted by the column's
 * ordinal: clcYes is 1, clcNo is 2 and clcNa is 4, so all three together make 7.
 */
using System;
using Elrevia.Delphi;

namespace CheckListFrameUnit
{
	#region CheckListFrameUnit.TCeckListColumn
	[Elrevia.Delphi.TUnitName("CheckListFrameUnit")]
	public enum TCeckListColumn : byte
	{
		clcYes,
		clcNo,
		clcNa
	}
	
	#endregion
	
	#region CheckListFrameUnit.TCeckListColumnSet
	[Elrevia.Delphi.TSetElementType(typeof(TCeckListColumn))]
	[Elrevia.Delphi.TUnitName("CheckListFrameUnit")]
	[System.Flags]
	[System.Serializable]
	public enum TCeckListColumnSet : byte
	{
		clcYes = 1,
		clcNo = 2,
		clcNa = 4
	}
	#endregion
} /* namespace CheckListFrameUnit */
