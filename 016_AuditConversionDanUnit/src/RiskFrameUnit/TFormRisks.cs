// RiskFrameUnit's risk objects (not in the tree): one form's risks (TFormRisks, filled by TRisk_Frame.GetRisksByRiskTypeStrList
// and read by TFormRiskList.FillControl and the printouts), the inherent and control risk objects, the frame's callback type
// and its destroy guard.
using System;

namespace RiskFrameUnit
{
	/// <summary>Called with the id of the account item the user wants to go to in the audit steps.</summary>
	public delegate void TGotoAuditSteps(string PostId);

	/// <summary>One risk text of a form.</summary>
	public partial class TRiskObj
	{
		/// <summary>The risk text as entered in the form.</summary>
		public string RiskNote;

		public TRiskObj(string RiskNote) { this.RiskNote = RiskNote; }

		/// <summary>The text a risk list shows for the risk.</summary>
		public virtual string Notation { get { return RiskNote; } }
	}

	/// <summary>A row of a form's "inherentrisk-grid".</summary>
	public partial class TInherentRiskObj : TRiskObj
	{
		public bool SpecialRisk;

		/// <summary>The linked account items, a comma list ("postconnectionlist-str").</summary>
		public string PostConnections;

		/// <summary>The linked account claims as stored ("accountclaimconnection-str").</summary>
		public string AccountClaimConnections;

		/// <summary>The grid of this version has no type column, so the type of risk is empty.</summary>
		public string TypeOfRisk = "";

		public TInherentRiskObj(string RiskNote, bool SpecialRisk, string PostConnections, string AccountClaimConnections) : base(RiskNote)
		{
			this.SpecialRisk = SpecialRisk;
			this.PostConnections = PostConnections;
			this.AccountClaimConnections = AccountClaimConnections;
		}
	}

	/// <summary>A form's "control-risk" text.</summary>
	public partial class TControlRiskObj : TRiskObj
	{
		public TControlRiskObj(string RiskNote) : base(RiskNote) { }
	}

	/// <summary>The risks of one form, under the form's caption. Owns its risk objects.</summary>
	public partial class TFormRisks : IDisposable
	{
		public string Caption;

		internal Elrevia.Vcl.TObjectList FRisks = new Elrevia.Vcl.TObjectList();

		public TFormRisks(string Caption) { this.Caption = Caption; }

		public int GetCount() { return FRisks.Count; }

		public TRiskObj GetRisk(int I) { return FRisks[I] as TRiskObj; }

		public int RiskCount { get { return GetCount(); } }

		public TRiskObj this[int I] { get { return GetRisk(I); } }

		public void AddInherentRisk(string RiskNote, bool SpecialRisk, string PostConnections, string AccountClaimConnections)
		{
			FRisks.Add(new TInherentRiskObj(RiskNote, SpecialRisk, PostConnections, AccountClaimConnections));
		}

		public void AddControlRisk(string RiskNote)
		{
			FRisks.Add(new TControlRiskObj(RiskNote));
		}

		public void Dispose() { FRisks.Free(); }
	}

	public partial class TRisk_Frame
	{
		/// <summary>Keeps Destroy from running twice.</summary>
		protected internal bool Disposed_;
	}
}
