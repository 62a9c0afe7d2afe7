// TMvFundamentalDataModel's class reference under the name TigerConnectionUnit's TReTigerConnection gives it: gg (its
// instance bph) is FormGroupKey.
namespace MvFundamentalDataUnit
{
	public partial class TMvFundamentalDataModel
	{
		public partial class gg : FormGroupKey
		{
			public static readonly FormGroupKey bph = FormGroupKey.Instance;
		}
	}
}
