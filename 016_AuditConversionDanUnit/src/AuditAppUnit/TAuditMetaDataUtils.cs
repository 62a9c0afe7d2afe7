/*
 * Implements the storage metadata-utilities interface for the audit application. It forwards
 * metadata validation and the pre-read and post-read hooks to static handlers on AuditApp, passing
 * every argument through unchanged.
 */
namespace AuditAppUnit
{
    [Elrevia.Delphi.TUnitNameAttribute("AuditAppUnit")]
    public class TAuditMetaDataUtils : StorageTypes.IMetaDataUtils
    {
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

        internal bool FDoPreReadData;

        /// <summary>
        /// Stores the storage unit and the pre-read flag. The flag defaults to false when the
        /// caller omits it.
        /// </summary>
        public TAuditMetaDataUtils(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool aDoPreReadData)
            : base()
        {
            FAppStorageUnit = AppStorageUnit;
            FDoPreReadData = aDoPreReadData;
        }

        public void KeepOldValues(StorageTypes.TStorageMetaData OldMetaData, StorageTypes.TStorageMetaData NewMetaData)
        {
        }

        public void Validate(StorageTypes.TStorageMetaData MetaData, bool Reading)
        {
            AuditAppUnit.Units.AuditAppUnit.AuditApp.FS_ValidateMetadata(MetaData, Reading);
        }

        public void PreRead(StorageTypes.IReadManager aReadManager, object aInfo)
        {
            AuditAppUnit.Units.AuditAppUnit.AuditApp.FS_PreRead(aReadManager, aInfo);
        }

        /// <summary>
        /// ReadingOk is passed through as is, so the handler can tell a successful read from a
        /// failed one.
        /// </summary>
        public void PostRead(StorageTypes.IReadManager aReadManager, object aInfo, bool ReadingOk)
        {
            AuditAppUnit.Units.AuditAppUnit.AuditApp.FS_PostRead(aReadManager, aInfo, ReadingOk);
        }

        /// <summary>
        /// Forces the unit class's static initializer to run before this type is first used, so
        /// unit-level state is ready when an instance is created.
        /// </summary>
        static TAuditMetaDataUtils()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
        }
    }
}
