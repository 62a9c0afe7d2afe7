/*
 * Code-behind for a dialog whose controls are bound to a TemplateGuideWPFViewModel held in
 * DataContext. Most click and selection handlers cast DataContext and pass the event to one
 * view-model method, so the guide's state lives in the view model. OK and Cancel set DialogResult,
 * which closes the window and gives the result to the caller of ShowDialog. Two selection handlers
 * also set a fixed ATG choice when the user changes a selection with the mouse, and one handler
 * sizes the last list column to the remaining width.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Media;
using System.Linq;
using Cyvevia.Storage.Mru;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
  /// <summary>
  /// Interaction logic for TemplateGuideWPFModelWindow.xaml
  /// </summary>
  public partial class TemplateGuideWPFModelWindow : Window
  {
    public TemplateGuideWPFModelWindow()
    {
      InitializeComponent();
    }

    void OkButton_Click(object sender, RoutedEventArgs e)
    {
      // Setting DialogResult closes the window, and true reports acceptance to the caller.
      DialogResult = true;
    }

    void CancelButton_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = false;
    }

    void ClosingDlg(object sender, CancelEventArgs e)
    {
    }

    void KeepWpTemplate_Click(object sender, RoutedEventArgs e)
    {
      (this.DataContext as TemplateGuideWPFViewModel).KeepWpTemplate_ClickUpdate();
    }

    void Clientenvironment_Click(object sender, RoutedEventArgs e)
    {
      (this.DataContext as TemplateGuideWPFViewModel).Clientenvironment_ClickUpdate();
    }

    void KeepRowmanager_Click(object sender, RoutedEventArgs e)
    {
      (this.DataContext as TemplateGuideWPFViewModel).KeepRowmanager_ClickUpdate();
    }

    void KeepAccInterval_Click(object sender, RoutedEventArgs e)
    {
      (this.DataContext as TemplateGuideWPFViewModel).KeepAccInterval_Click();
    }

    void WPFileListView_Changed(object sender, SelectionChangedEventArgs e)
    {
    }

    void SelectionChangedATGChoise(object sender, SelectionChangedEventArgs e)
    {
      (this.DataContext as TemplateGuideWPFViewModel).UpdateATGChoiseSelection();
    }

    void SelectionChangedWPTemplate(object sender, SelectionChangedEventArgs e)
    {
      (this.DataContext as TemplateGuideWPFViewModel).UpdateWPFileList(true);
    }

    void SelectionChangedRegulatory(object sender, SelectionChangedEventArgs e)
    {
      (this.DataContext as TemplateGuideWPFViewModel).ChangedRegulatory();
    }

    void SelectionChangedAssignmentType(object sender, SelectionChangedEventArgs e)
    {
      // The original source holds mouse capture only while a mouse interaction is in progress on
      // it. The fixed ATG choice is therefore applied for user clicks but not for selection
      // changes raised from code. The documentation amount is refreshed in both cases.
      if (((UIElement)e.OriginalSource).IsMouseCaptured)
        (this.DataContext as TemplateGuideWPFViewModel).SetATGChoise("asoOpenStdAuditStepTemplate");

      (this.DataContext as TemplateGuideWPFViewModel).UpdateAmoutOfDoc();
    }

    void SelectionChangedAmountOfDocumentation(object sender, SelectionChangedEventArgs e)
    {
      // Works like the assignment-type handler, but a mouse-driven change sets the fixed ATG
      // choice only when the view model has no ATG yet. An existing choice is kept.
      if (((UIElement)e.OriginalSource).IsMouseCaptured)
        if (!(this.DataContext as TemplateGuideWPFViewModel).HaveATG)
        {
          (this.DataContext as TemplateGuideWPFViewModel).SetATGChoise("asoOpenStdAuditStepTemplate");
        }

      (this.DataContext as TemplateGuideWPFViewModel).AmountOfDocumentationIsUpdated();
    }

    void SelectionChangedAccountingClass(object sender, SelectionChangedEventArgs e)
    {
      (this.DataContext as TemplateGuideWPFViewModel).UpdateAccountRowTypeSelection();
    }

    void SelectionChangedBusinessForm(object sender, SelectionChangedEventArgs e)
    {
    }

    private void ChkWspSelectAll_Template_Unchecked(object sender, RoutedEventArgs e)
    {
      // Skips the call while DataContext is null, because no view model is attached to receive it.
      if (this.DataContext != null)
        (this.DataContext as TemplateGuideWPFViewModel).ChkWspSelectAll_Template_Unchecked();
    }

    private void ChkWspSelectAll_Template_Checked(object sender, RoutedEventArgs e)
    {
      if (this.DataContext != null)
        (this.DataContext as TemplateGuideWPFViewModel).ChkWspSelectAll_Template_Checked();
    }

    private void ChkCurrWspSelectAll_Template_Unchecked(object sender, RoutedEventArgs e)
    {
      if (this.DataContext != null)
        (this.DataContext as TemplateGuideWPFViewModel).ChkCurrWspSelectAll_Template_Unchecked();
    }

    private void ChkCurrWspSelectAll_Template_Checked(object sender, RoutedEventArgs e)
    {
      if (this.DataContext != null)
        (this.DataContext as TemplateGuideWPFViewModel).ChkCurrWspSelectAll_Template_Checked();
    }


    /// <summary>
    /// Stretches the last GridView column to fill the list. Its width is the ListView's actual
    /// width minus every other column's width, minus 11, minus the system scrollbar width when the
    /// vertical bar is visible. For example, a 500-wide list with columns of 100 and 150 gives 250,
    /// then 239, then 222 with a 17-wide scrollbar. This runs only on Loaded, so later resizes do
    /// not recompute the width.
    /// </summary>
    private void WPCurrentFileListView_OnLoaded(object sender, RoutedEventArgs e)
    {
      var lv = sender as ListView;
      var gridView = lv.View as GridView;

      var workingWidth = lv.ActualWidth;
      foreach (var col in gridView.Columns)
      {
        // Every column except the last is subtracted, and the match is by reference to the last
        // column object.
        if (col != gridView.Columns.Last())
          workingWidth -= col.ActualWidth;
      }

      // The ScrollViewer inside the ListView's template reports whether the vertical scrollbar is
      // currently shown.
      var sv = FindVisualChild<ScrollViewer>(lv);
      gridView.Columns.Last().Width = workingWidth - 11 - (sv.ComputedVerticalScrollBarVisibility == Visibility.Visible ? SystemParameters.VerticalScrollBarWidth : 0);
    }
    /// <summary>
    /// Returns the first direct visual child of type T. Otherwise it recurses into each child in
    /// order and returns the first match in that child's subtree, or null if nothing under parent
    /// matches. The parent itself is never tested.
    /// </summary>
    private T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
    {
      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
      {
        var child = VisualTreeHelper.GetChild(parent, i);
        if (child != null && child is T)
          return (T)child;
      }

      // If you don't find the child you are looking for, look at the children of the parent
      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
      {
        var child = VisualTreeHelper.GetChild(parent, i);
        var childOfChild = FindVisualChild<T>(child);
        if (childOfChild != null)
          return childOfChild;
      }
      return null;
    }
  }
}
