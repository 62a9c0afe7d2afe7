// The class TCurrentClientIDS of unit TigerConnectionUnit (not in the tree): the bureau ids of the client the program
// works on (given on the command line or chosen in the bureau), kept by TAuditApp and saved/restored around a switch.
using Elrevia.Delphi;

namespace TigerConnectionUnit
{
	[TUnitName("TigerConnectionUnit")]
	public partial class TCurrentClientIDS
	{
		public string FKlient_Id = "";
		public string Klient_Id { get { return FKlient_Id; } set { FKlient_Id = value ?? ""; } }
		public string TgPreKlient_Id = "";
		public string TgPeriod_id = "";
		public string TgStage_id = "";
		public string TgService_id = "";
		public string TgDocument_id = "";
		public string TgAdmin_Id = "";
		public string TgUserName = "";
		public string TgUser_password = "";
		public string TgFolderPath = "";
		public string TgBureauOperationTypeId = "";
		public tiCustomClientUnit.TPersonType TgPersonType_id;
		public bool TgWinKlientConversion;
		public string Respite_Id = "";
		public string Respite_Form = "";

		/// <summary>All ids empty (no client).</summary>
		public void Reset()
		{
			PasteToCurrentClientIDS(new TCurrentClientIDS());
		}

		/// <summary>Copies these ids into Dest (made when null).</summary>
		public void CopyIDS(ref TCurrentClientIDS Dest)
		{
			if (Dest == null) Dest = new TCurrentClientIDS();
			Dest.PasteToCurrentClientIDS(this);
		}

		/// <summary>Takes the ids of Source.</summary>
		public void PasteToCurrentClientIDS(TCurrentClientIDS Source)
		{
			FKlient_Id = Source.FKlient_Id; TgPreKlient_Id = Source.TgPreKlient_Id; TgPeriod_id = Source.TgPeriod_id;
			TgStage_id = Source.TgStage_id; TgService_id = Source.TgService_id; TgDocument_id = Source.TgDocument_id;
			TgAdmin_Id = Source.TgAdmin_Id; TgUserName = Source.TgUserName; TgUser_password = Source.TgUser_password;
			TgFolderPath = Source.TgFolderPath; TgBureauOperationTypeId = Source.TgBureauOperationTypeId;
			TgPersonType_id = Source.TgPersonType_id; TgWinKlientConversion = Source.TgWinKlientConversion;
			Respite_Id = Source.Respite_Id; Respite_Form = Source.Respite_Form;
		}

		public void Free() { }
	}
}
