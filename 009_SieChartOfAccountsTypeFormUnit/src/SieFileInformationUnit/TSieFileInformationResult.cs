/*
 * Four public boolean fields with no behaviour, holding findings about one file.
 */
namespace SieFileInformationUnit
{
    public class TSieFileInformationResult
    {
        public bool FileExists;
        
        public bool FileIsASieFile;
        
        public bool ContainsAsciiCodeZero;
        
        public bool ContainsJournalEntries;

    }
}
