/*
 * Holds the attribute set stored with a word-processor document (flags, mall identity and version,
 * user, last-update date, template, language and change data, type, guid and reference) and moves
 * it to and from a stream. Write builds an XML document whose root "wp-attr" carries a "version"
 * attribute set to cFileVersion, adds one child element per field, and saves it to a new memory
 * stream. Read parses that XML. If parsing or any field read throws, it rewinds the stream and
 * passes it to ReadBeforeXml, which reads an older sequential binary layout. The interface members
 * forward to the internal ones, and the properties copy the byte arrays of the length-prefixed
 * fields on get and set.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace AuditWpUtilsUnit
{
  namespace Units
  {
    /// <summary>
    /// Empty class that carries only the unit-name attribute; it has no members.
    /// </summary>
    [TUnitName("AuditWpUtilsUnit")]
    public class AuditWpUtilsUnit {}
  }
}


namespace AuditWpUtilsUnit
{
  [TUnitName("AuditWpUtilsUnit")]
  public partial class TReWordProcessorAttribute : WordProcessorAttributes.IWordProcessorAttribute, System.IDisposable
  {
    /// <summary>
    /// Write puts this number in the "version" attribute. Read loads fields for any version above
    /// 1, so files written with 3 are accepted.
    /// </summary>
    internal const byte cFileVersion = 3;
    /// <summary>
    /// Written as an int element in XML. The binary layout stores it as 4 raw bytes.
    /// </summary>
    internal Int32 FReWpFlags;
    /// <summary>
    /// Length-prefixed text fields like this one get 256-byte buffers in the constructor. Byte 0
    /// holds the length, as ReadShortString sets it.
    /// </summary>
    internal ShortString FMallName;
    internal ShortString FMallFileName;
    internal VersionUnit.TBuildVersion FMallVersion;
    internal Boolean FReadWriteReData;
    /// <summary>
    /// The buffer is 7 bytes, matching the 7-byte fixed slot that ReadBeforeXml reads for the user.
    /// </summary>
    internal ReSimpleTypesUnit.TReUser FUser;
    /// <summary>
    /// Created and stamped with the current date in the constructor, and freed by Dispose.
    /// </summary>
    internal CYVEVIADateUnit.TCyveviaDate FLastUpdate;
    internal ReSimpleTypesUnit.TTemplateType FTemplateType;
    internal ShortString FMallDocIdGuid;
    internal Boolean FMakePureWp;
    internal ShortString FMallDocCategory;
    internal ShortString FMallDocTreeTag;
    internal String FLangText;
    internal String FLang;
    internal String FFileNameInTemplate;
    internal ShortString FTemplateCaption;
    internal String FChangedByApp;
    internal String FChangesOnDate;
    internal String FChangesOnTime;
    internal String FCategory;
    /// <summary>
    /// Stored as a byte ordinal in XML. In the binary layout it is 4 bytes and appears only when
    /// the version is above 1.
    /// </summary>
    internal ReSimpleTypesUnit.TReWpType FReWpType;
    /// <summary>
    /// Empty after construction. ReadBeforeXml fills it with a new guid for binary data of version
    /// 1 or lower if it is still empty.
    /// </summary>
    internal String FReWpGuid;
    internal String FReference;
    /// <summary>
    /// Set by the first Dispose call so later calls do nothing.
    /// </summary>
    protected internal Boolean Disposed_;


    /// <summary>
    /// Returns the same constant identifier for every instance, regardless of field values.
    /// </summary>
    internal String GetId()
    {
      String Result = default;
      Result = "{FBDEAE1D-93B7-4C18-A04F-E534869127F7}";
      return Result;
    }

    String WordProcessorAttributes.IWordProcessorAttribute.GetId()
    {
      String Result = default;
      Result = GetId();
      return Result;
    }

    /// <summary>
    /// Returns the object itself, so callers holding only the interface can reach the class.
    /// </summary>
    internal System.Object GetInstance()
    {
      System.Object Result = default(System.Object);
      Result = this;
      return Result;
    }

    System.Object WordProcessorAttributes.IWordProcessorAttribute.GetInstance()
    {
      System.Object Result = default(System.Object);
      Result = GetInstance();
      return Result;
    }

    /// <summary>
    /// The caller receives a new memory stream holding the whole XML document and is responsible
    /// for it.
    /// </summary>
    internal virtual Elrevia.Vcl.TStream Write()
    {
      Elrevia.Vcl.TStream Result = default(Elrevia.Vcl.TStream);

      IXMLDocument Ld = default(IXMLDocument);
      Ld = new Elrevia.Vcl.TXMLDocument(null);
      // Options are cleared before activation. Whitespace is preserved at both the parse-option
      // and DOM level, so text values with leading or trailing spaces keep them.
      Ld.Options = 0;
      Ld.Active = true;
      Ld.ParseOptions = Ld.ParseOptions | Elrevia.Vcl.TParseOptions.@poPreserveWhiteSpace;
      ((Elrevia.Vcl.IDOMParseOptions)Ld.DOMDocument).preserveWhiteSpace = true;
      // The saved XML declares ISO-8859-1 as its encoding.
      Ld.Encoding = "ISO-8859-1";
      Ld.DocumentElement = Ld.CreateElement("wp-attr", "");
      Ld.DocumentElement.SetAttribute("version", SysUtils.IntToStr(cFileVersion));
      BasicXmlUnit.TXml.AddIntElement(Ld.DocumentElement, "flags", FReWpFlags);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "mall-name", FMallName.Get());
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "mall-file-name", FMallFileName.Get());
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "mall-version", FMallVersion.ToString());
      BasicXmlUnit.TXml.AddBoolElement(Ld.DocumentElement, "read-write-re-data", FReadWriteReData);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "user", FUser.Get());
      // The date is written as its numeric DelphiDateFactor value, which Read assigns back
      // directly.
      BasicXmlUnit.TXml.AddDateElement(Ld.DocumentElement, "last-update", FLastUpdate.DelphiDateFactor);
      // The enum ordinal goes through Byte, then SByte. Read casts the int back through Byte, so
      // an ordinal such as 2 is written as 2 and restored as 2.
      BasicXmlUnit.TXml.AddIntElement(Ld.DocumentElement, "template-type", (SByte)(Byte)FTemplateType);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "mall-doc-id-guid", FMallDocIdGuid.Get());
      BasicXmlUnit.TXml.AddBoolElement(Ld.DocumentElement, "make-pure-wp", FMakePureWp);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "mall-doc-category", FMallDocCategory.Get());
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "mall-doc-tree-tag", FMallDocTreeTag.Get());
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "lang-text", FLangText);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "lang", FLang);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "file-name-in-template", FFileNameInTemplate);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "template-caption", FTemplateCaption.Get());
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "changed-by-app", FChangedByApp);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "changes-on-date", FChangesOnDate);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "changes-on-time", FChangesOnTime);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "category", FCategory);
      BasicXmlUnit.TXml.AddIntElement(Ld.DocumentElement, "wp-type", (SByte)(Byte)FReWpType);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "wp-guid", FReWpGuid);
      BasicXmlUnit.TXml.AddTextElement(Ld.DocumentElement, "reference", FReference);
      // The document is serialized only after every element has been added.
      Result = new TMemoryStream();
      Ld.SaveToStream(Result);
      return Result;
    }

    Elrevia.Vcl.TStream WordProcessorAttributes.IWordProcessorAttribute.Write()
    {
      Elrevia.Vcl.TStream Result = default(Elrevia.Vcl.TStream);
      Result = Write();
      return Result;
    }

    /// <summary>
    /// Reads fields from an XML stream. Any failure falls back to the binary reader on the same
    /// stream.
    /// </summary>
    internal virtual void Read(Elrevia.Vcl.TStream Stream)
    {
      try
      {
        Int32 Version = default;
        Elrevia.Vcl.IXMLDocument Doc = default;
        IXMLNode NdeDoc = default;
        Doc = new Elrevia.Vcl.TXMLDocument(null);
        Doc.Options = 0;
        Doc.Active = true;
        Doc.ParseOptions = Doc.ParseOptions | Elrevia.Vcl.TParseOptions.@poPreserveWhiteSpace;
        ((Elrevia.Vcl.IDOMParseOptions)Doc.DOMDocument).preserveWhiteSpace = true;
        // With an unknown encoding type, the loader takes the encoding from the content itself,
        // such as the ISO-8859-1 declaration written by Write.
        Doc.LoadFromStream(Stream, Elrevia.Vcl.TXMLEncodingType.@xetUnknown);
        NdeDoc = Doc.DocumentElement;
        // A missing or non-numeric version attribute throws here. Control then passes to the catch
        // block and the binary reader.
        Version = SysUtils.StrToInt(Convert.ToString(NdeDoc.GetAttribute("version")));
        // At version 1 or lower, no field is read and all keep their current values, for example
        // the constructor defaults.
        if(Version > 1)
        {
          FReWpFlags = BasicXmlUnit.TXml.GetIntElement(NdeDoc, "flags");
          FMallName.Set(BasicXmlUnit.TXml.GetTextElement(NdeDoc, "mall-name"));
          FMallFileName.Set(BasicXmlUnit.TXml.GetTextElement(NdeDoc, "mall-file-name"));
          FMallVersion.ParseVersion(BasicXmlUnit.TXml.GetTextElement(NdeDoc, "mall-version"));
          FReadWriteReData = BasicXmlUnit.TXml.GetBoolElement(NdeDoc, "read-write-re-data");
          FUser.Set(BasicXmlUnit.TXml.GetTextElement(NdeDoc, "user"));
          FLastUpdate.DelphiDateFactor = BasicXmlUnit.TXml.GetDateElement(NdeDoc, "last-update");
          // The int read back is narrowed to Byte before the enum cast, reversing the conversion
          // in Write.
          FTemplateType = (ReSimpleTypesUnit.TTemplateType)(Byte)BasicXmlUnit.TXml.GetIntElement(NdeDoc, "template-type");
          FMallDocIdGuid.Set(BasicXmlUnit.TXml.GetTextElement(NdeDoc, "mall-doc-id-guid"));
          FMakePureWp = BasicXmlUnit.TXml.GetBoolElement(NdeDoc, "make-pure-wp");
          FMallDocCategory.Set(BasicXmlUnit.TXml.GetTextElement(NdeDoc, "mall-doc-category"));
          FMallDocTreeTag.Set(BasicXmlUnit.TXml.GetTextElement(NdeDoc, "mall-doc-tree-tag"));
          FLangText = BasicXmlUnit.TXml.GetTextElement(NdeDoc, "lang-text");
          FLang = BasicXmlUnit.TXml.GetTextElement(NdeDoc, "lang");
          FFileNameInTemplate = BasicXmlUnit.TXml.GetTextElement(NdeDoc, "file-name-in-template");
          FTemplateCaption.Set(BasicXmlUnit.TXml.GetTextElement(NdeDoc, "template-caption"));
          FChangedByApp = BasicXmlUnit.TXml.GetTextElement(NdeDoc, "changed-by-app");
          FChangesOnDate = BasicXmlUnit.TXml.GetTextElement(NdeDoc, "changes-on-date");
          FChangesOnTime = BasicXmlUnit.TXml.GetTextElement(NdeDoc, "changes-on-time");
          FCategory = BasicXmlUnit.TXml.GetTextElement(NdeDoc, "category");
          FReWpType = (ReSimpleTypesUnit.TReWpType)(Byte)BasicXmlUnit.TXml.GetIntElement(NdeDoc, "wp-type");
          FReWpGuid = BasicXmlUnit.TXml.GetTextElement(NdeDoc, "wp-guid");
          FReference = BasicXmlUnit.TXml.GetTextElement(NdeDoc, "reference");
        }
      }
      catch(Exception)
      {
        // Any exception, including content that is not XML, lands here. The stream is rewound
        // because the binary layout must be read from offset 0, not from where the XML parser
        // stopped.
        Stream.Seek(0, Elrevia.Vcl.TSeekOrigin.@soBeginning);
        ReadBeforeXml(Stream);
      }
    }

    void WordProcessorAttributes.IWordProcessorAttribute.Read(Elrevia.Vcl.TStream Stream)
    {
      Read(Stream);
    }

    /// <summary>
    /// Reads the binary layout strictly in sequence: a version string, 4 flag bytes, several
    /// strings, two 7-byte fixed slots, 1-byte booleans, the date, a template byte, more strings,
    /// and, for versions above 1, the type, guid and reference. Reordering any read shifts every
    /// later field.
    /// </summary>
    internal void ReadBeforeXml(Elrevia.Vcl.TStream Stream)
    {
      // The stream is wrapped in a holder so it can be passed by reference to ReadShortString.
      StreamHolder Holder = default(StreamHolder);
      Holder.Stream = Stream;
      Int32 Version = default;
      // In this layout the version is stored as a string and parsed to an int, not read as raw
      // bytes.
      Version = SysUtils.StrToInt(CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream));
      // Reads 4 raw bytes directly into the flags field.
      Holder.Stream.ReadBuffer(ref FReWpFlags, 4);
      FMallName.Set(CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream));
      FMallFileName.Set(CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream));
      // The version occupies a 7-byte slot: one length byte plus up to 6 characters, which are
      // then parsed into FMallVersion.
      FMallVersion.ParseVersion(ReadShortString(ref Holder, 7).Get());
      // The boolean is one raw byte.
      Holder.Stream.ReadBuffer(ref FReadWriteReData, 1);
      FUser.Set(ReadShortString(ref Holder, 7).Get());
      // The date object reads its own bytes, advancing the stream by whatever it consumes.
      FLastUpdate.Read(Holder.Stream);
      Byte TemplateType = default;
      // The template type is a single raw byte, cast to the enum.
      Holder.Stream.ReadBuffer(ref TemplateType, 1);
      FTemplateType = (ReSimpleTypesUnit.TTemplateType)TemplateType;
      // The next string in the layout is also assigned to FMallFileName, so this value replaces
      // the one read earlier.
      FMallFileName.Set(CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream));
      FMallDocIdGuid.Set(CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream));
      Holder.Stream.ReadBuffer(ref FMakePureWp, 1);
      FMallDocCategory.Set(CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream));
      FMallDocTreeTag.Set(CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream));
      FLangText = CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream);
      FLang = CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream);
      FFileNameInTemplate = CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream);
      FTemplateCaption.Set(CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream));
      FChangedByApp = CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream);
      FChangesOnDate = CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream);
      FChangesOnTime = CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream);
      FCategory = CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream);
      // Only layouts with a version above 1 carry the type, guid and reference. They follow the
      // category string.
      if(Version > 1)
      {
        Int32 WpType = default;
        // The type is read as 4 bytes here, unlike the byte-sized value in the XML format.
        Holder.Stream.ReadBuffer(ref WpType, 4);
        FReWpType = (ReSimpleTypesUnit.TReWpType)WpType;
        FReWpGuid = CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream);
        FReference = CyveviaSystemUtils.TStreamHelper.ReadString(Holder.Stream);
      }
      else if(FReWpGuid == "")
      {
        FReWpGuid = AuditBasicUnit.TAuditBasic.CreateGUID(false);
        FReference = "";
      }
    }

    /// <summary>
    /// Reads a fixed-size slot made of a length byte, that many character bytes, and padding up to
    /// SizeOfType. For example, with SizeOfType 7 and Len 3, it reads 1 + 3 bytes, then FillSize =
    /// 7 - 3 - 1 = 3 padding bytes, consuming exactly 7. The result has a 256-byte buffer with the
    /// length in byte 0.
    /// </summary>
    private static ShortString ReadShortString([In] ref StreamHolder Holder, Byte SizeOfType)
    {
      ShortString Result = default;
      Result.Data = new Byte[256];
      Byte Len = default;
      Holder.Stream.ReadBuffer(ref Len, 1);
      Byte[] Chars = new Byte[Len];
      Holder.Stream.ReadBuffer(Chars, Len);
      Result.Data[0] = Len;
      Array.Copy(Chars, 0, Result.Data, 1, Len);
      // The padding array size is clamped at zero when Len exceeds SizeOfType - 1.
      Int32 FillSize = SizeOfType - Len - 1;
      Byte[] Fill = new Byte[FillSize < 0 ? 0 : FillSize];
      Holder.Stream.ReadBuffer(Fill, FillSize);
      return Result;
    }

    /// <summary>
    /// Allocates every length-prefixed buffer and sets defaults: read-write on, pure-wp off, no
    /// template type, normal wp type, empty strings, and last update set to now.
    /// </summary>
    public TReWordProcessorAttribute()
    {
      FMallName.Data = new Byte[256];
      FMallFileName.Data = new Byte[256];
      // The user buffer is 7 bytes, the same size as its slot in the binary layout.
      FUser.Data = new Byte[7];
      FMallDocIdGuid.Data = new Byte[256];
      FMallDocCategory.Data = new Byte[256];
      FMallDocTreeTag.Data = new Byte[256];
      FTemplateCaption.Data = new Byte[256];
      FReadWriteReData = true;
      // A length byte of 0 marks the text as empty.
      FMallDocIdGuid.Data[0] = 0;
      FMakePureWp = false;
      FLastUpdate = new CYVEVIADateUnit.TCyveviaDate();
      // The construction time stays as the last-update value unless Read or the setter replaces
      // it.
      FLastUpdate.CurrentDate();
      FTemplateType = ReSimpleTypesUnit.TTemplateType.ttNoType;
      FLangText = "";
      FLang = "";
      FFileNameInTemplate = "";
      FTemplateCaption.Data[0] = 0;
      FChangedByApp = "";
      FChangesOnDate = "";
      FChangesOnTime = "";
      FMallDocCategory.Data[0] = 0;
      FMallDocTreeTag.Data[0] = 0;
      FReWpType = ReSimpleTypesUnit.TReWpType.wtNormal;
      FReWpGuid = "";
    }

    /// <summary>
    /// Frees the owned date object once. The flag makes repeated calls do nothing.
    /// </summary>
    public virtual void Dispose()
    {
      if(!Disposed_)
      {
        FLastUpdate.Free();
        Disposed_ = true;
      }
    }

    [Browsable(false)]
    public Int32 ReWpFlags
    {
      get
      {
        return FReWpFlags;
      }
      set
      {
        FReWpFlags = value;
      }
    }

    /// <summary>
    /// The getter returns a copy of the buffer, so changes made by the caller do not reach the
    /// field. The setter stores its own copy, so later changes to the caller's array do not reach
    /// it either.
    /// </summary>
    [Browsable(false)]
    public ShortString MallName
    {
      get
      {
        ShortString Result = default;
        Result.Empty();
        Result.Data = (byte[])FMallName.Data.Clone();
        return Result;
      }
      set
      {
        // After both clones, the field holds an array separate from the caller's. Its length comes
        // from the value passed in, not from the 256 allocated in the constructor.
        value.Data = (byte[])value.Data.Clone();
        FMallName.Data = (byte[])value.Data.Clone();
      }
    }

    [Browsable(false)]
    public ShortString MallFileName
    {
      get
      {
        ShortString Result = default;
        Result.Empty();
        Result.Data = (byte[])FMallFileName.Data.Clone();
        return Result;
      }
      set
      {
        value.Data = (byte[])value.Data.Clone();
        FMallFileName.Data = (byte[])value.Data.Clone();
      }
    }

    [Browsable(false)]
    public VersionUnit.TBuildVersion MallVersion
    {
      get
      {
        return FMallVersion;
      }
      set
      {
        FMallVersion = value;
      }
    }

    [Browsable(false)]
    public Boolean ReadWriteReData
    {
      get
      {
        return FReadWriteReData;
      }
      set
      {
        FReadWriteReData = value;
      }
    }

    /// <summary>
    /// Uses the same copy semantics as the other length-prefixed properties. The setter takes the
    /// array length from the value, so a buffer of a different size replaces the 7-byte one.
    /// </summary>
    [Browsable(false)]
    public ReSimpleTypesUnit.TReUser User
    {
      get
      {
        ReSimpleTypesUnit.TReUser Result = default;
        Result.Empty();
        Result.Data = (byte[])FUser.Data.Clone();
        return Result;
      }
      set
      {
        value.Data = (byte[])value.Data.Clone();
        FUser.Data = (byte[])value.Data.Clone();
      }
    }

    /// <summary>
    /// Returns the owned date object itself, not a copy. The setter only replaces the reference,
    /// and Dispose frees whatever object the field holds at that time.
    /// </summary>
    [Browsable(false)]
    public CYVEVIADateUnit.TCyveviaDate LastUpdate
    {
      get
      {
        return FLastUpdate;
      }
      set
      {
        FLastUpdate = value;
      }
    }

    /// <summary>
    /// Read restores this from a byte ordinal in both formats.
    /// </summary>
    [Browsable(false)]
    public ReSimpleTypesUnit.TTemplateType TemplateType
    {
      get
      {
        return FTemplateType;
      }
      set
      {
        FTemplateType = value;
      }
    }

    [Browsable(false)]
    public ShortString MallDocIdGuid
    {
      get
      {
        ShortString Result = default;
        Result.Empty();
        Result.Data = (byte[])FMallDocIdGuid.Data.Clone();
        return Result;
      }
      set
      {
        value.Data = (byte[])value.Data.Clone();
        FMallDocIdGuid.Data = (byte[])value.Data.Clone();
      }
    }

    [Browsable(false)]
    public Boolean MakePureWp
    {
      get
      {
        return FMakePureWp;
      }
      set
      {
        FMakePureWp = value;
      }
    }

    [Browsable(false)]
    public ShortString MallDocCategory
    {
      get
      {
        ShortString Result = default;
        Result.Empty();
        Result.Data = (byte[])FMallDocCategory.Data.Clone();
        return Result;
      }
      set
      {
        value.Data = (byte[])value.Data.Clone();
        FMallDocCategory.Data = (byte[])value.Data.Clone();
      }
    }

    [Browsable(false)]
    public ShortString MallDocTreeTag
    {
      get
      {
        ShortString Result = default;
        Result.Empty();
        Result.Data = (byte[])FMallDocTreeTag.Data.Clone();
        return Result;
      }
      set
      {
        value.Data = (byte[])value.Data.Clone();
        FMallDocTreeTag.Data = (byte[])value.Data.Clone();
      }
    }

    [Browsable(false)]
    public String LangText
    {
      get
      {
        return FLangText;
      }
      set
      {
        FLangText = value;
      }
    }

    [Browsable(false)]
    public String Lang
    {
      get
      {
        return FLang;
      }
      set
      {
        FLang = value;
      }
    }

    [Browsable(false)]
    public String FileNameInTemplate
    {
      get
      {
        return FFileNameInTemplate;
      }
      set
      {
        FFileNameInTemplate = value;
      }
    }

    [Browsable(false)]
    public ShortString TemplateCaption
    {
      get
      {
        ShortString Result = default;
        Result.Empty();
        Result.Data = (byte[])FTemplateCaption.Data.Clone();
        return Result;
      }
      set
      {
        value.Data = (byte[])value.Data.Clone();
        FTemplateCaption.Data = (byte[])value.Data.Clone();
      }
    }

    [Browsable(false)]
    public String ChangedByApp
    {
      get
      {
        return FChangedByApp;
      }
      set
      {
        FChangedByApp = value;
      }
    }

    [Browsable(false)]
    public String ChangesOnDate
    {
      get
      {
        return FChangesOnDate;
      }
      set
      {
        FChangesOnDate = value;
      }
    }

    [Browsable(false)]
    public String ChangesOnTime
    {
      get
      {
        return FChangesOnTime;
      }
      set
      {
        FChangesOnTime = value;
      }
    }

    [Browsable(false)]
    public String Category
    {
      get
      {
        return FCategory;
      }
      set
      {
        FCategory = value;
      }
    }

    /// <summary>
    /// Written as a byte ordinal in XML, but read as 4 bytes in the binary layout.
    /// </summary>
    [Browsable(false)]
    public ReSimpleTypesUnit.TReWpType ReWpType
    {
      get
      {
        return FReWpType;
      }
      set
      {
        FReWpType = value;
      }
    }

    /// <summary>
    /// Read keeps any value already set when binary data of version 1 or lower is loaded; otherwise
    /// a new guid is generated.
    /// </summary>
    [Browsable(false)]
    public String ReWpGuid
    {
      get
      {
        return FReWpGuid;
      }
      set
      {
        FReWpGuid = value;
      }
    }

    [Browsable(false)]
    public String Reference
    {
      get
      {
        return FReference;
      }
      set
      {
        FReference = value;
      }
    }

    /// <summary>
    /// Delegates release to TObjectHelper.Free with this instance.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ObjectClassRef))]
    public ObjectClassRef ClassType()
    {
      ObjectClassRef Result = default;
      Result = TObjectHelper.ClassType(this);
      return Result;
    }

    /// <summary>
    /// This and the following static class-information members take the instance explicitly as Self
    /// and forward it to the matching TObjectHelper member.
    /// </summary>
    [TMethod(4)]
    public static String ClassName(ObjectPointer Self)
    {
      String Result = default;
      Result = TObjectHelper.ClassName(Self);
      return Result;
    }

    [TMethod(4)]
    public static Boolean ClassNameIs(ObjectPointer Self, [In] String Name)
    {
      Boolean Result = default;
      Result = TObjectHelper.ClassNameIs(Self, Name);
      return Result;
    }

    [TMethod(4)]
    [return: TAliasType(typeof(ObjectClassRef))]
    public static ObjectClassRef ClassParent(ObjectPointer Self)
    {
      ObjectClassRef Result = default;
      Result = TObjectHelper.ClassParent(Self);
      return Result;
    }

    [TMethod(4)]
    public static System.Type ClassInfo(ObjectPointer Self)
    {
      System.Type Result = default(System.Type);
      Result = TObjectHelper.ClassInfo(Self);
      return Result;
    }

    [TMethod(4)]
    public static Boolean InheritsFrom(ObjectPointer Self, ObjectClassRef AClass)
    {
      Boolean Result = default;
      Result = TObjectHelper.InheritsFrom(Self, AClass);
      return Result;
    }

    [TMethod(4)]
    public static System.Reflection.MemberInfo MethodAddress(ObjectPointer Self, [In] String AName)
    {
      System.Reflection.MemberInfo Result = default(System.Reflection.MemberInfo);
      Result = TObjectHelper.MethodAddress(Self, AName);
      return Result;
    }

    [TMethod(4)]
    public static String MethodName(ObjectPointer Self, System.Reflection.MemberInfo ACode)
    {
      String Result = default;
      Result = TObjectHelper.MethodName(Self, ACode);
      return Result;
    }

    /// <summary>
    /// Looks up a field by name through TObjectHelper on this instance.
    /// </summary>
    public System.Object FieldAddress([In] String AName)
    {
      System.Object Result = default(System.Object);
      Result = TObjectHelper.FieldAddress(this, AName);
      return Result;
    }

    /// <summary>
    /// Passes the message by reference, so TObjectHelper.Dispatch can replace the caller's object.
    /// </summary>
    public void Dispatch(ref System.Object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
