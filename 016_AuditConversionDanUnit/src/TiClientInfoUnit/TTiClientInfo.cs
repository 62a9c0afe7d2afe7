// The bureau client info of an audit file, unit TiClientInfoUnit (not in the tree): the bureau's person, period and
// service ids of the client, and the status of each service stage.
using System.Collections.Generic;
using Elrevia.Delphi;

namespace TiClientInfoUnit
{
	[TUnitName("TiClientInfoUnit")]
	public partial class TTiClientInfo
	{
		readonly Dictionary<int, int> FStages = new Dictionary<int, int>();

		public string PersonId = "";
		public string PeriodId = "";
		public int ServiceId;

		/// <summary>Adds a service stage with its status (a stage already there keeps its status).</summary>
		public void AddStageId(int StageId, int StatusId)
		{
			if (!FStages.ContainsKey(StageId)) FStages.Add(StageId, StatusId);
		}

		/// <summary>Sets the status of a service stage.</summary>
		public void SetStatusId(int StageId, int StatusId) { FStages[StageId] = StatusId; }

		public void Free() { }
	}
}
