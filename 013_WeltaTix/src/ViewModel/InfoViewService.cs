// InfoViewService (not in the tree): whether the shell's info panel is shown, one for the program; the info panel's
// toggle flips it and the main window's layout follows it.
using System.ComponentModel;

namespace WeltaTix.ViewModel
{
  public class InfoViewService : INotifyPropertyChanged
  {
    private static readonly InfoViewService _instance = new InfoViewService();
    private bool _isVisible = true;

    public static InfoViewService Instance { get { return _instance; } }

    public event PropertyChangedEventHandler PropertyChanged;

    public bool IsVisible
    {
      get { return _isVisible; }
      set
      {
        if (value == _isVisible) return;
        _isVisible = value;
        if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IsVisible"));
      }
    }
  }
}
