// AccountRowModelManagerUnit.TAccountRowModelManagerReadEntry (not in the tree): the read entry of an audit or
// annual-account file's "AccountRowModelManager" entry, which TTransferAnnualAccount asks the read manager to make and
// read; like TAuditModelManagerReadEntry it adds nothing to the base entry's reading.
using Elrevia.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;

namespace AccountRowModelManagerUnit
{
	public class TAccountRowModelManagerReadEntry : TStorageReadEntry
	{
		public TAccountRowModelManagerReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
		{
		}
	}
}
