/*
 * Stores and finds templates as zip archives that hold a metadata.xml description and a data.dat
 * payload, and also locates fixed standard template files next to the executable. Saving runs
 * through GetMetaData, which fills in defaults and shows the save dialog, and then SaveTemplate.
 * When no name is given, SaveTemplate picks a unique file name with a two-digit prefix, then
 * writes both entries through MetadataToZip. GetTemplateList and GetTemplateWithName read
 * templates back by scanning the template folder for MASTER files and then the current user's
 * files, parsing each archive with GetMetaDataFromFile and ZipToMetaData. The helpers for type
 * strings, extensions and paths keep file names and metadata consistent between writing and
 * reading.
 */
using System;
using System.Linq;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using BasicXmlUnit;
using BaseAppStorageUnit;
using RePaths;
using AuditAppUnit;
using AuditStorageUnit;
using CyveviaSystemTypes;
using CYVEVIAZipFileUnit;
using AuditBasicUnit;
using MvAuditStepModelsUnit;
using CYVEVIAMessagesUnit;
using SaveTemplateFormUnit;

namespace TemplatesUnit
{
    public class TTemplateHandler
    {
        /// <summary>
        /// Each audit step variant maps to a .dat file in the executable's folder, named
        /// StdAuditTemplate plus a suffix; for example, the review variant with the executable in
        /// C:\App\ gives C:\App\StdAuditTemplateRv.dat. Checklists return an empty string, and any
        /// other value throws.
        /// </summary>
        public static string GetStandardTemplateFile(TBaseAppStorageUnit AppStorageUnit,
            TTemplate Template)
        {
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            switch (Template)
            {
                case TTemplate.tpAuditStepTemplate:
                    return SysUtils.IncludeTrailingBackslash(SysUtils.ExtractFilePath(Forms.Application.ExeName)) + "StdAuditTemplate" + "Rs" + ".dat";
                case TTemplate.tpAuditStepTemplateReview:
                    return SysUtils.IncludeTrailingBackslash(SysUtils.ExtractFilePath(Forms.Application.ExeName)) + "StdAuditTemplate" + "Rv" + ".dat";
                case TTemplate.tpAuditStepTemplateUtv:
                    return SysUtils.IncludeTrailingBackslash(SysUtils.ExtractFilePath(Forms.Application.ExeName)) + "StdAuditTemplate" + "Utv" + ".dat";
                case TTemplate.tpAuditStepTemplateAss:
                    return SysUtils.IncludeTrailingBackslash(SysUtils.ExtractFilePath(Forms.Application.ExeName)) + "StdAuditTemplate" + "Ass" + ".dat";
                case TTemplate.tpCheckList:
                    return "";
                default:
                    throw new Exception("TemplateType not found");
            }
        }

        /// <summary>
        /// Every case, including the default, returns the same folder from GetTemplatesPath(true),
        /// so all template types share one directory and are told apart only by extension.
        /// </summary>
        public static string GetTemplatePath(TTemplate Template)
        {
            switch (Template)
            {
                case TTemplate.tpAuditStepTemplate:
                    return RePaths.Units.RePaths.GetTemplatesPath(true);
                case TTemplate.tpCheckList:
                    return RePaths.Units.RePaths.GetTemplatesPath(true);
                default:
                    return RePaths.Units.RePaths.GetTemplatesPath(true);
            }
        }

        /// <summary>
        /// All four audit step variants share .xtg, so a file's extension alone cannot tell which
        /// variant saved it; checklists use .xcl, and any other value throws.
        /// </summary>
        public static string GetExtension(TTemplate Template)
        {
            switch (Template)
            {
                case TTemplate.tpAuditStepTemplate:
                case TTemplate.tpAuditStepTemplateReview:
                case TTemplate.tpAuditStepTemplateUtv:
                case TTemplate.tpAuditStepTemplateAss:
                    return ".xtg";
                case TTemplate.tpCheckList:
                    return ".xcl";
                default:
                    throw new Exception("TemplateType not found");
            }
        }

        /// <summary>
        /// The audit step variants share one message text and checklists use another; the numbers
        /// are message ids passed to GetMsgText.
        /// </summary>
        public static string GetTextOnSaveTemplateDlg(TTemplate Template)
        {
            switch (Template)
            {
                case TTemplate.tpAuditStepTemplate:
                case TTemplate.tpAuditStepTemplateReview:
                case TTemplate.tpAuditStepTemplateUtv:
                case TTemplate.tpAuditStepTemplateAss:
                    return TAuditBasic.GetMsgText(322);
                case TTemplate.tpCheckList:
                    return TAuditBasic.GetMsgText(1297);
                default:
                    throw new Exception("TemplateType not found");
            }
        }

