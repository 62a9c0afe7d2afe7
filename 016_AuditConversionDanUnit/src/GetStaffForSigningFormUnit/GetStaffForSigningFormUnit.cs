/*
 * A modal dialog lists the staff of the assignment-staff grid model whose role matches one fixed
 * role text, lets the user tick signers, and returns the ticked ones as a signer list. ShowDlg
 * sets the order: DataToForm fills the check list box and attaches a TSigner to each item,
 * ShowModal runs the dialog, and DataToSignerList then empties the item slots. If the dialog
 * closed with result 1, checked signers move into a new TSignerList; every other attached signer
 * is freed. TSigner holds a name, title and number, and TSignerList exposes a TObjectList through
 * ISignerList.
 */
namespace GetStaffForSigningFormUnit
{
	using BaseAppStorageUnit;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using MvModelUnit;
	using MvUtilsUnit;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	[TUnitName("GetStaffForSigningFormUnit")]
	public partial class TSigner
	{
		/// <summary>
		/// These are the backing fields for the properties below. The three-argument constructor
		/// never sets mneNo, so it stays null there.
		/// </summary>
		internal string FFirstName;
		
		internal string FLastName;
		
		internal string FTitle;
		
		internal string mneNo;
		
		public TSigner([In] string FirstName, [In] string LastName, [In] string Title)
		{
			this.FFirstName = FirstName;
			this.FLastName = LastName;
			this.FTitle = Title;
		}
		
		public TSigner([In] string FirstName, [In] string LastName, [In] string Title, [In] string MneNo)
		{
			this.FFirstName = FirstName;
			this.FLastName = LastName;
			this.FTitle = Title;
			this.mneNo = MneNo;
		}
		
		[Browsable(false)]
		public string FirstName
		{
			get
			{
				return this.FFirstName;
			}
			
			set
			{
				this.FFirstName = value;
			}
		}
		
		[Browsable(false)]
		public string LastName
		{
			get
			{
				return this.FLastName;
			}
			
			set
			{
				this.FLastName = value;
			}
		}
		
		[Browsable(false)]
		public string Title
		{
			get
			{
				return this.FTitle;
			}
			
			set
			{
				this.FTitle = value;
			}
		}
		
