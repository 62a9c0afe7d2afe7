// Small routines of the SIE reader (SieReaderMiscellaneousRoutinesUnit).
using System;
using System.Windows.Forms;

namespace SieReaderMiscellaneousRoutinesUnit.Units
{
	public static partial class SieReaderMiscellaneousRoutinesUnit
	{
		/// <summary>True when the screen shows at least 16 bits per pixel (high colour).</summary>
		public static bool IsAtLeastHighColorUsed()
		{
			try
			{
				return Screen.PrimaryScreen != null && Screen.PrimaryScreen.BitsPerPixel >= 16;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// True when AId is one of the comma separated ids of AIdList, the ids and the list entries both
		/// trimmed; ACaseInsensitive compares without regard to case.
		/// </summary>
		public static bool IsIdInIdList(string AId, string AIdList, bool ACaseInsensitive)
		{
			if (AId == null || string.IsNullOrEmpty(AIdList))
				return false;
			string Id = AId.Trim();
			foreach (string Entry in AIdList.Split(','))
				if (string.Compare(Entry.Trim(), Id, ACaseInsensitive ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0)
					return true;
			return false;
		}
	}
}
