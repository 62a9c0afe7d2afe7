using System;
using System.Windows.Input;

namespace WeltaTix.Commands
{
  // A command that calls the view model's methods.
  public class DelegateCommand : ICommand
  {
    private readonly Action _execute;
    private readonly Func<bool> _canExecute;

    public DelegateCommand(Action execute) : this(execute, null) { }

    public DelegateCommand(Action execute, Func<bool> canExecute)
    {
      _execute = execute;
      _canExecute = canExecute;
    }

    public event EventHandler CanExecuteChanged
    {
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }

    public bool CanExecute(object parameter)
    {
      return _canExecute == null || _canExecute();
    }

    public void Execute(object parameter)
    {
      _execute();
    }
  }

  // A command that passes its parameter to the view model's method.
  public class DelegateCommand<T> : ICommand
  {
    private readonly Action<T> _execute;

    public DelegateCommand(Action<T> execute)
    {
      _execute = execute;
    }

    public event EventHandler CanExecuteChanged
    {
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }

    public bool CanExecute(object parameter)
    {
      return true;
    }

    public void Execute(object parameter)
    {
      _execute((T)parameter);
    }
  }
}
