/*
 * Declares the types behind template management: a comparer that orders template metadata by state
 * and then by description, flag sets of template states with a default holding both states, enums
 * for file mode and template kind, and XML node interfaces for a group template document. The
 * document's root holds metadata and a language collection, and each language holds a template
 * collection whose entries carry user-change dates. TXMLGrouptemplateType gets a metaclass that
 * builds its nodes. A registration routine puts two components on one palette page.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace TemplateManagerUnit
{
namespace Units
{
public static class TemplateManagerUnit
{
/// <summary>
/// Both items must be TTemplateMetadata. Templates with the same State are ordered by a
/// case-insensitive compare of Description. Otherwise tsSystem sorts first, so system "Zeta"
/// against user "Alpha" gives -1 and the reverse gives 1. For two user templates, "alpha" against
/// "Beta" gives a negative result.
/// </summary>
internal static int TemplateMetadataCompare(object Item1, object Item2)
{
    TemplateMetadataUnit.TTemplateMetadata Metadata1 = Item1 as TemplateMetadataUnit.TTemplateMetadata;
    TemplateMetadataUnit.TTemplateMetadata Metadata2 = Item2 as TemplateMetadataUnit.TTemplateMetadata;
    int Result;
    // The final else branch returns 1. With only two states, reaching it means Metadata1 is tsUser
    // and Metadata2 is tsSystem.
    if (Metadata1.State == Metadata2.State)
        Result = Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Metadata1.Description, Metadata2.Description);
    else if (Metadata1.State == TemplateXml.TTemplateState.tsSystem)
        Result = -1;
    else
        Result = 1;
    return Result;
}
}
}
}

namespace TemplateComboBoxUnit
{
namespace Units
{
public static class TemplateComboBoxUnit
{
/// <summary>
/// Both flag bits are set, so the default set holds system and user templates alike.
/// </summary>
public const TTemplateStateSet DefaultTemplateStates = TTemplateStateSet.tsSystem | TTemplateStateSet.tsUser;
}
}

[Serializable]
[Flags]
[TSetElementType(typeof(TemplateXml.TTemplateState))]
[TUnitName("TemplateComboBoxUnit")]
public enum TTemplateStates : byte
{
    /// <summary>
    /// The bit for each member is 1 shifted left by its ordinal in TTemplateState: tsSystem (0)
    /// gives 1 and tsUser (1) gives 2. Keep this mapping if states are added.
    /// </summary>
    tsSystem = 1,
    tsUser = 2,
}
[Serializable]
[Flags]
[TSetElementType(typeof(TemplateXml.TTemplateState))]
public enum TTemplateStateSet : byte
{
    /// <summary>
    /// Uses the same bit layout as TTemplateStates, so values of the two types line up bit for bit.
    /// </summary>
    tsSystem = 1,
    tsUser = 2,
}
}

namespace TemplateFileBaseUnit
{
[TUnitName("TemplateFileBaseUnit")]
public enum TTemplateFileMode : byte
{
    tfmRead,
    tfmWrite,
}

}
namespace TemplateMetadataUnit
{
[TUnitName("TemplateMetadataUnit")]
public enum TTemplateKind : byte
{
    tkFile,
    tkGroup,
    // The names callers of other versions pass for a single-file template (the *.arm row manager templates).
    tk_File = tkFile,
    tkRM = tkFile,
    tkUser = tkFile,
}

}
namespace TemplateXml
{
[TUnitName("TemplateXml")]
[Guid("C1826D57-5D8E-4C0C-BC78-1B093376C9C1")]
public interface IXMLGroupTemplateType : Elrevia.Vcl.IXMLNode
{
[Browsable(false)]
    IXMLMetadataType Metadata { get; }
[Browsable(false)]
    IXMLLanguagesType Languages { get; }
}
[TUnitName("TemplateXml")]
[Guid("08EFEA58-C59C-4D49-B97C-57E0E4E17DF7")]
public interface IXMLLanguageType : Elrevia.Vcl.IXMLNode
{
[Browsable(false)]
    string Lang { get; set; }
[Browsable(false)]
    string Text { get; set; }
[Browsable(false)]
    IXMLTemplatesType Templates { get; }
    IXMLTemplateType FindTemplate([In] string Name);
}
[TUnitName("TemplateXml")]
[Guid("A89872E9-7357-4BB3-B11F-4ED6A19B61E0")]
public interface IXMLLanguagesType : Elrevia.Vcl.IXMLNodeCollection
{
/// <summary>
/// IndexerName exposes this indexer as a property called Language to other .NET languages.
/// </summary>
[IndexerName("Language")]
[Browsable(false)]
    IXMLLanguageType this[int Index] { get; }
    IXMLLanguageType Add();
    IXMLLanguageType Insert([In] int Index);
}
[TUnitName("TemplateXml")]
[Guid("7B7539E6-253B-4195-AA7B-122354895131")]
public interface IXMLMetadataType : Elrevia.Vcl.IXMLNode
{
[Browsable(false)]
    TTemplateState State { get; set; }
[Browsable(false)]
    string BasedOnName { get; set; }
[Browsable(false)]
    string Name { get; set; }
[Browsable(false)]
    string FileVersion { get; set; }
[Browsable(false)]
    string Description { get; set; }
[Browsable(false)]
    string LongDescription { get; set; }
[Browsable(false)]
    string TemplateType { get; set; }
[Browsable(false)]
    string AppVersion { get; set; }
[Browsable(false)]
    string LawOfTemplate { get; set; }
[Browsable(false)]
    TDateTime CreationDate { get; set; }
[Browsable(false)]
    string FileName { get; set; }
}
[TUnitName("TemplateXml")]
[Guid("37408EAC-FB95-4FC1-A0B4-724609443513")]
public interface IXMLTemplateType : Elrevia.Vcl.IXMLNode
{
[Browsable(false)]
    string Name { get; set; }
[Browsable(false)]
    string Filename { get; set; }
[Browsable(false)]
    string Guid { get; set; }
[Browsable(false)]
    string Category { get; set; }
[Browsable(false)]
    bool PureWP { get; set; }
[Browsable(false)]
    string Title { get; set; }
[Browsable(false)]
    string ChangedByAppVersion { get; set; }
[Browsable(false)]
    IXMLUserChangesType UserChanges { get; }
}
[TUnitName("TemplateXml")]
[Guid("7137E271-EC8C-4896-92CD-C5D8FF5CC0F5")]
public interface IXMLTemplatesType : Elrevia.Vcl.IXMLNodeCollection
{
/// <summary>
/// IndexerName exposes this indexer as a property called Template to other .NET languages.
/// </summary>
[IndexerName("Template")]
[Browsable(false)]
    IXMLTemplateType this[int Index] { get; }
    IXMLTemplateType Add();
    IXMLTemplateType Insert([In] int Index);
}
[TUnitName("TemplateXml")]
[Guid("0A9D4F38-3C88-4561-9AD3-F524A9EE7090")]
public interface IXMLUserChangesType : Elrevia.Vcl.IXMLNode
{
[Browsable(false)]
    TDateTime Date { get; set; }
[Browsable(false)]
    TDateTime Time { get; set; }
}
[TUnitName("TemplateXml")]
public enum TTemplateState : byte
{
    /// <summary>
    /// TemplateMetadataCompare treats every state other than tsSystem as sorting after it. A third
    /// member would therefore be ordered like tsUser.
    /// </summary>
    tsSystem,
    tsUser,
}
[TUnitName("TemplateXml")]
public partial class TXMLGrouptemplateType : Elrevia.Vcl.TXMLNode, IXMLGroupTemplateType
{

[ComVisible(false)]
[CLSCompliant(false)]
public partial class Meta : Elrevia.Vcl.TXMLNode.MetaTXMLNode
{
/// <summary>
/// Records the instance type and links this metaclass to TXMLNode's metaclass as its parent.
/// </summary>
public Meta()
{
    FInstanceTypeHandle = typeof(TXMLGrouptemplateType).TypeHandle;
    FClassParent = Elrevia.Vcl.TXMLNode.MetaTXMLNode.Instance;
}
/// <summary>
/// Creates the single Instance first, then forces the node class's own static constructor to run.
/// This makes its static setup happen before any node is built through the metaclass.
/// </summary>
static Meta()
{
Instance = new TXMLGrouptemplateType.Meta();
RuntimeHelpers.RunClassConstructor(typeof(TXMLGrouptemplateType).TypeHandle);
}
/// <summary>
/// Builds a node of this class around the given DOM node, parent node and owning document. It is
/// returned as object to match the base signature.
/// </summary>
public override object Create([In] Elrevia.Vcl.IDOMNode ADOMNode, [In] Elrevia.Vcl.TXMLNode AParentNode, [In] Elrevia.Vcl.TXMLDocument OwnerDoc)
{
    object _Result = new TXMLGrouptemplateType(ADOMNode, AParentNode, OwnerDoc);
    return _Result;
}
/// <summary>
/// Builds a node hosted by HostNode. AOpParam defaults to 0 when the caller omits it.
/// </summary>
public override object CreateHosted(Elrevia.Vcl.TXMLNode HostNode, [In, DefaultParameterValue((Elrevia.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a)0)] Elrevia.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a AOpParam)
{
    object _Result = new TXMLGrouptemplateType(HostNode, AOpParam);
    return _Result;
}
}
}
}

namespace TemplateManagementRegisterComponents
{
namespace Units
{
public static class TemplateManagementRegisterComponents
{
/// <summary>
/// Registers the metaclass instances of the template combo box and the group check-list box, in
/// that order, on the palette page named by Page.
/// </summary>
public static void Register()
{
    String Page = "CYVEVIA";
    ObjectClassRef[] ComponentClasses = new ObjectClassRef[] { TemplateComboBoxUnit.TTemplateComboBox.Meta.Instance, TemplateGroupCheckListBoxUnit.TTemplateGroupCheckListBox.Meta.Instance };
    Elrevia.Vcl.Units.Classes.RegisterComponents(Page, ComponentClasses);
}
}
}
}
