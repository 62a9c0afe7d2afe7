// The model of a post type (TPostTypeMd; only its class reference is in the tree): id, caption and guid, whether its
// items (the account claims, TShortStrMd children) are sorted and whether several may be chosen.
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;

namespace MvAuditStepModelsUnit
{
	public partial class TPostTypeMd
	{
		public partial class PostTypeMdFactory
		{
			public static PostTypeMdFactory PostTypeMdFactoryInstance;
		}

		internal string FGuid;
		internal bool FSort;
		internal bool FMultiple;

		public TPostTypeMd([In] string Id, [In] string Caption, [In] string Guid, bool Sort, bool Multiple) : base(Id, Caption)
		{
			FGuid = Guid;
			FSort = Sort;
			FMultiple = Multiple;
		}

		public TPostTypeMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag)
		{
			FGuid = ChildTextValue(null, ModelElement, "guid");
			FSort = Units.MvAuditStepModelsUnit.StrToBoolean(ChildTextValue(null, ModelElement, "sort"));
			FMultiple = Units.MvAuditStepModelsUnit.StrToBoolean(ChildTextValue(null, ModelElement, "multiple"));
		}

		protected override void WriteValueXml(IXMLNode Element, TWriteXmlParam Param)
		{
			AppendTextNode(null, Element, "guid", FGuid);
			AppendTextNode(null, Element, "sort", Units.MvAuditStepModelsUnit.BooleanToStr(FSort));
			AppendTextNode(null, Element, "multiple", Units.MvAuditStepModelsUnit.BooleanToStr(FMultiple));
		}

		public string Guid { get { return FGuid; } }
		public bool Sort { get { return FSort; } }
		public bool Multiple { get { return FMultiple; } }
	}
}
