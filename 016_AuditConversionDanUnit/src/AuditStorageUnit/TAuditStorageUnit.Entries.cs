// The managers of an audit file whose entries the file holds beside the audit manager's and the accounts manager's
// (its word processor documents, its document templates, its APTA test questions) register their read entries in their
// class constructors; these run before any file is read into a storage unit (Delphi runs the units' initialisation at
// the program's start).
namespace AuditStorageUnit
{
	public partial class TAuditStorageUnit
	{
		static TAuditStorageUnit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WordProcessorModelManagerUnit.TWordProcessorModelManager).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AptaQueryManagerUnit.TAptaQueryManager).TypeHandle);
		}
	}
}
