// The unit class of MessageRecordStreamHackUnit and the class references of its TRecordStreamHack and TRecordData (not
// in the tree): the record stream's index list is sorted by IndexListCompare, on the records' index keys (ordinal, as
// Delphi's CompareStr); the unit's copies of the SysTools routines StrStPosL, StrStDeleteL and StrStInsertL (1-based
// positions, as Delphi's Pos, Delete and Insert) work on the bytes of ANSI strings.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace MessageRecordStreamHackUnit.Units
{
	[Elrevia.Delphi.TUnitName("MessageRecordStreamHackUnit")]
	public sealed partial class MessageRecordStreamHackUnit
	{
		public static int IndexListCompare(object Item1, object Item2)
		{
			return string.CompareOrdinal(((global::MessageRecordStreamHackUnit.TRecordData)Item1).IndexKey, ((global::MessageRecordStreamHackUnit.TRecordData)Item2).IndexKey);
		}

		/// <summary>True when Sub is in S; Pos is then its first position (1-based).</summary>
		public static bool systoolscopy_StrStPosL(AnsiString S, AnsiString Sub, ref uint Pos)
		{
			byte[] P = S.Data ?? new byte[0], T = Sub.Data ?? new byte[0];
			Pos = 0;
			if (T.Length == 0)
				return false;
			for (int I = 0; I + T.Length <= P.Length; I++)
			{
				int J = 0;
				while (J < T.Length && P[I + J] == T[J])
					J++;
				if (J == T.Length)
				{
					Pos = (uint)(I + 1);
					return true;
				}
			}
			return false;
		}

		/// <summary>S without the Count bytes from position Pos (1-based); those past the end are not counted.</summary>
		public static AnsiString systoolscopy_StrStDeleteL(AnsiString S, uint Pos, uint Count)
		{
			byte[] P = S.Data ?? new byte[0];
			AnsiString Result = default(AnsiString);
			if (Pos < 1 || Pos > P.Length)
			{
				Result.Data = P;
				return Result;
			}
			int Start = (int)Pos - 1, N = (int)Math.Min(Count, (uint)(P.Length - Start));
			Result.Data = new byte[P.Length - N];
			Array.Copy(P, 0, Result.Data, 0, Start);
			Array.Copy(P, Start + N, Result.Data, Start, P.Length - Start - N);
			return Result;
		}

		/// <summary>S with Ins inserted before position Pos (1-based); a Pos past the end appends.</summary>
		public static AnsiString systoolscopy_StrStInsertL(AnsiString S, AnsiString Ins, uint Pos)
		{
			byte[] P = S.Data ?? new byte[0], T = Ins.Data ?? new byte[0];
			int Start = (int)Math.Min(Math.Max(Pos, 1u) - 1, (uint)P.Length);
			AnsiString Result = default(AnsiString);
			Result.Data = new byte[P.Length + T.Length];
			Array.Copy(P, 0, Result.Data, 0, Start);
			Array.Copy(T, 0, Result.Data, Start, T.Length);
			Array.Copy(P, Start, Result.Data, Start + T.Length, P.Length - Start);
			return Result;
		}
	}
}

namespace MessageRecordStreamHackUnit
{
	public partial class TRecordStreamHack
	{
		[ComVisible(false)]
		public partial class RecordStreamHackFactory : Elrevia.Delphi.ClassReference
		{
			public static readonly RecordStreamHackFactory Instance = new RecordStreamHackFactory();
			public RecordStreamHackFactory() { FInstanceTypeHandle = typeof(TRecordStreamHack).TypeHandle; }
		}
	}

	internal partial class TRecordData
	{
		[ComVisible(false)]
		public partial class RecordDataFactory : Elrevia.Delphi.ClassReference
		{
			public static readonly RecordDataFactory Instance = new RecordDataFactory();
			public RecordDataFactory() { FInstanceTypeHandle = typeof(TRecordData).TypeHandle; }
		}
	}
}
