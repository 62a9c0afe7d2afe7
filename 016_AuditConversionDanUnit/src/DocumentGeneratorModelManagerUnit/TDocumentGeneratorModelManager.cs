// The unit DocumentGeneratorModelManagerUnit (not in the tree): the manager of an audit file's document templates
// (TAuditStorageUnit.DgdModelManager) and the attribute by which a word processor model names its template. The templates
// are written into the audit file as the entry "documentgenerator-models", one data block per template (its identifier,
// title, flags, attributes and template; the entry's name and layout are this tree's own: the original's are not in the tree).
// The manager takes the application's settings (it derives from them) and tells it (OnModelCreated, OnModelDeleted) of a
// template it makes or deletes; a template read from a file is not news.
using System.Collections.Generic;
using System.IO;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using DocumentGeneratorModelUnit;
using StorageTypes;
using WordProcessorAttributes;
using WordProcessorModelManagerUnit;
using WordProcessorModelUnit;

namespace DocumentGeneratorModelManagerUnit
{
	[TUnitName("DocumentGeneratorModelManagerUnit")]
	public partial class TDocumentGeneratorModelManager : DocumentGeneratorModelManagerSettingsUnit.TDocumentGeneratorModelManagerSettings, IStorageWriter
	{
		public const string cEntryType = "documentgenerator-models";

		static TDocumentGeneratorModelManager() { StorageManagerUnit.TStorageManager.RegisterReadEntryClass(cEntryType, typeof(TDgdModelsReadEntry)); }

		public new TDocumentGeneratorModel get_Models(int Index) { return (TDocumentGeneratorModel)base.get_Models(Index); }
		public TDocumentGeneratorModel this[int Index] => get_Models(Index);

		public TDocumentGeneratorModel FindModel(int Identifier)
		{
			for (int I = 0; I < ModelsCount; I++)
				if (get_Models(I).Identifier == Identifier) return get_Models(I);
			return null;
		}

		/// <summary>The template the word processor model was made from (its TDocumentGeneratorWordProcessorAttribute), or null.</summary>
		public TDocumentGeneratorModel FindModel(TWordProcessorModel WpModel)
		{
			TDocumentGeneratorWordProcessorAttribute A = WpModel == null ? null : WpModel.GetAttribute(TDocumentGeneratorWordProcessorAttribute.cId) as TDocumentGeneratorWordProcessorAttribute;
			return A == null ? null : FindModel(A.Identifier);
		}

		/// <summary>The word processor model made from the template, or null; with Create, a new one (the first free
		/// Identifier) connected to it when there is none.</summary>
		public TWordProcessorModel GetWpModel(TDocumentGeneratorModel DgdModel, bool Create)
		{
			TWordProcessorModelManager WpModelManager = StorageUnit == null ? null : (TWordProcessorModelManager)StorageUnit.InsertModelManager(TWordProcessorModelManager.WordProcessorModelManagerClass.Instance);
			if (WpModelManager == null) return null;
			for (int I = 0; I < WpModelManager.ModelsCount; I++)
			{
				TDocumentGeneratorWordProcessorAttribute A = WpModelManager[I].GetAttribute(TDocumentGeneratorWordProcessorAttribute.cId) as TDocumentGeneratorWordProcessorAttribute;
				if (A != null && A.Identifier == DgdModel.Identifier) return WpModelManager[I];
			}
			if (!Create) return null;
			int Id = 0;
			while (WpModelManager.FindModel(Id) != null) Id++;
			TWordProcessorModel Result = WpModelManager.InsertModel(Id);
			Result.Title = DgdModel.Title;
			Result.Attributes.Add(new TDocumentGeneratorWordProcessorAttribute(DgdModel.Identifier));
			return Result;
		}

		public TDocumentGeneratorModel InsertModel(int Identifier)
		{
			TDocumentGeneratorModel Result = NewModel(Identifier);
			if (OnModelCreated != null) OnModelCreated(Result);
			return Result;
		}

		TDocumentGeneratorModel NewModel(int Identifier)
		{
			DeleteModel(Identifier);
			TDocumentGeneratorModel Result = new TDocumentGeneratorModel(this, Identifier);
			AddModel(Result);
			if (StorageUnit != null) StorageUnit.SetAnythingChanged(true);
			return Result;
		}

