// AttachedFileExtenderUnit.TAttachedFilesExtender (not in the tree): the files attached to a navigation item, kept as one of
// the item's extender models (TItemMd's "extenders"); each attached file is a "file" element TAttachedFile.Save/Load write
// and read. Only the members the tree calls.
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Vcl;
using BaseAppStorageUnit;
using MvModelUnit;

namespace AttachedFileExtenderUnit
{
	[TUnitName("AttachedFileExtenderUnit")]
	public partial class TAttachedFilesExtender : ModelNode
	{
		internal readonly List<TAttachedFile> FAttachedFiles = new List<TAttachedFile>();
		/// <summary>The navigation item the files are attached to (set by TMvUtil.Get(OrCreate)AttachedFilesExtender).</summary>
		internal ModelNode FItemMd;

		public TAttachedFilesExtender() : base("") { }

		[TIdentifier("CreateXml")]
		public TAttachedFilesExtender(IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] OptionalModelFlag Flag = default(OptionalModelFlag))
			: base(ModelElement, FileVersion, Flag)
		{
			IXMLNodeList Nodes = ModelElement.GetChildNodes();
			for (int I = 0; I < Nodes.GetCount(); I++)
				if (Nodes.Get(I).GetNodeName() == "file")
				{
					TAttachedFile AttachedFile = new TAttachedFile(this);
					AttachedFile.Load(Nodes.Get(I));
					FAttachedFiles.Add(AttachedFile);
				}
		}

		protected override void WriteValueXml(IXMLNode Element, TWriteXmlParam Param)
		{
			foreach (TAttachedFile AttachedFile in FAttachedFiles)
				AttachedFile.Save(Element.AddChild("file"));
		}

		/// <summary>The audit file the item stands in (null while the item is in none).</summary>
		public TBaseAppStorageUnit AppStorageUnit
		{
			get { return FItemMd == null ? null : MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(FItemMd); }
		}

		public int Count { get { return FAttachedFiles.Count; } }

		public TAttachedFile this[int Index] { get { return FAttachedFiles[Index]; } }

		/// <summary>An attached file's description, year or category changed.</summary>
		public void ChildChanged()
		{
			Changed = true;
		}

		/// <summary>Removes the entry and frees it (an embedded file's stored document goes with it).</summary>
		public void Delete(int Index)
		{
			TAttachedFile AttachedFile = FAttachedFiles[Index];
			FAttachedFiles.RemoveAt(Index);
			AttachedFile.Dispose();
			Changed = true;
		}
	}
}
