// The navigation tree of an audit file (MvNavigationTreeUnit): built as the country-specific tree builders build it
// under /root/tree, kept in the audit file's model (written to its XML and read back), and searched as the
// conversions and views search it.
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class NavigationTreeTests
	{
		const string RootGuid = "{2311BC9B-2EEE-4076-9870-FFFE14C74D32}";
		const string ExamGuid = "{9C791C62-77C3-458D-B0D4-23097D70C8AC}";
		const string BalanceGuid = "{9670A748-99F2-4020-98D3-1C708B217446}";

		static TModelManager NewTree()
		{
			TModelManager Manager = new TModelManager(null);
			Manager.Model = new TMd("root");
			ModelNode Tree = Manager.AddModel(Manager.Model, new ModelNode("tree"));
			TItemMd Root = Tree.AddModel(new TItemMd("data", RootGuid, true, false, false), true);
			Root.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull;
			Root.Expanded = true;
			TItemMd Audit = Root.AddModel(new TItemMd("Revision", "audit", "{D8A7461C-FBF4-40BC-A841-24EAB6E67BB5}", true, false, false), true);
			TItemMd Exam = Audit.AddModel(new TItemMd("Udførelse", "examening", ExamGuid, true, false, false), true);
			Exam.AmountOfDocumentation = TAmountOfDocumentationSet.amFull;
			Exam.AddModel(new TCommandItemMd("ShowAccountBalanceView", "Saldobalance", TItemType.itForm, BalanceGuid, false, false, false), true);
			return Manager;
		}

		static TItemMd TreeRoot(TModelManager Manager) { return (TItemMd)Manager.GetModelWithAddress("/root/tree").GetModel(0); }

		[Fact]
		public void TreeWrittenToTheAuditFileAndReadBackKeepsItsNodes()
		{
			TModelManager Manager = NewTree();
			TItemMd Exam = TItemMd.FindItemMdFromGuid(ExamGuid, TreeRoot(Manager));
			Exam.SetVisibleManually(false);
			Exam.Status = TStatus.stSigned;
			TMemoryStream Stream = new TMemoryStream();
			Manager.SaveToStream("2024.1", Stream, null);
			Stream.Position = 0;
			TModelManager Loaded = new TModelManager(null);
			Loaded.LoadFromStream("2024.1", Stream);

			TItemMd Root = TreeRoot(Loaded);
			Assert.Equal("data", Root.Caption);
			Assert.True(Root.IsMenu && Root.Expanded && !Root.Signable);
			Assert.Equal(TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull, Root.AmountOfDocumentation);
			TItemMd LoadedExam = TItemMd.FindItemMdFromGuid(ExamGuid, Root);
			Assert.Equal("examening", LoadedExam.ActiveStageStr);
			Assert.Equal(TVisible.vsOff, LoadedExam.ManuallyChecked);
			Assert.Equal(TStatus.stSigned, LoadedExam.Status);
			TCommandItemMd Balance = Assert.IsType<TCommandItemMd>(LoadedExam.GetModel(0));
			Assert.Equal("ShowAccountBalanceView", Balance.CommandName);
			Assert.Equal(BalanceGuid, Balance.Id);
		}

		[Fact]
		public void NodesAreFoundByGuidStageCaptionAndCommand()
		{
			TItemMd Root = TreeRoot(NewTree());
			Assert.Equal("Udførelse", TItemMd.FindProgramOrStageItemFromText(Root, "EXAMENING").Caption);
			Assert.Equal(ExamGuid, TItemMd.FindNodeItem("udførelse", Root).Id);
			Assert.Equal(BalanceGuid, TCommandItemMd.FindItemMdFromCommandName("ShowAccountBalanceView", Root).Id);
			Assert.Null(TItemMd.FindItemMdFromGuid("{00000000-0000-0000-0000-000000000000}", Root));
		}

		[Fact]
		public void ReplacingANodeHandsOverItsExtenders()
		{
			TItemMd Root = TreeRoot(NewTree());
			TItemMd Old = TItemMd.FindItemMdFromGuid(BalanceGuid, Root);
			Old.Extenders.Add(new TMd("attached-files"));
			TCommandItemMd New = new TCommandItemMd("ShowAccountBalanceView", "Saldobalance", TItemType.itForm, BalanceGuid);
			Old.SwapExtenderList(New);
			Assert.Empty(Old.Extenders);
			Assert.Equal("attached-files", Assert.Single(New.Extenders).Id);
		}
	}
}
