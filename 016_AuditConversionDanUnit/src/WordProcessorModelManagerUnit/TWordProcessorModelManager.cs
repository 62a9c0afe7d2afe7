// The unit WordProcessorModelManagerUnit (not in the tree): the manager of an audit file's word processor models
// (TAuditStorageUnit.WpModelManager), each known by its Identifier; written into the audit file as the entry
// "wordprocessor-models", one data block per model (its identifier, title, flags, attributes and document; the entry's
// name and layout are this tree's own: the original's are not in the tree). It tells the application (its settings'
// OnModelCreated, OnModelDeleted) of a model it makes or deletes; a model read from a file is not news.
using System.Collections.Generic;
using System.IO;
using Elrevia.Delphi;
using Elrevia.Vcl;
using StorageTypes;
using WordProcessorModelUnit;

namespace WordProcessorModelManagerUnit
{
	[TUnitName("WordProcessorModelManagerUnit")]
	public partial class TWordProcessorModelManager : WordProcessorModelManagerSettingsUnit.TWordProcessorModelManagerSettings, IStorageWriter
	{
		public const string cEntryType = "wordprocessor-models";

		static TWordProcessorModelManager() { StorageManagerUnit.TStorageManager.RegisterReadEntryClass(cEntryType, typeof(TWpModelsReadEntry)); }

		public new TWordProcessorModel get_Models(int Index) { return (TWordProcessorModel)base.get_Models(Index); }
		public TWordProcessorModel this[int Index] => get_Models(Index);

		/// <summary>The model of the Identifier, or null.</summary>
		public TWordProcessorModel FindModel(int Identifier)
		{
			for (int I = 0; I < ModelsCount; I++)
				if (get_Models(I).Identifier == Identifier) return get_Models(I);
			return null;
		}

		/// <summary>A new empty model with the Identifier (one already there of that Identifier is replaced).</summary>
		public TWordProcessorModel InsertModel(int Identifier)
		{
			TWordProcessorModel Result = NewModel(Identifier);
			if (OnModelCreated != null) OnModelCreated(Result);
			return Result;
		}

		TWordProcessorModel NewModel(int Identifier)
		{
			DeleteModel(Identifier);
			TWordProcessorModel Result = new TWordProcessorModel(this, Identifier);
			AddModel(Result);
			SetChanged();
			return Result;
		}

		public void DeleteModel(int Identifier)
		{
			TWordProcessorModel Model = FindModel(Identifier);
			if (Model == null) return;
			RemoveModel(Model);
			SetChanged();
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
				TWordProcessorModel Model = get_Models(I);
				TMemoryStream Block = new TMemoryStream();
				using (BinaryWriter W = new BinaryWriter(Block, System.Text.Encoding.UTF8, true))
				{
					W.Write(Model.Identifier);
					W.Write(Model.Title);
					W.Write(Model.DoNotCompile);
					W.Write(Model.NrOfPagesInDocument);
					Model.Attributes.WriteTo(W);
					W.Write(Model.Document.ToArray());
				}
				yield return Block;
			}
		}

		/// <summary>Reads a model's block (ModelBlocks) into a new model of its Identifier.</summary>
		internal void ReadModel(TStream Block)
		{
			using (BinaryReader R = new BinaryReader(Block, System.Text.Encoding.UTF8, true))
			{
				TWordProcessorModel Model = NewModel(R.ReadInt32());
				Model.Title = R.ReadString();
				Model.DoNotCompile = R.ReadBoolean();
				Model.NrOfPagesInDocument = R.ReadInt32();
				Model.Attributes.ReadFrom(R);
				Block.CopyTo(Model.Document);
				Model.Document.Position = 0;
			}
		}

		internal void SetChanged()
		{
			if (StorageUnit != null) StorageUnit.SetAnythingChanged(true);
		}

		public partial class WordProcessorModelManagerClass : MEPModelManagerClassRef
		{
			public static readonly WordProcessorModelManagerClass Instance = new WordProcessorModelManagerClass { FInstanceTypeHandle = typeof(TWordProcessorModelManager).TypeHandle };
		}
	}

	/// <summary>Reads a block of the entry "wordprocessor-models" into the word processor models of the storage unit given as aInfo.</summary>
	internal class TWpModelsReadEntry : TStorageReadEntry
	{
		public TWpModelsReadEntry(StorageXmlIndexUnit.IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData) { }

		public override void ReadData(ref TStream aStream, int aIndex, object aInfo)
		{
			((TWordProcessorModelManager)((CYVEVIAStorageUnitUnit.TMEPStorageUnit)aInfo).InsertModelManager(TWordProcessorModelManager.WordProcessorModelManagerClass.Instance)).ReadModel(aStream);
		}
	}
}

namespace WordProcessorModelManagerUnit.Units
{
	[TUnitName("WordProcessorModelManagerUnit")]
	public sealed partial class WordProcessorModelManagerUnit { }
}
