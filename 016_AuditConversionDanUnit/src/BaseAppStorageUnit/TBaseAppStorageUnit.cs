/*
 * Lazily registers a storage unit with the singleton manager and removes it on Dispose. The first
 * StorageUnit access inserts a unit and stamps it with the next id from a static counter shared by
 * all instances; later accesses look it up by that id.
 */
namespace BaseAppStorageUnit {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

#region Classes

// TBaseAppStorageUnit
[TUnitName("BaseAppStorageUnit")]
public class TBaseAppStorageUnit : IDisposable {
  internal static int FNextId;
  internal int FStorageUnitId;
  protected internal bool Disposed_;
  /// <summary>
  /// Reading or writing AnythingChanged goes through StorageUnit, so it inserts the unit on first
  /// use.
  /// </summary>
  internal virtual bool GetAnythingChanged() {
    return StorageUnit.GetAnythingChanged();
  }

  internal virtual void SetAnythingChanged([In] bool NewValue) {
    StorageUnit.SetAnythingChanged(NewValue);
  }

  internal CYVEVIAStorageUnitUnit.TMEPStorageUnit GetStorageUnit() {
    CYVEVIAStorageUnitManagerUnit.TMEPStorageUnitManager manager = CYVEVIAStorageUnitManagerUnit.TMEPStorageUnitManager.GetInstance();
    CYVEVIAStorageUnitUnit.TMEPStorageUnit result = null;
    // -1 means nothing was inserted yet; with FNextId at 3, the first call assigns id 3 and leaves
    // the counter at 4.
    if (FStorageUnitId == -1) {
      result = manager.InsertStorageUnit(AuditAppUnit.Units.AuditAppUnit.AuditApp);
      result.Id = FNextId;
      FStorageUnitId = FNextId;
      FNextId++;
    }
    else
      result = manager.FindStorageUnit(FStorageUnitId);
    return result;
  }

  public TBaseAppStorageUnit(): base() {
    FStorageUnitId = -1;
  }
  public virtual void Dispose() {
    if (!Disposed_) {
      if (FStorageUnitId != -1) CYVEVIAStorageUnitManagerUnit.TMEPStorageUnitManager.GetInstance().DeleteStorageUnit(FStorageUnitId);
      Disposed_ = true;
    }
  }

  [Browsable(false)]
  public CYVEVIAStorageUnitUnit.TMEPStorageUnit StorageUnit {
    get {
      return GetStorageUnit();
    }
  }
  [Browsable(false)]
  public bool AnythingChanged {
    get {
      return GetAnythingChanged(); 
    }
    set {
      SetAnythingChanged(value); 
    }
  }
}


#endregion Classes
}
