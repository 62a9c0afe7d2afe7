// TAccountRowModelManager.IsTemplateLoaded (not in the tree): whether the file's rows come from a row manager template
// (*.arm): the manager holds the metadata of one (TemplateMetaData, or that of a data row manager read from one). The
// template guide allows "keep the layout" only then, and DefaultTemplate opens "Artsopdelt.arm" when it is not so.
namespace AccountRowModelManagerUnit
{
	public partial class TAccountRowModelManager
	{
		public bool IsTemplateLoaded()
		{
			if (!string.IsNullOrEmpty(TemplateMetaData.Name) || !string.IsNullOrEmpty(TemplateMetaData.Filename))
				return true;
			return FRowManagers.Exists(M => M.TemplateMetaData != null);
		}
	}
}