        /// <summary>
        /// For audit step variants the law comes from the audit step handler's current template
        /// law; checklists carry no law and get an empty string.
        /// </summary>
        public static string GetLawOfTemplate(TBaseAppStorageUnit AppStorageUnit, TTemplate Template)
        {
            switch (Template)
            {
                case TTemplate.tpAuditStepTemplate:
                case TTemplate.tpAuditStepTemplateReview:
                case TTemplate.tpAuditStepTemplateUtv:
                case TTemplate.tpAuditStepTemplateAss:
                    return TAuditStepHandler.FindAuditStepTemplateLaw(TAuditStepHandler.AuditStepHandlerFactory.Instance, AppStorageUnit);
                case TTemplate.tpCheckList:
                    return "";
                default:
                    throw new Exception("TemplateType not found");
            }
        }

        /// <summary>
        /// The mapping loses information: all four audit step variants become
        /// "audit-step-template", and a value that no case matches yields an empty string instead
        /// of throwing.
        /// </summary>
        public static string TemplateToString(TTemplate Template)
        {
            String Result = "";
            switch (Template)
            {
                case TTemplate.tpAuditStepTemplate:
                case TTemplate.tpAuditStepTemplateReview:
                case TTemplate.tpAuditStepTemplateUtv:
                case TTemplate.tpAuditStepTemplateAss:
                    Result = "audit-step-template";
                    break;
                case TTemplate.tpCheckList:
                    Result = "check-list-template";
                    break;
            }
            return Result;
        }

        /// <summary>
        /// The comparison is ordinal, so it is exact and case-sensitive. Only the two strings
        /// written by TemplateToString are accepted, so reading back a review template gives
        /// tpAuditStepTemplate, and any other text throws.
        /// </summary>
        public static TTemplate StringToTemplate(String TemplateStr)
        {
            if (String.CompareOrdinal(TemplateStr, "audit-step-template") == 0)
                return TTemplate.tpAuditStepTemplate;
            else if (String.CompareOrdinal(TemplateStr, "check-list-template") == 0)
                return TTemplate.tpCheckList;
            else
                throw new Exception((("Can not find template string = \"" + TemplateStr) + "\""));

        }

        /// <summary>
        /// Builds Path + owner + Extension. With networking active and a user such as USER1, the
        /// result is Path + "USER1" + Extension; in every other case the owner is "MASTER".
        /// GetUniqueFileIndex later inserts the two-digit prefix that the "??" search patterns
        /// expect.
        /// </summary>
        public static string GetNewUserFileName(string Path, string Extension)
        {
            if (TMEPGlobal.GetInstance().CustomerInfo.NetWorkActive &&
                (String.CompareOrdinal(AuditAppUnit.Units.AuditAppUnit.AuditApp.UserName, "MASTER") != 0))
                return Path + AuditAppUnit.Units.AuditAppUnit.AuditApp.UserName + Extension;
            else
                return Path + "MASTER" + Extension;
        }

        /// <summary>
        /// Fills in defaults: the current app version, today's date, the given type, and the law
        /// from GetLawOfTemplate. Name and Description start empty. The save dialog can then edit
        /// MetaData and FileName through the refs, and its Boolean result is returned unchanged.
        /// </summary>
        public static Boolean GetMetaData(TBaseAppStorageUnit AppStorageUnit, TTemplate Template,
            ref TTemplateMetaDataRec MetaData, ref String FileName)
        {
            MetaData.AppVersion = AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Internal.ToString();
            MetaData.Name = "";
            MetaData.CreationDate = SysUtils.Date();
            MetaData.TemplateType = Template;
            MetaData.LawOfTemplate = GetLawOfTemplate(AppStorageUnit, Template);
            MetaData.Description = "";
            return TSaveTemplateForm.ShowDlg(TSaveTemplateForm.SaveTemplateFormRef.Instance,
                AppStorageUnit, ref MetaData, ref FileName);
        }

