// Stand-in of the bureau server client, continued: the bureau calls 016's TReTigerConnection and TAuditApp make on the
// connection. There is no bureau server, so each answers as a bureau that is not connected: no clients, persons,
// periods, fiscal years, service stages or paths are known, and nothing is sent.
using System;
using CYVEVIAMessagesUnit;
using Elrevia.Delphi;
using tiCustomClientUnit;

namespace tiTigerConnectionUnit
{
	public partial class TTigerConnection
	{
		public bool IsNetworkServerState(TServerState AServerState) { return AServerState == TServerState.ssNetwork; }

		/// <summary>Audit files are not kept in the bureau's client folder structure: there is no bureau.</summary>
		public virtual bool FolderStructureIsActive { get { return false; } }

		/// <summary>No import of files into the bureau's client register runs: there is no bureau.</summary>
		public virtual bool IsImporting { get { return false; } }

		/// <summary>Nothing to connect to: the program goes on locally.</summary>
		public virtual void AskTryConnectToBureau() { }

		/// <summary>Without a bureau the audit file is saved as a file (the second choice).</summary>
		public virtual TAskMsgResult AskSaveAsToBureau(bool AIsBureauFile) { return TAskMsgResult.arBtn2Clicked; }

		/// <summary>The server's version is not checked: there is no server.</summary>
		public virtual bool CheckServerVersion(int AMajor, int AMinor) { return true; }

		public virtual bool ClientExists(string APersonId) { return false; }
		public virtual TtiCustomClient GetClient(Guid AClientId) { return null; }
		public virtual TtiCustomClient GetPerson(string APersonId) { return null; }
		public virtual TtiCustomClient GetPerson(string APersonId, string AName, string AOrganizationNumber, ref bool ANewPerson, bool ACreate, ref bool AChanged, TPersonType APersonType, bool AAsk) { return null; }
		public virtual void SetPerson(TtiCustomClient APerson, bool ANewPerson, string APeriodId, bool ANotify) { }
		public virtual void NotifyClients(int AKind) { }
		/// <summary>The bureau knows no roles of the company in the period.</summary>
		public virtual void InitCompanyRoles(TtiJuridicalPerson ACompany, string APeriod) { }

		public virtual string GetPeriodId(TDateTime APeriodStart, TDateTime APeriodEnd) { return ""; }
		public virtual int GetPeriodIdType(TDateTime APeriodStart, TDateTime APeriodEnd) { return 0; }
		public virtual string GetFiscalYearId(string APersonId, int AYear, int AMonth) { return ""; }

		/// <summary>0 = the stage exists (nothing to add).</summary>
		public virtual int ServiceStageExists(int AServiceId, int AStageId) { return 0; }
		public virtual void AddServiceStage(int AServiceId, int AStageId) { }
		/// <summary>-1: the bureau has no status for the stage.</summary>
		public virtual int GetStatusFromCustServiceStage(string APersonId, string APeriodId, int AServiceId, int AStageId) { return -1; }
		public virtual void UpdateCustServiceStage(string APeriodId, string APersonId, int AServiceId, int AStageId, int AStatusId, string AFilePath, string ASavePath, string AComment, string ADocumentId, string AAdministratorName, bool ANewestIsValid, string AName) { }
		public virtual string GetServicePath(string APersonId, string APeriodId, int AServiceId, int AStageId) { return ""; }
		public virtual void SaveDocumentInfo(string AClientId, string APeriodId, string AFilePath, int AServiceId, int AStageId, string AFileName, string AAdministratorName) { }
	}
}
