using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace TemplateXml
{
/// <summary>
/// XML binding of a group template's metadata.xml: group-template / metadata, languages / language /
/// templates / template / user-changes.
/// </summary>
public partial class TXMLGrouptemplateType
{
public partial class Meta
{
    public static Meta Instance;
}

public TXMLGrouptemplateType(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
{
}

public TXMLGrouptemplateType(TXMLNode HostNode, TXMLNode.__n067d0dea821bcc8cf9e4e63a AOpParam = 0) : base(HostNode, AOpParam)
{
}

public override void AfterConstruction()
{
    RegisterChildNode("metadata", typeof(TXMLMetadataType));
    RegisterChildNode("languages", typeof(TXMLLanguagesType));
    base.AfterConstruction();
}

public IXMLMetadataType Metadata { get { return (IXMLMetadataType)GetChildNodes().GetNode("metadata"); } }
public IXMLLanguagesType Languages { get { return (IXMLLanguagesType)GetChildNodes().GetNode("languages"); } }
}

/// <summary>
/// Text values of child elements, as the bound properties read and write them.
/// </summary>
internal static class TemplateXmlValues
{
    internal static string Text(TXMLNode Node, string Tag)
    {
        IXMLNode Child = Node.GetChildNodes().FindNode(Tag);
        return Child == null ? "" : Child.GetText();
    }

    internal static void SetText(TXMLNode Node, string Tag, string Value)
    {
        IXMLNode Child = Node.GetChildNodes().FindNode(Tag) ?? Node.AddChild(Tag);
        Child.SetText(Value);
    }

    internal static TDateTime Date(TXMLNode Node, string Tag)
    {
        DateTime D;
        string S = Text(Node, Tag);
        return DateTime.TryParse(S, CultureInfo.InvariantCulture, DateTimeStyles.None, out D) || DateTime.TryParse(S, out D) ? new TDateTime(D) : TDateTime.Zero;
    }

    internal static void SetDate(TXMLNode Node, string Tag, TDateTime Value, string Format)
    {
        SetText(Node, Tag, Value.ToDateTime().ToString(Format, CultureInfo.InvariantCulture));
    }
}

public partial class TXMLMetadataType : TXMLNode, IXMLMetadataType
{
public TXMLMetadataType(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }

/// <summary>
/// "system" marks a system template; a user's own template is written "own".
/// </summary>
public TTemplateState State
{
    get { return TemplateXmlValues.Text(this, "state") == "system" ? TTemplateState.tsSystem : TTemplateState.tsUser; }
    set { TemplateXmlValues.SetText(this, "state", value == TTemplateState.tsSystem ? "system" : "own"); }
}
public string BasedOnName { get { return TemplateXmlValues.Text(this, "based-on-name"); } set { TemplateXmlValues.SetText(this, "based-on-name", value); } }
public string Name { get { return TemplateXmlValues.Text(this, "name"); } set { TemplateXmlValues.SetText(this, "name", value); } }
public string FileVersion { get { return Convert.ToString(GetAttribute("file-version") is DBNull ? "" : GetAttribute("file-version")); } set { SetAttribute("file-version", value); } }
public string Description { get { return TemplateXmlValues.Text(this, "description"); } set { TemplateXmlValues.SetText(this, "description", value); } }
public string LongDescription { get { return TemplateXmlValues.Text(this, "long-description"); } set { TemplateXmlValues.SetText(this, "long-description", value); } }
public string TemplateType { get { return TemplateXmlValues.Text(this, "template-type"); } set { TemplateXmlValues.SetText(this, "template-type", value); } }
public string AppVersion { get { return TemplateXmlValues.Text(this, "app-version"); } set { TemplateXmlValues.SetText(this, "app-version", value); } }
public string LawOfTemplate { get { return TemplateXmlValues.Text(this, "law-of-template"); } set { TemplateXmlValues.SetText(this, "law-of-template", value); } }
public TDateTime CreationDate { get { return TemplateXmlValues.Date(this, "creation-date"); } set { TemplateXmlValues.SetDate(this, "creation-date", value, "yyyy-MM-dd"); } }
public string FileName { get { return TemplateXmlValues.Text(this, "file-name"); } set { TemplateXmlValues.SetText(this, "file-name", value); } }
}

public partial class TXMLLanguagesType : TXMLNodeCollection, IXMLLanguagesType
{
public TXMLLanguagesType(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }

public override void AfterConstruction()
{
    RegisterChildNode("language", typeof(TXMLLanguageType));
    ItemTag = "language";
    ItemInterface = typeof(IXMLLanguageType);
    base.AfterConstruction();
}

public new IXMLLanguageType this[int Index] { get { return (IXMLLanguageType)GetNode(Index); } }
public IXMLLanguageType Add() { return (IXMLLanguageType)AddItem(-1); }
public IXMLLanguageType Insert([In] int Index) { return (IXMLLanguageType)AddItem(Index); }
}

public partial class TXMLLanguageType : TXMLNode, IXMLLanguageType
{
public TXMLLanguageType(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }

public override void AfterConstruction()
{
    RegisterChildNode("templates", typeof(TXMLTemplatesType));
    base.AfterConstruction();
}

public string Lang { get { object V = GetAttribute("lang"); return V is DBNull ? "" : (string)V; } set { SetAttribute("lang", value); } }
public string Text { get { object V = GetAttribute("text"); return V is DBNull ? "" : (string)V; } set { SetAttribute("text", value); } }
public IXMLTemplatesType Templates { get { return (IXMLTemplatesType)GetChildNodes().GetNode("templates"); } }

/// <summary>
/// The template of this language whose name matches, ignoring case; nil when there is none.
/// </summary>
public IXMLTemplateType FindTemplate([In] string Name)
{
    IXMLTemplatesType List = Templates;
    for (int I = 0; I < List.GetCount(); I++)
        if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(List[I].Name, Name))
            return List[I];
    return null;
}
}

public partial class TXMLTemplatesType : TXMLNodeCollection, IXMLTemplatesType
{
public TXMLTemplatesType(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }

public override void AfterConstruction()
{
    RegisterChildNode("template", typeof(TXMLTemplateType));
    ItemTag = "template";
    ItemInterface = typeof(IXMLTemplateType);
    base.AfterConstruction();
}

public new IXMLTemplateType this[int Index] { get { return (IXMLTemplateType)GetNode(Index); } }
public IXMLTemplateType Add() { return (IXMLTemplateType)AddItem(-1); }
public IXMLTemplateType Insert([In] int Index) { return (IXMLTemplateType)AddItem(Index); }
}

public partial class TXMLTemplateType : TXMLNode, IXMLTemplateType
{
public TXMLTemplateType(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }

public override void AfterConstruction()
{
    RegisterChildNode("user-changes", typeof(TXMLUserChangesType));
    base.AfterConstruction();
}

public string Name { get { return TemplateXmlValues.Text(this, "name"); } set { TemplateXmlValues.SetText(this, "name", value); } }
public string Filename { get { return TemplateXmlValues.Text(this, "file"); } set { TemplateXmlValues.SetText(this, "file", value); } }
public string Guid { get { return TemplateXmlValues.Text(this, "guid"); } set { TemplateXmlValues.SetText(this, "guid", value); } }
public string Category { get { return TemplateXmlValues.Text(this, "category"); } set { TemplateXmlValues.SetText(this, "category", value); } }
public bool PureWP
{
    get { string S = TemplateXmlValues.Text(this, "purewp"); return S == "1" || Elrevia.Vcl.Units.SysUtils.SameText(S, "true"); }
    set { TemplateXmlValues.SetText(this, "purewp", value ? "true" : "false"); }
}
public string Title { get { return TemplateXmlValues.Text(this, "title"); } set { TemplateXmlValues.SetText(this, "title", value); } }
public string ChangedByAppVersion { get { return TemplateXmlValues.Text(this, "changed-by-app-version"); } set { TemplateXmlValues.SetText(this, "changed-by-app-version", value); } }
public IXMLUserChangesType UserChanges { get { return (IXMLUserChangesType)GetChildNodes().GetNode("user-changes"); } }
}

public partial class TXMLUserChangesType : TXMLNode, IXMLUserChangesType
{
public TXMLUserChangesType(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }

public TDateTime Date { get { return TemplateXmlValues.Date(this, "date"); } set { TemplateXmlValues.SetDate(this, "date", value, "yyyy-MM-dd"); } }
public TDateTime Time
{
    get { TDateTime T = TemplateXmlValues.Date(this, "time"); return new TDateTime(T.Value - Math.Truncate(T.Value)); }
    set { TemplateXmlValues.SetDate(this, "time", value, "HH:mm:ss"); }
}
}
}
