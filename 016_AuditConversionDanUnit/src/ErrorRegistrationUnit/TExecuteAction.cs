/*
 * Adapts an action to the execute-command interface; Execute forwards to the wrapped action and
 * does nothing when it is null.
 */
namespace ErrorRegistrationUnit {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

#region Classes

// TExecuteAction
[TUnitName("ErrorRegistrationUnit")]
public class TExecuteAction : IExecuteCommand {
  internal TAction FAction;
  public TExecuteAction(TAction Action): base() {
    FAction = Action;
  }
  public void Execute() {
    if (FAction != null) FAction.Execute();
  }
}


#endregion Classes
}
