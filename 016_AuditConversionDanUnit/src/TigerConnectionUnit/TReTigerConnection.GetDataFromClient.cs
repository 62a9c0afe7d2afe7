// TReTigerConnection.GetDataFromClient (not in the tree): what the WPF template guide (013) reads of the file's bureau
// client, its person type and its regulatory.
namespace TigerConnectionUnit
{
  public partial class TReTigerConnection
  {
    /// <summary>The person type and regulatory id the bureau keeps for the client; false (both left as they were) when
    /// the bureau is not logged in to or does not know the client.</summary>
    public bool GetDataFromClient(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string ClientId, ref tiCustomClientUnit.TPersonType PersonType, ref int RegulatoryId)
    {
      if ((tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() && !Login()) || !ClientExists(ClientId))
        return false;
      tiCustomClientUnit.TtiCustomClient Client = GetClient(Elrevia.Vcl.Units.SysUtils.StringToGUID(ClientId));
      PersonType = Client.PersonType;
      RegulatoryId = Client.RegulatoryId;
      Client.Free();
      return true;
    }
  }
}
