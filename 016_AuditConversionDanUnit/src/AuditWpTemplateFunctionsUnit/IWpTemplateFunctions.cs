/*
 * Declares template operations: create a model from a template identified by a GUID string, save
 * or load an editable template, pick an archive and load its templates, choose documents, and add
 * entries to sorted selection collections. Creating returns an int; selecting and loading return
 * bool.
 */
using AuditStorageUnit;
using Elrevia.Delphi;
using BaseAppStorageUnit;
using ReSimpleTypesUnit;
using DocumentGeneratorModelManagerUnit;
using System.Runtime.InteropServices;
using WpMetadataUnit;
using WpSelectionListUnit;
using SortedObjectListUnit;

namespace AuditWpTemplateFunctionsUnit
{
	
	#region AuditWpTemplateFunctionsUnit.IWpTemplateFunctions
	[Elrevia.Delphi.TUnitName("AuditWpTemplateFunctionsUnit")]
	public interface IWpTemplateFunctions
	{
		int CreateNewWpModelFromDgdTemplate(TBaseAppStorageUnit AppStorageUnit, string TemplateGuid, string Name);
		void SaveEditableDgdTemplate(TDocumentGeneratorModelManager TemplateDgdModelManager);
		bool LoadEditableDgdTemplate(TDocumentGeneratorModelManager TemplateDgdModelManager);
		/// <summary>
		/// TemplateArchiveName and ArchiveFileName are passed by ref, so the implementation can
		/// hand back the chosen archive through them alongside the bool result.
		/// </summary>
		bool SelectTemplateArchive(ref string TemplateArchiveName, TTemplateTypes TemplateTypes, ref string ArchiveFileName, string KeyStr, string Header);
		void LoadTemplatesFromArchive(TBaseAppStorageUnit AppStorageUnit, string TemplateArchiveFilePath, TWpSelectionList DocSelect);
		void ChooseArchiveAndLoadTemplates(TBaseAppStorageUnit AppStorageUnit, TTemplateTypes TemplateTypes);
		bool SelectWhichDocuments(TDocumentGeneratorModelManager TemplateDgdModelManager, bool SameTemplateType, bool Template, [In] TWpMetadata Metadata, [In] TWpSelectionList WpSelectionList);
		/// <summary>
		/// Numbers, like UsedNumbers in the next method, is a byte array passed by ref, so the
		/// implementation may replace the whole array and not only change its contents.
		/// </summary>
		void AddFileNameCollection(TSortedObjectList SelColl, ref byte[] Numbers, bool SystemTemplate, [In] string TemplateFileName, bool MasterFile, TTemplateTypes TemplateTypes);
		void AddMallToCollection(TSortedObjectList SelColl, TTemplateTypes TemplateTypes, ref byte[] UsedNumbers);
		void LoadDefaultTemplate(TBaseAppStorageUnit AppStorageUnit);
	}
	
	#endregion
	
} /* namespace AuditWpTemplateFunctionsUnit */
