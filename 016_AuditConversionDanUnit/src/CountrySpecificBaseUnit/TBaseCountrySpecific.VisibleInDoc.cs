// The class methods of TBaseCountrySpecific (not in the tree) that the conversions ask, through the class of the
// file's country specific (ClassType(CountrySpecific)), while they give the tree items their documentation amounts:
// whether the country shows an item at the minimal level although it is not marked for small documentation, and
// whether it takes an item marked for small documentation out of the limited level. The base class lists no item.
namespace CountrySpecificBaseUnit
{
	public abstract partial class TBaseCountrySpecific
	{
		public partial class ClassSelfHandle
		{
			public virtual bool AddVisibleInMinimalDoc(string GUID) { return false; }

			public virtual bool RemoveAsVisibleInLimitedDoc(string GUID) { return false; }
		}
	}
}
