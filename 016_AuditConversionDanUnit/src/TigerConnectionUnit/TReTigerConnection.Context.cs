// TReTigerConnection's class reference and the frames of its nested routines (not in the tree): the Self its class
// methods take (TReTigerConnection.cs names it ConnectionContext; callers pass Instance) and the records of
// locals that WritePersonToTiger, SetDataFromBureau, UpdateStagesAndStatuses and SetRolesFromBureau share with their
// nested routines (SetPhoneNumberId, GetPhonenumberByType, UpdateStageStatus, GetCachedPerson); gettext, the
// translated text of a resource string of a unit (the runtime's LoadResString).
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace TigerConnectionUnit
{
	public partial class TReTigerConnection
	{
		public partial class TReTigerConnectionMethods : ClassReference
		{
			public static readonly TReTigerConnectionMethods Instance = new TReTigerConnectionMethods();
			public TReTigerConnectionMethods() { FInstanceTypeHandle = typeof(TReTigerConnection).TypeHandle; }
		}

		internal static string gettext(System.Type AUnit, string Key)
		{
			return Elrevia.Delphi.Units.System.LoadResString(AUnit, Key);
		}

		/// <summary>WritePersonToTiger's locals for SetPhoneNumberId.</summary>
		internal struct PersonWriteState
		{
			public TiClientInfoUnit.TTiClientInfo ClientInfo;
			public tiCustomClientUnit.TtiCustomClient Person;
		}

		/// <summary>SetDataFromBureau's locals for GetPhonenumberByType.</summary>
		internal struct BureauDataState
		{
			public TiClientInfoUnit.TTiClientInfo ClientInfo;
		}

		/// <summary>UpdateStagesAndStatuses' locals for UpdateStageStatus.</summary>
		internal struct StageUpdateState
		{
			public TiClientInfoUnit.TTiClientInfo ClientInfo;
			public string aFileName;
		}

		/// <summary>SetRolesFromBureau's persons fetched from the bureau, by guid (GetCachedPerson).</summary>
		internal struct PersonCache
		{
			public TStringList CashedPerson;
		}
	}
}
