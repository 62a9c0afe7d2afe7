/*
 * Handles files dragged onto a navigation tree. While dragging, DragOver finds the tree item under
 * the pointer and shows a copy effect only for business process, document or entity items the user
 * may access. On drop, Drop checks access and lock state through the active storage unit and
 * passes the file paths to the view model. Both handlers find the item by walking up the visual
 * tree from the event source.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MvModelUnit;
using MvNavigationTreeUnit;
using Cyvevia.Utils.Exchange.Net2;
using NavigationViewInterface;
using WeltaTix.Classes;

namespace WeltaTix.View {
  public partial class NavigationView : UserControl {
    #region Constructors
    public NavigationView() {
      InitializeComponent();
      Loaded += MainWindow_Loaded;
    }
    private void MainWindow_Loaded(object sender, RoutedEventArgs e) {
    }
    #endregion
    #region Public methods
    public void Idle() {
    }
    #endregion
    #region Helpers
    /// <summary>
    /// Climbs parents until a TreeViewItem is found or a parent is not a UIElement; returns null
    /// when the pointer is over no item.
    /// </summary>
    TreeViewItem GetNearestContainer(UIElement element) {
      TreeViewItem Result = element as TreeViewItem;
      for ( ; Result == null && element != null; element = VisualTreeHelper.GetParent(element) as UIElement, Result = element as TreeViewItem) {}
      return Result;
    }
    #endregion
    #region Event handlers
    private void navigationTreeControl_Drop (object sender, DragEventArgs e) {
      string [] Paths = e.Data.GetData(DataFormats.FileDrop, true) as string [];
      TreeViewItem Item = GetNearestContainer(e.OriginalSource as UIElement);
      // Paths is null when the dragged data is not a file list, so a drop of other data does
      // nothing.
      if (Item != null && Paths != null && Paths.Count() > 0) {
        TItemMd ItemMd = ((NavigationTreeItemWrapper) Item.DataContext).ItemMd;
        bool HasAccess = App.auditApp.ActiveStorageUnit.AccessManager.HasAccess(ItemMd.Id)
                   && !App.auditApp.ActiveStorageUnit.UserHasLockedFile
                   && !App.auditApp.ActiveStorageUnit.UserControlHandler.Lock(ItemMd);
        if (HasAccess)
          (this.DataContext as WeltaTix.ViewModel.NavigationViewModel).DroppedFilenames(Item.DataContext as NavigationTreeItemWrapper, Paths);
      }
    }
    private void navigationTreeControl_DragOver (object sender, DragEventArgs e) {
      bool DropAllowed = false;
      TreeViewItem Item = GetNearestContainer(e.OriginalSource as UIElement);
      if (Item != null && (Item.DataContext is NavigationTreeItemWrapper)) {
        TItemMd ItemMd =((NavigationTreeItemWrapper) Item.DataContext).ItemMd;
        // Other item types fall through to the not-allowed branch below.
        if (ItemMd.ItemType == TItemType.BusinessProcess || ItemMd.ItemType == TItemType.Document || ItemMd.ItemType == TItemType.Entity) {
          DropAllowed = true;
          TNavigationViewServices.NotifyOnChange(TNavigationViewEvent.RedrawTree, null);
          bool HasAccess = App.auditApp.ActiveStorageUnit.AccessManager.HasAccess(ItemMd.Id) && !App.auditApp.ActiveStorageUnit.UserHasLockedFile;
          // Copy when the item is accessible and the user holds no locked file; otherwise the
          // cursor shows no drop.
          e.Effects = HasAccess ? DragDropEffects.Copy : DragDropEffects.None;
        }
      }
      if (!DropAllowed) {
        e.Effects = DragDropEffects.None;
        // Item may be null here when the pointer is outside every tree item.
        TNavigationViewServices.NotifyOnChange(TNavigationViewEvent.RedrawTree, Item);
      }
      // Marks the event handled so it stops routing further up the element tree.
      e.Handled = true;
    }
    #endregion
  }
}
