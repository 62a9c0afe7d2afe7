/*
 * Model node holding account-id to reference pairs. The pairs are persisted in an "acc-ref" child
 * as comma text of name=value entries. The XML constructor loads the pairs into FList and
 * ToXmlElement writes them back. Lookups scan the list linearly with an ordinal comparison. The
 * virtual events let a grid string cell use its own Value as the key for reading and writing
 * references. GetReferenceModel finds, or creates on first use, the "account-reference" node under
 * the year-1 model.
 */
using System;
using Elrevia.Delphi;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace MvAccountReferenceModelUnit
{
  [TUnitName("MvAccountReferenceModelUnit")]
  public partial class TMvAccountReferenceModel:MvModelUnit.ModelNode
  {
    /// <summary>
    /// Holds TAccountReference items and is freed in Destroy.
    /// </summary>
    internal Elrevia.Vcl.TObjectList FList;
    
    public TMvAccountReferenceModel(string Id)
      : base(Id)
    {
      FList = new Elrevia.Vcl.TObjectList();
    }
    
    [TIdentifier("CreateXml")]
    public TMvAccountReferenceModel(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, MvModelUnit.ModelNode.OptionalModelFlag Mode = 0):base(ModelElement, FileVersion, Mode)
    {
      FList = new Elrevia.Vcl.TObjectList();
      Elrevia.Vcl.TStringList AccountReference = new Elrevia.Vcl.TStringList();
      try
      {
        AccountReference.CommaText = MvModelUnit.TMd.ChildTextValue(Elrevia.Delphi.TObjectHelper.ClassType(this) as MvModelUnit.TMd.MdClassBase, ModelElement, "acc-ref");
        int I;
        var _to2 = (AccountReference.Count - 1);
        for (I = 0; I <= _to2; I++)
        {
          // Each comma-separated entry is split into account id and reference at its name=value
          // separator.
          FList.Add(new TAccountReference(AccountReference.get_Names(I), AccountReference.get_ValueFromIndex(I)));
        }
      }
      finally
      {
        AccountReference.Free();
      }
    }
    
    /// <summary>
    /// The Disposed_ flag makes repeated calls do nothing after the first.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        FList.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }
    
    public override Elrevia.Vcl.IXMLNode ToXmlElement(Elrevia.Vcl.IXMLNode ParentElement, MvModelUnit.TWriteXmlParam Param = null)
    {
      TAccountReference Item = null;
      Elrevia.Vcl.IXMLNode Result = base.ToXmlElement(ParentElement, Param);
      Elrevia.Vcl.TStringList Values = new Elrevia.Vcl.TStringList();
      try
      {
        int I;
        var _to2 = (FList.Count - 1);
        for (I = 0; I <= _to2; I++)
        {
          Item = (TAccountReference) FList.get_Items(I);
          // Every list item becomes one name=value entry of the comma text.
          Values.set_Values(Item.AccountId, Item.Reference);
        }
        MvModelUnit.TMd.AppendTextNode(Elrevia.Delphi.TObjectHelper.ClassType(this) as MvModelUnit.TMd.MdClassBase, Result, "acc-ref", Values.CommaText);
      }
      finally
      {
        Values.Free();
      }
      return Result;
    }
    
    /// <summary>
    /// Returns "" both when the key is missing and when it maps to an empty reference, so existence
    /// checks use FindReference instead.
    /// </summary>
    public string GetReference(string AccountId)
    {
      int Index = FindReference(AccountId);
      if (Index != -1)
        return ((TAccountReference) FList.get_Items(Index)).Reference;
      else
        return "";
    }
    
    /// <summary>
    /// Updates the first matching entry, or appends a new one when the key is absent.
    /// </summary>
    public void SetReference(string AccountId, string Value)
    {
      int Index = FindReference(AccountId);
      if (Index != -1)
        ((TAccountReference) FList.get_Items(Index)).Reference = Value;
      else
        FList.Add(new TAccountReference(AccountId, Value));
    }
    
    /// <summary>
    /// The cell's Value is the key and the result is the stored reference. The getter is detached
    /// while Value is read and reinstalled in finally, even if the lookup throws.
    /// </summary>
    public string GetVirtualReferenceEvent(MvModelUnit.TStrMd Md)
    {
      Md.OnVirtualGetData = null;
      try
      {
        return GetReference(Md.Value);
      }
      finally
      {
        Md.OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(GetVirtualReferenceEvent);
      }
    }
    
    /// <summary>
    /// Returns the index of the first entry whose id matches ordinally, with null treated as empty,
    /// or -1 when there is none.
    /// </summary>
    public int FindReference(string AccountId)
    {
      int Result = -1;
      int I;
      TAccountReference Item;
      var _to2 = (FList.Count - 1);
      for (I = 0; I <= _to2; I++)
      {
        Item = (TAccountReference) FList.get_Items(I);
        if (string.CompareOrdinal(Item.AccountId ?? "", AccountId ?? "") == 0)
        {
          Result = I;
          break;
        }
      }
      return Result;
    }
    
    /// <summary>
    /// An empty cell key is ignored. Only the getter is detached and reinstalled here; the setter
    /// stays attached.
    /// </summary>
    public void SetVirtualReferenceEvent(MvModelUnit.TStrMd Md, string Value)
    {
      Md.OnVirtualGetData = null;
      try
      {
        if (!string.IsNullOrEmpty(Md.Value))
          SetReference(Md.Value, Value);
      }
      finally
      {
        Md.OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(GetVirtualReferenceEvent);
      }
    }

    /// <summary>
    /// Gives direct access to the backing list; assigning a new list does not free the old one.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public Elrevia.Vcl.TObjectList List
    {
      get
      {
        return FList;
      }
      
      set
      {
        FList = value;
      }
    }
    
    /// <summary>
    /// Looks under the model for year 1 and adds an empty "account-reference" node when none
    /// exists, then fetches it again by address. Later calls return that same node. Self is not
    /// used.
    /// </summary>
    public static TMvAccountReferenceModel GetReferenceModel(TMvAccountReferenceModel.MvAccountReferenceModelFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    {
      TMvAccountReferenceModel Result;
      MvModelUnit.ModelNode MdGlobal = ((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit).ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(1));
      Result = (TMvAccountReferenceModel) MdGlobal.GetModelWithAddress("account-reference");
      if (Result == null)
      {
        MdGlobal.AddModel(new MvAccountReferenceModelUnit.TMvAccountReferenceModel("account-reference"));
        Result = (TMvAccountReferenceModel) MdGlobal.GetModelWithAddress("account-reference");
      }
      return Result;
    }
    
    public static void YearConvert(TMvAccountReferenceModel.MvAccountReferenceModelFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    {
    }
  }
}
