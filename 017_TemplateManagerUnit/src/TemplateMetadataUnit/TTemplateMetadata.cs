using System;
using Elrevia.Delphi;

namespace TemplateMetadataUnit
{
/// <summary>
/// What is known of one template: the metadata of its file and where the file is.
/// </summary>
[TUnitName("TemplateMetadataUnit")]
public partial class TTemplateMetadata : IDisposable
{
    public TemplateXml.TTemplateState State;
    public TTemplateKind Kind;
    public string Name = "";
    public string BasedOnName = "";
    public string Description = "";
    public string LongDescription = "";
    public string TemplateType = "";
    public string AppVersion = "";
    public string LawOfTemplate = "";
    public string FileVersion = "";
    public TDateTime CreationDate;
    public string Filename = "";

    public TTemplateMetadata()
    {
    }

    /// <summary>
    /// The metadata of a template file read from its metadata element.
    /// </summary>
    public TTemplateMetadata(TemplateXml.IXMLMetadataType Metadata, string AFilename, TTemplateKind AKind)
    {
        State = Metadata.State;
        Name = Metadata.Name;
        BasedOnName = Metadata.BasedOnName;
        Description = Metadata.Description;
        LongDescription = Metadata.LongDescription;
        TemplateType = Metadata.TemplateType;
        AppVersion = Metadata.AppVersion;
        LawOfTemplate = Metadata.LawOfTemplate;
        FileVersion = Metadata.FileVersion;
        CreationDate = Metadata.CreationDate;
        Filename = AFilename;
        Kind = AKind;
    }

    public void Assign(TTemplateMetadata Source)
    {
        State = Source.State;
        Kind = Source.Kind;
        Name = Source.Name;
        BasedOnName = Source.BasedOnName;
        Description = Source.Description;
        LongDescription = Source.LongDescription;
        TemplateType = Source.TemplateType;
        AppVersion = Source.AppVersion;
        LawOfTemplate = Source.LawOfTemplate;
        FileVersion = Source.FileVersion;
        CreationDate = Source.CreationDate;
        Filename = Source.Filename;
    }

    public TTemplateMetadata CreateCopy()
    {
        TTemplateMetadata Result = new TTemplateMetadata();
        Result.Assign(this);
        return Result;
    }

    public void Free()
    {
        Dispose();
    }

    public void Dispose()
    {
    }
}
}
