using System;
using System.IO;
using System.Linq;
using WeltaTix.Classes;
using WeltaTix.ViewModel;
using Xunit;

namespace WeltaTix.Tests
{
  public class LoggViewModelTests
  {
    // The log view lists the saved program functions with their descriptions; a count of this session
    // replaces the saved one, and a function used only in this session comes with an empty description.
    [Fact]
    public void FunctionCounter_MergesSessionCountsIntoSavedProgramFunctions()
    {
      Log.LogPath = Path.Combine(Path.GetTempPath(), "weltatix_log_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Log.LogPath);
      File.WriteAllLines(Path.Combine(Log.LogPath, "ProgramFunctions.txt"), new[] { "A\tOpen file\t5", "C\tPrint\t3" });
      LogFunctionCount.Add("A");
      LogFunctionCount.Add("A");
      LogFunctionCount.Add("B");

      var model = new LoggViewModel();

      var a = model.FunctionCounter.Single(p => p.Id == "A");
      var b = model.FunctionCounter.Single(p => p.Id == "B");
      var c = model.FunctionCounter.Single(p => p.Id == "C");
      Assert.Equal(new object[] { "Open file", 2, true }, new object[] { a.Description, a.Ctr, a.InProgramList });
      Assert.Equal(new object[] { "", 1, false }, new object[] { b.Description, b.Ctr, b.InProgramList });
      Assert.Equal(3, c.Ctr);
    }
  }
}
