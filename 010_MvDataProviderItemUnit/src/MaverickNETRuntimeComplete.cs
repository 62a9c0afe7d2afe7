/*
 * Builds one runtime type-info object for each listed class: edits, labels, combo boxes, spin
 * controls, grids, forms and helper classes. Each nested TypeInfoFor class points at its outer
 * class through FInstanceTypeHandle. Where the outer class has a typed ancestor, it also points at
 * that ancestor's type-info object through FClassParent, so ancestry can be walked one object at a
 * time. Each nested class's static constructor stores one instance in Instance and then forces the
 * outer class's static constructor to run. Code holding only such an object can build an instance
 * of the matching class through its virtual Create methods.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace MvDataProviderItemUnit
{
    [TUnitNameAttribute("MvDataProviderItemUnit")]
    public partial class TMvDataProviderItem : DataProviderItemInterfaceUnit.IDataProviderItem
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTMvDataProviderItem : Elrevia.Delphi.ObjectClassRef
        {
            /// <summary>
            /// Records which class this type-info describes. Because it derives straight from
            /// ObjectClassRef, no FClassParent is set here, unlike the control type-infos further
            /// down.
            /// </summary>
            public TypeInfoForTMvDataProviderItem()
            {
                FInstanceTypeHandle = typeof(TMvDataProviderItem).TypeHandle;
            }
            /// <summary>
            /// Runs once per type, the first time the type is touched. It creates the Instance
            /// object and then runs the outer class's own static initialization.
            /// </summary>
            static TypeInfoForTMvDataProviderItem()
            {
                TypeInfoForTMvDataProviderItem.Instance = new TypeInfoForTMvDataProviderItem();
                // Instance is assigned on the line above, before this call. Any code in the outer
                // class's static constructor that reads Instance therefore already finds it set.
                // RunClassConstructor does nothing if that constructor has already run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvDataProviderItem).TypeHandle);
            }
            /// <summary>
            /// Factory for the outer class. It needs a TModelManager rather than a Component owner,
            /// so it is a new virtual method and not an override of an owner-based Create.
            /// </summary>
            public virtual object Create(MvModelUnit.TModelManager ModelManager)
            {
                object __result = new TMvDataProviderItem(ModelManager);
                return __result;
            }
        }

    }

}

namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.NJSpin")]
    public partial class TSpinButton : TWinControl
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TypeInfoForTSpinButton : TWinControl.MetaTWinControl
        {
            /// <summary>
            /// Sets up the type-info for TSpinButton, which sits in the Elrevia.Vcl namespace and
            /// is tagged with the NJSpin unit name.
            /// </summary>
            public TypeInfoForTSpinButton()
            {
                FInstanceTypeHandle = typeof(TSpinButton).TypeHandle;
                // Links to the windowed-control type-info, so a walk up FClassParent from
                // TSpinButton reaches TWinControl's entry next.
                FClassParent = TWinControl.MetaTWinControl.Instance;
            }
            static TypeInfoForTSpinButton()
            {
                TypeInfoForTSpinButton.Instance = new TypeInfoForTSpinButton();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSpinButton).TypeHandle);
            }
            /// <summary>
            /// Overrides the owner-based factory inherited from TWinControl's type-info. A caller
            /// holding this object typed as the TWinControl type-info still gets a TSpinButton
            /// back.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TSpinButton(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("Elrevia.Vcl.NJSpin")]
    public partial class TTimerSpeedButton : TSpeedButton
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTTimerSpeedButton : TSpeedButton.MetaTSpeedButton
        {
            /// <summary>
            /// Sets up the type-info for TTimerSpeedButton. Its parent link is the TSpeedButton
            /// type-info, matching the outer class's base type.
            /// </summary>
            public TypeInfoForTTimerSpeedButton()
            {
                FInstanceTypeHandle = typeof(TTimerSpeedButton).TypeHandle;
                FClassParent = TSpeedButton.MetaTSpeedButton.Instance;
            }
            static TypeInfoForTTimerSpeedButton()
            {
                TypeInfoForTTimerSpeedButton.Instance = new TypeInfoForTTimerSpeedButton();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTimerSpeedButton).TypeHandle);
            }
            /// <summary>
            /// Returns a new TTimerSpeedButton owned by AOwner. Virtual dispatch picks this
            /// override over the TSpeedButton one.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TTimerSpeedButton(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("Elrevia.Vcl.NJSpin")]
    public partial class TSpinEdit : TCustomEdit
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TypeInfoForTSpinEdit : TCustomEdit.MetaTCustomEdit
        {
            /// <summary>
            /// Sets up the type-info for TSpinEdit, parented to the TCustomEdit type-info.
            /// TBaseMvEdit further down uses the same parent.
            /// </summary>
            public TypeInfoForTSpinEdit()
            {
                FInstanceTypeHandle = typeof(TSpinEdit).TypeHandle;
                FClassParent = TCustomEdit.MetaTCustomEdit.Instance;
            }
            static TypeInfoForTSpinEdit()
            {
                TypeInfoForTSpinEdit.Instance = new TypeInfoForTSpinEdit();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSpinEdit).TypeHandle);
            }
            /// <summary>
            /// Builds a TSpinEdit for the given owner. This class is unrelated to TSpinMvEdit
            /// further down, whose chain runs through TIntMvEdit instead.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TSpinEdit(AOwner);
                return __result;
            }
        }

    }

}

namespace MvEndlessControlUnit
{
    [TUnitNameAttribute("MvEndlessControlUnit")]
    public partial class TRegisteredEndlessColumnHandlers : System.IDisposable
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTRegisteredEndlessColumnHandlers : Elrevia.Delphi.ObjectClassRef
        {
            /// <summary>
            /// Type-info for the column-handler registry. There is no parent link, since the base
            /// is ObjectClassRef.
            /// </summary>
            public TypeInfoForTRegisteredEndlessColumnHandlers()
            {
                FInstanceTypeHandle = typeof(TRegisteredEndlessColumnHandlers).TypeHandle;
            }
            static TypeInfoForTRegisteredEndlessColumnHandlers()
            {
                TypeInfoForTRegisteredEndlessColumnHandlers.Instance = new TypeInfoForTRegisteredEndlessColumnHandlers();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRegisteredEndlessColumnHandlers).TypeHandle);
            }
            /// <summary>
            /// Parameterless factory, visible only inside this assembly, which matches the internal
            /// reach of the registry's own creation.
            /// </summary>
            internal virtual object Create()
            {
                object __result = new TRegisteredEndlessColumnHandlers();
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvEndlessControlUnit")]
    public partial class TMvEndless : Elrevia.Vcl.TCustomDrawGrid, MvViewUnit.IMvControl
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TypeInfoForTMvEndless : Elrevia.Vcl.TCustomDrawGrid.MetaTCustomDrawGrid
        {
            /// <summary>
            /// Type-info for the TMvEndless grid. Its parent is the TCustomDrawGrid type-info, so
            /// the grid's ancestry can be walked from here.
            /// </summary>
            public TypeInfoForTMvEndless()
            {
                FInstanceTypeHandle = typeof(TMvEndless).TypeHandle;
                FClassParent = Elrevia.Vcl.TCustomDrawGrid.MetaTCustomDrawGrid.Instance;
            }
            static TypeInfoForTMvEndless()
            {
                TypeInfoForTMvEndless.Instance = new TypeInfoForTMvEndless();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvEndless).TypeHandle);
            }
            /// <summary>
            /// Creates a TMvEndless grid owned by AOwner. The override means generic
            /// control-creation code that receives this object produces the grid and not a plain
            /// draw grid.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TMvEndless(AOwner);
                return __result;
            }
        }

    }

}

namespace MvModelViewControlsUnit
{
    internal partial class TBaseEndlessColumn : MvEndlessControlUnit.IEndlessColumnControl
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTBaseEndlessColumn : Elrevia.Delphi.ObjectClassRef
        {
            /// <summary>
            /// The outer TBaseEndlessColumn class is internal, but this nested type-info is public.
            /// The type handle still refers to the internal class.
            /// </summary>
            public TypeInfoForTBaseEndlessColumn()
            {
                FInstanceTypeHandle = typeof(TBaseEndlessColumn).TypeHandle;
            }
            static TypeInfoForTBaseEndlessColumn()
            {
                TypeInfoForTBaseEndlessColumn.Instance = new TypeInfoForTBaseEndlessColumn();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseEndlessColumn).TypeHandle);
            }
            /// <summary>
            /// Parameterless virtual factory that returns a new TBaseEndlessColumn typed as object.
            /// Callers cast it to the interface they need.
            /// </summary>
            public virtual object Create()
            {
                object __result = new TBaseEndlessColumn();
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TMvLabel : TBaseMvLabel, MvViewUnit.IMvControl
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTMvLabel : TBaseMvLabel.TypeInfoForTBaseMvLabel
        {
            /// <summary>
            /// When new TypeInfoForTMvLabel() runs, the base constructor TypeInfoForTBaseMvLabel()
            /// runs first. It sets FInstanceTypeHandle to TBaseMvLabel and FClassParent to the
            /// TCustomLabel type-info. The two lines below then overwrite both fields with
            /// TMvLabel's values.
            /// </summary>
            public TypeInfoForTMvLabel()
            {
                // The base constructor has already stored TBaseMvLabel's handle in this field.
                // This assignment must follow it to leave the field pointing at TMvLabel.
                FInstanceTypeHandle = typeof(TMvLabel).TypeHandle;
                FClassParent = TBaseMvLabel.TypeInfoForTBaseMvLabel.Instance;
            }
            static TypeInfoForTMvLabel()
            {
                TypeInfoForTMvLabel.Instance = new TypeInfoForTMvLabel();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvLabel).TypeHandle);
            }
            /// <summary>
            /// Same factory shape as the others, with the parameter named Owner. Passing any
            /// Component returns a TMvLabel that it owns.
            /// </summary>
            public override object Create(System.ComponentModel.Component Owner)
            {
                object __result = new TMvLabel(Owner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TBaseMvLabel : Elrevia.Vcl.TCustomLabel
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTBaseMvLabel : Elrevia.Vcl.TCustomLabel.MetaTCustomLabel
        {
            /// <summary>
            /// Type-info for the label base class shared by TMvLabel, TMvLinkLabel and
            /// TNumericMvLabel. Their type-infos derive from this one and reuse its Instance as
            /// their parent.
            /// </summary>
            public TypeInfoForTBaseMvLabel()
            {
                FInstanceTypeHandle = typeof(TBaseMvLabel).TypeHandle;
                FClassParent = Elrevia.Vcl.TCustomLabel.MetaTCustomLabel.Instance;
            }
            static TypeInfoForTBaseMvLabel()
            {
                TypeInfoForTBaseMvLabel.Instance = new TypeInfoForTBaseMvLabel();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseMvLabel).TypeHandle);
            }
            /// <summary>
            /// TBaseMvLabel is not abstract, so unlike the edit and combo-box bases this factory
            /// really constructs an instance.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TBaseMvLabel(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TStrMvEdit : TBaseMvEdit
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTStrMvEdit : TBaseMvEdit.TypeInfoForTBaseMvEdit
        {
            /// <summary>
            /// Type-info for the string edit. Its parent link goes through the TBaseMvEdit
            /// type-info rather than straight to TCustomEdit.
            /// </summary>
            public TypeInfoForTStrMvEdit()
            {
                FInstanceTypeHandle = typeof(TStrMvEdit).TypeHandle;
                FClassParent = TBaseMvEdit.TypeInfoForTBaseMvEdit.Instance;
            }
            static TypeInfoForTStrMvEdit()
            {
                TypeInfoForTStrMvEdit.Instance = new TypeInfoForTStrMvEdit();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStrMvEdit).TypeHandle);
            }
            /// <summary>
            /// Returns a TStrMvEdit. It overrides the TBaseMvEdit factory, which returns null.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TStrMvEdit(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TIntMvEdit : TNumMvEdit
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TypeInfoForTIntMvEdit : TNumMvEdit.TypeInfoForTNumMvEdit
        {
            /// <summary>
            /// Type-info for the integer edit. It is the middle step between TSpinMvEdit and
            /// TNumMvEdit in the edit chain.
            /// </summary>
            public TypeInfoForTIntMvEdit()
            {
                FInstanceTypeHandle = typeof(TIntMvEdit).TypeHandle;
                FClassParent = TNumMvEdit.TypeInfoForTNumMvEdit.Instance;
            }
            static TypeInfoForTIntMvEdit()
            {
                TypeInfoForTIntMvEdit.Instance = new TypeInfoForTIntMvEdit();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIntMvEdit).TypeHandle);
            }
            /// <summary>
            /// Creates a TIntMvEdit. When the runtime object is TSpinMvEdit's type-info, the
            /// override there is used instead.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TIntMvEdit(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public abstract partial class TNumMvEdit : TBaseMvEdit
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TypeInfoForTNumMvEdit : TBaseMvEdit.TypeInfoForTBaseMvEdit
        {
            /// <summary>
            /// Type-info for the abstract numeric edit base. TIntMvEdit's and TFloatMvEdit's
            /// type-infos derive from it and point at its Instance.
            /// </summary>
            public TypeInfoForTNumMvEdit()
            {
                FInstanceTypeHandle = typeof(TNumMvEdit).TypeHandle;
                FClassParent = TBaseMvEdit.TypeInfoForTBaseMvEdit.Instance;
            }
            static TypeInfoForTNumMvEdit()
            {
                TypeInfoForTNumMvEdit.Instance = new TypeInfoForTNumMvEdit();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNumMvEdit).TypeHandle);
            }
            /// <summary>
            /// TNumMvEdit is declared abstract, so new cannot be used on it. This factory returns
            /// null, and callers must check for null if they may hold the base type-info itself.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                // Null result for the abstract numeric edit, as described above the method.
                object __result = null;
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TFormatHandler
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTFormatHandler : Elrevia.Delphi.ObjectClassRef
        {
            /// <summary>
            /// Type-info for TFormatHandler. It derives from ObjectClassRef, so only the instance
            /// handle is recorded.
            /// </summary>
            public TypeInfoForTFormatHandler()
            {
                FInstanceTypeHandle = typeof(TFormatHandler).TypeHandle;
            }
            static TypeInfoForTFormatHandler()
            {
                TypeInfoForTFormatHandler.Instance = new TypeInfoForTFormatHandler();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFormatHandler).TypeHandle);
            }
            /// <summary>
            /// Parameterless factory for TFormatHandler, with no owner, because the class is not a
            /// component.
            /// </summary>
            public virtual object Create()
            {
                object __result = new TFormatHandler();
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TSpinMvEdit : TIntMvEdit
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTSpinMvEdit : TIntMvEdit.TypeInfoForTIntMvEdit
        {
            /// <summary>
            /// Type-info at the deepest step of the edit chain shown here.
            /// </summary>
            public TypeInfoForTSpinMvEdit()
            {
                FInstanceTypeHandle = typeof(TSpinMvEdit).TypeHandle;
                // Tracing FClassParent from this object gives TIntMvEdit's type-info, then
                // TNumMvEdit's, then TBaseMvEdit's, then TCustomEdit's: four hops to the library
                // edit.
                FClassParent = TIntMvEdit.TypeInfoForTIntMvEdit.Instance;
            }
            static TypeInfoForTSpinMvEdit()
            {
                TypeInfoForTSpinMvEdit.Instance = new TypeInfoForTSpinMvEdit();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSpinMvEdit).TypeHandle);
            }
            /// <summary>
            /// Returns a TSpinMvEdit. This override wins over both the TIntMvEdit factory and the
            /// null-returning TNumMvEdit one.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TSpinMvEdit(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TFloatMvEdit : TNumMvEdit
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTFloatMvEdit : TNumMvEdit.TypeInfoForTNumMvEdit
        {
            /// <summary>
            /// Type-info for the floating-point edit. It is a sibling of TIntMvEdit under the
            /// TNumMvEdit type-info.
            /// </summary>
            public TypeInfoForTFloatMvEdit()
            {
                FInstanceTypeHandle = typeof(TFloatMvEdit).TypeHandle;
                FClassParent = TNumMvEdit.TypeInfoForTNumMvEdit.Instance;
            }
            static TypeInfoForTFloatMvEdit()
            {
                TypeInfoForTFloatMvEdit.Instance = new TypeInfoForTFloatMvEdit();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFloatMvEdit).TypeHandle);
            }
            /// <summary>
            /// Constructs a TFloatMvEdit for AOwner, replacing the null result of the abstract
            /// parent's factory.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TFloatMvEdit(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TDateMvEdit : TBaseMvEdit
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TypeInfoForTDateMvEdit : TBaseMvEdit.TypeInfoForTBaseMvEdit
        {
            /// <summary>
            /// Type-info for the date edit, parented directly to TBaseMvEdit's type-info without
            /// the numeric step.
            /// </summary>
            public TypeInfoForTDateMvEdit()
            {
                FInstanceTypeHandle = typeof(TDateMvEdit).TypeHandle;
                FClassParent = TBaseMvEdit.TypeInfoForTBaseMvEdit.Instance;
            }
            static TypeInfoForTDateMvEdit()
            {
                TypeInfoForTDateMvEdit.Instance = new TypeInfoForTDateMvEdit();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDateMvEdit).TypeHandle);
            }
            /// <summary>
            /// Creates a TDateMvEdit owned by AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TDateMvEdit(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TDateFormatHandler : IDateFormatHandler
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTDateFormatHandler : Elrevia.Delphi.ObjectClassRef
        {
            /// <summary>
            /// Type-info for TDateFormatHandler. It records only the instance handle, like
            /// TFormatHandler above.
            /// </summary>
            public TypeInfoForTDateFormatHandler()
            {
                FInstanceTypeHandle = typeof(TDateFormatHandler).TypeHandle;
            }
            static TypeInfoForTDateFormatHandler()
            {
                TypeInfoForTDateFormatHandler.Instance = new TypeInfoForTDateFormatHandler();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDateFormatHandler).TypeHandle);
            }
            /// <summary>
            /// Parameterless factory returning a new TDateFormatHandler as object.
            /// </summary>
            public virtual object Create()
            {
                object __result = new TDateFormatHandler();
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TStrMvComboBox : TBaseMvComboBox
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTStrMvComboBox : TBaseMvComboBox.TypeInfoForTBaseMvComboBox
        {
            /// <summary>
            /// Type-info for the string combo box. Its parent is the abstract combo-box base's
            /// type-info.
            /// </summary>
            public TypeInfoForTStrMvComboBox()
            {
                FInstanceTypeHandle = typeof(TStrMvComboBox).TypeHandle;
                FClassParent = TBaseMvComboBox.TypeInfoForTBaseMvComboBox.Instance;
            }
            static TypeInfoForTStrMvComboBox()
            {
                TypeInfoForTStrMvComboBox.Instance = new TypeInfoForTStrMvComboBox();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStrMvComboBox).TypeHandle);
            }
            /// <summary>
            /// Returns a TStrMvComboBox. It overrides the base factory, which returns null.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TStrMvComboBox(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public abstract partial class TBaseMvComboBox : Elrevia.Vcl.TCustomComboBox, MvViewUnit.IMvControl
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTBaseMvComboBox : Elrevia.Vcl.TCustomComboBox.MetaTCustomComboBox
        {
            /// <summary>
            /// Type-info for the abstract combo-box base. Its parent is the TCustomComboBox
            /// type-info from the control library.
            /// </summary>
            public TypeInfoForTBaseMvComboBox()
            {
                FInstanceTypeHandle = typeof(TBaseMvComboBox).TypeHandle;
                FClassParent = Elrevia.Vcl.TCustomComboBox.MetaTCustomComboBox.Instance;
            }
            static TypeInfoForTBaseMvComboBox()
            {
                TypeInfoForTBaseMvComboBox.Instance = new TypeInfoForTBaseMvComboBox();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseMvComboBox).TypeHandle);
            }
            /// <summary>
            /// TBaseMvComboBox is abstract and cannot be constructed here, so this returns null.
            /// Only the derived string and Boolean combo-box type-infos yield real controls.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = null;
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TBooleanMvComboBox : TBaseMvComboBox
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTBooleanMvComboBox : TBaseMvComboBox.TypeInfoForTBaseMvComboBox
        {
            /// <summary>
            /// Type-info for the Boolean combo box, a sibling of the string combo box under the
            /// same parent.
            /// </summary>
            public TypeInfoForTBooleanMvComboBox()
            {
                FInstanceTypeHandle = typeof(TBooleanMvComboBox).TypeHandle;
                FClassParent = TBaseMvComboBox.TypeInfoForTBaseMvComboBox.Instance;
            }
            static TypeInfoForTBooleanMvComboBox()
            {
                TypeInfoForTBooleanMvComboBox.Instance = new TypeInfoForTBooleanMvComboBox();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBooleanMvComboBox).TypeHandle);
            }
            /// <summary>
            /// Creates a TBooleanMvComboBox for the given owner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TBooleanMvComboBox(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TMvCheckBox : Elrevia.Vcl.TCustomCheckBox, MvViewUnit.IMvControl
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTMvCheckBox : Elrevia.Vcl.TCustomCheckBox.MetaTCustomCheckBox
        {
            /// <summary>
            /// Type-info for the check box, parented to TCustomCheckBox's type-info.
            /// </summary>
            public TypeInfoForTMvCheckBox()
            {
                FInstanceTypeHandle = typeof(TMvCheckBox).TypeHandle;
                FClassParent = Elrevia.Vcl.TCustomCheckBox.MetaTCustomCheckBox.Instance;
            }
            static TypeInfoForTMvCheckBox()
            {
                TypeInfoForTMvCheckBox.Instance = new TypeInfoForTMvCheckBox();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvCheckBox).TypeHandle);
            }
            /// <summary>
            /// Builds a TMvCheckBox owned by AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TMvCheckBox(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TMvDateTimePicker : Elrevia.Vcl.TDateTimePicker, MvViewUnit.IMvControl
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTMvDateTimePicker : Elrevia.Vcl.TDateTimePicker.MetaTDateTimePicker
        {
            /// <summary>
            /// Type-info for the date-time picker. Its parent is the library TDateTimePicker
            /// type-info, not the TBaseMvEdit chain.
            /// </summary>
            public TypeInfoForTMvDateTimePicker()
            {
                FInstanceTypeHandle = typeof(TMvDateTimePicker).TypeHandle;
                FClassParent = Elrevia.Vcl.TDateTimePicker.MetaTDateTimePicker.Instance;
            }
            static TypeInfoForTMvDateTimePicker()
            {
                TypeInfoForTMvDateTimePicker.Instance = new TypeInfoForTMvDateTimePicker();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvDateTimePicker).TypeHandle);
            }
            /// <summary>
            /// Returns a new TMvDateTimePicker for AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TMvDateTimePicker(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TMvMemo : Elrevia.Vcl.TCustomMemo, MvViewUnit.IMvControl
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TypeInfoForTMvMemo : Elrevia.Vcl.TCustomMemo.MetaTCustomMemo
        {
            /// <summary>
            /// Type-info for the memo control, parented to the TCustomMemo type-info.
            /// </summary>
            public TypeInfoForTMvMemo()
            {
                FInstanceTypeHandle = typeof(TMvMemo).TypeHandle;
                FClassParent = Elrevia.Vcl.TCustomMemo.MetaTCustomMemo.Instance;
            }
            static TypeInfoForTMvMemo()
            {
                TypeInfoForTMvMemo.Instance = new TypeInfoForTMvMemo();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvMemo).TypeHandle);
            }
            /// <summary>
            /// Constructs a TMvMemo owned by AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TMvMemo(AOwner);
                return __result;
            }
        }

    }

}

namespace MvMemoEditFormUnit
{
    [TUnitNameAttribute("MvMemoEditFormUnit")]
    public partial class TMvMemoEditForm : Elrevia.Vcl.TForm
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTMvMemoEditForm : Elrevia.Vcl.TForm.MetaTForm
        {
            /// <summary>
            /// Type-info for the memo edit form. The parent is the TForm type-info, so
            /// form-specific factories such as CreateNew are available to override.
            /// </summary>
            public TypeInfoForTMvMemoEditForm()
            {
                FInstanceTypeHandle = typeof(TMvMemoEditForm).TypeHandle;
                FClassParent = Elrevia.Vcl.TForm.MetaTForm.Instance;
            }
            static TypeInfoForTMvMemoEditForm()
            {
                TypeInfoForTMvMemoEditForm.Instance = new TypeInfoForTMvMemoEditForm();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvMemoEditForm).TypeHandle);
            }
            /// <summary>
            /// Standard owner-based factory. It runs the form's normal constructor with AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TMvMemoEditForm(AOwner);
                return __result;
            }
            /// <summary>
            /// Second factory that forwards Dummy and CreateMode unchanged to the matching
            /// three-argument form constructor. Code that holds only the TForm type-info can use it
            /// to reach that constructor on this form class.
            /// </summary>
            public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue((Elrevia.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)] Elrevia.Vcl.TCustomForm.__n0be0df517a220723ab663310 CreateMode)
            {
                object __result = new TMvMemoEditForm(AOwner, Dummy, CreateMode);
                return __result;
            }
        }

    }

}

namespace MvModelViewControlsUnit
{
    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TMvButton : Elrevia.Vcl.TButton, MvViewUnit.IMvControl
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTMvButton : Elrevia.Vcl.TButton.MetaTButton
        {
            /// <summary>
            /// Type-info for the button, parented to the TButton type-info.
            /// </summary>
            public TypeInfoForTMvButton()
            {
                FInstanceTypeHandle = typeof(TMvButton).TypeHandle;
                FClassParent = Elrevia.Vcl.TButton.MetaTButton.Instance;
            }
            static TypeInfoForTMvButton()
            {
                TypeInfoForTMvButton.Instance = new TypeInfoForTMvButton();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvButton).TypeHandle);
            }
            /// <summary>
            /// Returns a TMvButton owned by AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TMvButton(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TMvStrPicker : Elrevia.Vcl.TCustomControl, MvViewUnit.IMvControl
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TypeInfoForTMvStrPicker : Elrevia.Vcl.TCustomControl.MetaTCustomControl
        {
            /// <summary>
            /// Type-info for the string picker. Its parent is the generic TCustomControl type-info,
            /// since the picker derives from no more specific library control.
            /// </summary>
            public TypeInfoForTMvStrPicker()
            {
                FInstanceTypeHandle = typeof(TMvStrPicker).TypeHandle;
                FClassParent = Elrevia.Vcl.TCustomControl.MetaTCustomControl.Instance;
            }
            static TypeInfoForTMvStrPicker()
            {
                TypeInfoForTMvStrPicker.Instance = new TypeInfoForTMvStrPicker();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvStrPicker).TypeHandle);
            }
            /// <summary>
            /// Creates a TMvStrPicker for AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TMvStrPicker(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public abstract partial class TBaseMvEdit : Elrevia.Vcl.TCustomEdit, MvViewUnit.IMvControl
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTBaseMvEdit : Elrevia.Vcl.TCustomEdit.MetaTCustomEdit
        {
            /// <summary>
            /// Type-info for the abstract edit base. The string, numeric and date edit type-infos
            /// all derive from it and use its Instance as their FClassParent.
            /// </summary>
            public TypeInfoForTBaseMvEdit()
            {
                FInstanceTypeHandle = typeof(TBaseMvEdit).TypeHandle;
                FClassParent = Elrevia.Vcl.TCustomEdit.MetaTCustomEdit.Instance;
            }
            static TypeInfoForTBaseMvEdit()
            {
                TypeInfoForTBaseMvEdit.Instance = new TypeInfoForTBaseMvEdit();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseMvEdit).TypeHandle);
            }
            /// <summary>
            /// TBaseMvEdit is abstract, so the result is null. Derived type-infos override this to
            /// return real edits.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = null;
                return __result;
            }
        }

    }

}

namespace MvEndlessControlUnit
{
    [TUnitNameAttribute("MvEndlessControlUnit")]
    public partial class TMvInplaceEdit : Elrevia.Vcl.TInplaceEdit
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTMvInplaceEdit : Elrevia.Vcl.TInplaceEdit.MetaTInplaceEdit
        {
            /// <summary>
            /// Type-info for the grid's in-place editor, parented to the TInplaceEdit type-info.
            /// </summary>
            public TypeInfoForTMvInplaceEdit()
            {
                FInstanceTypeHandle = typeof(TMvInplaceEdit).TypeHandle;
                FClassParent = Elrevia.Vcl.TInplaceEdit.MetaTInplaceEdit.Instance;
            }
            static TypeInfoForTMvInplaceEdit()
            {
                TypeInfoForTMvInplaceEdit.Instance = new TypeInfoForTMvInplaceEdit();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvInplaceEdit).TypeHandle);
            }
            /// <summary>
            /// Builds a TMvInplaceEdit for AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TMvInplaceEdit(AOwner);
                return __result;
            }
        }

    }

}

namespace MvModelViewControlsUnit
{
    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TMvLinkLabel : TBaseMvLabel
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TypeInfoForTMvLinkLabel : TBaseMvLabel.TypeInfoForTBaseMvLabel
        {
            /// <summary>
            /// Type-info for the link label. Like TMvLabel, its base constructor first fills both
            /// fields with TBaseMvLabel's values, and these lines then replace them.
            /// </summary>
            public TypeInfoForTMvLinkLabel()
            {
                FInstanceTypeHandle = typeof(TMvLinkLabel).TypeHandle;
                FClassParent = TBaseMvLabel.TypeInfoForTBaseMvLabel.Instance;
            }
            static TypeInfoForTMvLinkLabel()
            {
                TypeInfoForTMvLinkLabel.Instance = new TypeInfoForTMvLinkLabel();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvLinkLabel).TypeHandle);
            }
            /// <summary>
            /// Returns a TMvLinkLabel owned by AOwner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object __result = new TMvLinkLabel(AOwner);
                return __result;
            }
        }

    }

    [TUnitNameAttribute("MvModelViewControlsUnit")]
    public partial class TNumericMvLabel : TBaseMvLabel, MvViewUnit.IMvControl
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TypeInfoForTNumericMvLabel : TBaseMvLabel.TypeInfoForTBaseMvLabel
        {
            /// <summary>
            /// Type-info for the numeric label, the third label type whose parent link is
            /// TBaseMvLabel's Instance.
            /// </summary>
            public TypeInfoForTNumericMvLabel()
            {
                FInstanceTypeHandle = typeof(TNumericMvLabel).TypeHandle;
                FClassParent = TBaseMvLabel.TypeInfoForTBaseMvLabel.Instance;
            }
            static TypeInfoForTNumericMvLabel()
            {
                TypeInfoForTNumericMvLabel.Instance = new TypeInfoForTNumericMvLabel();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNumericMvLabel).TypeHandle);
            }
            /// <summary>
            /// Creates a TNumericMvLabel. The parameter is named Owner, as in the TMvLabel factory,
            /// and is passed straight to the constructor.
            /// </summary>
            public override object Create(System.ComponentModel.Component Owner)
            {
                object __result = new TNumericMvLabel(Owner);
                return __result;
            }
        }

    }

}
