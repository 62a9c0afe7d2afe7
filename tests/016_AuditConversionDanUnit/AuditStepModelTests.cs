// The audit-step models of a routine description's process, through 016's classes: a post type with its account
// claims, the process's controls and its "what can go wrong" list with the controls covering each, written into the
// model stream and read back; an audit-step template file without its metadata part.
using Elrevia.Vcl;
using MvAuditStepModelsUnit;
using MvModelUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class AuditStepModelTests
	{
		[Fact]
		public void ProcessControlsAndWcgwsReadBackWithTheirReferences()
		{
			TModelManager Manager = new TModelManager(null);
			Manager.Model = new TMd("root");
			TPostTypeMd PostType = Manager.AddModel(Manager.Model, new TPostTypeMd("debtors", "Debitorer", "{D1}", true, false));
			PostType.AddModel(new TShortStrMd("existence", "Eksistens", "E"), true);
			PostType.AddModel(new TShortStrMd("valuation", "Værdiansættelse", "V"), true);
			ModelNode Process = Manager.AddModel(Manager.Model, new TMd("process"));
			ModelNode Ctrls = Process.AddModel(new TMd("control-list"), true);
			ModelNode Wcgws = Process.AddModel(new TMd("wcgw-list"), true);
			TCtrlMd Ctrl = Ctrls.AddModel(new TCtrlMd("{C1}", "Kreditgrænse godkendes", true, false, TTypeOfControl.tocBlank, false, ""), true);
			Ctrls.AddModel(new TCtrlMd("{C2}", "Afstemning af debitorer", false, true, TTypeOfControl.tocManualControls, true, "Stikprøve\r\nmåned 3"), true);
			// The user picks the type by its text, as the routine description's grid writes it back.
			Ctrl.TypeOfControl = TCtrlMd.StrToTypeOfControl(TCtrlMd.CtrlMdFactory.Display, "app", false);
			TWcgwMd Wcgw = Wcgws.AddModel(new TWcgwMd("{W1}", "Salg til kunder uden kredit", true, true, "existence,valuation"), true);
			Wcgw.CtrlRefs.Add("{C1}");
			Wcgw.CtrlRefs.Add("{C2}");

			TMemoryStream Stream = new TMemoryStream();
			Manager.SaveToStream("2024.1", Stream, null);
			Stream.Position = 0;
			TModelManager Loaded = new TModelManager(null);
			Loaded.LoadFromStream("2024.1", Stream);

			TPostTypeMd P = Assert.IsType<TPostTypeMd>(Loaded.GetModelWithAddress("/root/debtors"));
			Assert.Equal(("Debitorer", "{D1}", true, false), (P.Caption, P.Guid, P.Sort, P.Multiple));
			Assert.Equal("V", Assert.IsType<TShortStrMd>(P.GetModel(1)).ShortValue);
			TCtrlMd C1 = Assert.IsType<TCtrlMd>(Loaded.GetModelWithAddress("/root/process/control-list/{C1}"));
			Assert.Equal(TTypeOfControl.tocApplicationControls, C1.TypeOfControl);
			Assert.Equal("App", TCtrlMd.TypeOfControlStr(TCtrlMd.CtrlMdFactory.Display, C1.TypeOfControl, false));
			Assert.Equal(("Kreditgrænse godkendes", true, false), (C1.Text, C1.IsOn, C1.SpecialRisk));
			TCtrlMd C2 = Assert.IsType<TCtrlMd>(Loaded.GetModelWithAddress("/root/process/control-list/{C2}"));
			Assert.Equal((TTypeOfControl.tocManualControls, false, true, true), (C2.TypeOfControl, C2.IsOn, C2.SpecialRisk, C2.TestIsOn));
			Assert.Equal("Stikprøve\r\nmåned 3", C2.TestOfControl);
			TWcgwMd W = Assert.IsType<TWcgwMd>(Loaded.GetModelWithAddress("/root/process/wcgw-list/{W1}"));
			Assert.Equal(("{W1}", "Salg til kunder uden kredit", true, true, "existence,valuation"), (W.Guid, W.Text, W.IsOn, W.SpecialRisk, W.AccountClaimRefs));
			Assert.Equal(new[] { "{C1}", "{C2}" }, new[] { W.CtrlRefs.get_Strings(0), W.CtrlRefs.get_Strings(1) });
			Assert.Equal(2, W.CtrlRefs.Count);
		}

		[Fact]
		public void TemplateFileWithoutMetadataGivesNoMetadata()
		{
			// An audit-step template file holding only its data part (no metadata.xml).
			string FileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tpl_" + System.Guid.NewGuid().ToString("N") + ".dat");
			CYVEVIAZipFileUnit.IZipFile Zip = CYVEVIAZipFileUnit.TZipFileFactory.GetZipFile();
			Zip.Open(FileName, true);
			Zip.Zip(new System.IO.MemoryStream(new byte[] { 1, 2, 3 }), "data.dat");
			try
			{
				TemplatesUnit.TTemplateMetaDataRec MetaData = new TemplatesUnit.TTemplateMetaDataRec();
				Assert.False(TemplatesUnit.TTemplateHandler.GetMetaDataFromFile(FileName, ref MetaData));
			}
			finally { System.IO.File.Delete(FileName); }
		}
	}
}
