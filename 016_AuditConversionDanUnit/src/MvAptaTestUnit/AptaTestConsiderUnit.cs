/*
 * Defines, for ten model, navigation, report, printout and frame classes, a nested factory object
 * that builds instances of its outer class. Each factory keeps one shared object in a static
 * Instance field, which its static constructor fills. FInstanceTypeHandle records which type the
 * factory builds. FClassParent links the factory to a parent factory, and in nine of the ten
 * factories that parent is the Instance of the factory's own base class. The creation methods pass
 * their arguments unchanged to a constructor of the outer class, and HardCodedFormId and
 * GroupString, where overridden, return fixed strings.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using BaseAppStorageUnit;
using AuditMvViewUnit;
using AuditFormMdUnit;
using AuditPrint;

namespace MvAptaTestUnit
{

[TUnitName("MvAptaTestUnit")] 
public partial class TMvAptaTestModel : TAuditFormMd
{
  /// <summary>
  /// The factory is nested in TMvAptaTestModel, so the static constructor below can reach the model
  /// type directly.
  /// </summary>
  [CLSCompliant(false)] [ComVisible(false)]
  public class AptaTestModelFactory : AuditFormMdFactory
  {
    /// <summary>
    /// Holds the one shared factory object, which the static constructor assigns. Until that
    /// constructor runs the field is null.
    /// </summary>
    public static AptaTestModelFactory Instance;

    public AptaTestModelFactory() : base()
    {
      // Records the type this factory builds, taken as a runtime type handle.
      FInstanceTypeHandle = typeof(TMvAptaTestModel).TypeHandle;
      // Reading AuditFormMdFactory.Instance makes C# run that class's static initialization first
      // if it has not run yet. The parent link therefore points to the base factory's shared
      // object.
      FClassParent = AuditFormMdFactory.Instance;
    }

    /// <summary>
    /// The static constructor runs once per process, before the first use of the factory type, and
    /// is the only code shown here that sets Instance.
    /// </summary>
    static AptaTestModelFactory()
    {
      // Instance is set before the outer class is initialized on the next line. Static setup in
      // the model class that reads this field therefore finds it already filled.
      TMvAptaTestModel.AptaTestModelFactory.Instance = new AptaTestModelFactory();
      // Forces the static constructor of TMvAptaTestModel to run now instead of waiting for its
      // first use.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvAptaTestModel).TypeHandle);
    }
    /// <summary>
    /// Returns a fixed group key that replaces the one inherited from AuditFormMdFactory.
    /// </summary>
    public override string GroupString()
    {
      return "company-description";
    }
    /// <summary>
    /// Returns a fixed form id. The other form factories here return different ids: "top" and
    /// "consider".
    /// </summary>
    public override string HardCodedFormId()
    {
      return "apta-test";
    }
    /// <summary>
    /// Builds a new model from a navigation-tree item. A new object is created on every call.
    /// </summary>
    public override object Create(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
    {
      return new TMvAptaTestModel(ItemMd);
    }

    /// <summary>
    /// Builds the model from an XML element. The file version and the flag pass through untouched,
    /// so the model constructor decides how to read them.
    /// </summary>
    public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag a)
    {
      return new TMvAptaTestModel(ModelElement, FileVersion, a);
    }
  }

}
}

namespace MvPlanningUnit
{

[TUnitName("MvPlanningUnit")] 
public partial class TMvEvalOfMaterialityAndRiskPlanningModel : TMvPlanningModel
{
  /// <summary>
  /// Factory for the materiality and risk planning model. It has no GroupString override, so the
  /// group comes from the PlanningKind chain.
  /// </summary>
  [ComVisible(false)] [CLSCompliant(false)]
  public class MaterialityRiskPlanningFactory : PlanningKind
  {
    /// <summary>
    /// Single shared factory for the planning model, filled by the static constructor below.
    /// </summary>
    public static MaterialityRiskPlanningFactory Instance;

    public MaterialityRiskPlanningFactory() : base()
    {
      FInstanceTypeHandle = typeof(TMvEvalOfMaterialityAndRiskPlanningModel).TypeHandle;
      // The parent is PlanningKind.Instance, matching this factory's base class.
      FClassParent = PlanningKind.Instance;
    }

    static MaterialityRiskPlanningFactory()
    {
      TMvEvalOfMaterialityAndRiskPlanningModel.MaterialityRiskPlanningFactory.Instance = new MaterialityRiskPlanningFactory();
      // Runs the planning model's static constructor right after Instance has been assigned.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvEvalOfMaterialityAndRiskPlanningModel).TypeHandle);
    }
    /// <summary>
    /// Unlike the other form factories, the id is taken from the model's cFormId constant rather
    /// than written here as text.
    /// </summary>
    public override string HardCodedFormId()
    {
      return TMvEvalOfMaterialityAndRiskPlanningModel.cFormId;
    }
    public override object Create(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
    {
      // Each call returns a new planning model bound to the given navigation item.
      return new TMvEvalOfMaterialityAndRiskPlanningModel(ItemMd);
    }

    public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag a)
    {
      return new TMvEvalOfMaterialityAndRiskPlanningModel(ModelElement, FileVersion, a);
    }

  }

}
}

namespace MvNavigationTreeUnit
{

/// <summary>TReportToWp</summary>
[TUnitName("MvNavigationTreeUnit")] 
public partial class TReportToWp : TItemMd
{
  [CLSCompliant(false)] [ComVisible(false)]
  public class ReportToWpFactory : ItemMdClassRef
  {
    /// <summary>
    /// Shared factory for TReportToWp, assigned once in the static constructor.
    /// </summary>
    public static ReportToWpFactory Instance;

    public ReportToWpFactory() : base()
    {
      FInstanceTypeHandle = typeof(TReportToWp).TypeHandle;
      // Links this factory to ItemMdClassRef.Instance, its base class's shared factory.
      FClassParent = ItemMdClassRef.Instance;
    }

    static ReportToWpFactory()
    {
      TReportToWp.ReportToWpFactory.Instance = new ReportToWpFactory();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReportToWp).TypeHandle);
    }
    /// <summary>
    /// Declared virtual and not override, so this creation method is introduced here rather than
    /// inherited. Callers must hold this factory type, or a subclass of it, to reach it.
    /// </summary>
    public virtual object CreateReport(TReportId ReportId)
    {
      return new TReportToWp(ReportId);
    }

    /// <summary>
    /// The XML path passes the element, the file version and the flag straight to the TReportToWp
    /// constructor.
    /// </summary>
    public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag a)
    {
      return new TReportToWp(ModelElement, FileVersion, a);
    }

  }

}
}

namespace PrintOverallAuditPlanUnit
{

/// <summary>TOverallAuditPlanNor</summary>
[TUnitName("PrintOverallAuditPlanUnit")] 
public partial class TOverallAuditPlanNor : CyveviaReportUnit.TCyveviaReport
{
  /// <summary>TOverallAuditPlanNor</summary>
  [ComVisible(false)] [CLSCompliant(false)]
  public class OverallAuditPlanFactory : CyveviaReportUnit.TCyveviaReport.CyveviaReportClassBase
  {
    /// <summary>
    /// Shared factory for the overall audit plan report.
    /// </summary>
    public static OverallAuditPlanFactory Instance;

    public OverallAuditPlanFactory() : base()
    {
      FInstanceTypeHandle = typeof(TOverallAuditPlanNor).TypeHandle;
      // Every printed-plan factory points at CyveviaReportClassBase.Instance as its parent.
      FClassParent = CyveviaReportClassBase.Instance;
    }

    static OverallAuditPlanFactory()
    {
      TOverallAuditPlanNor.OverallAuditPlanFactory.Instance = new OverallAuditPlanFactory();
      // Runs TOverallAuditPlanNor's static constructor once Instance is in place.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOverallAuditPlanNor).TypeHandle);
    }

    // public constructor(AppStorageUnit:TBaseAppStorageUnit)
    public virtual object CreateReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    {
      // The report is built from the storage unit alone. CreateReport is virtual here too, so
      // subclasses of this factory can replace it.
      return new TOverallAuditPlanNor(AppStorageUnit);
    }

  }

}
}

namespace PrintTotalAuditPlanUnit
{

/// <summary>TTotalAuditPlanNor</summary>
[TUnitName("PrintTotalAuditPlanUnit")] 
public partial class TTotalAuditPlanNor : CyveviaReportUnit.TCyveviaReport
{
  /// <summary>TTotalAuditPlanNor</summary>
  [ComVisible(false)] [CLSCompliant(false)]
  public class TotalAuditPlanFactory : CyveviaReportUnit.TCyveviaReport.CyveviaReportClassBase
  {
    /// <summary>
    /// Shared factory for the total audit plan report, set by the static constructor below.
    /// </summary>
    public static TotalAuditPlanFactory Instance;

    public TotalAuditPlanFactory() : base()
    {
      FInstanceTypeHandle = typeof(TTotalAuditPlanNor).TypeHandle;
      // Parent link to the shared report base factory. It is the same parent the overall plan
      // factory uses.
      FClassParent = CyveviaReportClassBase.Instance;
    }

    static TotalAuditPlanFactory()
    {
      TTotalAuditPlanNor.TotalAuditPlanFactory.Instance = new TotalAuditPlanFactory();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTotalAuditPlanNor).TypeHandle);
    }

    // public constructor(AppStorageUnit:TBaseAppStorageUnit)
    public virtual object CreateReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    {
      // Returns a new TTotalAuditPlanNor for the given storage unit on every call.
      return new TTotalAuditPlanNor(AppStorageUnit);
    }

  }

}
}

namespace PrintFollowUpUnit
{

/// <summary>TPrintFollowUP</summary>
[TUnitName("PrintFollowUpUnit")] 
public partial class TPrintFollowUP : TAuditMvPrintout
{
  [ComVisible(false)] [CLSCompliant(false)]
  public class PrintFollowUpFactory : AuditMvPrintoutClassBase
  {
    /// <summary>
    /// Shared factory for the follow-up printout.
    /// </summary>
    public static PrintFollowUpFactory Instance;

    public PrintFollowUpFactory() : base()
    {
      FInstanceTypeHandle = typeof(TPrintFollowUP).TypeHandle;
      // The parent is AuditMvPrintoutClassBase.Instance, the base printout factory.
      FClassParent = AuditMvPrintoutClassBase.Instance;
    }

    static PrintFollowUpFactory()
    {
      TPrintFollowUP.PrintFollowUpFactory.Instance = new PrintFollowUpFactory();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintFollowUP).TypeHandle);
    }
    /// <summary>
    /// Overrides the base printout creation. All four arguments (report name, storage unit, form
    /// item and form address) go to the constructor in the same order.
    /// </summary>
    public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
    {
      return new TPrintFollowUP(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
    }

  }

}
}

namespace MvOtherInformationTopUnit
{

/// <summary>TMvOtherInformationTopModel</summary>
[TUnitName("MvOtherInformationTopUnit")] 
public partial class TMvOtherInformationTopModel : TAuditFormMd
{
  [CLSCompliant(false)] [ComVisible(false)]
  public class OtherInformationTopFactory : AuditFormMdFactory
  {
    /// <summary>
    /// Shared factory for the other-information top model.
    /// </summary>
    public static OtherInformationTopFactory Instance;

    public OtherInformationTopFactory() : base()
    {
      FInstanceTypeHandle = typeof(TMvOtherInformationTopModel).TypeHandle;
      FClassParent = AuditFormMdFactory.Instance;
    }

    static OtherInformationTopFactory()
    {
      TMvOtherInformationTopModel.OtherInformationTopFactory.Instance = new OtherInformationTopFactory();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvOtherInformationTopModel).TypeHandle);
    }
    /// <summary>
    /// The form id "top" is fixed in code rather than read from any data.
    /// </summary>
    public override string HardCodedFormId()
    {
      return "top";
    }

    public override string GroupString()
    {
      // Group key for this form, replacing the inherited one.
      return "otherinformationtop";
    }
    public override object Create(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
    {
      // Builds the model from a navigation-tree item, creating a new object on every call.
      return new TMvOtherInformationTopModel(ItemMd);
    }

    public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag a)
    {
      return new TMvOtherInformationTopModel(ModelElement, FileVersion, a);
    }
  }

}
}

namespace MvOtherInformationTopFrameUnit
{

/// <summary>TMvOtherInformationTopFrame</summary>
[TUnitName("MvOtherInformationTopFrameUnit")] 
public partial class TMvOtherInformationTopFrame : TFrame, IAuditViewGui
{
  /// <summary>TMvOtherInformationTopFrame</summary>
  [CLSCompliant(false)] [ComVisible(false)]
  public class OtherInformationTopFrameFactory : MetaTFrame
  {
    /// <summary>
    /// Shared factory for the top frame, set once by the static constructor.
    /// </summary>
    public static OtherInformationTopFrameFactory Instance;

    public OtherInformationTopFrameFactory() : base()
    {
      FInstanceTypeHandle = typeof(TMvOtherInformationTopFrame).TypeHandle;
      // Frame factories take their parent from
      // MetaTFrame.Instance rather than from an Instance
      // field.
      FClassParent = MetaTFrame.Instance;
    }

    static OtherInformationTopFrameFactory()
    {
      TMvOtherInformationTopFrame.OtherInformationTopFrameFactory.Instance = new OtherInformationTopFrameFactory();
      // Runs the frame class's static constructor after Instance is assigned.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvOtherInformationTopFrame).TypeHandle);
    }
    public override object CreateFrame(System.ComponentModel.Component AOwner)
    {
      // The new frame is given AOwner as the component that owns it.
      return new TMvOtherInformationTopFrame(AOwner);
    }
  }
}
}

namespace MvRoutineDescriptionUnit
{

/// <summary>TMvRoutineDescriptionConsiderModel</summary>
[TUnitName("MvRoutineDescriptionUnit")] 
public partial class TMvRoutineDescriptionConsiderModel : TMvRoutineDescriptionModel
{
  /// <summary>TMvRoutineDescriptionConsiderModel</summary>
  [CLSCompliant(false)] [ComVisible(false)]
  public class RoutineDescriptionConsiderFactory : MvRoutineDescriptionBaseFactory
  {
    /// <summary>
    /// Shared factory for the consider variant of the routine description model.
    /// </summary>
    public static RoutineDescriptionConsiderFactory Instance;

    public RoutineDescriptionConsiderFactory() : base()
    {
      FInstanceTypeHandle = typeof(TMvRoutineDescriptionConsiderModel).TypeHandle;
      // Unlike every other factory here, the parent comes from
      // MvRoutineDescriptionBaseFactory.RoutineByAddress and not from an Instance field.
      FClassParent = MvRoutineDescriptionBaseFactory.RoutineByAddress;
    }

    static RoutineDescriptionConsiderFactory()
    {
      TMvRoutineDescriptionConsiderModel.RoutineDescriptionConsiderFactory.Instance = new RoutineDescriptionConsiderFactory();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescriptionConsiderModel).TypeHandle);
    }
    
    /// <summary>
    /// Fixed form id for this routine description variant.
    /// </summary>
    public override string HardCodedFormId()
    {
      return "consider";
    }

    public override object Create(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
    {
      // Each call returns a new consider model for the given navigation item.
      return new TMvRoutineDescriptionConsiderModel(ItemMd);
    }

    public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag a)
    {
      // The XML path forwards the element, the file version and the flag unchanged.
      return new TMvRoutineDescriptionConsiderModel(ModelElement, FileVersion, a);
    }
  }

}
}

namespace MvRoutineDescriptionConsiderFrameUnit
{

/// <summary>TMvRoutineDescriptionConsiderFrame</summary>
[TUnitName("MvRoutineDescriptionConsiderFrameUnit")] 
public partial class TMvRoutineDescriptionConsiderFrame : TFrame, IAuditViewGui
{
  /// <summary>TMvRoutineDescriptionConsiderFrame</summary>
  [CLSCompliant(false)] [ComVisible(false)]
  public class RoutineDescriptionConsiderFrameFactory : MetaTFrame
  {
    /// <summary>
    /// Shared factory for the routine description consider frame.
    /// </summary>
    public static RoutineDescriptionConsiderFrameFactory Instance;

    public RoutineDescriptionConsiderFrameFactory() : base()
    {
      FInstanceTypeHandle = typeof(TMvRoutineDescriptionConsiderFrame).TypeHandle;
      FClassParent = MetaTFrame.Instance;
    }

    static RoutineDescriptionConsiderFrameFactory()
    {
      TMvRoutineDescriptionConsiderFrame.RoutineDescriptionConsiderFrameFactory.Instance = new RoutineDescriptionConsiderFrameFactory();
      // Runs TMvRoutineDescriptionConsiderFrame's static constructor once Instance has been
      // assigned.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescriptionConsiderFrame).TypeHandle);
    }
    public override object CreateFrame(System.ComponentModel.Component AOwner)
    {
      // Returns a new frame owned by AOwner on every call.
      return new TMvRoutineDescriptionConsiderFrame(AOwner);
    }
  }

}
}