		[Browsable(false)]
		public string MneNo
		{
			get
			{
				return this.mneNo;
			}
			
			set
			{
				this.mneNo = value;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ObjectClassRef))]
		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(SignerClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(SignerClassRef Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(SignerClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static Type ClassInfo(SignerClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(SignerClassRef Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(SignerClassRef Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(SignerClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TSigner()
		{
			RuntimeHelpers.RunClassConstructor(typeof(GetStaffForSigningFormUnit.Units.GetStaffForSigningFormUnit).TypeHandle);
		}
		
		public TSigner()
		{
		}
	}
	
	[TUnitName("GetStaffForSigningFormUnit")]
	public partial class TSigningStaffForm : TForm
	{
		/// <summary>
		/// Controls bound to the form's design; DataToForm and DataToSignerList read and write
		/// SignerCheckListBox.
		/// </summary>
		public TCheckListBox SignerCheckListBox;
		public TButton OkButton;
		public TButton Button2;
		public TLabel DescriptionLabel;
		
		/// <summary>
		/// Set by DataToForm and by the AppStorageUnit property.
		/// </summary>
		internal TBaseAppStorageUnit FAppStorageUnit;
		
		public void FormCreate(object Sender)
		{
			// Scales the row height only above 96 pixels per inch. At 144, a height of 16 becomes
			// Round(16 / 96 * 144) = 24; at 96 or below it is left as it is.
			if (Forms.Screen.PixelsPerInch > 96)
				this.SignerCheckListBox.ItemHeight = (int)(System.Math.Round(SignerCheckListBox.ItemHeight / (double)96 * Forms.Screen.PixelsPerInch));
		}
		
		internal void DataToForm(TBaseAppStorageUnit AppStorageUnit)
		{
			int I;
			TSigner Signer;
			int tv30;
			this.FAppStorageUnit = AppStorageUnit;
			((TCustomListBox)this.SignerCheckListBox).Clear();
			// When the grid model is not found the list stays empty, because it was cleared just
			// above.
			TGridMd AssignmentStaffEndless = TMvUtil.GetGridModel(AppStorageUnit, @"/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless");
			if (AssignmentStaffEndless != null)
			{
				// The five columns are looked up by name once, and each row is then read by index
				// from them.
				TColMd FirstNameEdit = (TColMd)AssignmentStaffEndless.FindModel(@"first-name-edit", false);
				TColMd LastNameEdit = (TColMd)AssignmentStaffEndless.FindModel(@"surname-edit", false);
				TColMd TitleCombo = (TColMd)AssignmentStaffEndless.FindModel(@"titlevalue-position-strcombo", false);
				TColMd RoleCombo = (TColMd)AssignmentStaffEndless.FindModel(@"value-position-strcombo", false);
				TColMd MneNoEdit = (TColMd)AssignmentStaffEndless.FindModel(@"mneno-edit", false);
				tv30 = AssignmentStaffEndless.RowCount() - 1;
				I = 0;
				if (tv30 >= I)
				{
					tv30 += (1);
					do
					{
						Signer = new TSigner(((TStrMd)FirstNameEdit.get_Value(I)).Value, ((TStrMd)LastNameEdit.get_Value(I)).Value, ((TStrMd)TitleCombo.get_Value(I)).Value, ((TStrMd)MneNoEdit.get_Value(I)).Value);
						// The role match is an exact ordinal, case-sensitive comparison. Matching
						// rows are shown as "Last, First, Title, MneNo", with the signer object
						// attached to the item.
						if (string.CompareOrdinal(((TStrMd)RoleCombo.get_Value(I)).Value, @"Klientansv./godkendt revisor(KA)") == 0)
							this.SignerCheckListBox.Items.AddObject(Signer.LastName + @", " + Signer.FirstName + @", " + Signer.Title + @", " + Signer.MneNo, Signer);
						I++;
					} while (I != tv30);
				}
			}
		}
		
		internal void DataToSignerList(out ISignerList SignerList)
		{
			int I;
			int tv31;
			SignerList = new TSignerList();
			// Same bound pattern as in DataToForm: an empty box skips the loop, and otherwise
			// every item index is visited once.
			tv31 = ((TCustomListBox)this.SignerCheckListBox).Count - 1;
			I = 0;
			if (tv31 >= I)
			{
				tv31 += (1);
				do
				{
					// Result 1 is the value ShowDlg treats as success. Only checked items pass
					// their signer on to the list; every other attached object is freed here.
					if (this.ModalResult == (TModalResult)1 && this.SignerCheckListBox.get_Checked(I))
						SignerList.Add(this.SignerCheckListBox.Items.get_Objects(I) as TSigner);
					else
						TObjectHelper.Free(this.SignerCheckListBox.Items.get_Objects(I));
					// Clears the item slot so the box no longer points at an object that is now
					// held by the list or has been freed.
					this.SignerCheckListBox.Items.set_Objects(I, null);
					I++;
				} while (I != tv31);
			}
		}
		
		[Browsable(false)]
		public TBaseAppStorageUnit AppStorageUnit
		{
			get
			{
				return this.FAppStorageUnit;
			}
			
			set
			{
				this.FAppStorageUnit = value;
			}
		}
		
		[TMethod(4u)]
		public static bool ShowDlg(SigningStaffFormClassRef Self, TBaseAppStorageUnit AppStorageUnit, out ISignerList SignerList)
		{
			bool Result;
			// The form has no owner, so the finally block alone frees it, even when filling it or
			// showing it throws.
			TSigningStaffForm SigningStaffForm = new TSigningStaffForm(null);
			try
			{
				SigningStaffForm.DataToForm(AppStorageUnit);
				// DataToSignerList runs whatever the dialog result is. This frees the attached
				// signers on cancel as well, and SignerList is always assigned; when Result is
				// false the list holds no signers.
				Result = SigningStaffForm.ShowModal() == 1;
				SigningStaffForm.DataToSignerList(out SignerList);
			}
			finally
			{
				SigningStaffForm.Free();
			}
			return Result;
		}
		
		static TSigningStaffForm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(GetStaffForSigningFormUnit.Units.GetStaffForSigningFormUnit).TypeHandle);
		}
		
		public TSigningStaffForm(Component AOwner) : base(AOwner)
		{
		}
		
		[TIdentifier("CreateNew")]
		public TSigningStaffForm(Component AOwner, int Dummy = 0, [In] TCustomForm.CustomFormCreateOption CreateOption = default(TCustomForm.CustomFormCreateOption)) : base(AOwner, Dummy, CreateOption)
		{
		}
	}
	
	internal partial class TSignerList : ISignerList, IDisposable
	{
		
		/// <summary>
		/// The list of TSigner objects; only TSigner instances are added, and get_Signers casts
		/// them back.
		/// </summary>
		internal TObjectList FList;
		
		protected internal bool Disposed_;
		
		public TSignerList()
		{
			this.FList = new TObjectList();
		}
		
		/// <summary>
		/// Disposed_ makes a repeated Dispose call free FList only once.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				this.FList.Free();
				this.Disposed_ = true;
			}
		}
		
		public void Add(TSigner Signer)
		{
			this.FList.Add(Signer);
		}
		
		public TSigner get_Signers(int I)
		{
			// No range check is made here; the index goes straight to FList.
			return (TSigner)this.FList[I];
		}
		
		public int get_Count()
		{
			return this.FList.Count;
		}
		/// <summary>
		/// The explicit interface members pass on to get_Count and get_Signers, so ISignerList
		/// callers see Count and an indexer.
		/// </summary>
		int ISignerList.Count => get_Count();
		TSigner ISignerList.this[int I] => get_Signers(I);
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ObjectClassRef))]
		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(SignerListClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(SignerListClassRef Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(SignerListClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static Type ClassInfo(SignerListClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(SignerListClassRef Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(SignerListClassRef Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(SignerListClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TSignerList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(GetStaffForSigningFormUnit.Units.GetStaffForSigningFormUnit).TypeHandle);
		}
	}
}
