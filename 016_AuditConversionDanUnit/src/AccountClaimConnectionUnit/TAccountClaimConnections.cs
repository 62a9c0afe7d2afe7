/*
 * Builds the list of account-claim connections offered for a storage unit and tracks which of them
 * are selected. GetAccountClaimFromModelOrStr turns each child of the single post-type model into
 * a TAccountClaimConnection. It checks an item when that item's Id appears in the stored comma
 * text, which is read from FConnectionModel if one is present and from FConnectionStr otherwise.
 * When an item's Checked changes, ChildChanged rewrites the model's value from all checked items.
 * MakeShortValueCommaList and the static IsAccountClaimConnected read a selection back.
 */
namespace AccountClaimConnectionUnit {
	using System.Reflection;
	using System.Runtime.InteropServices;

	[Elrevia.Delphi.TUnitName("AccountClaimConnectionUnit")]
	public partial class TAccountClaimConnections: IAccountClaimConnections, System.IDisposable {
		
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal Elrevia.Vcl.TObjectList FList;
		/// <summary>
		/// Comma text of the selected ids, used only when FConnectionModel is null.
		/// </summary>
		internal string FConnectionStr;
		/// <summary>
		/// When set, this is both the source of the selected ids and the target that ChildChanged
		/// writes back to.
		/// </summary>
		internal MvModelUnit.TStrMd FConnectionModel;
		
