// TemplatesUnit.TTemplateFile (not in the tree): a template file found by TTemplateHandler.GetTemplateList, its file name
// and the metadata read from it.
namespace TemplatesUnit
{
	[Elrevia.Delphi.TUnitName("TemplatesUnit")]
	public partial class TTemplateFile
	{
		public string FileName;
		public TTemplateMetaDataRec TemplateMetaDataRec;

		public TTemplateFile(string FileName, TTemplateMetaDataRec TemplateMetaDataRec)
		{
			this.FileName = FileName;
			this.TemplateMetaDataRec = TemplateMetaDataRec;
		}

		public void Free() { Elrevia.Delphi.TObjectHelper.Free(this); }
	}
}