		public void DeleteModel(int Identifier)
		{
			TDocumentGeneratorModel Model = FindModel(Identifier);
			if (Model == null) return;
			RemoveModel(Model);
			if (StorageUnit != null) StorageUnit.SetAnythingChanged(true);
			if (OnModelDeleted != null && StorageUnit != null) OnModelDeleted(StorageUnit.Id, Identifier);
		}

		public void Write(IWriteManager WriteManager, StorageXmlIndexUnit.IXMLEntryType ParentEntry = null)
		{
			WriteManager.AddEntry(new TStorageBlocksWriteEntry(cEntryType, ModelBlocks()), ParentEntry);
		}

		IEnumerable<TStream> ModelBlocks()
		{
			for (int I = 0; I < ModelsCount; I++)
			{
				TDocumentGeneratorModel Model = get_Models(I);
				TMemoryStream Block = new TMemoryStream();
				using (BinaryWriter W = new BinaryWriter(Block, Encoding.UTF8, true))
				{
					W.Write(Model.Identifier);
					W.Write(Model.Title);
					W.Write(Model.DoNotCompile);
					W.Write(Model.DocumentCompiled);
					W.Write(Model.UsePreCompile);
					Model.Attributes.WriteTo(W);
					W.Write(Model.Template.ToArray());
				}
				yield return Block;
			}
		}

		/// <summary>Reads a template's block (ModelBlocks) into a new template of its Identifier.</summary>
		internal void ReadModel(TStream Block)
		{
			using (BinaryReader R = new BinaryReader(Block, Encoding.UTF8, true))
			{
				TDocumentGeneratorModel Model = NewModel(R.ReadInt32());
				Model.Title = R.ReadString();
				Model.DoNotCompile = R.ReadBoolean();
				Model.DocumentCompiled = R.ReadBoolean();
				Model.UsePreCompile = R.ReadBoolean();
				Model.Attributes.ReadFrom(R);
				Block.CopyTo(Model.Template);
				Model.Template.Position = 0;
			}
		}

		public partial class DocumentGeneratorModelManagerClass : MEPModelManagerClassRef
		{
			public static readonly DocumentGeneratorModelManagerClass Instance = new DocumentGeneratorModelManagerClass { FInstanceTypeHandle = typeof(TDocumentGeneratorModelManager).TypeHandle };
		}
	}

	/// <summary>Reads a block of the entry "documentgenerator-models" into the templates of the storage unit given as aInfo.</summary>
	internal class TDgdModelsReadEntry : TStorageReadEntry
	{
		public TDgdModelsReadEntry(StorageXmlIndexUnit.IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData) { }

		public override void ReadData(ref TStream aStream, int aIndex, object aInfo)
		{
			((TDocumentGeneratorModelManager)((CYVEVIAStorageUnitUnit.TMEPStorageUnit)aInfo).InsertModelManager(TDocumentGeneratorModelManager.DocumentGeneratorModelManagerClass.Instance)).ReadModel(aStream);
		}
	}

	/// <summary>The attribute of a word processor model that names the template (its Identifier) it is made from.</summary>
	[TUnitName("DocumentGeneratorModelManagerUnit")]
	public partial class TDocumentGeneratorWordProcessorAttribute : IWordProcessorAttribute
	{
		public const string cId = "{0A30AA8D-7B3A-49BF-977D-266BA1245199}";
		public int Identifier;

		public TDocumentGeneratorWordProcessorAttribute(int Identifier) { this.Identifier = Identifier; }
		TDocumentGeneratorWordProcessorAttribute() { }

		public string GetId() { return cId; }
		public object GetInstance() { return this; }

		public TStream Write()
		{
			TMemoryStream S = new TMemoryStream();
			byte[] B = Encoding.ASCII.GetBytes(Identifier.ToString());
			S.Write(B, 0, B.Length);
			return S;
		}

		public void Read(TStream Stream)
		{
			byte[] B = new byte[Stream.Length - Stream.Position];
			Stream.Read(B, 0, B.Length);
			Identifier = int.Parse(Encoding.ASCII.GetString(B));
		}
	}
}
