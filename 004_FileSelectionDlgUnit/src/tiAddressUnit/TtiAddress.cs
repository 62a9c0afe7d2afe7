// tiAddressUnit (the bureau client's addresses; not in the tree): a client's addresses, one per type (-1 = street),
// each known to the bureau by its guid.
using System;
using System.Collections.Generic;

namespace tiAddressUnit
{
	public class TtiAddress
	{
		public string AddressLine0 = "", AddressLine1 = "", PostCode = "", Location = "", Country = "";
		public int AddressType_id;
		public string Address_StrGuid = "";

		public void Assign(TtiAddress ASource)
		{
			AddressLine0 = ASource.AddressLine0; AddressLine1 = ASource.AddressLine1; PostCode = ASource.PostCode;
			Location = ASource.Location; Country = ASource.Country; AddressType_id = ASource.AddressType_id; Address_StrGuid = ASource.Address_StrGuid;
		}
	}

	public class TtiAddressList : List<TtiAddress>
	{
		/// <summary>The first address of the type; null when there is none.</summary>
		public TtiAddress GetAddress(int AAddressType) { return Find(A => A != null && A.AddressType_id == AAddressType); }

		public TtiAddress GetAddress(Guid AGuid) { return Find(A => A != null && SameGuid(A.Address_StrGuid, AGuid.ToString())); }

		/// <summary>The index of the address with the guid; -1 when there is none.</summary>
		public int GetAddressIndex(string AGuid) { return FindIndex(A => A != null && SameGuid(A.Address_StrGuid, AGuid)); }

		/// <summary>Adds the address, or replaces the one with its guid.</summary>
		public void AddValidate(TtiAddress AAddress)
		{
			int I = AAddress.Address_StrGuid == "" ? -1 : GetAddressIndex(AAddress.Address_StrGuid);
			if (I == -1) Add(AAddress); else this[I] = AAddress;
		}

		/// <summary>Adds the address, or replaces the one of its type.</summary>
		public void AddValidateOnType(TtiAddress AAddress)
		{
			int I = FindIndex(A => A != null && A.AddressType_id == AAddress.AddressType_id);
			if (I == -1) Add(AAddress); else this[I] = AAddress;
		}

		internal static bool SameGuid(string A, string B) { return string.Equals((A ?? "").Trim('{', '}'), (B ?? "").Trim('{', '}'), StringComparison.OrdinalIgnoreCase); }
	}
}
