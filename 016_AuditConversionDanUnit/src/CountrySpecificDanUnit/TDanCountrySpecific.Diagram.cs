// The diagram analysis of the Danish tree's conclusion (its items are not in the tree; the Danish conversion from 2011.3
// names them: data/conclusion, the head page "graph-conclusion-head" with the four graph pages "graph1-conclusion" ...
// "graph4-conclusion"). Captions are Danish words chosen from the graphs' help topics (result, gross margin, liquidity,
// review); the guids are this tree's.
using MvNavigationTreeUnit;

namespace CountrySpecificDanUnit
{
	public partial class TDanCountrySpecific
	{
		static TMvFormItemMd DiagramItem(MvModelUnit.ModelNode.ModelClassRef FormClass, string FormId, string Caption, string Guid)
		{
			return (TMvFormItemMd)SetAmountOfDocumentation(CountryContext.Instance, new TMvFormItemMd(MvModelUnit.ModelNode.ClassName(FormClass), FormId, Caption, 0, Guid,
				true, false, TItemType.itNormal, true, TVisible.vsNotSet), (TAmountOfDocumentationSet)0x3FFF);
		}

		/// <summary>Adds the diagram analysis head with its four graph pages to ParentItemMd.</summary>
		public static TItemMd AddDiagramAnalysisItemMd(TItemMd ParentItemMd)
		{
			TItemMd Result = ParentItemMd.AddModel(DiagramItem(MvDiagram_AnalysisUnit.TMvDiagram_AnalysisHead_Model.MetaClass.Instance, "graph-conclusion-head", "Diagramanalyse", "{6F1C2A4E-7B3D-4E59-9A1F-2C8D5E6B7A01}"), true);
			string[] Captions = { "Resultat", "Bruttoavance", "Likviditet", "Gennemgang" };
			for (int I = 0; I < Captions.Length; I++)
				Result.AddModel(DiagramItem(MvDiagram_AnalysisUnit.TMvDiagram_Analysis_Model.MetaClass.Instance, "graph" + (I + 1) + "-conclusion", Captions[I], "{6F1C2A4E-7B3D-4E59-9A1F-2C8D5E6B7A0" + (I + 2) + "}"), true);
			return Result;
		}
	}
}
