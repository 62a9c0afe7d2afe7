/*
 * Collects a control and every control nested inside it into one flat list, built once when the
 * object is constructed. Construction seeds the list and calls AddControls, which recurses
 * depth-first through each TWinControl's children. After that, ControlCount and the Controls
 * indexer only read the stored list, so controls added or removed later are not reflected.
 */
namespace AuditBasicUnit
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    [TUnitName("AuditBasicUnit")]
    public partial class TEnumControls
    {
        /// <summary>
        /// Holds the root control followed by all its descendants in pre-order. The constructor
        /// sets OwnsObjects to false, so this list only references the controls and does not own
        /// them.
        /// </summary>
        internal TObjectList FList;

        /// <summary>
        /// The item is read with an 'as' cast, so anything stored that is not a Control comes back
        /// as null instead of throwing.
        /// </summary>
        internal System.Windows.Forms.Control GetControl(int I) => FList.get_Items(I) as System.Windows.Forms.Control;

        internal int GetControlCount() => FList.Count;

        /// <summary>
        /// Adds the control before its children, which gives parent-first, depth-first order. For
        /// example, a form holding a panel that contains a button, followed by a label, is stored
        /// as form, panel, button, label. Controls that are not TWinControl are treated as leaves.
        /// </summary>
        internal void AddControls(System.Windows.Forms.Control Control)
        {
            FList.Add(Control);
            if (Control is TWinControl)
            {
                int index, lastIndex;
                TWinControl winControl = (TWinControl)Control;
                for (index = 0, lastIndex = winControl.ControlCount - 1; index <= lastIndex; index++)
                {
                    AddControls(winControl.get_Controls(index));
                }
            }
        }

        /// <summary>
        /// The root itself is added, so ControlCount is at least 1 for a non-null argument. The
        /// list must exist before AddControls runs.
        /// </summary>
        public TEnumControls(TWinControl WinControl) : base()
        {
            FList = new TObjectList();
            // Without this, freeing the list would also free the enumerated controls, which belong
            // to their own owners.
            FList.OwnsObjects = false;
            AddControls(WinControl);
        }

        [Browsable(false)]
        public int ControlCount
        {
            get => GetControlCount();
        }

        [IndexerName("Controls")]
        [Browsable(false)]
        public System.Windows.Forms.Control this[int I]
        {
            get => GetControl(I);
        }

        public void Free() => TObjectHelper.Free(this);
        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType() => TObjectHelper.ClassType(this);
        [TMethod(4)] public static string ClassName(TEnumControls.MetaTEnumControls Self) => TObjectHelper.ClassName(Self);
        [TMethod(4)] public static bool ClassNameIs(TEnumControls.MetaTEnumControls Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
        [TMethod(4)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(TEnumControls.MetaTEnumControls Self) => TObjectHelper.ClassParent(Self);
        [TMethod(4)] public static Type ClassInfo(TEnumControls.MetaTEnumControls Self) => TObjectHelper.ClassInfo(Self);
        [TMethod(4)] public static bool InheritsFrom(TEnumControls.MetaTEnumControls Self, ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        [TMethod(4)] public static MemberInfo MethodAddress(TEnumControls.MetaTEnumControls Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        [TMethod(4)] public static string MethodName(TEnumControls.MetaTEnumControls Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Forces the unit's class constructor to run before this type is first used.
        /// </summary>
        static TEnumControls() { RuntimeHelpers.RunClassConstructor(typeof(AuditBasicUnit.Units.AuditBasicUnit).TypeHandle); }
    }
}
