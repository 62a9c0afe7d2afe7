// AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute (not in the tree): the audit data of a document template
// (TDocumentGeneratorModel) of the audit file: the template archive it came from (name, file, version), its template
// document id and caption, type, language and category, its own id, and whether the document made from it is a plain
// word processor document (MakePureWp). TWpRoutines.GetWpTemplateAttribute gives it, adding an empty one to a template
// that has none. Id and stream layout as TAuditWpAttribute's (this tree's own).
using System;
using Elrevia.Vcl;
using WordProcessorAttributes;
using AuditWpAttributeUnit;

namespace AuditWpTemplateAttributeUnit
{
	[Elrevia.Delphi.TUnitName("AuditWpTemplateAttributeUnit")]
	public partial class TAuditWpTemplateAttribute : IWordProcessorAttribute
	{
		public const string cId = "{8E4B2D90-51C7-4A3E-B6F1-0D9A7C25E43B}";

		public string TemplateArchiveName = "";
		public string TemplateArchiveFileName = "";
		public VersionUnit.TBuildVersion TemplateArchiveVersion;
		public string TemplateDocIdGuid = "";
		public string TemplateDocCaption = "";
		public string FileNameInArchive = "";
		public string UniqueGuid = "";
		public string Category = "";
		public string LangText = "";
		public string Lang = "";
		public bool MakePureWp;
		public ReSimpleTypesUnit.TTemplateType TemplateType;

		public string GetId() { return cId; }
		public object GetInstance() { return this; }

		public TStream Write()
		{
			TStringList L = new TStringList();
			L.set_Values("TemplateArchiveName", TemplateArchiveName);
			L.set_Values("TemplateArchiveFileName", TemplateArchiveFileName);
			L.set_Values("TemplateArchiveVersion", TemplateArchiveVersion.ToString());
			L.set_Values("TemplateDocIdGuid", TemplateDocIdGuid);
			L.set_Values("TemplateDocCaption", TemplateDocCaption);
			L.set_Values("FileNameInArchive", FileNameInArchive);
			L.set_Values("UniqueGuid", UniqueGuid);
			L.set_Values("Category", Category);
			L.set_Values("LangText", LangText);
			L.set_Values("Lang", Lang);
			L.set_Values("MakePureWp", MakePureWp ? "1" : "0");
			L.set_Values("TemplateType", ((int)TemplateType).ToString());
			return TAuditWpAttributeStream.ToStream(L);
		}

		public void Read(TStream Stream)
		{
			TStringList L = TAuditWpAttributeStream.FromStream(Stream);
			TemplateArchiveName = L.Values["TemplateArchiveName"];
			TemplateArchiveFileName = L.Values["TemplateArchiveFileName"];
			TemplateArchiveVersion.ParseVersion(L.Values["TemplateArchiveVersion"]);
			TemplateDocIdGuid = L.Values["TemplateDocIdGuid"];
			TemplateDocCaption = L.Values["TemplateDocCaption"];
			FileNameInArchive = L.Values["FileNameInArchive"];
			UniqueGuid = L.Values["UniqueGuid"];
			Category = L.Values["Category"];
			LangText = L.Values["LangText"];
			Lang = L.Values["Lang"];
			MakePureWp = L.Values["MakePureWp"] == "1";
			int T;
			int.TryParse(L.Values["TemplateType"], out T);
			TemplateType = (ReSimpleTypesUnit.TTemplateType)T;
		}
	}
}
