// The unit MvDiagram_AnalysisUnit (not in the tree): the form models of the diagram analysis pages of the conclusion
// (data/conclusion): the head page (TMvDiagram_AnalysisHead_Model, form id "graph-conclusion-head") and the four graph
// pages (TMvDiagram_Analysis_Model, "graph1-conclusion" ... "graph4-conclusion"), which the Danish conversion from
// 2011.3 (TAuditConversionDan.Conversion2012_1) makes of the older pages of TMvDiagram_AnalysisModel. A graph page is one of the diagram
// analysis models, as the frame takes it; their models are made by PageFactory (TMvDiagram_AnalysisModel.PageFactory.cs).
using System;
using System.Runtime.InteropServices;
using AuditFormMdUnit;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvDiagram_AnalysisUnit
{
	public partial class TMvDiagram_AnalysisModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaClass : AuditFormMdFactory
		{
			public static new MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(TMvDiagram_AnalysisModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
		}
		public TMvDiagram_AnalysisModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvDiagram_AnalysisModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
	}

	public partial class TMvDiagram_Analysis_Model : TMvDiagram_AnalysisModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new partial class MetaClass : TMvDiagram_AnalysisModel.MetaClass
		{
			public static new MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(TMvDiagram_Analysis_Model).TypeHandle; FClassParent = TMvDiagram_AnalysisModel.MetaClass.Instance; }
		}
		public TMvDiagram_Analysis_Model(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvDiagram_Analysis_Model(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
	}

	public partial class TMvDiagram_AnalysisHead_Model : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaClass : AuditFormMdFactory
		{
			public static new MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(TMvDiagram_AnalysisHead_Model).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
		}
		public TMvDiagram_AnalysisHead_Model(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvDiagram_AnalysisHead_Model(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
	}
}

namespace MvDiagram_AnalysisUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvDiagram_AnalysisUnit")]
	public sealed partial class MvDiagram_AnalysisUnit { }
}
