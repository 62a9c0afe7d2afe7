// The entries TAuditModelManager writes into the audit file (unit AuditModelManagerUnit; the tree has their readers
// TMvXmlFormArchiveReadEntry, TAccessArchiveReadEntry, TClientInfoArchiveReadEntry and the form pages' writer, not
// these): the base entry, the access list and the client info.
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;

namespace AuditModelManagerUnit
{
	/// <summary>An entry of the audit model manager: one data block (WriteFirst) of the given type.</summary>
	internal abstract class TAuditCustomWriteEntry : IStorageWriteEntry
	{
		protected internal readonly TAuditModelManager FAuditModelManager;
		protected internal readonly string Type;
		protected internal readonly string Description;

		protected TAuditCustomWriteEntry(TAuditModelManager AuditModelManager, string aType, string aDescription)
		{
			FAuditModelManager = AuditModelManager;
			Type = aType;
			Description = aDescription;
		}

		public string GetDescription() { return Description; }
		public string GetEntryType() { return Type; }
		public bool OkToWrite() { return true; }
		public void WriteChildren(IWriteManager aWriteManager, IXMLEntryType aParentEntry, TWriteSettings aSettings) { }
		protected internal abstract TStream WriteFirst(TWriteSettings aSettings);
		TStream IStorageWriteEntry.WriteFirst(TWriteSettings aSettings) { return WriteFirst(aSettings); }
		public TStream WriteNext(TWriteSettings aSettings) { return null; }
		public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings) { }
	}

	/// <summary>The access list as TAccessArchiveReadEntry reads it: &lt;access&gt; with owner-guid, original-filename,
	/// share-guid, share-date and an &lt;item&gt; per topic; names are entity-encoded once more (the reader decodes them).</summary>
	internal class TAccessArchivewriteEntry : TAuditCustomWriteEntry
	{
		public TAccessArchivewriteEntry(TAuditModelManager AuditModelManager, string aType, string aDescription) : base(AuditModelManager, aType, aDescription) { }

		static string EncodeEntities(string S)
		{
			return (S ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		protected internal override TStream WriteFirst(TWriteSettings aSettings)
		{
			ReMultiUser.TAccessManager AccessManager = FAuditModelManager.AccessManager;
			IXMLDocument Dom = new TXMLDocument(null);
			Dom.LoadFromXML("<access/>");
			IXMLNode Root = Dom.GetDocumentElement();
			BasicXmlUnit.TXml.AddTextElement(Root, "owner-guid", AccessManager.OwnerGuid);
			BasicXmlUnit.TXml.AddTextElement(Root, "original-filename", AccessManager.OriginalFileName);
			BasicXmlUnit.TXml.AddTextElement(Root, "share-guid", AccessManager.ShareGuid);
			BasicXmlUnit.TXml.AddDateElement(Root, "share-date", AccessManager.ShareDate);
			for (int I = 0; I < AccessManager.Count; I++)
			{
				ReMultiUser.TAccessItem Item = AccessManager[I];
				IXMLNode Node = Root.AddChild("item");
				Node.SetAttribute("topic-name", EncodeEntities(Item.TopicName));
				Node.SetAttribute("topic-guid", Item.TopicGuid);
				Node.SetAttribute("user-name", EncodeEntities(Item.UserName));
				Node.SetAttribute("user-guid", Item.UserGuid);
				Node.SetAttribute("new-topic", Item.NewItem ? "t" : "f");
				Node.SetAttribute("removed-topic", Item.Removed ? "t" : "f");
			}
			TStream Result = new TMemoryStream();
			Dom.SaveToStream(Result);
			return Result;
		}
	}

	/// <summary>The client info entry; its reader keeps nothing of it, so it holds no data.</summary>
	internal class TClientInfoArchiveWriteEntry : TAuditCustomWriteEntry
	{
		public TClientInfoArchiveWriteEntry(TAuditModelManager AuditModelManager, string aType, string aDescription) : base(AuditModelManager, aType, aDescription) { }
		protected internal override TStream WriteFirst(TWriteSettings aSettings) { return null; }
	}
}
