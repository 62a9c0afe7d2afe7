// AuditWpAttributeUnit.TAuditWpAttribute (not in the tree): the audit data of a word processor document (workpaper or
// report) of the audit file: the template document it was made from (TemplateDocIdGuid), its own id (UniqueGuid), the
// financial year it belongs to, its report type, reference, language and category, who changed it and when. It is one
// of the document's attributes (WordProcessorAttributes), found by its id; TWpRoutines.GetWpAttribute gives it, adding
// an empty one to a document that has none. Its id and stream layout (name=value lines, UTF-8) are this tree's own:
// the original's are not in the tree.
using System;
using System.Text;
using Elrevia.Vcl;
using WordProcessorAttributes;

namespace AuditWpAttributeUnit
{
	[Elrevia.Delphi.TUnitName("AuditWpAttributeUnit")]
	public partial class TAuditWpAttribute : IWordProcessorAttribute
	{
		public const string cId = "{3C1A5E27-6B0D-4F62-9E55-2F8D7B41C0A9}";

		public string TemplateDocIdGuid = "";
		public string TemplateDocCaption = "";
		public string UniqueGuid = "";
		public string Reference = "";
		public string Category = "";
		public string LangText = "";
		public string Lang = "";
		public string User = "";
		public bool IsConnectedToFinancialYear;
		public int FinancialYearIndex;
		public ReSimpleTypesUnit.TReWpType ReportType;
		public readonly CYVEVIADateUnit.TCyveviaDate LastUpdate = new CYVEVIADateUnit.TCyveviaDate();

		public string GetId() { return cId; }
		public object GetInstance() { return this; }

		public TStream Write()
		{
			TStringList L = new TStringList();
			L.set_Values("TemplateDocIdGuid", TemplateDocIdGuid);
			L.set_Values("TemplateDocCaption", TemplateDocCaption);
			L.set_Values("UniqueGuid", UniqueGuid);
			L.set_Values("Reference", Reference);
			L.set_Values("Category", Category);
			L.set_Values("LangText", LangText);
			L.set_Values("Lang", Lang);
			L.set_Values("User", User);
			L.set_Values("IsConnectedToFinancialYear", IsConnectedToFinancialYear ? "1" : "0");
			L.set_Values("FinancialYearIndex", FinancialYearIndex.ToString());
			L.set_Values("ReportType", ((int)ReportType).ToString());
			L.set_Values("LastUpdate", ((double)LastUpdate.DelphiDateFactor).ToString("R", System.Globalization.CultureInfo.InvariantCulture));
			return TAuditWpAttributeStream.ToStream(L);
		}

		public void Read(TStream Stream)
		{
			TStringList L = TAuditWpAttributeStream.FromStream(Stream);
			TemplateDocIdGuid = L.Values["TemplateDocIdGuid"];
			TemplateDocCaption = L.Values["TemplateDocCaption"];
			UniqueGuid = L.Values["UniqueGuid"];
			Reference = L.Values["Reference"];
			Category = L.Values["Category"];
			LangText = L.Values["LangText"];
			Lang = L.Values["Lang"];
			User = L.Values["User"];
			IsConnectedToFinancialYear = L.Values["IsConnectedToFinancialYear"] == "1";
			int.TryParse(L.Values["FinancialYearIndex"], out FinancialYearIndex);
			int T;
			int.TryParse(L.Values["ReportType"], out T);
			ReportType = (ReSimpleTypesUnit.TReWpType)T;
			double D;
			if (double.TryParse(L.Values["LastUpdate"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out D))
				LastUpdate.DelphiDateFactor = D;
		}
	}

	/// <summary>The name=value text of an attribute as a stream and back (UTF-8).</summary>
	internal static class TAuditWpAttributeStream
	{
		internal static TStream ToStream(TStringList L)
		{
			TMemoryStream S = new TMemoryStream();
			byte[] B = Encoding.UTF8.GetBytes(L.Text);
			S.Write(B, 0, B.Length);
			return S;
		}

		internal static TStringList FromStream(TStream Stream)
		{
			byte[] B = new byte[Stream.Length - Stream.Position];
			Stream.Read(B, 0, B.Length);
			TStringList L = new TStringList();
			L.Text = Encoding.UTF8.GetString(B);
			return L;
		}
	}
}
