/*
 * Registers the data-aware controls with the designer, together with their property editors,
 * component editors, the standard dataset actions and property categories. Each unit class has a
 * static constructor that forces the static constructors of the units it depends on to run, in the
 * listed order, before calling its own initialization method. Each editor class has a nested
 * factory whose static constructor stores a singleton in Instance and then runs the outer class's
 * static constructor, which in turn runs DbCtrlsReg's. Register passes those singletons to the
 * registration calls, and the designer creates editors through them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units{
	/// <summary>
	/// Static constructor ensures the System and Types units are initialized before this unit's
	/// empty initialization runs.
	/// </summary>
	internal sealed class Windows{
		// Class constructor.
		static Windows(){
			// RunClassConstructor runs a type's static constructor only if it has not already run,
			// so repeating these calls across units costs nothing.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			InitializeWindows();
		}



		// Unit initialization.
		internal static void InitializeWindows(){
		}
	}

	/// <summary>
	/// Same pattern as Windows, with a longer dependency list that includes Windows itself.
	/// </summary>
	internal sealed class ActiveX{
		// Class constructor.
		static ActiveX(){
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			// Windows is forced here, so its own System and Types dependencies are handled before
			// Types is requested again just below.
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			InitializeActiveX();
		}



		// Unit initialization.
		internal static void InitializeActiveX(){
		}
	}
}

namespace Elrevia.Vcl.Design.Units{
	// Generated for contents of interface section of Elrevia.Vcl.Design.DbActRes
	public sealed class DbActRes{

		// Unit variables.
		public static Elrevia.Vcl.Design.TStandardDatasetActions StandardDatasetActions;

		// Class constructor.
		static DbActRes(){
			// Dependencies are initialized in the listed order, ending with DBActns, whose action
			// classes the dataset action module holds.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnList).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);
			// Runs only after every dependency above has finished, because the static constructor
			// calls it last.
			DbActRes.InitializeActions();
		}



		// Unit initialization.
		public static void InitializeActions(){
		}

		// Nested Types
		// Generated for contents of implementation section
		private static class StandardActionsHolder{
			private static Elrevia.Vcl.Design.TStandardDatasetActions TStandardDatasetActions;
		}
	}

	// Generated for contents of interface section of Elrevia.Vcl.Design.DbCtrlsReg
	public sealed class DbCtrlsReg{
		/// <summary>
		/// Resource key written as unit name, colon, identifier; Register passes it to
		/// LoadResourceString to get the category name for the dataset actions.
		/// </summary>
		[ResourceKeyString]public const string sDataset = "Elrevia.Vcl.Design.DbCtrlsReg:sDataset";

		// Class constructor.
		static DbCtrlsReg(){
			// Forces every unit whose types Register uses, including DbActRes (the action module)
			// and ColnEdit (the collection editor), before InitializeControls.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Mask).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DsnDBCst).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ColnEdit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnList).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DbActRes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DbColnEd).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(FldProp).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBGrids).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBCGrids).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBActns).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MaskProp).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MaskText).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FileCtrl).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(FldLinks).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActiveX).TypeHandle);
			DbCtrlsReg.InitializeControls();
		}

		/// <summary>
		/// Performs every registration for this unit: palette components, property editors,
		/// component editors, actions and property categories.
		/// </summary>
		public static void Register(){
			// Loads the palette page name from the srDControls key in DsnDBCst and places thirteen
			// data-aware control classes on it.
			Elrevia.Vcl.Units.Classes.RegisterComponents(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnDBCst), "Elrevia.Vcl.Design.DsnDBCst:srDControls"), new ClassReference[]{TDBGrid.DbGridClassRef.Instance, TDBNavigator.DbNavigatorClassRef.Instance, TDBText.DbTextClassRef.Instance, TDBEdit.DbEditClassRef.Instance, TDBMemo.DbMemoClassRef.Instance, TDBImage.DbImageClassRef.Instance, TDBListBox.DbListBoxClassRef.Instance, TDBComboBox.DbComboBoxClassRef.Instance, TDBCheckBox.DbCheckBoxClassRef.Instance, TDBRadioGroup.DbRadioGroupClassRef.Instance, TDBLookupListBox.DbLookupListBoxClassRef.Instance, TDBLookupComboBox.DbLookupComboBoxClassRef.Instance, TDBRichEdit.DbRichEditClassRef.Instance});
			// A separate call puts TDBCtrlGrid on the same page, because the page name comes from
			// the same resource key.
			Elrevia.Vcl.Units.Classes.RegisterComponents(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnDBCst), "Elrevia.Vcl.Design.DsnDBCst:srDControls"), new ClassReference[]{TDBCtrlGrid.DbCtrlGridClassRef.Instance});
			// The property name is empty here, unlike the calls below, so this registration is
			// keyed on the TDBGridColumns property type and on TCustomDBGrid and its descendants
			// rather than on one named property.
			DesignIntf.RegisterPropertyEditor(typeof(TDBGridColumns), (ClassReference)TCustomDBGrid.CustomDbGridClassRef.Instance, "", (TBasePropertyEditor.BasePropertyEditorClassRef)Elrevia.Vcl.Design.DbGridColumnsProperty.DbGridColumnsPropertyFactory.Instance);
			// TDBText and TDBEdit each get the same editor for their DataField string property.
			DesignIntf.RegisterPropertyEditor(typeof(string), (ClassReference)TDBText.DbTextClassRef.Instance, "DataField", (TBasePropertyEditor.BasePropertyEditorClassRef)TDataFieldAggProperty.DataFieldAggPropertyClassRef.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(string), (ClassReference)TDBEdit.DbEditClassRef.Instance, "DataField", (TBasePropertyEditor.BasePropertyEditorClassRef)TDataFieldAggProperty.DataFieldAggPropertyClassRef.Instance);
			// KeyField and ListField on lookup controls share one editor class.
			DesignIntf.RegisterPropertyEditor(typeof(string), (ClassReference)TDBLookupControl.DbLookupControlClassRef.Instance, "KeyField", (TBasePropertyEditor.BasePropertyEditorClassRef)TListFieldProperty.ListFieldPropertyClassRef.Instance);
			DesignIntf.RegisterPropertyEditor(typeof(string), (ClassReference)TDBLookupControl.DbLookupControlClassRef.Instance, "ListField", (TBasePropertyEditor.BasePropertyEditorClassRef)TListFieldProperty.ListFieldPropertyClassRef.Instance);
			// Registered on TField, so it covers the EditMask string of field components.
			DesignIntf.RegisterPropertyEditor(typeof(string), (ClassReference)TField.FieldClassRef.Instance, "EditMask", (TBasePropertyEditor.BasePropertyEditorClassRef)TMaskProperty.MaskPropertyClassRef.Instance);
			// FieldNameProperty, defined below, fills its value list with the field names of the
			// dataset behind the column's grid.
			DesignIntf.RegisterPropertyEditor(typeof(string), (ClassReference)TColumn.ColumnClassRef.Instance, "FieldName", (TBasePropertyEditor.BasePropertyEditorClassRef)Elrevia.Vcl.Design.FieldNameProperty.FieldNamePropertyFactory.Instance);
			// DbImageEditor overrides only Copy, which sends the image to the clipboard.
			DesignIntf.RegisterComponentEditor((ClassReference)TDBImage.DbImageClassRef.Instance, (TBaseComponentEditor.BaseComponentEditorClassRef)Elrevia.Vcl.Design.DbImageEditor.DbImageEditorFactory.Instance);
			// Gives TDBGrid a component editor through a factory nested in
			// ComponentDesignerEditor.
			DesignIntf.RegisterComponentEditor((ClassReference)TDBGrid.DbGridClassRef.Instance, (TBaseComponentEditor.BaseComponentEditorClassRef)Elrevia.Vcl.Design.ComponentDesignerEditor.DbGridEditorFactory.Instance);
			// Registers ten dataset navigation and editing actions under the category read from
			// sDataset. The third argument is the factory for TStandardDatasetActions, the data
			// module that holds one instance of each of these action classes.
			Elrevia.Vcl.Units.ActnList.RegisterActions(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DbCtrlsReg), sDataset), new TBasicAction.BasicActionClassRef[]{TDataSetFirst.DataSetFirstClassRef.Instance, TDataSetPrior.DataSetPriorClassRef.Instance, TDataSetNext.DataSetNextClassRef.Instance, TDataSetLast.DataSetLastClassRef.Instance, TDataSetInsert.DataSetInsertClassRef.Instance, TDataSetDelete.DataSetDeleteClassRef.Instance, TDataSetEdit.DataSetEditClassRef.Instance, TDataSetPost.DataSetPostClassRef.Instance, TDataSetCancel.DataSetCancelClassRef.Instance, TDataSetRefresh.DataSetRefreshClassRef.Instance}, (ClassReference)Elrevia.Vcl.Design.TStandardDatasetActions.StandardDatasetActionsFactory.Instance);
			// Mixes name patterns, where the asterisk is a wildcard, with types, so matching
			// properties and all properties of the listed types go into the database category.
			DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"), new object[]{"SQL*", "Filter*", "OnFilter*", "RequestLive", typeof(TDataSet), typeof(TDataSource), typeof(TParams), typeof(TDBGridColumns), typeof(TCheckConstraints)});
			// Column FieldName joins the database category as well as getting its own editor at
			// the earlier registration.
			DesignIntf.RegisterPropertyInCategory(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"), (ClassReference)TColumn.ColumnClassRef.Instance, "FieldName");
			// Limited to TWinControl and its descendants, so LookupField and LookupDisplay are
			// grouped only on windowed controls.
			DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"), (ClassReference)TWinControl.WinControlClassRef.Instance, new string[]{"LookupField", "LookupDisplay"});
			DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"), (ClassReference)TDBLookupControl.DbLookupControlClassRef.Instance, new string[]{"*Field", "*FieldIndex"});
			// The localizable category collects text and format properties that change with
			// language, starting with those on TField.
			DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), (ClassReference)TField.FieldClassRef.Instance, new string[]{"DisplayFormat", "DisplayLabel", "DisplayValues", "EditFormat", "ConstraintErrorMessage"});
			DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), (ClassReference)TDBRadioGroup.DbRadioGroupClassRef.Instance, new string[]{"Columns"});
			DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), (ClassReference)TDBCheckBox.DbCheckBoxClassRef.Instance, new string[]{"ValueChecked", "ValueUnchecked"});
			DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), (ClassReference)TColumn.ColumnClassRef.Instance, new string[]{"Picklist"});
			// Type-based registration: every property of type TCheckConstraints or TColumnTitle
			// becomes localizable.
			DesignIntf.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DesignIntf), "Elrevia.Vcl.Design.DesignIntf:sLocalizableCategoryName"), new object[]{typeof(TCheckConstraints), typeof(TColumnTitle)});
		}

		// Unit initialization.
		public static void InitializeControls(){
		}
	}
}

namespace Elrevia.Vcl.Design{
	// Generated for contents of interface section of Elrevia.Vcl.Design.DbActRes
	[TUnitName("Elrevia.Vcl.Design.DbActRes")]
	public partial class TStandardDatasetActions : TDataModule{
		// Nested Types.
		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]public partial class StandardDatasetActionsFactory : DataModuleClassFactory{
			// Class constructor.
			static StandardDatasetActionsFactory(){
				// Instance is assigned before the outer static constructor runs, so the singleton
				// already exists while the DbActRes chain initializes.
				Instance = new StandardDatasetActionsFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TStandardDatasetActions).TypeHandle);
			}

			// Constructor.
			public StandardDatasetActionsFactory()
				: base(){
				// The type handle tells the factory which class it stands for, and FClassParent
				// links it to the data module factory for class-hierarchy lookups.
				FInstanceTypeHandle = typeof(TStandardDatasetActions).TypeHandle;
				FClassParent = DataModuleClassFactory.Instance;
			}

			// Methods

			public override object CreateInstance(Component AOwner){
				object Result = null;
				// Builds a new action module owned by AOwner through the normal constructor.
				Result = new TStandardDatasetActions(AOwner);
				return Result;
			}

			/// <summary>
			/// The CreateNew overload passes Dummy and w straight through to the matching
			/// constructor.
			/// </summary>
			public override object CreateInstance(Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue(default(CreateOption))] [In] CreateOption w){
				object Result = null;
				Result = new TStandardDatasetActions(AOwner, Dummy, w);
				return Result;
			}
		}

		// Fields.
		public TActionList ActionList1;
		public TImageList ImageList1;
		/// <summary>
		/// These ten action fields correspond one to one with the ten action classes registered in
		/// Register.
		/// </summary>
		public TDataSetCancel DataSetCancel1;
		public TDataSetDelete DataSetDelete1;
		public TDataSetEdit DataSetEdit1;
		public TDataSetFirst DataSetFirst1;
		public TDataSetInsert DataSetInsert1;
		public TDataSetLast DataSetLast1;
		public TDataSetNext DataSetNext1;
		public TDataSetPost DataSetPost1;
		public TDataSetPrior DataSetPrior1;
		public TDataSetRefresh DataSetRefresh1;

		// Class constructor.
		static TStandardDatasetActions(){
			// Creating or touching this module type first brings up the DbActRes unit and all its
			// dependencies.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbActRes).TypeHandle);
		}

		// Methods.
		public TStandardDatasetActions(Component AOwner) : base(AOwner){
		}

		/// <summary>
		/// Marks this constructor as the CreateNew variant, matching the factory overload that
		/// takes Dummy and w.
		/// </summary>
		[TIdentifier("CreateNew")]
		public TStandardDatasetActions(Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue(default(CreateOption))] [In] CreateOption w) : base(AOwner, Dummy, w){
		}
	}
}

namespace Elrevia.Vcl.Design{
	internal partial class DbGridColumnsProperty : TClassProperty{
		// Nested Types.
		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]public partial class DbGridColumnsPropertyFactory : TClassProperty.ClassPropertyClassRef{
			// Class constructor.
			static DbGridColumnsPropertyFactory(){
				// Same ordering as the other factories: store the singleton first, then initialize
				// the property class, which pulls in DbCtrlsReg.
				Instance = new DbGridColumnsPropertyFactory();
				RuntimeHelpers.RunClassConstructor(typeof(DbGridColumnsProperty).TypeHandle);
			}

			// Constructor.
			public DbGridColumnsPropertyFactory()
				: base(){
				// The parent reference is the TClassProperty factory, mirroring this class's base
				// type.
				FInstanceTypeHandle = typeof(DbGridColumnsProperty).TypeHandle;
				FClassParent = TClassProperty.ClassPropertyClassRef.Instance;
			}

			// Methods

			public override object CreateInstance([In] IDesigner ADesigner, int APropCount){
				// Called with the designer and the count of selected components that share the
				// property.
				object Result = null;
				Result = new DbGridColumnsProperty(ADesigner, APropCount);
				return Result;
			}
		}

		// Class constructor.
		static DbGridColumnsProperty(){
			// Ensures the registration unit and its dependencies are initialized before this
			// editor is used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbCtrlsReg).TypeHandle);
		}

		// Constructor.
		public DbGridColumnsProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount){
		}

		// Methods

		public override void Edit(){
			// Opens the collection editor on the first selected component's TDBGridColumns value,
			// allowing the sum of coAdd, coDelete and coMove. The "as" cast yields null if the
			// value is not TDBGridColumns.
			Elrevia.Vcl.Design.Units.ColnEdit.ShowCollectionEditorClass(base.Designer, TDBGridColumnsEditor.DbGridColumnsEditorHandle.Instance, (Component)(object)this.GetComponent(0), (TCollection)(base.GetObjValue() as TDBGridColumns), this.GetName(), (TColOptions)((int)TColOptions.coAdd + (int)TColOptions.coDelete + (int)TColOptions.coMove));
		}

		/// <summary>
		/// Tells the designer that the property is edited through the dialog opened by Edit and
		/// that its value text is read-only.
		/// </summary>
		public override TPropertyAttributes GetAttributes(){
			TPropertyAttributes Result = default(TPropertyAttributes);
			Result = (TPropertyAttributes)((int)TPropertyAttributes.paDialog + (int)TPropertyAttributes.paReadOnly);
			return Result;
		}
	}

}

namespace Elrevia.Vcl.Design{
	internal partial class FieldNameProperty : TDBStringProperty{
		// Nested Types.
		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]public partial class FieldNamePropertyFactory : TDBStringProperty.DbStringPropertyFactoryBase{
			// Class constructor.
			static FieldNamePropertyFactory(){
				// Singleton first, then the property class's static constructor.
				Instance = new FieldNamePropertyFactory();
				RuntimeHelpers.RunClassConstructor(typeof(FieldNameProperty).TypeHandle);
			}

			// Constructor.
			public FieldNamePropertyFactory()
				: base(){
				// Parent reference matches the base type TDBStringProperty.
				FInstanceTypeHandle = typeof(FieldNameProperty).TypeHandle;
				FClassParent = TDBStringProperty.DbStringPropertyFactoryBase.Instance;
			}

			// Methods

			public override object CreateInstance([In] IDesigner ADesigner, int APropCount){
				// Builds the editor for the selection the designer supplies.
				object Result = null;
				Result = new FieldNameProperty(ADesigner, APropCount);
				return Result;
			}
		}

		// Class constructor.
		static FieldNameProperty(){
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbCtrlsReg).TypeHandle);
		}

		// Constructor.
		public FieldNameProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount){
		}

		// Methods

		public override void GetValueList(TStrings List){
			// Builds the drop-down list for a column's FieldName. The first selected component is
			// cast to TColumn, which matches the registration on TColumn only. If the column has
			// no grid, or the grid's DataSource or its DataSet is null, the list is left
			// unchanged.
			TCustomDBGrid grid;
			TDataSource dataSource;
			grid = ((TColumn)(this.GetComponent(0))).Grid;
			if(grid != null){
				// Reads DataSource by property name through run-time type info rather than a typed
				// member, so any grid class that exposes a DataSource property works.
				dataSource = (TDataSource)(TypInfo.GetObjectProp((object)grid, "DataSource", null));
				if(dataSource != null && dataSource.DataSet != null){
					// The dataset appends its field names to the list the designer passed in.
					dataSource.DataSet.GetFieldNames(List);
				}
			}
		}
	}

}

namespace Elrevia.Vcl.Design{
	internal partial class DbImageEditor : TDefaultEditor{
		// Nested Types.
		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]public partial class DbImageEditorFactory : TDefaultEditor.DefaultEditorClassRef{
			// Class constructor.
			static DbImageEditorFactory(){
				// Singleton first, then the editor class's static constructor.
				Instance = new DbImageEditorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(DbImageEditor).TypeHandle);
			}

			// Constructor.
			public DbImageEditorFactory()
				: base(){
				// Parent reference is the default editor factory, matching the base class.
				FInstanceTypeHandle = typeof(DbImageEditor).TypeHandle;
				FClassParent = TDefaultEditor.DefaultEditorClassRef.Instance;
			}

			// Methods

			public override object CreateInstance(Component AComponent, IDesigner ADesigner){
				// Creates an editor bound to one component and its designer.
				object Result = null;
				Result = new DbImageEditor(AComponent, ADesigner);
				return Result;
			}
		}

		// Class constructor.
		static DbImageEditor(){
			// Ensures DbCtrlsReg is initialized before this editor is used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbCtrlsReg).TypeHandle);
		}

		// Constructor.
		public DbImageEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner){
		}

		// Methods

		public override void Copy(){
			((TDBImage)(this.Component)).CopyToClipboard();
		}

	}

}

namespace Elrevia.Vcl.Design{
	/// <summary>
	/// Component editor for TDBGrid that offers one verb, opening the Columns collection editor.
	/// </summary>
	internal class ComponentDesignerEditor : TComponentEditor{
		// Class constructor.
		static ComponentDesignerEditor(){
			// Same initialization chain as the other editor classes in this unit.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbCtrlsReg).TypeHandle);
		}

		// Constructor.
		public ComponentDesignerEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner){
		}

		// Methods

		public override void ExecuteVerb(int Index){
			// Index is not examined; any verb index opens the collection editor on the grid's
			// Columns with add, delete and move allowed.
			Elrevia.Vcl.Design.Units.ColnEdit.ShowCollectionEditorClass(base.Designer, TDBGridColumnsEditor.DbGridColumnsEditorHandle.Instance, this.Component, (TCollection)(((TDBGrid)(this.Component)).Columns), "Columns", (TColOptions)((int)TColOptions.coAdd + (int)TColOptions.coDelete + (int)TColOptions.coMove));
		}

		/// <summary>
		/// Returns the same localized caption for every index. This works because GetVerbCount
		/// reports a single verb.
		/// </summary>
		public override string GetVerb(int Index){
			string Result = default(string);
			Result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.DsnDBCst), "Elrevia.Vcl.Design.DsnDBCst:SDBGridColEditor");
			return Result;
		}

		/// <summary>
		/// With one verb, the designer asks only for index 0 from GetVerb and ExecuteVerb.
		/// </summary>
		public override int GetVerbCount(){
			int Result = 0;
			Result = 1;
			return Result;
		}

	}

}
