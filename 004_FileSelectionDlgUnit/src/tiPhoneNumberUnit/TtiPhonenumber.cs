// tiPhoneNumberUnit (the bureau client's phone numbers; not in the tree): a client's phone numbers, one per type
// (-1 = telephone, -5 = mobile), each known to the bureau by its guid.
using System.Collections.Generic;

namespace tiPhoneNumberUnit
{
	public class TtiPhonenumber
	{
		public string Country = "", Area = "", Number = "", Extension = "";
		public int Type_id;
		public string Guid = "";
	}

	public class TtiPhonenumberList : List<TtiPhonenumber>
	{
		public int GetPhonenumberIndex(int AType) { return FindIndex(P => P != null && P.Type_id == AType); }

		public int GetPhonenumberIndex(string AGuid) { return FindIndex(P => P != null && tiAddressUnit.TtiAddressList.SameGuid(P.Guid, AGuid)); }

		/// <summary>Adds the number, or replaces the one with its guid.</summary>
		public void AddValidate(TtiPhonenumber ANumber)
		{
			int I = ANumber.Guid == "" ? -1 : GetPhonenumberIndex(ANumber.Guid);
			if (I == -1) Add(ANumber); else this[I] = ANumber;
		}

		/// <summary>Adds the number, or replaces the one of its type.</summary>
		public void AddValidateOnType(TtiPhonenumber ANumber)
		{
			int I = GetPhonenumberIndex(ANumber.Type_id);
			if (I == -1) Add(ANumber); else this[I] = ANumber;
		}
	}
}
