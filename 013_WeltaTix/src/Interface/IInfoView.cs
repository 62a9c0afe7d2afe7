// WeltaTix.Interface (not in the tree): what the shell's info panel (its view, not in the tree) asks of its view model
// (InfoViewModel): files dropped on it, whether they may be, an attached file opened, a registered error's place shown;
// and a registered error as the panel lists it.
using ErrorRegistrationUnit;

namespace WeltaTix.Interface
{
  public interface IInfoView
  {
    bool CanDropFiles();
    void DroppedFilenames(string[] filenames);
    void OpenAttachedFile(object fileobject);
    void JumpToErrorPos(int index);
  }

  /// <summary>A registered error (TRegisterError) as the info panel lists it: its caption and description.</summary>
  public class ErrorInfo
  {
    public ErrorInfo(TErrorItem errorItem) { ErrorItem = errorItem; }

    public TErrorItem ErrorItem { get; private set; }
    public string Caption { get { return ErrorItem.Caption; } }
    public string Description { get { return ErrorItem.Description; } }
  }
}
