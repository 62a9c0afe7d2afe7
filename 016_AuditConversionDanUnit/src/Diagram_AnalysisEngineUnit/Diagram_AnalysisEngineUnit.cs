/*
 * Holds plain data for diagrams: a struct with the settings of one graph and a class with one
 * dated monthly row and its accumulated Currency sum. None of the code here fills in, computes or
 * checks these public fields; callers set and read them directly. The remaining methods of the
 * class add no behaviour of their own, since each forwards to TObjectHelper with either the
 * instance or a class reference.
 */
namespace Diagram_AnalysisEngineUnit {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [TUnitNameAttribute("Diagram_AnalysisEngineUnit")]
    [StructLayout(LayoutKind.Auto)]
    public struct TGraphSetting
    {
        public string GraphName;
        public string YAxCaption;
        public bool ChangeSign;
        public string DiagramName;
        public TTrend Trend;
    }

    [TUnitNameAttribute("Diagram_AnalysisEngineUnit")]
    public partial class TDiagramData
    {
        public string Year;
        public string Month;
        public ushort MonthNo;
        public TDateTime Date;
        public Currency AccSummary;

        /// <summary>
        /// Releases the instance through TObjectHelper.Free; the object must not be used after this
        /// call.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level methods take the class reference as an explicit Self parameter rather than
        /// being instance methods, and each passes it unchanged to the matching TObjectHelper call.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(TDiagramData.DiagramDataClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TDiagramData.DiagramDataClassRef Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(TDiagramData.DiagramDataClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static Type ClassInfo(TDiagramData.DiagramDataClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TDiagramData.DiagramDataClassRef Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TDiagramData.DiagramDataClassRef Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(TDiagramData.DiagramDataClassRef Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Looks up a field by name through TObjectHelper and returns the result as a plain object,
        /// so callers must cast it.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// The message is passed by ref, so any change the helper makes to it is visible to the
        /// caller.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
