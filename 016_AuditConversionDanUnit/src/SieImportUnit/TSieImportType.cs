// SieImportUnit's import modes (TSieFileReader.Import / GetFileName): a SIE file, the SIE file inside a closing-of-books
// archive (.bks, .pbs), a file from Compact.
namespace SieImportUnit
{
	public enum TSieImportType : byte
	{
		sitDefault,
		sitBokslut,
		sitCompact
	}
}
