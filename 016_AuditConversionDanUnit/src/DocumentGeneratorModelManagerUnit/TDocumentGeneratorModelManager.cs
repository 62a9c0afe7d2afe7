// The unit DocumentGeneratorModelManagerUnit (not in the tree): the manager of an audit file's document templates
// (TAuditStorageUnit.DgdModelManager) and the attribute by which a word processor model names its template.
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using DocumentGeneratorModelUnit;
using WordProcessorAttributes;
using WordProcessorModelManagerUnit;
using WordProcessorModelUnit;

namespace DocumentGeneratorModelManagerUnit
{
	[TUnitName("DocumentGeneratorModelManagerUnit")]
	public partial class TDocumentGeneratorModelManager : CYVEVIAModelManagerUnit.TMEPModelManager
	{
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
		}

		public partial class DocumentGeneratorModelManagerClass : MEPModelManagerClassRef
		{
			public static readonly DocumentGeneratorModelManagerClass Instance = new DocumentGeneratorModelManagerClass { FInstanceTypeHandle = typeof(TDocumentGeneratorModelManager).TypeHandle };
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
