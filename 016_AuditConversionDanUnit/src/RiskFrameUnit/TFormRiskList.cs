/*
 * Holds an ordered list of risk groups, each a TFormRisks with a caption and its risks, and writes
 * them out as text into a memo, a rich edit or a string list. Add appends a new empty group and
 * returns it so the caller can fill it. Each FillControl overload skips groups with no risks and
 * writes the group caption, then each risk in turn. Inherent risks get a notation or note followed
 * by optional special-risk, post-connection and account-claim markers; control risks get their
 * notation only. Account-claim ids are turned into short names through a temporary
 * TAccountClaimConnections.
 */
namespace RiskFrameUnit {
	using System.Reflection;
	using System.Runtime.InteropServices;

	[Elrevia.Delphi.TUnitName("RiskFrameUnit")]
	public partial class TFormRiskList: IFormRiskList, System.IDisposable {
		
		internal Elrevia.Vcl.TObjectList FList;
		
		/// <summary>
		/// Uses an as cast, so an entry that is not a TFormRisks comes back as null; Add stores
		/// only TFormRisks.
		/// </summary>
		internal TFormRisks get_FormRisks(int I) {
			return FList[I] as TFormRisks;
		}
		
		internal int get_FormRiskCount() {
			return FList.Count;
		}
		
		/// <summary>
		/// Builds the connection list from the string rather than a model, so nothing is written
		/// back, and returns its short-name list. Example: if the post-type list holds A, B and C
		/// with short names a, b and c, and the stored text selects A and C, the result is "a,c".
		/// </summary>
		internal string ConvertConnectedAccountClaim_MdTextToUiText(BaseAppStorageUnit.TBaseAppStorageUnit aAppStorageUnit, string ModelText) {
			AccountClaimConnectionUnit.IAccountClaimConnections Connections = new AccountClaimConnectionUnit.TAccountClaimConnections(aAppStorageUnit, ModelText);
			return Connections.MakeShortValueCommaList();
		}
		
		/// <summary>
		/// The memo form always writes post connections and has no switches for the optional parts;
		/// Clear defaults to true.
		/// </summary>
		internal void FillControl(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TMemo Memo, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool Clear) {
			if (Clear) Memo.Clear();
			int I;
			TRiskObj RiskObj;
			int j, _;
			TFormRisks FormRisks;
			TInherentRiskObj FRisk;
			int _d = get_FormRiskCount() - 1;
			for (I = 0; I <= _d; I++) {
				FormRisks = get_FormRisks(I);
				if (FormRisks.GetCount() > 0) {
					// Two blank lines go before every non-empty group except the group at index 0.
					if (I != 0) {
						Memo.Lines.Add("");
						Memo.Lines.Add("");
					}
					Memo.Lines.Add(FormRisks.Caption + ":");
					_ = FormRisks.GetCount() - 1;
					for (j = 0; j <= _; j++) {
						// A single blank line separates the risks inside a group.
						if (j != 0) Memo.Lines.Add("");
						 {
							RiskObj = FormRisks.GetRisk(j);
							if (RiskObj is TInherentRiskObj) {
								FRisk = RiskObj as TInherentRiskObj;
								Memo.Lines.Add(FRisk.Notation);
								// Each part is its own memo line: the notation, an optional [SR]
								// line, then the post-connection text.
								if (FRisk.SpecialRisk) Memo.Lines.Add("[SR]");
								Memo.Lines.Add(FRisk.PostConnections);
							} else if (RiskObj is TControlRiskObj) {
								Memo.Lines.Add(RiskObj.Notation);
								Memo.Lines.Add("");
							}
						}}
				}
			}
		}
		/// <summary>
		/// These interface members forward to the internal overloads with the same signature.
		/// </summary>
		void IFormRiskList.FillControl(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TMemo Memo, bool Clear) {
			this.FillControl(AppStorageUnit, Memo, Clear);
		}
		
		internal void FillControl(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TRichEdit RichEdit, int FontSize, bool WriteSpecialRisk, bool WritePostConnections, bool Clear, bool OnlyCaptionAndText, bool WriteAccountClaim) {
			if (Clear) RichEdit.Clear();
			// Converts points to pixels as round(FontSize / 72 * PixelsPerInch); e.g. 10 at 96
			// pixels per inch gives round(13.33) = 13, so Height is -13.
			RichEdit.Font.Height = - System.Convert.ToInt32(System.Math.Round(FontSize / 72d * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch));
			int I;
			TRiskObj RiskObj;
			int j, _;
			TFormRisks FormRisks;
			TInherentRiskObj FRisk;
			int _d = get_FormRiskCount() - 1;
			for (I = 0; I <= _d; I++) {
				FormRisks = get_FormRisks(I);
				if (FormRisks.GetCount() > 0) {
					if (I != 0) {
						RichEdit.Lines.Add("");
						RichEdit.Lines.Add("");
					}
					// Inserts the caption in bold through SelText; the style is reset to plain
					// before each inherent risk's text.
					RichEdit.SelAttributes.Style = Elrevia.Vcl.TFontStyles.fsBold;
					RichEdit.SelText = FormRisks.Caption;
					_ = FormRisks.GetCount() - 1;
					for (j = 0; j <= _; j++) {
						RiskObj = FormRisks.GetRisk(j);
						if (j != 0) RichEdit.Lines.Add("");
						if (RiskObj is TInherentRiskObj) {
							FRisk = RiskObj as TInherentRiskObj;
							RichEdit.SelAttributes.Style = default(Elrevia.Vcl.TFontStyles);
							RichEdit.Lines.Add("");
							// OnlyCaptionAndText picks RiskNote instead of Notation; the bracketed
							// markers below are appended through SelText after it.
							if (OnlyCaptionAndText) RichEdit.SelText = FRisk.RiskNote; else RichEdit.SelText = FRisk.Notation;
							// Written only when the risk is special and WriteSpecialRisk is also
							// set.
							if (FRisk.SpecialRisk & WriteSpecialRisk) RichEdit.SelText = "[SR]";
							if (WritePostConnections) RichEdit.SelText = "[" + FRisk.PostConnections + "]";
							// Converts the risk's stored account-claim ids to short names on each
							// call, so every risk builds its own connection list.
							if (WriteAccountClaim) RichEdit.SelText = "[" + ConvertConnectedAccountClaim_MdTextToUiText(AppStorageUnit, FRisk.AccountClaimConnections) + "]";
						} else if (RiskObj is TControlRiskObj) AuditBasicUnit.TAuditBasic.AddStringInRichEdit(RichEdit, FontSize, default(Elrevia.Vcl.TFontStyles), RiskObj.Notation);
					}
				}
			}
		}
		void IFormRiskList.FillControl(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TRichEdit RichEdit, int FontSize, bool WriteSpecialRisk, bool WritePostConnections, bool Clear, bool OnlyCaptionAndText, bool WriteAccountClaim) {
			this.FillControl(AppStorageUnit, RichEdit, FontSize, WriteSpecialRisk, WritePostConnections, Clear, OnlyCaptionAndText, WriteAccountClaim);
		}
		
