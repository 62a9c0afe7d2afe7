/*
 * Opens the check-list editor dialog; the command starts hidden and is enabled only for one named
 * user.
 */
using CheckListEditorFormUnit;
using CyveviaSystemTypes;
using System;
using System.Windows;

namespace WeltaTix.Commands
{
  class EditCheckListCommand : BaseCommand
  {
    public EditCheckListCommand(string commandDescription)
    {
      CommandDesecription = commandDescription;
      Visibility = Visibility.Collapsed;
    }

    public override void Execute(object parameter)
    {
      TCheckListEditorForm.ShowDlg();
    }
    /// <summary>
    /// Enabled only when the global user name equals MASTER ignoring case, so "master" or "Master"
    /// also qualify.
    /// </summary>
    public override bool CanExecute(object parameter)
    {
      return TMEPGlobal.GetInstance().UserName.Equals("MASTER", StringComparison.OrdinalIgnoreCase);
    }

  }
}
