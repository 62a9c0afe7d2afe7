// AuditWpRoutinesUnit.TWpRoutines (not in the tree; the unit's other types stand in AuditWpRoutinesUnit.cs): the routines
// over the audit file's word processor documents (TAuditStorageUnit.WpModelManager) and document templates
// (DgdModelManager): their audit attributes, which document is made from which template, and where the document
// generator finds templates and its default style. Only the members the tree's callers use so far are written.
using System;
using AuditWpAttributeUnit;
using AuditWpTemplateAttributeUnit;
using BaseAppStorageUnit;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using WordProcessorAttributes;
using WordProcessorModelUnit;

namespace AuditWpRoutinesUnit
{
	[Elrevia.Delphi.TUnitName("AuditWpRoutinesUnit")]
	public partial class TWpRoutines
	{
		/// <summary>The default style template (searched in the folders of TAuditStorageUnit.InitDGDStyleModelManager);
		/// its name is not in the tree.</summary>
		public static string DefaultStyleFileName()
		{
			return "DefaultStyle.dgd";
		}

		/// <summary>The folders the document generator searches for templates: the program folder and, when it is another,
		/// the templates folder, each quoted, separated by ";" (as TAuditStorageUnit.InitDGDStyleModelManager).</summary>
		public static string GetWpTemplatePaths()
		{
			string ProgramPath = CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath;
			string PathTemplates = RePaths.Units.RePaths.GetTemplatesPath(true);
			if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(PathTemplates, ProgramPath))
				return "\"" + ProgramPath + "\"";
			return "\"" + ProgramPath + "\";\"" + PathTemplates + "\"";
		}

		/// <summary>The audit attribute of the document; a document without one gets an empty one.</summary>
		public static TAuditWpAttribute GetWpAttribute(TWordProcessorModel WpModel)
		{
			IWordProcessorAttribute Attribute = WpModel.GetAttribute(TAuditWpAttribute.cId);
			if (Attribute == null)
			{
				Attribute = new TAuditWpAttribute();
				WpModel.Attributes.Add(Attribute);
			}
			return (TAuditWpAttribute)Attribute.GetInstance();
		}

		/// <summary>The audit attribute of the template; a template without one gets an empty one.</summary>
		public static TAuditWpTemplateAttribute GetWpTemplateAttribute(TDocumentGeneratorModel DgdModel)
		{
			IWordProcessorAttribute Attribute = DgdModel.Attributes.Find(TAuditWpTemplateAttribute.cId);
			if (Attribute == null)
			{
				Attribute = new TAuditWpTemplateAttribute();
				DgdModel.Attributes.Add(Attribute);
			}
			return (TAuditWpTemplateAttribute)Attribute.GetInstance();
		}

		/// <summary>The document is made from a template of the file.</summary>
		public static bool IsWpConnectedToTemplate(TWordProcessorModel WpModel)
		{
			return WpModel.GetAttribute(TDocumentGeneratorWordProcessorAttribute.cId) != null;
		}

		/// <summary>The document made from the template, or null.</summary>
		public static TWordProcessorModel FindWpConnectedToTemplate(TBaseAppStorageUnit AppStorageUnit, TDocumentGeneratorModel DgdModel)
		{
			return ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).DgdModelManager.GetWpModel(DgdModel, false);
		}

		/// <summary>The template the document is made from, or null.</summary>
		public static TDocumentGeneratorModel FindTemplateConnectedToWp(TBaseAppStorageUnit AppStorageUnit, TWordProcessorModel WpModel)
		{
			return ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).DgdModelManager.FindModel(WpModel);
		}

		/// <summary>Deletes every document template of the file (the documents made from them stay).</summary>
		public static void DeleteAllDgdTemplates(TBaseAppStorageUnit AppStorageUnit)
		{
			TDocumentGeneratorModelManager DgdModelManager = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).DgdModelManager;
			for (int I = DgdModelManager.ModelsCount - 1; I >= 0; I--)
				DgdModelManager.DeleteModel(DgdModelManager[I].Identifier);
		}
	}
}
