/*
 * Action whose running and visibility are delegated to a navigation item model.
 */
namespace NavigationUtilsUnit {
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

#region Classes

// TReAction
[TUnitName("NavigationUtilsUnit")]
public class TReAction : TAction {
  internal MvNavigationTreeUnit.TItemMd FItemMd;
  public TReAction(Component AOwner, MvNavigationTreeUnit.TItemMd ItemMd): base(AOwner) {
    FItemMd = ItemMd;
  }
  /// <summary>
  /// Reports handled by returning true even when no item model is attached.
  /// </summary>
  public override bool Execute() {
    bool Result = false;
    Result = true;
    if (FItemMd != null) FItemMd.Execute();
    return Result;
  }
  public override bool Update() {
    bool Result = false;
    Result = true;
    // Visibility is recomputed on each Update from the item's app storage unit; without an item
    // model Visible keeps its current value.
    if (FItemMd != null) Visible = FItemMd.GetVisible(MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(FItemMd));
    return Result;
  }
  [Browsable(false)]
  public MvNavigationTreeUnit.TItemMd ItemMd {
    get {
      return FItemMd; 
    }
  }
}


#endregion Classes
}
