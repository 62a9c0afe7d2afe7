// FrameTypesUnit (not in the tree): the borders of a row frame of the report engine (TCellBorder: one border). TAuditPrintout names them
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

	/// <summary>One border of a frame cell, by its bit's ordinal in TBorderSet (1 shl ord).</summary>
	public enum TCellBorder : byte { LeftBorder, TopBorder, RightBorder, BotBorder }
}