		/// <summary>
		/// A null StringList makes the call do nothing. Unlike the memo and rich-edit forms, this
		/// one writes no blank lines, gives each caption a "** " prefix and puts each part in its
		/// own entry.
		/// </summary>
		internal void FillControl(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TStringList StringList, bool WriteSpecialRisk, bool WritePostConnections, bool Clear, bool OnlyCaptionAndText, bool WriteAccountClaim) {
			if (StringList != null) {
				if (Clear) StringList.Clear();
				int I;
				TRiskObj RiskObj;
				int j, _;
				TFormRisks FormRisks;
				TInherentRiskObj FRisk;
				int _d = get_FormRiskCount() - 1;
				for (I = 0; I <= _d; I++) {
					FormRisks = get_FormRisks(I);
					if (FormRisks.GetCount() > 0) {
						StringList.Add("** " + FormRisks.Caption);
						_ = FormRisks.GetCount() - 1;
						for (j = 0; j <= _; j++) {
							RiskObj = FormRisks.GetRisk(j);
							if (RiskObj is TInherentRiskObj) {
								FRisk = RiskObj as TInherentRiskObj;
								if (OnlyCaptionAndText) StringList.Add(FRisk.RiskNote); else StringList.Add(FRisk.Notation);
								if (FRisk.SpecialRisk & WriteSpecialRisk) StringList.Add("[SR]");
								if (WritePostConnections) StringList.Add("[" + FRisk.PostConnections + "]");
								// Produces, e.g., "[a,c]", or "[]" when no connection is selected.
								if (WriteAccountClaim) StringList.Add("[" + ConvertConnectedAccountClaim_MdTextToUiText(AppStorageUnit, FRisk.AccountClaimConnections) + "]");
							} else if (RiskObj is TControlRiskObj) StringList.Add(RiskObj.Notation);
						}
					}
				}
			}
		}
		void IFormRiskList.FillControl(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TStringList StringList, bool WriteSpecialRisk, bool WritePostConnections, bool Clear, bool OnlyCaptionAndText, bool WriteAccountClaim) {
			this.FillControl(AppStorageUnit, StringList, WriteSpecialRisk, WritePostConnections, Clear, OnlyCaptionAndText, WriteAccountClaim);
		}
		
		/// <summary>
		/// Starts with an empty group list; Add appends to it.
		/// </summary>
		public TFormRiskList() {
			FList = new Elrevia.Vcl.TObjectList();
		}
		protected internal bool Disposed_;
		
		/// <summary>
		/// Disposed_ makes repeated calls free FList only once.
		/// </summary>
		public virtual void Dispose() {
			if(!Disposed_) {
				FList.Free();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Groups keep the order of the Add calls, which is the order in which FillControl writes
		/// them.
		/// </summary>
		public TFormRisks Add([System.Runtime.InteropServices.In] string FormCaption) {
			var Result = new TFormRisks(FormCaption);
			FList.Add(Result);
			return Result;
		}
		public object FieldAddress([System.Runtime.InteropServices.In] System.String AName) => Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		public void Dispatch(ref System.Object Message) => Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		static TFormRiskList() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RiskFrameUnit.Units.RiskFrameUnit).TypeHandle);
		}
		public void Free() => Elrevia.Delphi.TObjectHelper.Free(this);
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
		public Elrevia.Delphi.ObjectClassRef ClassType() => Elrevia.Delphi.TObjectHelper.ClassType(this);
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.String ClassName(TFormRiskList.FormRiskListRef Self) => Elrevia.Delphi.TObjectHelper.ClassName(Self);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.Boolean ClassNameIs(TFormRiskList.FormRiskListRef Self, [System.Runtime.InteropServices.In] System.String Name) => Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
		public static Elrevia.Delphi.ObjectClassRef ClassParent(TFormRiskList.FormRiskListRef Self) => Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.Type ClassInfo(TFormRiskList.FormRiskListRef Self) => Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.Boolean InheritsFrom(TFormRiskList.FormRiskListRef Self, Elrevia.Delphi.ObjectClassRef AClass) => Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static MemberInfo MethodAddress(TFormRiskList.FormRiskListRef Self, [System.Runtime.InteropServices.In] System.String AName) => Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.String MethodName(TFormRiskList.FormRiskListRef Self, MemberInfo ACode) => Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
	}
}
