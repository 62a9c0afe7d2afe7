using System;
using System.Linq;
using System.Windows.Forms;
using MvModelUnit;
using MvNavigationTreeUnit;
using Xunit;

namespace WeltaTix.Tests
{
  public partial class FramePagesATests
  {
    static void Each(ModelNode N, System.Collections.Generic.List<TMvFormItemMd> L)
    {
      for (int I = 0; I < N.ModelCount(); I++) { ModelNode C = N.GetModel(I); if (C is TMvFormItemMd F) L.Add(F); if (C is TItemMd) Each(C, L); }
    }

    [Fact]
    public void ScratchAll()
    {
      var Unit = File();
      var L = new System.Collections.Generic.List<TMvFormItemMd>();
      Each(Unit.ModelManager.GetModelWithAddress("/root/tree"), L);
      using (var W = new System.IO.StreamWriter("/tmp/h3/all.txt"))
        foreach (var F in L)
        {
          try { OpenPage<Control>(F.Caption); var G = Find<AuditMvViewUnit.TAuditMvView>((Control)AuditAppUnit.Units.AuditAppUnit.NewMainForm); W.WriteLine("OK " + F.Caption + " " + (G == null ? "" : string.Join(",", G.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).Select(c => c.GetType().Name)))); }
          catch (Exception E) { W.WriteLine("ERR " + F.Caption + ": " + E.GetType().Name + " " + E.Message + " @ " + E.StackTrace.Split('\n').FirstOrDefault()); }
          W.Flush();
        }
    }
  }
}
