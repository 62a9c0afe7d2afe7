// TemplateManagerUnit.TTemplateManager: lists the template files of a template folder by their metadata.
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace TemplateManagerUnit
{
/// <summary>
/// The templates of a folder, read from the metadata element under each template file's document element
/// (the layout of a group template's metadata.xml, read through the TemplateXml binding).
/// </summary>
[TUnitName("TemplateManagerUnit")]
public partial class TTemplateManager
{
    /// <summary>
    /// Adds to List a TTemplateMetadata for each file of Path matching Mask whose template type is TemplateType,
    /// whose law matches LawOfTemplate ("" = any) and whose name is Name ("" = any); then sorts List with
    /// TemplateMetadataCompare (system templates first, then by description).
    /// </summary>
    public static void GetTemplateList(string Path, string Mask, string TemplateType, string LawOfTemplate,
        TemplateMetadataUnit.TTemplateKind Kind, TObjectList List, string Name = "")
    {
        TSearchRec Sr = new TSearchRec();
        string Dir = SysUtils.IncludeTrailingPathDelimiter(Path);
        if (SysUtils.FindFirst(Dir + Mask, 0, ref Sr) == 0)
        {
            do
            {
                TemplateMetadataUnit.TTemplateMetadata Metadata = ReadMetadata(Dir + Sr.Name, Kind);
                if (SysUtils.AnsiSameText(Metadata.TemplateType, TemplateType) && LawMatches(LawOfTemplate, Metadata.LawOfTemplate)
                    && (Name == "" || SysUtils.AnsiSameText(Metadata.Name, Name)))
                    List.Add(Metadata);
                else
                    Metadata.Free();
            } while (SysUtils.FindNext(ref Sr) == 0);
            SysUtils.FindClose(ref Sr);
        }
        List.Sort(Units.TemplateManagerUnit.TemplateMetadataCompare);
    }

    /// <summary>
    /// The template of Path named Name (system templates first); Found is a copy the caller frees.
    /// </summary>
    public static bool GetTemplateByName(string Path, string Mask, string TemplateType, string Name,
        TemplateMetadataUnit.TTemplateKind Kind, ref TemplateMetadataUnit.TTemplateMetadata Found)
    {
        TObjectList List = new TObjectList();
        try
        {
            GetTemplateList(Path, Mask, TemplateType, "", Kind, List, Name);
            bool Result = List.Count > 0;
            if (Result)
                Found = ((TemplateMetadataUnit.TTemplateMetadata)List.get_Items(0)).CreateCopy();
            return Result;
        }
        finally
        {
            List.Free();
        }
    }

    static TemplateMetadataUnit.TTemplateMetadata ReadMetadata(string FileName, TemplateMetadataUnit.TTemplateKind Kind)
    {
        TXMLDocument Doc = new TXMLDocument(null);
        Doc.LoadFromFile(FileName);
        TemplateXml.IXMLGroupTemplateType Template = (TemplateXml.IXMLGroupTemplateType)Doc.GetDocBinding("group-template", typeof(TemplateXml.TXMLGrouptemplateType));
        return new TemplateMetadataUnit.TTemplateMetadata(Template.Metadata, FileName, Kind);
    }

    /// <summary>
    /// A law filter is a comma list of Name=Value ("ChartOfAccounts=BAS96,CompanyType=*"): each value must be
    /// the template's value of that name, or "*".
    /// </summary>
    static bool LawMatches(string Filter, string Law)
    {
        TStringList Filters = new TStringList();
        TStringList Laws = new TStringList();
        try
        {
            Filters.CommaText = Filter;
            Laws.CommaText = Law;
            for (int I = 0; I < Filters.Count; I++)
            {
                string Value = Filters.get_ValueFromIndex(I);
                if (Value != "*" && !SysUtils.AnsiSameText(Value, Laws.get_Values(Filters.get_Names(I))))
                    return false;
            }
            return true;
        }
        finally
        {
            Filters.Free();
            Laws.Free();
        }
    }
}
}
