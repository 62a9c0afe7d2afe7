using WeltaTix.ConvertMdbSQLiteService;

namespace WeltaTix.ConvertMdbSQLiteService
{
    /// <summary>
    /// Blocking wrappers for host code that cannot await; each call creates a new service instance.
    /// </summary>
    public class DelphiConvertMdbToSQLite : ConvertMdbToSQLiteUnit.IConvertMdbToSQLite
    {
        /// <summary>
        /// Returns false if no ok, true if all was done correctly.
        /// </summary>
        public bool ConvertSQLiteToMdb(string aFromDBFilename, string aToDBFilename, string aDBType)
        {
            IConvertMdbSQLiteService Cnv = new ConvertMdbSQLiteServicee();
            // RunSync blocks the calling thread until the upload and download complete, which can
            // take up to the 30-minute client timeout.
            return WeltaTix.Classes.AsyncHelper.RunSync<bool>(() => Cnv.ConvertSQLiteToMdb(aFromDBFilename, aToDBFilename, aDBType));
        }

        /// <summary>
        /// Returns the string identifier. Will be used with GetConvertedMdb when calling rest api.
        /// </summary>
        public string ConvertSQLiteToMdbAsync(string aFromDBFilename, string aDBType)
        {
            IConvertMdbSQLiteService Cnv = new ConvertMdbSQLiteServicee();
            // The result is the server's job identifier, or an empty string on failure.
            return WeltaTix.Classes.AsyncHelper.RunSync<string>(() => Cnv.ConvertSQLiteToMdbAsync(aFromDBFilename, aDBType));
        }

        /// <summary>
        /// Returns true if the file was saved correctly.
        /// </summary>
        public bool GetConvertedMdb(string aIdentifier, string aToDBFilename)
        {
            IConvertMdbSQLiteService Cnv = new ConvertMdbSQLiteServicee();
            return WeltaTix.Classes.AsyncHelper.RunSync<bool>(() => Cnv.GetConvertedMdb(aIdentifier, aToDBFilename));
        }
    }
}
