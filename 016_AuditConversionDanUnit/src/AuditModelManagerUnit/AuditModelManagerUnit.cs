/*
 * Reads an access-list archive entry into a storage unit's access manager. ReadData parses the
 * stream as XML, copies owner, file name and share fields from the root element, then hands each
 * root child to ReadAccessNode. ReadAccessNode turns every item element into a new access item
 * filled from its known attributes, and recurses into its children. A second entry type overrides
 * ReadData with an empty body, so reading it changes nothing.
 */
namespace AuditModelManagerUnit {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

#region Classes

// TAccessArchiveReadEntry
internal class TAccessArchiveReadEntry : StorageTypes.TStorageReadEntry {

  public TAccessArchiveReadEntry(StorageXmlIndexUnit.IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData): base(aIndexNode, MetaData) {
  }

  public override void ReadData(ref TStream aStream, [In] int aIndex, object aInfo) {
    {
      ModelAuditStorage storage = new ModelAuditStorage();
      // aInfo must be a TMEPStorageUnit, otherwise the cast throws; its Id selects the audit
      // storage unit from the application's list.
      storage.AuditStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList.Find(((CYVEVIAStorageUnitUnit.TMEPStorageUnit)(aInfo)).Id);
      ReMultiUser.TAccessManager accessManager;
      IXMLNode node;
      IXMLDocument dom = new TXMLDocument(null);
      dom.SetOptions(0);
      dom.SetActive(true);
      dom.SetParseOptions(dom.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
      ((IDOMParseOptions)dom.GetDOMDocument()).preserveWhiteSpace = true;
      dom.LoadFromStream(aStream, TXMLEncodingType.xetUnknown);
      // The stream is rewound after loading, so the caller gets it back at its start.
      aStream.Position = 0;
      accessManager = storage.AuditStorageUnit.AccessManager;
      accessManager.OwnerGuid = BasicXmlUnit.TXml.GetTextElement(dom.GetDocumentElement(), "owner-guid");
      accessManager.OriginalFileName = BasicXmlUnit.TXml.GetTextElement(dom.GetDocumentElement(), "original-filename");
      accessManager.ShareGuid = BasicXmlUnit.TXml.GetTextElement(dom.GetDocumentElement(), "share-guid");
      // A missing or unparsable share date is not fatal: any exception from the date read leaves
      // ShareDate at TDateTime zero.
      try {
        accessManager.ShareDate = BasicXmlUnit.TXml.GetDateTimeElement(dom.GetDocumentElement(), "share-date");
      }
      catch(Exception) {
        accessManager.ShareDate = (TDateTime)(0.00);
      }
      // Only direct children of the root are walked here; deeper levels are reached through
      // ReadAccessNode's recursion.
      node = dom.GetDocumentElement().GetChildNodes().First();
      if (node != null) {
        do {
          ReadAccessNode(ref storage, node);
          node = node.NextSibling();
        } while (!(node == null));
      }
    }
  }

  /// <summary>
  /// Replaces five named entities, one full pass each in this order, so "a &amp;lt; b" becomes "a
  /// &lt; b"; any other entity is left as written.
  /// </summary>
  private static string DecodeEntities([In] string S) {
    string Result;
    Result = Elrevia.Vcl.Units.SysUtils.StringReplace(S, "&amp;", "&", TReplaceFlags.rfReplaceAll);
    Result = Elrevia.Vcl.Units.SysUtils.StringReplace(Result, "&nbsp;", " ", TReplaceFlags.rfReplaceAll);
    Result = Elrevia.Vcl.Units.SysUtils.StringReplace(Result, "&lt;", "<", TReplaceFlags.rfReplaceAll);
    Result = Elrevia.Vcl.Units.SysUtils.StringReplace(Result, "&gt;", ">", TReplaceFlags.rfReplaceAll);
    Result = Elrevia.Vcl.Units.SysUtils.StringReplace(Result, "&quot;", "\"", TReplaceFlags.rfReplaceAll);
    return Result;
  }

  private static void ReadAccessNode([In] ref ModelAuditStorage storage, IXMLNode ANode) {
    ReMultiUser.TAccessItem Item;
    if (ANode != null) {
      // Nodes whose local name is not exactly item, compared case-sensitively, are ignored
      // together with all their descendants.
      if (string.CompareOrdinal(ANode.GetLocalName(), "item") == 0) {
        // The item is added before any attribute is read, so an item element without recognised
        // attributes still yields an empty entry.
        Item = storage.AuditStorageUnit.AccessManager.Add();
        int attributeCount = ANode.GetAttributeNodes().GetCount();
        for (int index = 0; index < attributeCount; index++) {
          IXMLNode AtItem = ANode.GetAttributeNodes().GetNode(index);
          // Attributes with empty text are skipped, leaving that field of the item at whatever Add
          // gave it.
          if (!string.IsNullOrEmpty(AtItem.GetText())) {
            // AnsiIndexText matches the name case-insensitively and returns -1 for an unknown
            // name, which matches no case below.
            int attributeIndex = Elrevia.Vcl.Units.StrUtils.AnsiIndexText(AtItem.GetLocalName(),
                               new string[] {
                                 "topic-name",
                                 "topic-guid",
                                 "user-name",
                                 "user-guid",
                                 "new-topic",
                                 "removed-topic"
                               });
            switch (attributeIndex) {
              case 0:
                Item.TopicName = DecodeEntities(AtItem.GetText());
                break;
              case 1:
                Item.TopicGuid = AtItem.GetText();
                break;
              case 2:
                Item.UserName = DecodeEntities(AtItem.GetText());
                break;
              case 3:
                Item.UserGuid = AtItem.GetText();
                break;
              case 4:
                // Flags are true only for the exact text t; values such as T or true give false.
                Item.NewItem = string.CompareOrdinal(AtItem.GetText(), "t") == 0;
                break;
              case 5:
                Item.Removed = string.CompareOrdinal(AtItem.GetText(), "t") == 0;
                break;
            }
          }
        }
        // Child items are added to the same manager as separate entries; which item they were
        // nested under is not recorded.
        IXMLNode ChIt = ANode.GetChildNodes().First();
        if (ChIt != null) {
          do {
            ReadAccessNode(ref storage, ChIt);
            ChIt = ChIt.NextSibling();
          } while (!(ChIt == null));
        }
      }
    }
  }
}

// TClientInfoArchiveReadEntry
internal class TClientInfoArchiveReadEntry : StorageTypes.TStorageReadEntry {

  public TClientInfoArchiveReadEntry(StorageXmlIndexUnit.IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData): base(aIndexNode, MetaData) {
  }

  public override void ReadData(ref TStream aStream, [In] int aIndex, object aInfo) {
  }
}
#endregion Classes
}
