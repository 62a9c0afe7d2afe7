// The audit file's word processor documents and their templates (TAuditStorageUnit.WpModelManager / DgdModelManager,
// reached through the storage unit's InsertModelManager as TAuditStorageUnit does), and the sorted object list the
// message database indexes by, and the library of standard sentences.
using System.Text;
using CYVEVIAStorageUnitUnit;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using Elrevia.Vcl;
using SortedObjectListUnit;
using WordProcessorModelManagerUnit;
using WordProcessorModelUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class WordProcessorModelTests
	{
		[Fact]
		public void TemplateAndItsDocumentFindEachOtherAndACopyTakesDocumentAndAttributes()
		{
			TMEPStorageUnit Unit = new TMEPStorageUnit(null, null);
			var Wp = (TWordProcessorModelManager)Unit.InsertModelManager(TWordProcessorModelManager.WordProcessorModelManagerClass.Instance);
			var Dgd = (TDocumentGeneratorModelManager)Unit.InsertModelManager(TDocumentGeneratorModelManager.DocumentGeneratorModelManagerClass.Instance);
			TDocumentGeneratorModel Template = Dgd.InsertModel(7);
			Template.Title = "Revisionsprotokol";

			Assert.Null(Dgd.GetWpModel(Template, false));
			TWordProcessorModel Doc = Dgd.GetWpModel(Template, true);
			Assert.Same(Doc, Dgd.GetWpModel(Template, false));
			Assert.Same(Template, Dgd.FindModel(Doc));
			Assert.True(Unit.GetAnythingChanged());

			byte[] Text = Encoding.ASCII.GetBytes("{\\rtf1 tekst}");
			Doc.Document.Write(Text, 0, Text.Length);
			TWordProcessorModel Copy = Wp.InsertModel(1000);
			Copy.Assign(Doc);
			Assert.Equal(Text, Copy.Document.ToArray());
			Assert.Same(Template, Dgd.FindModel(Copy));
			Assert.NotSame(Doc.GetAttribute(TDocumentGeneratorWordProcessorAttribute.cId), Copy.GetAttribute(TDocumentGeneratorWordProcessorAttribute.cId));

			Wp.DeleteModel(Doc.Identifier);
			Assert.Null(Wp.FindModel(Doc.Identifier));
			Assert.Equal(1, Wp.ModelsCount);
		}

		[Fact]
		public void SortedListKeepsOrderRefusesOrIgnoresDuplicatesAndSearchGivesThePlace()
		{
			TCompareEvent Compare = (A, B) => string.CompareOrdinal((string)A, (string)B);
			var L = new TSortedObjectList(Compare);
			L.OwnsObjects = false;
			L.Add("m"); L.Add("c"); L.Add("x");
			Assert.Equal(new object[] { "c", "m", "x" }, new object[] { L.Items[0], L.Items[1], L.Items[2] });
			int Index = -1;
			Assert.True(L.Search("m", ref Index));
			Assert.Equal(1, Index);
			Assert.False(L.Search("d", ref Index));
			Assert.Equal(1, Index);

			L.Duplicates = TDuplicates.dupIgnore;
			Assert.Equal(1, L.Add("m"));
			Assert.Equal(3, L.Count);
			L.Duplicates = TDuplicates.dupError;
			Assert.Throws<EListError>(() => L.Add("c"));
		}

		/// <summary>A library of standard sentences whose file cannot be written still has changes to save.</summary>
		[Fact]
		public void SentenceLibraryThatFailsToSaveStaysChanged()
		{
			SentenceHandlerUnit.TSentenceList List = new SentenceHandlerUnit.TSentenceList();
			List.Add("Planlægning", "Risiko", "Kort", "Vi har vurderet risikoen.");
			string Missing = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N"), "StdUserSentence.ssx");
			Assert.ThrowsAny<System.Exception>(() => List.Save(Missing));
			Assert.True(List.Changed);
			List.Dispose();
		}
	}
}