        /// <summary>
        /// An empty FileName means a new template; a non-empty one is opened and its entries are
        /// replaced.
        /// </summary>
        public static void SaveTemplate(String FileName, TTemplateMetaDataRec MetaData, TStream DataStream)
        {

            if (String.CompareOrdinal(FileName, "") == 0)
            {
                FileName = GetNewUserFileName(GetTemplatePath(MetaData.TemplateType), GetExtension(MetaData.TemplateType));
                // Gives up with an error message when all 100 prefixes are taken, and in that case
                // nothing is written.
                if (!GetUniqueFileIndex(ref FileName))
                {
                    TMEPMessages.ErrMsg(TErrMsgKind.ekMessage, 6654, TAuditBasic.GetMsgText(53), "", "");
                    return;
                }

            }

            // Metadata is written before the payload; each entry is deleted first if present so
            // that rewriting an existing file replaces it.
            IZipFile Zip = TZipFileFactory.GetZipFile();
            Zip.Open(FileName, false);
            MetadataToZip(Zip, MetaData);

            // Rewinding makes sure the whole payload is stored, whatever position the caller left
            // the stream at.
            DataStream.Seek(0, TSeekOrigin.soBeginning);
            if (Zip.EntryExists("data.dat")) Zip.Delete("data.dat");
            Zip.Zip(DataStream, "data.dat");
        }

