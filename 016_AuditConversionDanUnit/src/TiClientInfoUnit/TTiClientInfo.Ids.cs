// TTiClientInfo, continued: the status of a service stage as read back, and the bureau ids of the client's address
// and phone numbers by type (the ones the file was last written with; TReTigerConnection sends them back).
using System.Collections.Generic;

namespace TiClientInfoUnit
{
	public partial class TTiClientInfo
	{
		readonly Dictionary<int, string> FAddressIds = new Dictionary<int, string>();
		readonly Dictionary<int, string> FPhoneNumberIds = new Dictionary<int, string>();

		/// <summary>The status of a service stage; -1 (no status) for a stage not read.</summary>
		public int GetStatusId(int StageId)
		{
			int Result;
			return FStages.TryGetValue(StageId, out Result) ? Result : -1;
		}

		public string get_AddressId(int AddressType)
		{
			string Result;
			return FAddressIds.TryGetValue(AddressType, out Result) ? Result : "";
		}

		public void set_AddressId(int AddressType, string Value) { FAddressIds[AddressType] = Value ?? ""; }

		public string get_PhoneNumberId(int PhoneType)
		{
			string Result;
			return FPhoneNumberIds.TryGetValue(PhoneType, out Result) ? Result : "";
		}

		public void set_PhoneNumberId(int PhoneType, string Value) { FPhoneNumberIds[PhoneType] = Value ?? ""; }
	}
}
