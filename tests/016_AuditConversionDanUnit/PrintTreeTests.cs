// The print tree of an audit file (PrintTreeUnit): the print dialog selects pages, prints or previews them and saves
// and restores its selection.
using System.Collections.Generic;
using System.IO;
using PrintTreeUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class PrintTreeTests
	{
		class TPage : TPrintNode
		{
			readonly List<string> FLog;
			public TPage(string Caption, List<string> Log) : base(Caption, false) { FLog = Log; }
			public override void PrintNode(bool Preview) { FLog.Add((Preview ? "preview " : "print ") + Caption); }
		}

		static TPrintTreeRoot Tree(List<string> Log)
		{
			TPrintTreeRoot Root = new TPrintTreeRoot();
			TPrintNode Planning = new TPrintNode("Planlægning", true);
			Root.Add(Planning);
			Planning.Add(new TPage("Væsentlighed", Log));
			Planning.Add(new TPage("Budget", Log));
			Root.Add(new TPage("Konklusion", Log));
			return Root;
		}

		[Fact]
		public void SelectedPagesArePrintedAsOftenAsChosenAndPreviewedOnce()
		{
			List<string> Log = new List<string>();
			TPrintTreeRoot Root = Tree(Log);
			Assert.False(Root.AnyPrintoutSelected());
			Root.SelectAll(1);
			Root.get_Items(0).get_Items(1).NumberOfPrintOuts = 2;
			Root.Print(false, false);
			Assert.Equal(new[] { "print Væsentlighed", "print Budget", "print Budget", "print Konklusion" }, Log);
			Log.Clear();
			Root.Print(true, false);
			Assert.Equal(new[] { "preview Væsentlighed", "preview Budget", "preview Konklusion" }, Log);
		}

		[Fact]
		public void SavedSelectionIsRestored()
		{
			List<string> Log = new List<string>();
			TPrintTreeRoot Root = Tree(Log);
			Root.get_Items(0).get_Items(1).NumberOfPrintOuts = 3;
			string File = Path.GetTempFileName();
			try
			{
				Root.SaveSelectionAndSettings(File);
				Root.SelectAll(1);
				Root.LoadSelectionAndSettings(File);
			}
			finally { System.IO.File.Delete(File); }
			Assert.Equal(0, Root.get_Items(0).get_Items(0).NumberOfPrintOuts);
			Assert.Equal(3, Root.get_Items(0).get_Items(1).NumberOfPrintOuts);
			Assert.Single(Root.SelectedPages());
			Root.UnSelectAll();
			Assert.False(Root.AnyPreviewSelected());
		}
	}
}
