/*
 * Extends the string model with a second text, the short value, which is carried through copying
 * and XML storage. SetXmlValue reads the short value from an "sv" child element. ToXmlElement
 * writes that element back only when the short value is non-empty, so an empty short value and a
 * missing element load the same way.
 */
namespace MvAuditStepModelsUnit {
	using System.Runtime.InteropServices;

	[Elrevia.Delphi.TUnitName("MvAuditStepModelsUnit")]
	public partial class TShortStrMd: MvModelUnit.TStrMd {
		
		internal string FShortValue;
		
		/// <summary>
		/// Uses an ordinal comparison, so only a real change sets Changed; assigning the same text
		/// leaves the model unmarked.
		/// </summary>
		internal void SetShortValue([System.Runtime.InteropServices.In] string Value) {
			if (System.String.CompareOrdinal(FShortValue, Value) != 0) {
				FShortValue = Value;
				Changed = true;
			}
		}
		
		public TShortStrMd(string Id, string DefaultValue, string ShortValue): base(Id, DefaultValue) => FShortValue = ShortValue;
		
		public TShortStrMd(string Id, [System.Runtime.InteropServices.In] string Caption, string DefaultValue, string ShortValue): base(Id, Caption, DefaultValue) => FShortValue = ShortValue;
		
		/// <summary>
		/// The copy gets the current Value as its default value, along with the same Id, Caption
		/// and short value.
		/// </summary>
		public override MvModelUnit.TFldMd Duplicate() {
			return new TShortStrMd(Id, Caption, Value, FShortValue);
		}
		
		/// <summary>
		/// The base class reads the common fields first; a missing "sv" node sets the short value
		/// to the empty string.
		/// </summary>
		public override void SetXmlValue(Elrevia.Vcl.IXMLNode ModelElement) {
			base.SetXmlValue(ModelElement);
			Elrevia.Vcl.IXMLNode N = ModelElement.GetChildNodes().FindNode("sv");
			if (N != null) FShortValue = N.GetText(); else FShortValue = "";
		}
		
		/// <summary>
		/// Builds the base element first and then appends the "sv" text node under it.
		/// </summary>
		public override Elrevia.Vcl.IXMLNode ToXmlElement(Elrevia.Vcl.IXMLNode ParentElement, [System.Runtime.InteropServices.DefaultParameterValue(null)] MvModelUnit.TWriteXmlParam Param) {
			Elrevia.Vcl.IXMLNode Result;
			Result = base.ToXmlElement(ParentElement, Param);
			if (System.String.CompareOrdinal(FShortValue, "") != 0) MvModelUnit.ModelNode.AppendTextNode(ClassType() as TShortStrMd.ShortStrMdRef, Result, "sv", FShortValue);
			return Result;
		}
		
		[System.ComponentModel.Browsable(false)]
		public string ShortValue {
			get => FShortValue;
			[param: System.Runtime.InteropServices.In]
			set => SetShortValue(value);
		}
		static TShortStrMd() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit).TypeHandle);
		}
		public TShortStrMd(string Id, string DefaultValue): base(Id, DefaultValue) {
		}
		
		public TShortStrMd(string Id, [System.Runtime.InteropServices.In] string Caption, bool Def): base(Id, Caption, Def) {
		}
		
		[Elrevia.Delphi.TIdentifierAttribute("CreateXml")]
		public TShortStrMd(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag Owner): base(ModelElement, FileVersion, Owner) {
		}
		
		public TShortStrMd([System.Runtime.InteropServices.In] string Id): base(Id) {
		}
		
		public TShortStrMd(): base() {
		}
	}
}