		/// <summary>
		/// Clears FList first, so each call rebuilds the list from scratch. If no post-type list is
		/// found, or the list holds anything other than exactly one model, FList stays empty.
		/// </summary>
		internal void GetAccountClaimFromModelOrStr() {
			FList.Clear();
			MvAuditStepModelsUnit.TShortStrMd XModel;
			int j, _;
			Elrevia.Vcl.TStringList Connections;
			MvModelUnit.ModelNode PostTypeModelList;
			MvAuditStepModelsUnit.TPostTypeMd PostTypeModel;
			string AText;
			if (FConnectionModel != null) AText = FConnectionModel.Value; else AText = FConnectionStr;
			PostTypeModelList = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeList(FAppStorageUnit, 1);
			if (PostTypeModelList != null && PostTypeModelList.ModelCount() == 1) {
				PostTypeModel = (MvAuditStepModelsUnit.TPostTypeMd)PostTypeModelList.GetModel(0);
				Connections = new Elrevia.Vcl.TStringList();
				try {
					// Parses the stored selection once. Each child model below is then checked
					// exactly when IndexOf finds its Id in this list.
					Connections.CommaText = AText;
					_ = PostTypeModel.ModelCount() - 1;
					for (j = 0; j <= _; j++) {
						XModel = (MvAuditStepModelsUnit.TShortStrMd)PostTypeModel.GetModel(j);
						FList.Add(new TAccountClaimConnection(FAppStorageUnit, this, XModel.Id, XModel.ShortValue, XModel.Value, !(Connections.IndexOf(XModel.Id) == -1)));
					}
				} finally {
					Connections.Free();
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the whole selection from every item, so the stored text always matches the
		/// current checked states. With no model there is nothing to write to.
		/// </summary>
		internal void ChildChanged(TAccountClaimConnection Sender) {
			if (FConnectionModel != null) FConnectionModel.Value = MakeRefCommaList();
		}
		
		/// <summary>
		/// Returns null through the as cast if the entry is not a TAccountClaimConnection;
		/// GetAccountClaimFromModelOrStr adds only that type.
		/// </summary>
		internal TAccountClaimConnection get_AccountClaimConnections(int I) {
			return FList[I] as TAccountClaimConnection;
		}
		
		internal int get_AccountClaimConnectionCount() {
			return FList.Count;
		}
		
		/// <summary>
		/// Joins the ids of checked items in list order with ", ". Example: ids A, B and C with A
		/// and C checked give "A, C"; with none checked the result is the empty string.
		/// </summary>
		internal string MakeRefCommaList() {
			int I, _;
			string Result = "";
			int _d = FList.Count - 1;
			for (I = 0; I <= _d; I++) if (get_AccountClaimConnections(I).Checked) if (!string.IsNullOrEmpty(Result)) Result = Result + ", " + get_AccountClaimConnections(I).Id; else Result = get_AccountClaimConnections(I).Id;
			return Result;
		}
		string IAccountClaimConnections.MakeRefCommaList() { return this.MakeRefCommaList(); }
		/// <summary>
		/// Same walk as MakeRefCommaList, but it joins short names with a bare comma, e.g. checked
		/// short names a and c give "a,c".
		/// </summary>
		internal string MakeShortValueCommaList() {
			int I, _;
			string Result = "";
			int _d = FList.Count - 1;
			for (I = 0; I <= _d; I++) if (get_AccountClaimConnections(I).Checked) if (!string.IsNullOrEmpty(Result)) Result = Result + "," + get_AccountClaimConnections(I).ShortName; else Result = get_AccountClaimConnections(I).ShortName;
			return Result;
		}
		string IAccountClaimConnections.MakeShortValueCommaList() { return this.MakeShortValueCommaList(); }
		
		/// <summary>
		/// Takes the storage unit from the model itself. With a null model the storage unit stays
		/// null and FConnectionStr stays empty, and the list is still built.
		/// </summary>
		public TAccountClaimConnections(MvModelUnit.TStrMd ConnectionModel) {
			FList = new Elrevia.Vcl.TObjectList();
			FConnectionModel = ConnectionModel;
			FConnectionStr = "";
			if (FConnectionModel != null) FAppStorageUnit = MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(FConnectionModel); else FAppStorageUnit = null;
			GetAccountClaimFromModelOrStr();
		}
		
		/// <summary>
		/// Builds from a plain comma string with no model, so later changes to an item's Checked
		/// update nothing outside this object.
		/// </summary>
		public TAccountClaimConnections(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.In] string ConnectionStr) {
			FList = new Elrevia.Vcl.TObjectList();
			FConnectionModel = null;
			FConnectionStr = ConnectionStr;
			FAppStorageUnit = AppStorageUnit;
			GetAccountClaimFromModelOrStr();
		}
		
		public TAccountClaimConnections() {
		}
		protected internal bool Disposed_;
		
		/// <summary>
		/// Disposed_ turns any later call into a no-op, so FList is freed once.
		/// </summary>
		public virtual void Dispose() {
			if(!Disposed_) {
				FList.Free();
				Disposed_ = true;
			}
		}
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool IsAccountClaimConnected(TAccountClaimConnections.AccountClaimConnectionsRef Self, MvModelUnit.TStrMd ConnectionModel, string AccountClaimRef) {
			if (ConnectionModel != null) return IsAccountClaimConnected(Self, ConnectionModel.Value, AccountClaimRef); else return false;
		}
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool IsAccountClaimConnected(TAccountClaimConnections.AccountClaimConnectionsRef Self, [System.Runtime.InteropServices.In] string ConnectionStr, string AccountClaimRef) {
			Elrevia.Vcl.TStringList Connections = new Elrevia.Vcl.TStringList();
			try {
				Connections.CommaText = ConnectionStr;
				return !(Connections.IndexOf(AccountClaimRef) == -1);
			} finally {
				Connections.Free();
			}
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] System.String AName) => Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		public void Dispatch(ref System.Object Message) => Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		static TAccountClaimConnections() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountClaimConnectionUnit.Units.AccountClaimConnectionUnit).TypeHandle);
		}
		public void Free() => Elrevia.Delphi.TObjectHelper.Free(this);
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
		public Elrevia.Delphi.ObjectClassRef ClassType() => Elrevia.Delphi.TObjectHelper.ClassType(this);
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.String ClassName(TAccountClaimConnections.AccountClaimConnectionsRef Self) => Elrevia.Delphi.TObjectHelper.ClassName(Self);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.Boolean ClassNameIs(TAccountClaimConnections.AccountClaimConnectionsRef Self, [System.Runtime.InteropServices.In] System.String Name) => Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
		public static Elrevia.Delphi.ObjectClassRef ClassParent(TAccountClaimConnections.AccountClaimConnectionsRef Self) => Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.Type ClassInfo(TAccountClaimConnections.AccountClaimConnectionsRef Self) => Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.Boolean InheritsFrom(TAccountClaimConnections.AccountClaimConnectionsRef Self, Elrevia.Delphi.ObjectClassRef AClass) => Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static MemberInfo MethodAddress(TAccountClaimConnections.AccountClaimConnectionsRef Self, [System.Runtime.InteropServices.In] System.String AName) => Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.String MethodName(TAccountClaimConnections.AccountClaimConnectionsRef Self, MemberInfo ACode) => Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
	}
}
