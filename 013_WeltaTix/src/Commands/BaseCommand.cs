using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace WeltaTix.Commands
{
  // Base of the shell's menu and toolbar commands: a description, a visibility, and WPF's requery of CanExecute.
  public abstract partial class BaseCommand : ICommand
  {
    public string CommandDesecription { get; set; }

    public Visibility Visibility { get; set; }

    public event EventHandler CanExecuteChanged
    {
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }

    public virtual bool CanExecute(object parameter)
    {
      return true;
    }

    public abstract void Execute(object parameter);

    // Opens a web address in the web browser.
    protected void ShowVersionUrl(string url)
    {
      if (!string.IsNullOrEmpty(url))
        Process.Start(url);
    }

    // Opens a pdf document with the program registered for it.
    public static void StartPdfReader(string filePath)
    {
      if (File.Exists(filePath))
        Process.Start(filePath);
    }
  }
}
