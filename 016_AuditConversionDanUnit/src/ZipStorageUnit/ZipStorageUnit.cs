// The zip side of the storage archive (unit ZipStorageUnit, not in the tree): a write manager that also puts named
// files into the archive (TAuditModelManager adds its index files this way).
using Elrevia.Vcl;

namespace ZipStorageUnit
{
	public interface IZipWriteManager
	{
		/// <summary>Puts the stream's content into the archive under Name.</summary>
		void Zip(TStream Stream, string Name);
	}
}
