using System.Threading.Tasks;

namespace WeltaTix.ConvertMdbSQLiteService
{
    /// <summary>
    /// The calls of the MDB/SQLite conversion web service (ConvertMdbSQLiteServicee).
    /// </summary>
    public interface IConvertMdbSQLiteService
    {
        Task<bool> ConvertSQLiteToMdb(string fromDBFilename, string toDBFilename, string dBType);
        Task<string> ConvertSQLiteToMdbAsync(string fromDBFilename, string dBType);
        Task<bool> GetConvertedMdb(string identifier, string toDBFilename);
    }
}
