/*
 * Holds one workpaper template archive entry and orders such entries with a static comparison.
 * Each entry carries a display name (MallName), an archive file path, Master and System flags, a
 * build version and a template type. The constructor only copies its arguments into the public
 * fields. SelectCompare takes an object pair, as a list sort callback does, and chains its keys so
 * that each is checked only when all earlier ones tie. The remaining members pass straight through
 * to TObjectHelper, giving the class TObject-style runtime services such as class name, parent,
 * field and method lookup, and message dispatch.
 */
namespace AuditWpTemplateFunctionsUnit
{
    using BaseAppStorageUnit;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using CYVEVIAModelManagerUnit;
    using CYVEVIAUtilityUnit;
    using ReSimpleTypesUnit;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using VersionUnit;

    [TUnitName("AuditWpTemplateFunctionsUnit")]
    public partial class TWpTemplateItem
    {
        public string MallName;
        public string FileName;
        public bool Master;
        public bool System;
        public TBuildVersion Version;
        public TTemplateType TemplateType;

        public TWpTemplateItem([In] string Mallname, [In] string FileName, bool Master, bool System, TBuildVersion Version, TTemplateType TemplateType)
        {
            this.MallName = Mallname;
            this.FileName = FileName;
            this.Master = Master;
            this.System = System;
            this.Version = Version;
            this.TemplateType = TemplateType;
        }

        /// <summary>
        /// Both arguments must be TWpTemplateItem instances, because the as-casts yield null
        /// otherwise and the first field access throws. The keys are checked in this order. First
        /// comes the result of Version.Compare cast to int. Next, System items sort before
        /// non-System ones: the code takes Obj2 minus Obj1, so Obj1 System and Obj2 not gives 0 − 1
        /// = −1 and puts Obj1 first. Master items then sort first in the same way. After that, a
        /// higher TemplateType ordinal sorts first. Last come MallName and then FileName, both
        /// compared case-insensitively. Example: with equal versions, both System, Obj1 Master and
        /// Obj2 not, the result is −1.
        /// </summary>
        public static int SelectCompare(object Obj1, object Obj2)
        {
            int num = (int)(Obj1 as TWpTemplateItem).Version.Compare((Obj2 as TWpTemplateItem).Version);
            if (num == 0)
            {
                num = ((Obj2 as TWpTemplateItem).System ? 1 : 0) - ((Obj1 as TWpTemplateItem).System ? 1 : 0);
            }
            if (num == 0)
            {
                num = ((Obj2 as TWpTemplateItem).Master ? 1 : 0) - ((Obj1 as TWpTemplateItem).Master ? 1 : 0);
            }
            if (num == 0)
            {
                num = ((int) (Obj2 as TWpTemplateItem).TemplateType) - ((int) (Obj1 as TWpTemplateItem).TemplateType);
            }
            if (num == 0)
            {
                num = Elrevia.Vcl.Units.SysUtils.AnsiCompareText((Obj1 as TWpTemplateItem).MallName, (Obj2 as TWpTemplateItem).MallName);
            }
            if (num == 0)
            {
                num = Elrevia.Vcl.Units.SysUtils.AnsiCompareText((Obj1 as TWpTemplateItem).FileName, (Obj2 as TWpTemplateItem).FileName);
            }
            return num;
        }

        /// <summary>
        /// Each member from here on forwards to TObjectHelper with this instance or the passed
        /// class reference and adds no logic of its own. The static members marked TMethod take the
        /// class reference as Self.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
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

        [TMethod(4)]
        public static string ClassName(ClassReference Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(ClassReference Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static Type ClassInfo(ClassReference Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(ClassReference Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static global::System.Reflection.MemberInfo MethodAddress(ClassReference Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(ClassReference Self, global::System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        [TMethod(4)]
        public static bool ClassNameIs(ClassReference Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
