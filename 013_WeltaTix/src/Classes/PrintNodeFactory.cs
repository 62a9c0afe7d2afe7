/*
 * A command item named ShowImportControlView yields a SieImportControlPrintNode; a null item or
 * any other command name yields null.
 */
using MvNavigationTreeUnit;
using PrintTreeUnit;
using BaseAppStorageUnit;
using WeltaTix.Modules.Imports.Sie;

namespace WeltaTix.Classes
{
  public class PrintNodeFactory : IFactoryPrintNode_Command
  {
    public TPrintNode CreatePrintNode(TBaseAppStorageUnit AppStorageUnit, TCommandItemMd ItemMd)
    {
      if (ItemMd == null)
        return null;

      if (ItemMd.CommandName == "ShowImportControlView")
        return new SieImportControlPrintNode(AppStorageUnit, ItemMd);

      return null;
    }
  }
}
