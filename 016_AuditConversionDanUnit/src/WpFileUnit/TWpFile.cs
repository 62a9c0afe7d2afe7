// WpFileUnit.TWpFile (not in the tree): one document template listed in a template archive's metadata
// (TWpMetadata.FileList): its id (Guid), file in the archive, template name and caption, language, category and
// whether it makes a plain word processor document. Duplicate gives a copy that outlives the archive it was read from.
namespace WpFileUnit
{
	[Elrevia.Delphi.TUnitName("WpFileUnit")]
	public partial class TWpFile
	{
		public string Guid = "";
		public string FileName = "";
		public string TemplateName = "";
		public string Caption = "";
		public string Category = "";
		public string Language = "";
		public string LanguageText = "";
		public bool PureWp;

		public TWpFile Duplicate()
		{
			return (TWpFile)MemberwiseClone();
		}
	}
}
