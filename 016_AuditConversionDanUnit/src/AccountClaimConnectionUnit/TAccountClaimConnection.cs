/*
 * Represents one selectable account-claim connection: an id, a full name, a short name and a
 * checked flag, with a caption built from the two names. The owning TAccountClaimConnections
 * creates the items, and each item calls the owner's ChildChanged whenever Checked actually
 * changes, so the owner can write the new selection back to its model.
 */
namespace AccountClaimConnectionUnit {
	using System.Reflection;
	using System.Runtime.InteropServices;

	[Elrevia.Delphi.TUnitName("AccountClaimConnectionUnit")]
	public partial class TAccountClaimConnection {
		
		/// <summary>
		/// Owner that is told about every real change of Checked; it must be set before Checked is
		/// assigned through the property.
		/// </summary>
		internal TAccountClaimConnections FOwner;
		internal string FId;
		internal string FName;
		internal string FShortName;
		internal bool FChecked;
		
		/// <summary>
		/// Compares first, so assigning the value already held does nothing and raises no
		/// ChildChanged call. On a real change the field is updated before the owner is told, so
		/// the owner reads the new state.
		/// </summary>
		internal void SetChecked([System.Runtime.InteropServices.In] bool Value) {
			if (FChecked != Value) {
				FChecked = Value;
				FOwner.ChildChanged(this);
			}
		}
		
		/// <summary>
		/// Joins the full and short names, e.g. Name "Sales" and ShortName "S" give "Sales [S]".
		/// </summary>
		internal string GetCaption() {
			return FName + " [" + FShortName + "]";
		}
		
		/// <summary>
		/// Assigns the checked state to the field directly rather than through SetChecked, so
		/// building an item never calls back into the owner.
		/// </summary>
		public TAccountClaimConnection(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TAccountClaimConnections Owner, string Id, string ShortName, string Name, bool Checked) {
			FOwner = Owner;
			FId = Id;
			FName = Name;
			FShortName = ShortName;
			FChecked = Checked;
		}
		
		[System.ComponentModel.Browsable(false)]
		public string Name {
			get => FName;
		}
		
		[System.ComponentModel.Browsable(false)]
		public string Id {
			get => FId;
		}
		
		[System.ComponentModel.Browsable(false)]
		public string ShortName {
			get => FShortName;
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool Checked {
			get => FChecked;
			[param: System.Runtime.InteropServices.In]
			set => SetChecked(value);
		}
		
		[System.ComponentModel.Browsable(false)]
		public string Caption {
			get => GetCaption();
		}
		/// <summary>
		/// These members forward to TObjectHelper, passing either this instance or, for the static
		/// ones, the class reference Self.
		/// </summary>
		public object FieldAddress([System.Runtime.InteropServices.In] System.String AName) => Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		public void Dispatch(ref System.Object Message) => Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		/// <summary>
		/// Runs the unit class's static constructor before this type is first used.
		/// </summary>
		static TAccountClaimConnection() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountClaimConnectionUnit.Units.AccountClaimConnectionUnit).TypeHandle);
		}
		public void Free() => Elrevia.Delphi.TObjectHelper.Free(this);
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
		public Elrevia.Delphi.ObjectClassRef ClassType() => Elrevia.Delphi.TObjectHelper.ClassType(this);
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.String ClassName(TAccountClaimConnection.AccountClaimConnectionRef Self) => Elrevia.Delphi.TObjectHelper.ClassName(Self);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.Boolean ClassNameIs(TAccountClaimConnection.AccountClaimConnectionRef Self, [System.Runtime.InteropServices.In] System.String Name) => Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ObjectClassRef))]
		public static Elrevia.Delphi.ObjectClassRef ClassParent(TAccountClaimConnection.AccountClaimConnectionRef Self) => Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.Type ClassInfo(TAccountClaimConnection.AccountClaimConnectionRef Self) => Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.Boolean InheritsFrom(TAccountClaimConnection.AccountClaimConnectionRef Self, Elrevia.Delphi.ObjectClassRef AClass) => Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static MemberInfo MethodAddress(TAccountClaimConnection.AccountClaimConnectionRef Self, [System.Runtime.InteropServices.In] System.String AName) => Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static System.String MethodName(TAccountClaimConnection.AccountClaimConnectionRef Self, MemberInfo ACode) => Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
	}
}
