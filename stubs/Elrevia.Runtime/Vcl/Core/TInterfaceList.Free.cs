// Replacement of the Delphi RTL Classes' TInterfaceList.Free (016's TRegisterErrorSeeker frees its list).
namespace Elrevia.Vcl
{
	public partial class TInterfaceList
	{
		public void Free() { Elrevia.Delphi.TObjectHelper.Free(this); }
	}
}
