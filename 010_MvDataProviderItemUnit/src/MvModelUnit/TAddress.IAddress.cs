// MvModelUnit.IAddress (not in the tree): the address interface 016's page factories keep a TAddress in.
using System.Runtime.InteropServices;

namespace MvModelUnit
{
	public interface IAddress
	{
		string GetAsString();
		void SetPath([In] string Path);
	}

	public partial class TAddress : IAddress { }

	public partial class ModelNode
	{
		public ModelNode GetModelWithAddress(IAddress Address)
		{
			return Address == null ? null : GetModelWithAddress(Address.GetAsString());
		}
	}
}
