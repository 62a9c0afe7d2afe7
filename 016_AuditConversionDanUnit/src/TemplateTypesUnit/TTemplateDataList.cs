/*
 * Loads template data from an XML file into an owned object list and looks entries up by name.
 * LoadFile wraps each data element directly under the document root in a TTemplateData and appends
 * it; Find scans the list in order.
 */
namespace TemplateTypesUnit {
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

#region Classes

// TTemplateDataList
[TUnitName("TemplateTypesUnit")]
public class TTemplateDataList : IDisposable {
  internal TObjectList FList;
  protected internal bool Disposed_;
  internal int GetCount() {
    return FList.Count;
  }

  internal TTemplateData GetItem([In] int I) {
    // The as cast yields null for any list entry that is not a TTemplateData.
    return FList[I] as TTemplateData;
  }

  public TTemplateDataList(): base() {
    FList = new TObjectList();
    FList.Sort(Units.TemplateTypesUnit.CompareField);
  }
  public virtual void Dispose() {
    if (!Disposed_) {
      FList.Free();
      Disposed_ = true;
    }
  }
  /// <summary>
  /// Items are appended rather than replaced, so loading two files keeps both sets; elements below
  /// the root's children are not visited.
  /// </summary>
  public void LoadFile([In] string FileName) {
    IXMLNode N = default(IXMLNode);
    IXMLDocument xdom = new TXMLDocument(null);
    xdom.SetOptions(0);
    xdom.SetActive(true);
    xdom.SetParseOptions(xdom.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
    ((IDOMParseOptions)xdom.GetDOMDocument()).preserveWhiteSpace = true;
    xdom.LoadFromFile(FileName);
    IXMLNode xn = xdom.GetDocumentElement();
    int childCount = xn.GetChildNodes().GetCount();
    for (int index = 0; index < childCount; index++) {
      N = xn.GetChildNodes().Get(index);
      // Only element nodes named exactly data count, so whitespace text nodes kept by the preserve
      // option are skipped.
      if (N.GetNodeType() == TNodeType.ntElement && string.CompareOrdinal(N.GetLocalName(), "data") == 0) FList.Add(new TTemplateData(N, TTemplateData.TemplateDataFlag.Create));
    }
  }
  /// <summary>
  /// Name matching is ordinal and case-sensitive; among duplicates the first in list order wins,
  /// and null is returned when none matches.
  /// </summary>
  public TTemplateData Find([In] string Name) {
    TTemplateData Result = null;
    int itemCount = Count;
    for (int index = 0; index < itemCount; index++) {
      if (string.CompareOrdinal(this[index].Name, Name) == 0) {
        Result = this[index];
        break;
      }
    }
    return Result;
  }

  [IndexerName("Items")]
  [Browsable(false)]
  public TTemplateData this[int I] {
    get {
      return GetItem(I); 
    }
  }
  [Browsable(false)]
  public int Count {
    get {
      return GetCount(); 
    }
  }
}


#endregion Classes
}
