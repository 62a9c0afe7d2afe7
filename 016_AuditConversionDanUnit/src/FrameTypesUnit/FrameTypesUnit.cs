// FrameTypesUnit (not in the tree): the borders of a row frame of the report engine. TAuditPrintout names them
// brLeft..brBottom; the other spellings the printouts use are aliases of them.
using System;

namespace FrameTypesUnit
{
	[Flags]
	public enum TBorderSet : byte
	{
		bsNone = 0, brLeft = 1, brTop = 2, brRight = 4, brBottom = 8,
		bsLeft = brLeft, bs_Left = brLeft, Left = brLeft,
		bsTop = brTop, bs_Top = brTop, Top = brTop,
		bsRight = brRight, bs_Right = brRight, Right = brRight,
		bsBottom = brBottom,
		bsSides = brLeft | brRight
	}
}
