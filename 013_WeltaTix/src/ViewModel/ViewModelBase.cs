/*
 * Base for view models that raise PropertyChanged so that WPF bindings refresh.
 */
using System;
using System.ComponentModel;

namespace WeltaTix.ViewModel
{
  public class ViewModelBase : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    public void NotifyChanged(string propertyName)
    {
      // A null or empty name is rejected.
      if (String.IsNullOrEmpty(propertyName)) throw new ArgumentNullException("propertyName");

      // Does nothing when there are no subscribers.
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
