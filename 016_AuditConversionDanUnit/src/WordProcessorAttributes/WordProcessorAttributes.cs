// The unit WordProcessorAttributes (not in the tree): the attributes a word processor model carries, each known by
// its id (a GUID string), written to and read from a stream; 016's TReWordProcessorAttribute(Creator) implement them.
using System.Collections.Generic;
using Elrevia.Vcl;

namespace WordProcessorAttributes
{
	public interface IWordProcessorAttribute
	{
		string GetId();
		object GetInstance();
		TStream Write();
		void Read(TStream Stream);
	}

	public interface IWordProcessorAttributeCreator
	{
		IWordProcessorAttribute CreateWordProcessorAttribute(string aId);
	}

	/// <summary>The attributes of a model: one per id (adding one replaces the attribute of the same id).</summary>
	[Elrevia.Delphi.TUnitName("WordProcessorAttributes")]
	public partial class TWordProcessorAttributeList
	{
		internal readonly List<IWordProcessorAttribute> FItems = new List<IWordProcessorAttribute>();

		public int Count => FItems.Count;
		public IWordProcessorAttribute get_Items(int Index) => FItems[Index];

		public void Add(IWordProcessorAttribute Attribute)
		{
			Delete(Attribute.GetId());
			FItems.Add(Attribute);
		}

		public IWordProcessorAttribute Find(string Id)
		{
			foreach (IWordProcessorAttribute A in FItems)
				if (A.GetId() == Id) return A;
			return null;
		}

		public bool Delete(string Id)
		{
			IWordProcessorAttribute A = Find(Id);
			return A != null && FItems.Remove(A);
		}

		public void Clear() { FItems.Clear(); }

		/// <summary>Writes each attribute (its class and the stream its Write gives) for ReadFrom.</summary>
		public void WriteTo(System.IO.BinaryWriter Writer)
		{
			Writer.Write(FItems.Count);
			foreach (IWordProcessorAttribute A in FItems)
			{
				Writer.Write(A.GetType().FullName);
				TStream S = A.Write();
				Writer.Write((int)S.Length);
				S.Position = 0;
				S.CopyTo(Writer.BaseStream);
				S.Free();
			}
		}

		/// <summary>Takes the attributes WriteTo wrote, each a new one of its class read by its Read, in place of its own.</summary>
		public void ReadFrom(System.IO.BinaryReader Reader)
		{
			Clear();
			for (int I = Reader.ReadInt32(); I > 0; I--)
			{
				IWordProcessorAttribute A = (IWordProcessorAttribute)System.Activator.CreateInstance(typeof(TWordProcessorAttributeList).Assembly.GetType(Reader.ReadString(), true), true);
				TMemoryStream S = new TMemoryStream();
				byte[] B = Reader.ReadBytes(Reader.ReadInt32());
				S.Write(B, 0, B.Length);
				S.Position = 0;
				A.Read(S);
				Add(A);
			}
		}
	}
}
