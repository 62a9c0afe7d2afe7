// WeltaTix.Classes.TWpItemMdTreeBuilder (not in the tree): the shell's builder of an audit file's word-processor items in
// the navigation tree, one per audit file (TAuditApp.WpItemMdTreeBuilderFactory; the core gives none). DataUpdated (a
// document or a template of the file was made or deleted: TAuditApp.WpCreatedNotification...) puts under the tree's item
// "Dokumenter" (added at the end of the tree when missing) a TWpItemMd for each document not made from a template (its
// identifier) and one for each template (its template id: the document made from it opens from it), captioned with
// their titles; the items of documents and templates no longer in the file go. A document's or template's maker fills it
// (its title, its template) after the manager made it and told of it: the items are made again at the application's idle
// (a queued command, before a command the maker queued to open it).
using AuditStorageUnit;
using AuditWpRoutinesUnit;
using MvNavigationTreeUnit;

namespace WeltaTix.Classes
{
	public class TWpItemMdTreeBuilder : WpItemMdTreeBuilderInterfaceUnit.IWpItemMdTreeBuilder
	{
		public const string cDocumentsGuid = "{B1D6909A-16A1-4730-B2FA-E756F175DF8E}";
		readonly TAuditStorageUnit FAuditStorageUnit;

		public TWpItemMdTreeBuilder(TAuditStorageUnit AuditStorageUnit) { FAuditStorageUnit = AuditStorageUnit; }

		bool FQueued;

		public void DataUpdated()
		{
			Build();
			if (FQueued) return;
			FQueued = true;
			AuditAppUnit.Units.AuditAppUnit.AuditApp.EnqueueCommand(new TBuildCommand(this));
		}

		class TBuildCommand : CommandQueueUnit.TQueueCommand
		{
			readonly TWpItemMdTreeBuilder FBuilder;
			public TBuildCommand(TWpItemMdTreeBuilder Builder) { FBuilder = Builder; }
			public override void Execute()
			{
				FBuilder.FQueued = false;
				// not when the file was closed meanwhile
				AuditStorageUnitList.TAuditStorageUnitList Files = AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList;
				for (int I = 0; I < Files.Count; I++)
					if (Files[I] == FBuilder.FAuditStorageUnit) FBuilder.Build();
			}
		}

		void Build()
		{
			TItemMd Tree = FAuditStorageUnit.GetTreeModel(true);
			if (Tree == null) return;
			TItemMd Documents = null;
			for (int I = 0; I < Tree.ModelCount() && Documents == null; I++)
				if (Tree.GetModel(I).Id == cDocumentsGuid) Documents = (TItemMd)Tree.GetModel(I);
			if (Documents == null)
				Documents = Tree.AddModel(new TItemMd("Dokumenter", cDocumentsGuid, true, false, false, TVisible.vsOn));
			Documents.RemoveModels(true);
			WordProcessorModelManagerUnit.TWordProcessorModelManager WpModels = FAuditStorageUnit.WpModelManager;
			for (int I = 0; I < WpModels.ModelsCount; I++)
				if (!TWpRoutines.IsWpConnectedToTemplate(WpModels[I]))
					Add(Documents, WpModels[I].Title, TWpMdType.wmtWp, WpModels[I].Identifier.ToString());
			DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager DgdModels = FAuditStorageUnit.DgdModelManager;
			for (int I = 0; I < DgdModels.ModelsCount; I++)
			{
				AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute Attribute = TWpRoutines.GetWpTemplateAttribute(DgdModels[I]);
				Add(Documents, Attribute.TemplateDocCaption != "" ? Attribute.TemplateDocCaption : DgdModels[I].Title, TWpMdType.wmtWpDocTemplate, Attribute.TemplateDocIdGuid);
			}
		}

		static void Add(TItemMd Documents, string Caption, TWpMdType WpMdType, string WpId)
		{
			TWpItemMd Item = new TWpItemMd(Caption, "wp:" + WpId, false, false, true, TVisible.vsOn);
			Item.WpMdType = WpMdType;
			Item.WpId = WpId;
			Documents.AddModel(Item);
		}
	}
}