        /// <summary>
        /// Builds an XML document with root element metadata and one child element per field, with
        /// file-version fixed at 1.0.0, encoded as ISO-8859-1. It saves the document to a memory
        /// stream and stores that as the metadata.xml entry.
        /// </summary>
        static void MetadataToZip(IZipFile Zip, TTemplateMetaDataRec MetaData)
        {
            IXMLDocument Xml = new TXMLDocument(null);
            Xml.SetOptions(new TXMLDocOptions());
            Xml.SetActive(true);
            // Whitespace is kept both in the wrapper's parse options and on the DOM, so text
            // values such as the description keep their spacing.
            Xml.SetParseOptions(Xml.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
            ((IDOMParseOptions)Xml.GetDOMDocument()).preserveWhiteSpace = true;
            Xml.SetEncoding("ISO-8859-1");
            Xml.SetDocumentElement(Xml.CreateElement("metadata", ""));
            IXMLNode El = Xml.GetDocumentElement();
            TXml.AddTextElement(El, "file-version", "1.0.0");
            TXml.AddTextElement(El, "app-version", MetaData.AppVersion);
            TXml.AddTextElement(El, "name", MetaData.Name);
            TXml.AddDateElement(El, "creation-date", MetaData.CreationDate);
            TXml.AddTextElement(El, "law-of-template", MetaData.LawOfTemplate);
            // The template type is stored as its string form, so the audit step variants collapse
            // to one value here.
            TXml.AddTextElement(El, "template-type", TemplateToString(MetaData.TemplateType));
            TXml.AddTextElement(El, "description", MetaData.Description);


            TMemoryStream MemStream = new TMemoryStream();
            try
            {
                Xml.SaveToStream(MemStream);
                // The stream must be rewound after saving, or Zip would read from the end and
                // store an empty entry.
                MemStream.Seek(0, TSeekOrigin.soBeginning);
                if (Zip.EntryExists("metadata.xml")) Zip.Delete("metadata.xml");
                Zip.Zip(MemStream, "metadata.xml");
            }
            finally
            {
                MemStream.Free();
            }
        }

        /// <summary>
        /// Matches names case-insensitively and returns the file name of the first match. Because
        /// GetTemplateList lists MASTER files before the user's files, a master template wins over
        /// a user template with the same name. Returns an empty string when there is no match.
        /// </summary>
        public static string GetTemplateWithName(TTemplate TemplateType,
          /* [in] */ String LawOfTemplate, /* [in] */ String Name)
        {
            TTemplateFile TemplateFile;
            int I;
            TObjectList TemplateList;
            String Result;
            Result = "";
            TemplateList = GetTemplateList(TemplateType, LawOfTemplate);
            try
            {
                for (I = 0; I < TemplateList.Count; I++)
                {
                    TemplateFile = (TTemplateFile)TemplateList[I];
                    if (SysUtils.AnsiSameText(TemplateFile.TemplateMetaDataRec.Name, Name))
                    {
                        Result = TemplateFile.FileName;
                        return Result;
                    }
                }
            }
            finally
            {
                // GetTemplateList hands ownership of the list to the caller, so it is freed here
                // even on an early return.
                TemplateList.Free();
            }
            return Result;
        }

        /// <summary>
        /// Returns a new list that the caller must free. It holds TTemplateFile entries for every
        /// matching file whose law passes ExistInList against LawOfTemplate.
        /// </summary>
        public static TObjectList GetTemplateList(TTemplate TemplateType,
         String LawOfTemplate)
        {
            TObjectList Result;
            TSearchRec Sr = new TSearchRec();
            String Path;
            Result = new TObjectList();
            // The "??" wildcard matches the two-digit prefix added by GetUniqueFileIndex, for
            // example 07MASTER.xtg.
            Path = GetTemplatePath(TemplateType) + "??" +
                   "MASTER" + GetExtension(TemplateType);
            TTemplateMetaDataRec meta = new TTemplateMetaDataRec();
            if (SysUtils.FindFirst(Path, 0, ref Sr) == 0)
            {
                do
                {
                    Path = SysUtils.IncludeTrailingPathDelimiter(GetTemplatePath(TemplateType)) + Sr.Name;
                    // A file that matches the pattern but whose metadata cannot be read aborts the
                    // whole listing with an exception.
                    if (!GetMetaDataFromFile(Path, ref meta))
                        throw ExceptionHelper.CreateFmt(typeof(Exception), "Can not get metadata from file \"%S\"",
                        new object[] { Path });
                    if (TAuditStepHandler.ExistInList(TAuditStepHandler.AuditStepHandlerFactory.Instance, meta.LawOfTemplate, LawOfTemplate))
                        Result.Add(new TTemplateFile(Path, meta));
                } while (SysUtils.FindNext(ref Sr) == 0);
                SysUtils.FindClose(ref Sr);
            }

            // The second pass adds the current user's own files. It is skipped for MASTER so that
            // those files are not listed twice; this check is case-insensitive, while
            // GetNewUserFileName compares ordinally.
            if (!SysUtils.SameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.UserName, "MASTER"))
            {
                Path = GetTemplatePath(TemplateType) + "??" +
                   AuditAppUnit.Units.AuditAppUnit.AuditApp.UserName + GetExtension(TemplateType);
                if (SysUtils.FindFirst(Path, 0, ref Sr) == 0)
                {
                    do
                    {
                        Path = SysUtils.IncludeTrailingPathDelimiter(GetTemplatePath(TemplateType)) + Sr.Name;
                        if (!GetMetaDataFromFile(Path, ref meta))
                            throw ExceptionHelper.CreateFmt(typeof(Exception), "Can not get metadata from file \"%S\"",
                            new object[] { Path });
                        if (TAuditStepHandler.ExistInList(TAuditStepHandler.AuditStepHandlerFactory.Instance, meta.LawOfTemplate, LawOfTemplate))
                            Result.Add(new TTemplateFile(Path, meta));
                    } while (SysUtils.FindNext(ref Sr) == 0);
                    SysUtils.FindClose(ref Sr);
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the full path of the first file that matches ??MASTER plus the extension. If
        /// nothing matches, the wildcard pattern itself is returned.
        /// </summary>
        public static string GetMasterFileName(TTemplate TemplateType)
        {
            TSearchRec SearchRec = new TSearchRec();
            String FileName = GetTemplatePath(TemplateType) + "??" + "MASTER" + GetExtension(TemplateType);
            if (SysUtils.FindFirst(FileName, 0, ref SearchRec) == 0)
            {
                FileName = SysUtils.IncludeTrailingPathDelimiter(GetTemplatePath(TemplateType)) + SearchRec.Name;
                SysUtils.FindClose(ref SearchRec);
            }
            return FileName;
        }

        /// <summary>
        /// Returns true only when metadata.xml is extracted and parsed. A failure in Zip.Open, or
        /// an unknown template-type string in ZipToMetaData, propagates as an exception rather than
        /// giving false.
        /// </summary>
        public static bool GetMetaDataFromFile(String FileName, ref TTemplateMetaDataRec MetaData)
        {
            bool result;
            result = false;
            TMemoryStream S = new TMemoryStream();
            try
            {

                IZipFile Zip = TZipFileFactory.GetZipFile();
                Zip.Open(FileName, false);
                try
                {
                    // A missing or unreadable metadata.xml makes this method return false
                    // without parsing.
                    Zip.UnZip(S, "metadata.xml");
                }
                catch (Exception)
                {
                    return result;
                }
                // Parsing is kept outside the try, so parse errors are not turned into a false
                // result.
                ZipToMetaData(out result, ref MetaData, S);
            }
            finally
            {
                S.Free();
            }
            return result;
        }

        /// <summary>
        /// Rewinds the extracted stream, loads the XML, detects its encoding from the content, and
        /// copies each child element into MetaData.
        /// </summary>
        static void ZipToMetaData(out bool result, ref TTemplateMetaDataRec MetaData, TStream S)
        {
            S.Seek(0, TSeekOrigin.soBeginning);
            IXMLDocument Xml = new TXMLDocument(null);
            Xml.SetOptions(new TXMLDocOptions());

            Xml.SetActive(true);
            Xml.SetParseOptions(Xml.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
            ((IDOMParseOptions)Xml.GetDOMDocument()).preserveWhiteSpace = true;
            Xml.LoadFromStream(S, TXMLEncodingType.xetUnknown);
            IXMLNode El = Xml.GetDocumentElement();
            // file-version is read and discarded, so archives are accepted whatever their
            // file-version value.
            TXml.GetTextElement(El, "file-version");
            MetaData.AppVersion = TXml.GetTextElement(El, "app-version");
            MetaData.Name = TXml.GetTextElement(El, "name");
            MetaData.CreationDate = TXml.GetDateElement(El, "creation-date");
            MetaData.LawOfTemplate = TXml.GetTextElement(El, "law-of-template");
            // Goes through StringToTemplate, so an unrecognised template-type throws.
            MetaData.TemplateType = StringToTemplate(TXml.GetTextElement(El, "template-type"));
            MetaData.Description = TXml.GetTextElement(El, "description");

            result = true;
        }

        /// <summary>
        /// The caller owns the returned stream. A name that does not exist as given is treated as
        /// relative to the program path.
        /// </summary>
        public static TStream GetDataStreamFromFile(String FileName)
        {

            TStream Result = new TMemoryStream();
            if (!SysUtils.FileExists(FileName))
                FileName = TMEPGlobal.GetInstance().ProgramPath + FileName;

            IZipFile Zip = TZipFileFactory.GetZipFile();
            Zip.Password = "";
            Zip.Open(FileName, false);
            try
            {
                // Extraction errors are swallowed, so a missing or unreadable data.dat gives an
                // empty or partly filled stream instead of an exception.
                Zip.UnZip(Result, "data.dat");
            }
            catch (Exception)
            {
            }

            // Rewinding lets callers read the payload from the start without seeking first.
            Result.Position = 0;
            return Result;
        }

        /// <summary>
        /// Tries prefixes 00 to 99 in front of the name part and stops at the first path that does
        /// not exist, leaving it in FilePath. For CheckCount 37 the digits are (char)(48+3) and
        /// (char)(48+7), which give "37". If all 100 paths exist, it returns false and FilePath
        /// holds the 99 variant.
        /// </summary>
        public static bool GetUniqueFileIndex(ref string FilePath)
        {
            string FileName = null, Part = null;
            string Dot = null;

            bool result = false;
            int CheckCount = 0;
            TAuditBasic.PathSplit(FilePath, ref Part, ref FileName, ref Dot);
            while ((CheckCount < 100) && (!result))
            {
                // The path is rebuilt as Part + two digits + FileName + Dot, which yields names
                // that the "??" search patterns match.
                FilePath = Part + Convert.ToString((char)(48 + (CheckCount / 10))) + Convert.ToString((char)(48 + (CheckCount % 10))) + FileName + Dot;
                result = !SysUtils.FileExists(FilePath);
                if (!result) CheckCount++;
            }
            return result;

        }

        /// <summary>
        /// An empty aFilePath selects the standard template file for the given type. The storage
        /// unit records the file name without its folder.
        /// </summary>
        public static Boolean LoadATGFromFile(TAuditStorageUnit AuditStorageUnit,
                  TTemplate Template,
                  String aFilePath = ""
                 )
        {
            bool result = default(bool);
            String FileName;
            if (String.CompareOrdinal(aFilePath, "") == 0)
                FileName = GetStandardTemplateFile(AuditStorageUnit, Template);
            else
                FileName = aFilePath;
            TAuditStepHandler.LoadTemplateFile(AuditStorageUnit, FileName);
            AuditStorageUnit.SetMetadataValue(TReMetaData.mdAuditStepTemplateFileName, SysUtils.ExtractFileName(FileName));

            TTemplateMetaDataRec MetaData = new TTemplateMetaDataRec();
            // The template name is recorded only when the file's metadata can be read; otherwise
            // the previous value is left as it was.
            if (GetMetaDataFromFile(FileName, ref MetaData))
                AuditStorageUnit.SetMetadataValue(TReMetaData.mdAuditStepTemplateName, MetaData.Name);
            // Reaching this point means the template file was loaded.
            result = true;
            return result;
        }


    }
}
