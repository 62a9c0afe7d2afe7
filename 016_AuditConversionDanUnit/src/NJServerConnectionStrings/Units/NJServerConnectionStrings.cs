// The strings of the bureau server connection (unit NJServerConnectionStrings, not in the tree): the messages of the
// transfer of audit files to the bureau's clients (TransferToKlientDataModule), and the folder of the year documents in a
// client's folder.
namespace NJServerConnectionStrings.Units
{
	[Elrevia.Delphi.TUnitName("NJServerConnectionStrings")]
	public sealed partial class NJServerConnectionStrings
	{
		public const string ReadFileValidateErrorStr = "Filen kunde inte läsas och kommer inte att importeras.";
		public const string MissingClientSsnOrNameErrorStr = "organisationsnummer eller namn saknas i filen.";
		public const string FilePeriodErrorStr = "Filen saknar ett giltigt räkenskapsår och kommer inte att importeras.";
		public const string YearDocumentsFolderStr = "Årsdokument";
	}
}
