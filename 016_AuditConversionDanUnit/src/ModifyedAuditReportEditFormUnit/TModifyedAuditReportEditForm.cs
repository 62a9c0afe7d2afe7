/*
 * Runs a modal dialog that lists modified text blocks from application storage as checkable items
 * and ties each block's check state to the current Aria value. ShowDlg creates the form, calls
 * Init to store the context and fill the list, shows it modally, then frees it. Clicking an item
 * points both memos at that block's storage addresses and updates the caption label. Checking or
 * unchecking an item edits the block's comma-separated Aria list and selected-text flag, and
 * writes the "col-hasmod" grid cell at FRow + 1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Delfi = Elrevia.Vcl.Units;
namespace ModifyedAuditReportEditFormUnit
{
public partial class TModifyedAuditReportEditForm : TForm
  {
  
  public TPanel Button_Panel;
  
  public TButton OKButton;
  
  public TPanel BodyPanel;
  
  public TCheckListBox Modifyed_Text_Block_CheckListBox;
  
  public MvModelViewControlsUnit.TMvMemo ModifyedText_Org_MvMemo;
  
  public MvModelViewControlsUnit.TMvMemo ModifyedText_Edit_MvMemo;
  
  public TLabel Aria_Label;
  
  public TShape Shape8;
  
  public TLabel Modifyed_Label;
  
  /// <summary>
  /// Set in ChangeScale to M / D, for example 144 / 96 = 1.5, and used to grow the list's item
  /// height.
  /// </summary>
  internal double FScaleRatio;
  
  internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
  
  internal MvModelUnit.ModelNode FFormModel;
  
  /// <summary>
  /// Grid cells are always written at FRow + 1, never at FRow itself.
  /// </summary>
  internal int FRow;
  
  internal MvViewUnit.TView FView;
  
  /// <summary>
  /// Aria with every comma replaced by a space, so FAria can be added to or searched for in a
  /// comma-separated list without splitting into several entries.
  /// </summary>
  internal string FAria;
  
  public void Modifyed_Text_Block_CheckListBoxClick (Object Sender)
    {
      MvModelUnit.TGridMd GridModel ;
      String txtaddress;
      // Does nothing unless a list item is selected.
      if ((Modifyed_Text_Block_CheckListBox.ItemIndex != (-1) && (FRow + 1) != (-1)))
        {
          // The grid model only gates the update here; the handler does not otherwise use it.
          GridModel = (MvModelUnit.TGridMd) FView.GetModel("followup-endless-modified");
          if (GridModel != null)
            {
              // Adress comes from the TModitem that FillModifyed_Text_Block_CheckListBox stored as
              // the item's object.
              txtaddress = ((ModifyedAuditReportHandlerUnit.TModitem) Modifyed_Text_Block_CheckListBox.
                                                                        Items.
                                                                        get_Objects(Modifyed_Text_Block_CheckListBox.ItemIndex)).
                                Adress;
              const string addr = "modauditreport/modauditreport-list/";
              // With an Adress of X, the memos bind to
              // "modauditreport/modauditreport-list/X/text-org" and ".../X/text-edit".
              ModifyedText_Org_MvMemo.Address = String.Concat(addr, txtaddress, "/", "text-org");
              ModifyedText_Edit_MvMemo.Address = String.Concat(addr, txtaddress, "/", "text-edit");
              String lab = String.Concat(ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetTextCategory(FAppStorageUnit, txtaddress
                                               , false), ": ", ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.
                                                                 GetTextCaption(FAppStorageUnit, txtaddress));
              Modifyed_Label.Caption = lab;
            }
        }
    }
  
  public void Modifyed_Text_Block_CheckListBoxClickCheck (Object Sender)
    {
      TStringList adrlist = default ;
      MvModelUnit.TGridMd GridModel ;
      int p;
      String txtaddress;
      if ((Modifyed_Text_Block_CheckListBox.ItemIndex != (-1) && (FRow + 1) != (-1)))
        {
          GridModel = (MvModelUnit.TGridMd) FView.GetModel("followup-endless-modified");
          if (GridModel != null)
            {
              // Runs the click handler first, so the memos and caption follow the item whose check
              // just changed.
              Modifyed_Text_Block_CheckListBoxClick(Sender);
              try
                  {
                    txtaddress = ((ModifyedAuditReportHandlerUnit.TModitem) Modifyed_Text_Block_CheckListBox.
                                                                              Items.
                                                                              get_Objects(Modifyed_Text_Block_CheckListBox.
                                                                                            ItemIndex)).Adress;
                    adrlist = new TStringList();
                    // Parses the block's stored Aria string; for example "A,B" with FAria "B"
                    // gives two entries and p = 1.
                    adrlist.CommaText = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetAria(FAppStorageUnit, txtaddress);
                    p = adrlist.IndexOf(FAria);
                    // A checked item whose list lacks FAria gets it added and the cell set true.
                    // Otherwise, if FAria is present, it is removed and the cell cleared. If FAria
                    // is absent and the item is unchecked, nothing changes.
                    if ((Modifyed_Text_Block_CheckListBox.get_Checked(Modifyed_Text_Block_CheckListBox.ItemIndex) && p == (-1)))
                      {
                        adrlist.Add(FAria);
                        MvUtilsUnit.TMvUtil.SetGridCell(GridModel, "col-hasmod", (FRow + 1), true);
                      }
                    else if (p > (-1))
                      {
                        adrlist.Delete(p);
                        MvUtilsUnit.TMvUtil.SetGridCell(GridModel, "col-hasmod", (FRow + 1), false);
                      }
                    // Written after the list edit, so the flag reflects the final count; removing
                    // "B" from a list holding only "B" leaves 0 entries and stores false.
                    ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.SetcSelectedText(FAppStorageUnit, txtaddress, (adrlist.Count > 0));
                    ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.SetAria(FAppStorageUnit, txtaddress, adrlist.CommaText);
                  }
              finally
                  {
                    adrlist.Free();
                  }
            }
        }
    }
  
  /// <summary>
  /// Must run before ShowModal, because the fields it sets are read by both list handlers.
  /// </summary>
  internal void Init (BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvModelUnit.ModelNode FormModel, MvViewUnit.TView View, int Row, String
                                                                                                                                     Aria)
    {
      FAppStorageUnit = AppStorageUnit;
      FFormModel = FormModel;
      FRow = Row;
      FView = View;
      // For example "A,B" becomes "A B"; the label below still shows the unchanged Aria.
      FAria = Delfi.SysUtils.StringReplace(Aria, ",", " ", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
      Aria_Label.Caption = String.Concat(Aria_Label.Caption, ":  ", Aria);
      // The list is filled only after FAria is set, because each item's initial check depends on
      // it.
      FillModifyed_Text_Block_CheckListBox();
      ModifyedText_Org_MvMemo.ReconnectToView(View);
      ModifyedText_Edit_MvMemo.ReconnectToView(View);
    }
  
  internal void FormShow (Object Sender)
    {
      ColorStyleUnit.TColorStyle.InitForm(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, this);
      ModifyedText_Org_MvMemo.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      // Scales only above 96 DPI; at 144 DPI this calls ChangeScale(144, 96).
      if (Delfi.Forms.Screen.PixelsPerInch > 96)
          ChangeScale(Delfi.Forms.Screen.PixelsPerInch, 96);
    }
  
  /// <summary>
  /// Rebuilds the list from storage. Item i holds lista item i as its object, so the index passed
  /// to set_Checked matches the item just added.
  /// </summary>
  internal void FillModifyed_Text_Block_CheckListBox ()
    {
      TObjectList lista ;
      Object o;
      Modifyed_Text_Block_CheckListBox.Clear();
      // If there is no base model, the list stays empty.
      if (ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetBaseModel(FAppStorageUnit) != null)
        {
          lista = ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetAsObjectList(FAppStorageUnit);
          if (lista.Count > 0)
            {
              // A do-while loop over indexes 0 to Count - 1. stop is incremented so the loop exits
              // after the last index.
              int stop = (lista.Count - 1);
              int iter24 = 0;
              if (stop >= iter24)
                  {
                    stop++;
                    do
                      {
                        o = lista.get_Items(iter24);
                        Modifyed_Text_Block_CheckListBox.Items.AddObject(String.Concat(((ModifyedAuditReportHandlerUnit.TModitem) (lista.get_Items(iter24))).Category, ": ", ((ModifyedAuditReportHandlerUnit.TModitem) (lista.get_Items(iter24))).Caption), o);
                        // An item starts checked when its Aria string contains FAria as a
                        // case-sensitive substring, not when it matches a whole entry.
                        Modifyed_Text_Block_CheckListBox.set_Checked(iter24, Delfi.StrUtils.AnsiContainsStr(((ModifyedAuditReportHandlerUnit.TModitem) (lista.get_Items(iter24))).Aria, FAria));
                      }
                    while (++iter24 != stop);
                  }
            }
        }
    }
  
  /// <summary>
  /// Records the ratio before calling the base scaling, then rounds the item height up. A height of
  /// 13 at ratio 1.5 gives 19.5, which becomes 20.
  /// </summary>
  protected internal override void ChangeScale (int M, int D)
    {
      FScaleRatio = (M/((double) (D)));
      base.ChangeScale(M, D);
      Modifyed_Text_Block_CheckListBox.ItemHeight = ((int) (Math.Round((double) Delfi.Math.Ceil(Modifyed_Text_Block_CheckListBox.ItemHeight * FScaleRatio))));
    }
  
  /// <summary>
  /// The Disposed_ flag makes a second call a no-op.
  /// </summary>
  public override void Destroy ()
    {
      if (!Disposed_)
          {
            base.Destroy();
            Disposed_ = true;
          }
    }
  
  [TMethod(0x00000004)]
  public static void ShowDlg (TModifyedAuditReportEditForm.FormClassRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvModelUnit.ModelNode
                                                                                                                              FormModel
                                                                                                                              , MvViewUnit.TView
                                                                                                                                          View, int
                                                                                                                                                Row
                                                                                                                              , String
                                                                                                                                  Aria)
    {
      // Created without an owner. The finally block frees it even if Init or ShowModal throws.
      TModifyedAuditReportEditForm f = new TModifyedAuditReportEditForm(null);
      try
          {
            f.Init(AppStorageUnit, FormModel, View, Row, Aria);
            f.ShowModal();
          }
      finally
          {
            f.Free();
          }
    }

  public TModifyedAuditReportEditForm(System.ComponentModel.Component AOwner)
		: base(AOwner)
	{
	}
  
  [TIdentifier("CreateNew")]
  public TModifyedAuditReportEditForm (System.ComponentModel.Component AOwner, [DefaultParameterValue(0x00000000)] int Dummy, [In] [DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))]
                                       TCustomForm.CustomFormCreateOption a) : base(AOwner, Dummy, a)
    {
    }



}
}
