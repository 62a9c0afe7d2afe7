// WpMetadataUnit.TWpMetadata (not in the tree): the metadata of a document template archive, read from the archive's
// metadata.xml (the layout TWpTemplateArchive.SaveFile writes, AuditWpTemplateArchive.cs):
//   <group-template><metadata file-version="1" version="V"><name/><description/><state/><template-type/><app-version/>
//   <law-of-template/><creation-date/></metadata><languages><language lang="da" text="Dansk"><templates>
//   <template><file/><name/><title/><purewp/><category/><guid/></template>...</templates></language></languages>
//   </group-template>
// FileList: one TWpFile per template, in the order of the file; FileName: the archive the metadata was read from.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using WpFileUnit;

namespace WpMetadataUnit
{
	[Elrevia.Delphi.TUnitName("WpMetadataUnit")]
	public partial class TWpFileList
	{
		readonly List<TWpFile> FItems = new List<TWpFile>();

		public int Count { get { return FItems.Count; } }
		public TWpFile this[int Index] { get { return FItems[Index]; } }
		public void Add(TWpFile Item) { FItems.Add(Item); }
		public void Clear() { FItems.Clear(); }

		/// <summary>The index of the template with this id (ignoring case), or -1.</summary>
		public int Find(string Guid)
		{
			return FItems.FindIndex(F => string.Equals(F.Guid, Guid, System.StringComparison.OrdinalIgnoreCase));
		}
	}

	[Elrevia.Delphi.TUnitName("WpMetadataUnit")]
	public partial class TWpMetadata
	{
		public string Name = "";
		public string Description = "";
		public string FileName = "";
		public VersionUnit.TBuildVersion Version;
		public ReSimpleTypesUnit.TTemplateType TemplateType;
		public readonly TWpFileList FileList = new TWpFileList();

		public void Clear()
		{
			Name = ""; Description = ""; FileName = "";
			Version = default(VersionUnit.TBuildVersion);
			TemplateType = ReSimpleTypesUnit.TTemplateType.ttNoType;
			FileList.Clear();
		}

		static string Text(XmlNode Node, string Name)
		{
			XmlNode Child = Node == null ? null : Node.SelectSingleNode(Name);
			return Child == null ? "" : Child.InnerText;
		}

		/// <summary>Reads metadata.xml from Stream (from its position on).</summary>
		public void Load(Stream Stream)
		{
			Clear();
			XmlDocument Document = new XmlDocument { PreserveWhitespace = true };
			Document.Load(Stream);
			XmlNode Metadata = Document.DocumentElement.SelectSingleNode("metadata");
			Name = Text(Metadata, "name");
			Description = Text(Metadata, "description");
			XmlAttribute VersionAttr = Metadata == null ? null : Metadata.Attributes["version"];
			Version.ParseVersion(VersionAttr == null ? "" : VersionAttr.Value);
			string Law = Text(Metadata, "law-of-template");
			for (ReSimpleTypesUnit.TTemplateType T = ReSimpleTypesUnit.TTemplateType.ttNoType; T <= ReSimpleTypesUnit.TTemplateType.ttISA; T++)
				if (Law != "" && string.Equals(ReSimpleTypesUnit.Units.ReSimpleTypesUnit.TemplateTypeToString(T), Law, System.StringComparison.OrdinalIgnoreCase))
					TemplateType = T;
			foreach (XmlNode Language in Document.DocumentElement.SelectNodes("languages/language"))
				foreach (XmlNode Template in Language.SelectNodes("templates/template"))
					FileList.Add(new TWpFile
					{
						FileName = Text(Template, "file"),
						TemplateName = Text(Template, "name"),
						Caption = Text(Template, "title"),
						PureWp = Text(Template, "purewp") == "true",
						Category = Text(Template, "category"),
						Guid = Text(Template, "guid"),
						Language = Language.Attributes["lang"] == null ? "" : Language.Attributes["lang"].Value,
						LanguageText = Language.Attributes["text"] == null ? "" : Language.Attributes["text"].Value,
					});
		}

		public void Free() { Clear(); }
	}
}
