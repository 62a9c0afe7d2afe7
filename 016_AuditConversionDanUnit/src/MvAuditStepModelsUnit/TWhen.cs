// One time of an audit step (TWhen; not in the tree): the step is done at the "when" WhenRef of the template's when-list
// (TAuditStepHandler.FindWhenRef) and carries the work-paper state of that time: note, status (ReTypes.TWhenStatusSet),
// its date and signature, reference, period number, amount, special risk. Clear empties that state (the year change,
// TAuditStepHandler.ClearStatusAndNotesInPost). Written as a "when" element under the step's "when-list".
using System.Globalization;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace MvAuditStepModelsUnit
{
	[TUnitName("MvAuditStepModelsUnit")]
	public partial class TWhen
	{
		internal TStepMd FOwner;
		internal string FWhenRef;
		public string Note;
		public string PeriodNumber;
		public string Amount;
		public ReTypes.TWhenStatusSet Status;
		public TDateTime StatusDate;
		public string StatusSign;
		public string Referens;
		public bool SpecialRisk;

		/// <summary>Every caller passes "" for the three texts and the sign (their order is not shown by the tree).</summary>
		public TWhen(TStepMd Owner, [In] string WhenRef, [In] string Note, [In] string PeriodNumber, [In] string Amount, ReTypes.TWhenStatusSet Status, [In] string StatusSign, bool SpecialRisk)
		{
			FOwner = Owner;
			FWhenRef = WhenRef;
			this.Note = Note;
			this.PeriodNumber = PeriodNumber;
			this.Amount = Amount;
			this.Status = Status;
			this.StatusSign = StatusSign;
			this.SpecialRisk = SpecialRisk;
			Referens = "";
		}

		internal TWhen(TStepMd Owner, IXMLNode Element)
			: this(Owner, BasicXmlUnit.TXml.GetTextElement(Element, "ref"), MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.XmlClassRef.Instance, BasicXmlUnit.TXml.GetTextElement(Element, "note")),
				BasicXmlUnit.TXml.GetTextElement(Element, "period-number"), BasicXmlUnit.TXml.GetTextElement(Element, "amount"), default(ReTypes.TWhenStatusSet),
				BasicXmlUnit.TXml.GetTextElement(Element, "status-sign"), Units.MvAuditStepModelsUnit.StrToBoolean(BasicXmlUnit.TXml.GetTextElement(Element, "special-risk")))
		{
			int S;
			if (int.TryParse(BasicXmlUnit.TXml.GetTextElement(Element, "status"), NumberStyles.Integer, CultureInfo.InvariantCulture, out S)) Status = (ReTypes.TWhenStatusSet)S;
			double D;
			StatusDate = double.TryParse(BasicXmlUnit.TXml.GetTextElement(Element, "status-date"), NumberStyles.Float, CultureInfo.InvariantCulture, out D) ? D : 0;
			Referens = BasicXmlUnit.TXml.GetTextElement(Element, "referens");
		}

		internal void ToXmlElement(IXMLNode Parent, bool IsAuditStepTemplate)
		{
			IXMLNode Element = Parent.AddChild("when");
			Element.AddChild("ref").SetText(FWhenRef ?? "");
			if (IsAuditStepTemplate) return;
			Element.AddChild("note").SetText(Note ?? "");
			Element.AddChild("period-number").SetText(PeriodNumber ?? "");
			Element.AddChild("amount").SetText(Amount ?? "");
			Element.AddChild("status").SetText(((int)Status).ToString(CultureInfo.InvariantCulture));
			Element.AddChild("status-date").SetText(((double)StatusDate).ToString("R", CultureInfo.InvariantCulture));
			Element.AddChild("status-sign").SetText(StatusSign ?? "");
			Element.AddChild("referens").SetText(Referens ?? "");
			Element.AddChild("special-risk").SetText(Units.MvAuditStepModelsUnit.BooleanToStr(SpecialRisk));
		}

		public string WhenRef { get { return FWhenRef; } set { if (FWhenRef != value) { FWhenRef = value; if (FOwner != null) FOwner.Changed = true; } } }

		public TStepMd Owner { get { return FOwner; } }

		/// <summary>A note or a status is set.</summary>
		public bool NoteOrStatusExist() { return !string.IsNullOrEmpty(Note) || Status != default(ReTypes.TWhenStatusSet); }

		/// <summary>Empties the work-paper state of this time (the step keeps the time itself).</summary>
		public void Clear()
		{
			Note = "";
			PeriodNumber = "";
			Amount = "";
			Status = default(ReTypes.TWhenStatusSet);
			StatusDate = 0;
			StatusSign = "";
			Referens = "";
			SpecialRisk = false;
			if (FOwner != null) FOwner.Changed = true;
		}
	}
}
