// MvCheckListUnit.TMvCheckListModel (not in the tree; its class reference is in MvAuditStepModelsUnit.ClassRefs.cs): the checklist
// page model (group "check-lists") and LoadTemplateFile, which fills a page's "checklist" grid from the customer's
// template <form id>.xcl (metadata: id -> "usedxclid", help-text; list/item: id, menu, caption, description), as the
// company description pages call it. Keys are the unit's constants (MvCheckListUnit.Units.MvCheckListUnit).
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using Keys = MvCheckListUnit.Units.MvCheckListUnit;

namespace MvCheckListUnit
{
	public partial class TMvCheckListModel
	{
		public TMvCheckListModel(TMvFormItemMd ItemMd) : base(ItemMd)
		{
		}

		[TIdentifier("CreateXml")]
		public TMvCheckListModel(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			: base(ModelElement, FileVersion, Flag)
		{
		}

		/// <summary>
		/// Adds the template's items as rows of GridMd (FormMd's "checklist" grid when GridMd is null); FormMd gets the
		/// template's id in "usedxclid" and its help text when the page has none. No template file: nothing changes.
		/// </summary>
		[TMethod(4)]
		public static void LoadTemplateFile(MvCheckListModelFactory Self, [In] string TemplateName, ModelNode FormMd, ModelNode GridMd)
		{
			TGridMd Grid = (GridMd ?? FormMd.FindModel(Keys.CCheckListGrid, false)) as TGridMd;
			string FullTemplatePath = AuditBasicUnit.TCustomerExtensions.GetFileName(AuditBasicUnit.TCustomerExtensions.CustomerExtensionsFactory.Instance, TemplateName);
			if (string.IsNullOrEmpty(FullTemplatePath)) return;
			TStream TemplateStream = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(FullTemplatePath);
			if (TemplateStream == null) return;
			try
			{
				IXMLDocument XML = new TXMLDocument(null);
				XML.SetOptions(0);
				XML.SetParseOptions(TParseOptions.poPreserveWhiteSpace);
				XML.LoadFromStream(TemplateStream, 0);
				if (XML.GetDocumentElement() == null) return;
				IXMLNode Node = XML.GetDocumentElement().GetChildNodes().FindNode("metadata", "");
				TStrMd UsedXclMd = FormMd.FindModel(Keys.CUsedXclId, false) as TStrMd;
				if (UsedXclMd != null)
					UsedXclMd.Value = GetXmlNodeText(Node, Keys.CId);
				TopPanelFrameUnit.TTopPanel_Frame.InsertHelptext_MemoMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, FormMd, GetXmlNodeText(Node, Keys.CHelpText));
				Node = XML.GetDocumentElement().GetChildNodes().FindNode("list", "");
				if (Grid == null || Node == null) return;
				int IdIndex = Grid.FindIndex(Keys.CIdCol);
				int MenuIndex = Grid.FindIndex(Keys.CIsMenu);
				int CaptionIndex = Grid.FindIndex(Keys.CCaptionCol);
				int TextIndex = Grid.FindIndex(Keys.CTextCol);
				for (IXMLNode Item = Node.GetChildNodes().First(); Item != null; Item = Item.NextSibling())
				{
					if (Item.GetLocalName() != "item") continue;
					Grid.AddRow();
					int Row = Grid.RowCount() - 1;
					string UniqueId = GetXmlNodeText(Item, "id");
					((TStrMd)((TColMd)Grid.GetModel(IdIndex)).get_Value(Row)).Value = UniqueId;
					((TBoolMd)((TColMd)Grid.GetModel(MenuIndex)).get_Value(Row)).Value = GetXmlNodeText(Item, "menu") == "t";
					((TStrMd)((TColMd)Grid.GetModel(CaptionIndex)).get_Value(Row)).Value = GetXmlNodeText(Item, "caption");
					if (TextIndex != -1)
						((TStrMd)((TColMd)Grid.GetModel(TextIndex)).get_Value(Row)).Value = GetXmlNodeText(Item, "description");
					if (string.IsNullOrEmpty(UniqueId))
						AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg("This question has no unique GUID. Make a mark on this Caption: " + GetXmlNodeText(Item, "caption"), TMsgDlgType.mtConfirmation, new TMsgDlgBtn[] { TMsgDlgBtn.mbYes }, 0);
				}
			}
			finally
			{
				TemplateStream.Free();
			}
		}

		static string GetXmlNodeText(IXMLNode ParentNode, [In] string NodeName)
		{
			IXMLNode Node = ParentNode?.GetChildNodes().FindNode(NodeName, "");
			if (Node == null || Elrevia.Vcl.Units.Variants.VarIsNull(Node.GetNodeValue())) return "";
			return TXml.FilterCrLf(TXml.MetaTXml.Instance, System.Convert.ToString(Node.GetNodeValue()));
		}
	}
}
