// The unit class of AuditWpTemplateArchiveUnit (not in the tree): the globals TBaseWpTemplateArchive.SaveAs works with
// (the archives of the templates folders it lists, the name check of its input box, FindName) and the law text of a
// template type that the archive's metadata.xml carries (TWpMetadata.Load reads it back).
using System;
using AuditWpTemplateFunctionsUnit;
using ReSimpleTypesUnit;
using SortedObjectListUnit;

namespace AuditWpTemplateArchiveUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditWpTemplateArchiveUnit")]
	public sealed partial class AuditWpTemplateArchiveUnit
	{
		/// <summary>The archives SaveAs lists (TWpTemplateItem, sorted by SelectCompare) while it asks for the name.</summary>
		public static TSortedObjectList SelectCollection;

		public const TTemplateTypes AllTemplateTypes = TTemplateTypes.ttNoType | TTemplateTypes.ttBFL | TTemplateTypes.ttARL | TTemplateTypes.ttARL_RS | TTemplateTypes.ttISA;

		public static string TemplateTypeToText(TTemplateType TemplateType)
		{
			return ReSimpleTypesUnit.Units.ReSimpleTypesUnit.TemplateTypeToString(TemplateType);
		}

		/// <summary>The archive of Collection named Name (ignoring case), else Item stays null.</summary>
		public static void FindName(TSortedObjectList Collection, string Name, ref TWpTemplateItem Item)
		{
			Item = null;
			for (int I = 0; I < Collection.Count && Item == null; I++)
				if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(((TWpTemplateItem)Collection.get_Items(I)).MallName, Name))
					Item = (TWpTemplateItem)Collection.get_Items(I);
		}

		/// <summary>The name a template archive is saved under: not empty, not that of a standard template (the program's
		/// own, which cannot be replaced); an own archive of that name is replaced (SaveAs).</summary>
		public static bool CheckMallNameSave(string Name)
		{
			if (Name.Trim() == "") return false;
			TWpTemplateItem Item = null;
			if (SelectCollection != null) FindName(SelectCollection, Name, ref Item);
			if (Item == null || !Item.System) return true;
			CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.Warning, 3865, AuditBasicUnit.TAuditBasic.GetMsgText(4), "", "");
			return false;
		}
	}
}
