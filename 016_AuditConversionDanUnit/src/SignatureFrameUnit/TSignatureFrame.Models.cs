// SignatureFrameUnit.TSignatureFrame, its model side (the frame is not in the tree): a page's approval fields, which the
// top panel makes (TTopPanel_Frame.EstablishApprovedByMd / EstablishClientRespSignAndDateMd /
// EstablishAuditRespSignAndDateMd): "approved-by", "approved-by-client" (the client's responsible) and
// "approved-by-audit" (the audit's responsible), each a "-sign" string (its caption the signer's position) and a "-date".
// The pages, the conversion and the printouts read, set and clear them here.
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using MvModelUnit;

namespace SignatureFrameUnit
{
	[TUnitName("SignatureFrameUnit")]
	public partial class TSignatureFrame
	{
		const string CApprovedBy = "approved-by";
		const string CClientResp = "approved-by-client";
		const string CAuditResp = "approved-by-audit";

		static TStrMd SignMd(ModelNode Md, string Prefix) { return Md == null ? null : Md.FindModel(Prefix + "-sign") as TStrMd; }
		static TDateMd DateMd(ModelNode Md, string Prefix) { return Md == null ? null : Md.FindModel(Prefix + "-date") as TDateMd; }

		static string Signed(ModelNode Md, string Prefix) { TStrMd S = SignMd(Md, Prefix); return S == null ? "" : S.Value; }

		/// <summary>The date as the user's short date, "" when none is set.</summary>
		static string DateText(ModelNode Md, string Prefix)
		{
			TDateMd D = DateMd(Md, Prefix);
			return D == null || (double)D.Value == 0 ? "" : Elrevia.Vcl.Units.SysUtils.DateToStr(D.Value);
		}

		static void Update(ModelNode Md, string Prefix, string Sign, string Position, TDateTime Date)
		{
			TStrMd S = SignMd(Md, Prefix);
			TDateMd D = DateMd(Md, Prefix);
			if (S != null) { S.Value = Sign ?? ""; S.Caption = Position; }
			if (D != null) D.Value = Date;
		}

		/// <summary>Whether the page has the approval fields (a page without a top panel has none).</summary>
		public static bool ExistsApprovedBy(ModelNode Md) { return SignMd(Md, CApprovedBy) != null; }

		public static void UpdateApprovedBy(ModelNode Md, [In] string Sign, [In] string Position, TDateTime Date) { Update(Md, CApprovedBy, Sign, Position, Date); }

		/// <summary>The last flag is the frame's display option; the model does not keep it.</summary>
		public static void UpdateClientRespSignAndDate(ModelNode Md, [In] string Sign, [In] string Position, TDateTime Date, bool Dummy) { Update(Md, CClientResp, Sign, Position, Date); }

		public static bool ApprovedBySigned(ModelNode Md) { return Signed(Md, CApprovedBy) != ""; }
		public static bool ClientRespSigned(ModelNode Md) { return Signed(Md, CClientResp) != ""; }
		public static bool AuditRespSigned(ModelNode Md) { return Signed(Md, CAuditResp) != ""; }

		public static string GetApprovedBySigned(ModelNode Md) { return Signed(Md, CApprovedBy); }
		public static string GetApprovedByDate(ModelNode Md) { return DateText(Md, CApprovedBy); }
		public static string GetClientRespSigned(ModelNode Md) { return Signed(Md, CClientResp); }
		public static string GetClientRespDate(ModelNode Md) { return DateText(Md, CClientResp); }
		public static string GetAuditRespSigned(ModelNode Md) { return Signed(Md, CAuditResp); }
		public static string GetAuditRespDate(ModelNode Md) { return DateText(Md, CAuditResp); }

		/// <summary>Clears the three signs (and their positions) and dates on every page of the audit file.</summary>
		public static void ClearSignAndDateOnAllForms(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ClearSignAndDate(((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.Model);
		}

		/// <summary>The year change's "empty signatures" step (ctEmptSign): the new year starts with no page signed.</summary>
		public static void ClearSignAndDateNewFinacialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ClearSignAndDateOnAllForms(AppStorageUnit);
		}

		static void ClearSignAndDate(ModelNode Md)
		{
			if (Md == null) return;
			foreach (string Prefix in new[] { CApprovedBy, CClientResp, CAuditResp })
				Update(Md, Prefix, "", "", new TDateTime(0));
			for (int I = 0; I < Md.ModelCount(); I++) ClearSignAndDate(Md.GetModel(I));
		}
	}
}
