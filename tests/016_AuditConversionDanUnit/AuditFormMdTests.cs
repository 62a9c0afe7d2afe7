// The page model of a form item (AuditFormMdUnit.TAuditFormMd): the form model class a navigation item names is found
// by its class name, makes the page's models for the item, and tells whether the user entered data on it.
using System;
using System.Runtime.InteropServices;
using AuditFormMdUnit;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class TTestChecklistModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ChecklistFactory : AuditFormMdFactory
		{
			public static new ChecklistFactory Instance = new ChecklistFactory();
			public ChecklistFactory() { FInstanceTypeHandle = typeof(TTestChecklistModel).TypeHandle; FClassParent = AuditFormMdFactory.Instance; }
			public override string GroupString() { return "check-lists"; }
		}
		public TTestChecklistModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TTestChecklistModel(IXMLNode ModelElement, string FileVersion, OptionalModelFlag Flag) : base(ModelElement, FileVersion, Flag) { }
		public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
		{
			AddModel(new TStrMd("caption", FormCaption), true);
			AddModel(new TStrMd("comment", ""), true);
		}
	}

	public class AuditFormMdTests
	{
		[Fact]
		public void FormItemMakesItsPageModel()
		{
			TMvFormItemMd Item = new TMvFormItemMd("TTestChecklistModel", "Going-On-Concern", "Fortsat drift", 0, "{0A1B2C3D-0000-0000-0000-000000000001}", false, false, TItemType.itForm, true, TVisible.vsNotSet);
			TAuditFormMd.AuditFormMdFactory Factory = AuditMvViewUnit.TAuditMvView.GetFormMdType(Item.AuditFormMdStr);
			Assert.Equal("check-lists", Factory.GroupString());
			TAuditFormMd Page = (TAuditFormMd)Factory.CreateInstance(Item);
			Assert.IsType<TTestChecklistModel>(Page);
			Assert.Equal("going-on-concern", Page.Id);
			Assert.Equal("Fortsat drift", TMvUtilsTest.Str(Page, "caption"));
			Assert.False(Page.GetHasData(null));
			((TStrMd)Page.FindModel("comment")).Value = "ok";
			Assert.True(Page.GetHasData(null));
			Assert.Null(AuditMvViewUnit.TAuditMvView.GetFormMdType("TNoSuchModel"));
		}
	}

	[Collection("audit application")]
	public class ReadAuditFormMdTests
	{
		static string[] Ids(ModelNode M)
		{
			string[] R = new string[M.ModelCount()];
			for (int I = 0; I < R.Length; I++) R[I] = M.GetModel(I).Id;
			return R;
		}

		/// <summary>A page of the Danish tree made in a new audit file, its file's model written and read back: opened again
		/// from the read tree, the page read is the one found (FormDataNeeded looks before it makes), its models not made
		/// a second time.</summary>
		[Fact]
		public void APageOfAReadFileIsFoundNotMadeAgain()
		{
			AuditStorageUnit.TAuditStorageUnit AuditFile = SieAuditAppTests.NewAuditFile();
			ModelNode Page = TMvFormItemMd.FindMvForm(AuditFile.GetTreeModel(true), "data-evaluation").FormDataNeeded();
			string[] Made = Ids(Page);
			((TStrMd)Page.FindModel("note")).Value = "Ingen særlige risici";
			TMemoryStream Stream = new TMemoryStream();
			AuditFile.ModelManager.SaveToStream("2025.1", Stream, null);
			Stream.Position = 0;
			string FileAppVersion = null;
			AuditFile.ModelManager.Model = AuditFile.ModelManager.LoadModel("2025.1", Stream, ref FileAppVersion);

			ModelNode Read = TMvFormItemMd.FindMvForm(AuditFile.GetTreeModel(true), "data-evaluation").FormDataNeeded();
			Assert.NotSame(Page, Read);
			Assert.Equal("Ingen særlige risici", TMvUtilsTest.Str(Read, "note"));
			Assert.Equal(Made, Ids(Read));
			Assert.Single(Ids(Read.Owner), Id => Id == "data-evaluation");
		}
	}

	static class TMvUtilsTest { public static string Str(ModelNode M, string Id) { return ((TStrMd)M.FindModel(Id)).Value; } }
}
