/*
 * Gathers company data and yes/no answers from the active storage's audit report model, and either
 * opens the built-in qualified-opinion dialog or starts an external program with those answers as
 * command-line switches. On the external path it waits for the program to exit and for a kit.dat
 * signal file to appear. It then reads the results from mask-named files in the temp folder,
 * attaches the renamed RTF document to a navigation tree item, and deletes the temp files. The
 * instance getters format values as quoted switches, while the static "Qu" methods return the raw
 * values. Static methods that take Self create and read the "qualified-opininion" child node that
 * holds the created date, the checkbox and the text blocks. EstablishBasicMd must have created
 * that node before its date, checkbox or user text can be read or stored.
 */
using System;
using System.Reflection;

using Elrevia.Delphi;
using Forms = Elrevia.Vcl.Units.Forms;
using ShellAPI = Elrevia.Vcl.Units.ShellAPI;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using Windows = Elrevia.Vcl.Units.Windows;

namespace QualifiedOpininionHandlerUnit
{
    [Elrevia.Delphi.TUnitName("QualifiedOpininionHandlerUnit")]
    public partial class TQualifiedOpininionHandler
    {
        /// <summary>
        /// Full temp path of the renamed RTF document, set by InsertDocToTree and deleted by
        /// DeleteAllQualFilesInTemp in LaunchDialog's finally block. It keeps the value from the
        /// last InsertDocToTree call, so a run that never reaches InsertDocToTree passes on the
        /// earlier value.
        /// </summary>
        internal string FDocFileName;
        /// <summary>
        /// Joined to the folder of the running executable in LaunchDialog, giving &lt;exe
        /// folder&gt;QualifiedOpinion\AvvikRB.exe as the program and &lt;exe
        /// folder&gt;QualifiedOpinion\ as its working directory.
        /// </summary>
        internal const string ProgLibrary = @"QualifiedOpinion\";
        internal const string ExecFile = "AvvikRB.exe";
        internal const char Separator = ' ';
        /// <summary>
        /// Date part of the current time, as text in the application's short date format.
        /// FindDocFile puts it at the front of the renamed document name.
        /// </summary>
        private static string CurrentDateText()
        { return SysUtils.DateToStr(SysUtils.Now()); }
        /// <summary>
        /// Fills a 260-character buffer with the user's temp path through the Windows API. Callers
        /// still wrap the result in IncludeTrailingBackslash before appending kit.dat.
        /// </summary>
        private static string GetTempDirectory()
        {
            var Result = new System.Text.StringBuilder(260);
            Windows.GetTempPath(260, Result);
            return Result.ToString();
        }
        /// <summary>
        /// Called only by LaunchDialog after the external program has exited or the application is
        /// closing.
        /// </summary>
        private static bool WaitForKitFile()
        {
            // This polls about once a second and has no time limit, so it returns only once
            // kit.dat exists or the application is terminating. Messages are processed on each
            // check so the main window stays responsive. Because Sleep runs as the loop step after
            // each check, it also sleeps one more second after the file is found.
            for (bool i = false; !i && !Forms.Application.Terminated; Windows.Sleep(1000))
            {
                Forms.Application.ProcessMessages();
                // Om filen kit.dat finns i \Documents and Settings\Username\Local Settings\Temp\, så betyder det att det contents-modul programmet är nyttjat.
                i = SysUtils.FileExists(SysUtils.IncludeTrailingBackslash(GetTempDirectory()) + "kit.dat");
            }
            // Ta bort filen kit.dat. 
            Windows.DeleteFile(SysUtils.IncludeTrailingBackslash(GetTempDirectory()) + "kit.dat");
            // Returns true on every path, including when the loop ended because the application is
            // terminating, so LaunchDialog's wait loop breaks right after the first call.
            return true;
        }
        internal const string cTrue = "true";
        internal const string cFalse = "false";
        /// <summary>
        /// Each switch prefix ends with an opening double quote. The getters append the value and a
        /// closing quote, e.g. cqPROFIT + "true" + "\"" gives /PROFIT"true". Several getters repeat
        /// these switch names as literal strings, so renaming a switch means changing both the
        /// constant and those literals.
        /// </summary>
        internal const string cqSTARTDT = "/STARTDT\"";
        internal const string cqSTOPDT = "/STOPDT\"";
        internal const string ccCompanySSN = "/SSN\"";
        internal const string cqCompanyName = "/CONAME\"";
        internal const string cqPath = "/DPATH\"";
        internal const string cqMULTIPLEAUDITORS = "/MULTIPLEAUDITORS\"";
        internal const string cqPROFIT = "/PROFIT\"";
        internal const string cqMULTIPLEBOARDMEMBERS = "/MULTIPLEBOARDMEMBERS\"";
        internal const string cqGROUP = "/GROUP\"";
        internal const string cqVD = "/VD\"";
        internal const string cqCASHFLOW = "/CASHFLOW\"";
        internal const string cqANOTHERACCOUNTANT = "/ANOTHERACCOUNTANT\"";
        internal const string cqDATEPREVIOUSAUDITREPORT = "/DATEPREVIOUSAUDITREPORT\"";
        internal const string cqNOAUDITLASTYEAR = "/NOAUDITLASTYEAR\"";
        internal const string cqDIVIDEND = "/DIVIDEND\"";
        internal const string cqUSERINPUT = "/USERINPUT\"";
        internal const string cqREGULATIONS = "/REGULATIONS\"";
        internal const char cqPostString = '"';
        /// <summary>
        /// Every file that the external program's results are searched under carries this text in
        /// its name. FindDocFile, FindXMLFile and DeleteAllQualFilesInTemp all match on *mask*, and
        /// RinseFilename strips it out. The value is 38 characters long.
        /// </summary>
        internal const string cqFileMaskName = "{27DAB73D-0CDA-4949-B8DB-7C0C4C822C99}";
        /// <summary>
        /// Used only by FindDocFile. FindXMLFile appends the literal ".xml" instead.
        /// </summary>
        internal const string cqFileExt = ".rtf";
        internal const string cTagData = "data";
        internal const string cTagTxT = "mtxt";
        internal const string cTagTxTData = "mtxtdata";
        internal const string cTagTxTBool = "mtxtbool";
        /// <summary>
        /// Name of the child node that EstablishBasicMd creates under BaseMd, and also the segment
        /// that HardCodedFormId appends to the report base address. The static getters reach that
        /// node only when BaseMd is the node at ReportBaseAdressQu().
        /// </summary>
        public const string cQualifiedOpininion = "qualified-opininion";
        /// <summary>
        /// Combined with "m" and a block number in EstablishBasicMd, giving names from m1-use-block
        /// up to m26-use-block.
        /// </summary>
        public const string c_UseBlock = "-use-block";
        /// <summary>
        /// Paired with c_UseBlock per block number, giving names from m1-textblock up to
        /// m26-textblock.
        /// </summary>
        public const string c_TextBlock = "-textblock";
        /// <summary>
        /// Name of the free-text node read by GetUserInput and GetUserInputQu inside the
        /// qualified-opininion child node.
        /// </summary>
        public const string cUser_input_TextBlock = "user-input";
        /// <summary>
        /// Looks up the node at the report base address, not the qualified-opininion child. It
        /// returns /MULTIPLEAUDITORS"true" when that node's "author-singular" flag is set, and
        /// "false" when the flag is clear or the node is missing. The following boolean getters
        /// follow the same pattern, each reading its own flag.
        /// </summary>
        internal string GetMultipleAuditors()
        {
            string Result = "/MULTIPLEAUDITORS\"false\"";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
            {
                if ((LModel.FindModel("author-singular", false) as MvModelUnit.TBoolMd).Value)
                    Result = "/MULTIPLEAUDITORS\"true\"";
                else
                    Result = "/MULTIPLEAUDITORS\"false\"";
            }
            return Result;
        }
        /// <summary>
        /// Maps the base node's "one-member" flag onto the /MULTIPLEBOARDMEMBERS switch. The switch
        /// defaults to "false" when the node is missing.
        /// </summary>
        internal string GetMultipleBorderMembers()
        {
            string Result = "/MULTIPLEBOARDMEMBERS\"false\"";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
            {
                if ((LModel.FindModel("one-member", false) as MvModelUnit.TBoolMd).Value)
                    Result = "/MULTIPLEBOARDMEMBERS\"true\"";
                else
                    Result = "/MULTIPLEBOARDMEMBERS\"false\"";
            }
            return Result;
        }
        /// <summary>
        /// Maps the "made-profit" flag onto /PROFIT, using "false" when the base node is missing.
        /// </summary>
        internal string GetProfit()
        {
            string Result = "/PROFIT\"false\"";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
            {
                if ((LModel.FindModel("made-profit", false) as MvModelUnit.TBoolMd).Value)
                    Result = "/PROFIT\"true\"";
                else
                    Result = "/PROFIT\"false\"";
            }
            return Result;
        }
        /// <summary>
        /// Maps the "parent-company" flag onto /GROUP, using "false" when the base node is missing.
        /// </summary>
        internal string GetGroup()
        {
            string Result = "/GROUP\"false\"";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
            {
                if ((LModel.FindModel("parent-company", false) as MvModelUnit.TBoolMd).Value)
                    Result = "/GROUP\"true\"";
                else
                    Result = "/GROUP\"false\"";
            }
            return Result;
        }
        /// <summary>
        /// Maps the "CEO" flag onto /VD, using "false" when the base node is missing.
        /// </summary>
        internal string GetVd()
        {
            string Result = "/VD\"false\"";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
            {
                if ((LModel.FindModel("CEO", false) as MvModelUnit.TBoolMd).Value)
                    Result = "/VD\"true\"";
                else
                    Result = "/VD\"false\"";
            }
            return Result;
        }
        /// <summary>
        /// Maps the "cash-flow-statement-in-annual-report" flag onto /CASHFLOW, using "false" when
        /// the base node is missing.
        /// </summary>
        internal string GetCashflow()
        {
            string Result = "/CASHFLOW\"false\"";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
            {
                if ((LModel.FindModel("cash-flow-statement-in-annual-report", false) as MvModelUnit.TBoolMd).Value)
                    Result = "/CASHFLOW\"true\"";
                else
                    Result = "/CASHFLOW\"false\"";
            }
            return Result;
        }
        /// <summary>
        /// Maps the "checked-by-other-auditor-last-year" flag onto /ANOTHERACCOUNTANT, using
        /// "false" when the base node is missing.
        /// </summary>
        internal string GetAnotherAccountant()
        {
            string Result = "/ANOTHERACCOUNTANT\"false\"";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
            {
                if ((LModel.FindModel("checked-by-other-auditor-last-year", false) as MvModelUnit.TBoolMd).Value)
                    Result = "/ANOTHERACCOUNTANT\"true\"";
                else
                    Result = "/ANOTHERACCOUNTANT\"false\"";
            }
            return Result;
        }
        /// <summary>
        /// Maps the "annual-report-was-not-revised-last" flag onto /NOAUDITLASTYEAR, using "false"
        /// when the base node is missing.
        /// </summary>
        internal string GetNoAuditLastYear()
        {
            string Result = "/NOAUDITLASTYEAR\"false\"";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
            {
                if ((LModel.FindModel("annual-report-was-not-revised-last", false) as MvModelUnit.TBoolMd).Value)
                    Result = "/NOAUDITLASTYEAR\"true\"";
                else
                    Result = "/NOAUDITLASTYEAR\"false\"";
            }
            return Result;
        }
        /// <summary>
        /// Puts the stored text of "date-of-auditors-report-last-year" between the switch quotes as
        /// it stands, with no quote escaping. When the base node is missing, the result is the
        /// empty switch /DATEPREVIOUSAUDITREPORT"".
        /// </summary>
        internal string GetDatePreviousAuditReport()
        {
            string Result = "";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
                Result = cqDATEPREVIOUSAUDITREPORT + (LModel.FindModel("date-of-auditors-report-last-year", false) as MvModelUnit.TStrMd).Value + "\"";
            else
                Result = "/DATEPREVIOUSAUDITREPORT\"\"";
            return Result;
        }
        /// <summary>
        /// Maps the "proposes-dividend" flag onto /DIVIDEND, using "false" when the base node is
        /// missing.
        /// </summary>
        internal string GetDividend()
        {
            string Result = "/DIVIDEND\"false\"";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
            {
                if ((LModel.FindModel("proposes-dividend", false) as MvModelUnit.TBoolMd).Value)
                    Result = "/DIVIDEND\"true\"";
                else
                    Result = "/DIVIDEND\"false\"";
            }
            return Result;
        }
        /// <summary>
        /// Unlike the flag getters, reads from the qualified-opininion child node (base address
        /// plus HardCodedFormId), which EstablishBasicMd creates. Each double quote in the text
        /// becomes \" so it stays inside the switch: the text a "b" c becomes /USERINPUT"a \"b\"
        /// c".
        /// </summary>
        internal string GetUserInput()
        {
            string Result = "";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance) + HardCodedFormId(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
                Result = cqUSERINPUT + (LModel.FindModel(cUser_input_TextBlock, false) as MvModelUnit.TStrMd).Value.Replace("\"", "\\\"") + "\"";
            else
                Result = "/USERINPUT\"\"";
            return Result;
        }
        /// <summary>
        /// Maps the "articles-of-association-contain-dividends" flag onto /REGULATIONS, using
        /// "false" when the base node is missing.
        /// </summary>
        internal string GetRegulations()
        {
            string Result = "/REGULATIONS\"false\"";
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdress(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
            {
                if ((LModel.FindModel("articles-of-association-contain-dividends", false) as MvModelUnit.TBoolMd).Value)
                    Result = "/REGULATIONS\"true\"";
                else
                    Result = "/REGULATIONS\"false\"";
            }
            return Result;
        }
        /// <summary>
        /// Escapes double quotes in the firm name the same way GetUserInput does, so a name with
        /// quotes stays one /CONAME argument.
        /// </summary>
        internal string GetCompanyName()
        { return cqCompanyName + CompDataUnit.TCompData.GetFirmName(ActiveStorage).Replace("\"", "\\\"") + "\""; }
        /// <summary>
        /// Sends the company id number between quotes without escaping.
        /// </summary>
        internal string GetCompanySSN()
        {
            return ccCompanySSN + CompDataUnit.TCompData.GetCompanyIdNo(ActiveStorage) + "\"";
        }
        /// <summary>
        /// Sends the temp folder after the switch; FindDocFile, FindXMLFile and
        /// DeleteAllQualFilesInTemp later search this folder.
        /// </summary>
        internal string GetDocumentPath()
        {
            return cqPath + CyveviaSystemUtils.TFileUtils.GetTempPath();
        }
        /// <summary>
        /// Uses year index 1, matching the years[1] segment of the report base address.
        /// </summary>
        internal string GetFYEnd()
        {
            return cqSTOPDT + CompDataUnit.TCompData.GetEndFinancialYearShortFormat(ActiveStorage, 1) + "\"";
        }
        internal string GetFYStart()
        {
            return cqSTARTDT + CompDataUnit.TCompData.GetStartFinancialYearShortFormat(ActiveStorage, 1) + "\"";
        }
        /// <summary>
        /// Reads the active storage unit on every call and caches nothing, so every property built
        /// on it follows a change of active storage.
        /// </summary>
        internal AuditStorageUnit.TAuditStorageUnit GetAuditStorageUnit()
        { return AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit; }
        /// <summary>
        /// Each property read here calls its getter, and each flag getter looks up the model node
        /// again, so building the string repeats the lookup once per switch. The result has 17
        /// arguments.
        /// </summary>
        internal string GetParamstring()
        {
            // The external program receives the arguments in this order, separated by single
            // spaces. Each switch carries its value inside double quotes, e.g. /PROFIT"true" or
            // /CONAME"name". A double quote in the company name or the user text is sent as \"
            // so it stays inside its switch.
            return CompanyName + " "
                + CompanySSN + " "
                + FYStart + " "
                + FYEnd + " "
                + MultipleAuditors + " "
                + Profit + " "
                + AnotherAccountant + " "
                + NoAuditLastYear + " "
                + Cashflow + " "
                + MultipleBorderMembers + " "
                + Regulations + " "
                + UserInput + " "
                + Dividend + " "
                + DatePreviousAuditReport + " "
                + Group + " "
                + Vd + " "
                + DocumentPath;
        }
        /// <summary>
        /// Finds and renames the result RTF via FindDocFile, then refreshes the attachments of the
        /// navigation item with the fixed GUID. When no document is found, nothing changes and
        /// FDocFileName becomes empty.
        /// </summary>
        internal void InsertDocToTree()
        {
            FDocFileName = FindDocFile();
            if (FDocFileName != "")
            {
                // Ta bort alla dokument innehållandes maskName.
                AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
                MvNavigationTreeUnit.TItemMd LItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{2C32CEE0-C85F-4226-B32D-C7044021833E}", LASU);
                AttachedFileExtenderUnit.TAttachedFilesExtender LAttachedFilesExtender = MvUtilsUnit.TMvUtil.GetOrCreateAttachedFilesExtender(LItemMd);
                string CompanyYear = CompDataUnit.TCompData.GetWholeFinancialYear(LASU, 1);
                // Runs from the last index down so that deleting an entry does not shift entries
                // not yet visited.
                for (int i = LAttachedFilesExtender.Count - 1; i >= 0; i--)
                {
                    // Pos returns a 1-based position and 0 when the text is absent, hence the > 0
                    // test.
                    if (Elrevia.Delphi.Units.System.Pos(CompanyYear + "-" + cqFileMaskName, LAttachedFilesExtender[i].FilePath) > 0)
                        LAttachedFilesExtender.Delete(i);
                }
                // The new attachment is added only after the old ones for the year are removed, so
                // one document per financial year is kept.
                LAttachedFilesExtender.AddFileReference(FDocFileName, "Noteringar revisionsberättelse " + CompDataUnit.TCompData.GetStandardDateName()
                , 0);
            }
        }
        /// <summary>
        /// Deletes the given document first. If that deletion fails, it shows error 3411 and skips
        /// the sweep. When FileName is empty or its deletion succeeds, it deletes every temp file
        /// whose name contains the mask, of any extension, including the XML.
        /// </summary>
        internal void DeleteAllQualFilesInTemp(string FileName)
        {
            string FileNameTemp;
            Elrevia.Vcl.TSearchRec Srec = new Elrevia.Vcl.TSearchRec();
            if (FileName != "" && !SysUtils.DeleteFile(FileName))
            {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.msg_Error, 3411,
                    "Ett fel uppstod vid försöket att ta bort filen: " + FileName
                    , "", "");
            }
            else
            {
                // The first GetDirFile call passes the pattern and true. Later calls pass false
                // and reuse Srec to continue the same search, and an empty name ends the loop.
                FileNameTemp = AuditUtilsUnit.TAuditUtils.GetDirFile(AuditUtilsUnit.TAuditUtils.AuditUtilsClassRef.Instance, CyveviaSystemUtils.TFileUtils.GetTempPath() + "*" + cqFileMaskName + "*", true, ref Srec);
                while (FileNameTemp != "")
                {
                    // GetDirFile yields bare names, so the temp path is prefixed before deleting.
                    if (!SysUtils.DeleteFile(CyveviaSystemUtils.TFileUtils.GetTempPath() + FileNameTemp))
                    {
                        CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.msg_Error, 3412,
                            "Ett fel uppstod vid försöket att ta bort filen: " + FileNameTemp
                            , "", "");
                        // After the first failed deletion, it shows error 3412 and stops, leaving
                        // the remaining matches in place.
                        break;
                    }
                    FileNameTemp = AuditUtilsUnit.TAuditUtils.GetDirFile(AuditUtilsUnit.TAuditUtils.AuditUtilsClassRef.Instance,
                        CyveviaSystemUtils.TFileUtils.GetTempPath(), false, ref Srec);
                }
            }
        }
        /// <summary>
        /// Removes the first occurrence of the mask from the name and leaves everything else.
        /// Example: "A" + mask + ".rtf" gives IndexOf 1, so Index is 2, and Remove(1, 38) leaves
        /// "A.rtf". A name without the mask gives Index 0 and is returned unchanged. An empty name
        /// is returned as is.
        /// </summary>
        internal string RinseFilename(string FileName)
        {
            int Index = 0, ReplaceSize = 0;
            string Result = "";
            string TmpFileName = FileName;
            if (FileName != "")
            {
                // IndexOf is 0-based and returns -1 when the mask is absent; adding 1 turns that
                // into a 1-based position where 0 means not found.
                Index = TmpFileName.IndexOf(cqFileMaskName, StringComparison.Ordinal) + 1;
                ReplaceSize = cqFileMaskName.Length;
                if (Index > 0)
                    TmpFileName = TmpFileName.Remove(Index - 1, Math.Min(ReplaceSize, TmpFileName.Length - Index + 1));
                Result = TmpFileName;
            }
            else
                Result = TmpFileName;
            return Result;
        }

        /// <summary>
        /// Takes only the first temp file matching *mask*.rtf and renames it in place to
        /// "&lt;date&gt;-&lt;financial year&gt;-&lt;original name&gt;". It returns the new full
        /// path only when the rename succeeded and the file exists under the new name. Otherwise it
        /// shows error 3409 and returns an empty string. When nothing matches, it returns an empty
        /// string silently.
        /// </summary>
        internal string FindDocFile()
        {
            BaseAppStorageUnit.TBaseAppStorageUnit LASU;
            string Result = "";
            LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            Elrevia.Vcl.TSearchRec Srec = new Elrevia.Vcl.TSearchRec();
            string CompanyFy = CompDataUnit.TCompData.GetWholeFinancialYear(LASU, 1);
            string FileName = AuditUtilsUnit.TAuditUtils.GetDirFile(AuditUtilsUnit.TAuditUtils.AuditUtilsClassRef.Instance,
                CyveviaSystemUtils.TFileUtils.GetTempPath() + "*"
                + cqFileMaskName + "*" + cqFileExt, true, ref Srec);
            if (FileName != "")
            {
                string NewFileName = CurrentDateText() + "-" + CompanyFy + "-" + FileName;
                if (SysUtils.RenameFile(CyveviaSystemUtils.TFileUtils.GetTempPath() + FileName, CyveviaSystemUtils.TFileUtils.GetTempPath() + NewFileName)
                    && SysUtils.FileExists(CyveviaSystemUtils.TFileUtils.GetTempPath() + NewFileName))
                    Result = CyveviaSystemUtils.TFileUtils.GetTempPath() + NewFileName;
                else
                    CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.msg_Error, 3409, "En fejl opstod i forbindelse med omdøbning af filnavnet: "
                        + CyveviaSystemUtils.TFileUtils.GetTempPath() + "*"
                        + cqFileMaskName + "*" + cqFileExt, "", "");
            }
            return Result;
        }
        /// <summary>
        /// Returns the full path of the first temp file matching *mask*.xml, or an empty string.
        /// LaunchDialog treats a non-empty result as the sign that the external program produced
        /// results.
        /// </summary>
        internal string FindXMLFile()
        {
            string Result = "";
            Elrevia.Vcl.TSearchRec Srec = new Elrevia.Vcl.TSearchRec();
            string FileName = AuditUtilsUnit.TAuditUtils.GetDirFile(AuditUtilsUnit.TAuditUtils.AuditUtilsClassRef.Instance,
                CyveviaSystemUtils.TFileUtils.GetTempPath() + "*"
                + cqFileMaskName + "*" + ".xml", true, ref Srec);
            if (FileName != "")
                Result = CyveviaSystemUtils.TFileUtils.GetTempPath() + FileName;
            return Result;
        }

        /// <summary>
        /// Builds "root/years[1]/&lt;group string&gt;/&lt;form id&gt;/" from the audit report
        /// lookup, and ignores Self. It gives the same text as ReportBaseAdressQu.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        internal static string ReportBaseAdress(QualifiedOpininionHandlerFactory Self)
        {
            return "root/years[1]/"
                + AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.GroupString() + "/"
                + AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.HardCodedFormId() + "/";
        }
        /// <summary>
        /// This and the following properties recompute their value on every read. Nothing is
        /// cached, so each read reflects the current model.
        /// </summary>
        internal AuditStorageUnit.TAuditStorageUnit ActiveStorage
        {
            get { return GetAuditStorageUnit(); }
        }
        internal string CompanySSN
        {
            get { return GetCompanySSN(); }
        }
        internal string CompanyName
        {
            get { return GetCompanyName(); }
        }
        internal string FYStart
        {
            get { return GetFYStart(); }
        }
        internal string FYEnd
        {
            get { return GetFYEnd(); }
        }
        internal string DocumentPath
        {
            get { return GetDocumentPath(); }
        }
        /// <summary>
        /// LaunchDialog reads this once, when filling the process start parameters.
        /// </summary>
        internal string Paramstring
        {
            get { return GetParamstring(); }
        }
        internal string MultipleAuditors
        {
            get { return GetMultipleAuditors(); }
        }
        internal string Profit
        {
            get { return GetProfit(); }
        }
        internal string MultipleBorderMembers
        {
            get { return GetMultipleBorderMembers(); }
        }
        internal string Group
        {
            get { return GetGroup(); }
        }
        internal string Vd
        {
            get { return GetVd(); }
        }
        internal string Cashflow
        {
            get { return GetCashflow(); }
        }
        internal string AnotherAccountant
        {
            get { return GetAnotherAccountant(); }
        }
        internal string NoAuditLastYear
        {
            get { return GetNoAuditLastYear(); }
        }
        internal string DatePreviousAuditReport
        {
            get { return GetDatePreviousAuditReport(); }
        }
        internal string Dividend
        {
            get { return GetDividend(); }
        }
        internal string UserInput
        {
            get { return GetUserInput(); }
        }
        internal string Regulations
        {
            get { return GetRegulations(); }
        }

        /// <summary>
        /// Makes sure the qualified-opininion node exists, then picks a path. When UseNewDialog is
        /// true, it shows the built-in dialog. Otherwise it runs the external program, waits for
        /// it, and imports the XML and RTF it leaves in the temp folder.
        /// </summary>
        public unsafe bool LaunchDialog(MvModelUnit.ModelNode BaseMd)
        {
            bool Result = false;
            // Must run first: SetCreatedDate, GetUserInput and the checkbox methods do nothing or
            // return defaults while the child node is missing.
            EstablishBasicMd(QualifiedOpininionHandlerFactory.Instance, BaseMd);
            if (UseNewDialog(QualifiedOpininionHandlerFactory.Instance))
            {
                AuditAppUnit.Units.AuditAppUnit.AuditApp.QualifiedOpininionDialog();
                // The stored date-time text makes GetCreatedDate non-empty, which is what
                // ExistQualifiedOpinion and UseQualifiedOpinion test.
                SetCreatedDate(QualifiedOpininionHandlerFactory.Instance, SysUtils.DateTimeToStr(SysUtils.Now()));
                AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("QualifiedOpininion", "NewDialog", "", "");
            }
            else
            {
                // The program path is built relative to the running executable.
                string FileName = SysUtils.ExtractFilePath(Forms.Application.ExeName) + ProgLibrary + ExecFile;
                Elrevia.Vcl._SHELLEXECUTEINFO ShExecInfo = new Elrevia.Vcl._SHELLEXECUTEINFO();
                ShExecInfo.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl._SHELLEXECUTEINFO));
                // Setting this mask makes ShellExecuteEx return the process handle in hProcess,
                // which the wait loop needs for GetExitCodeProcess.
                ShExecInfo.fMask = 64/*SEE_MASK_NOCLOSEPROCESS*/;
                // The application window becomes the owner for any message the shell shows while
                // starting the program.
                ShExecInfo.Wnd = Forms.Application.Handle;
                ShExecInfo.lpFile = FileName;
                // The switches from GetParamstring become the program's command line.
                ShExecInfo.lpParameters = Paramstring;
                ShExecInfo.lpDirectory = SysUtils.ExtractFilePath(Forms.Application.ExeName) + ProgLibrary;
                ShExecInfo.nShow = Windows.SW_SHOWNORMAL;
                // Ta bort filen kit.dat i \Documents and Settings\Username\Local Settings\Temp\ ifall filen finns.
                Windows.DeleteFile(SysUtils.IncludeTrailingBackslash(GetTempDirectory()) + "kit.dat");
                // Nu körs ämnet revisionsberättelse programmet.
                if (ShellAPI.ShellExecuteEx(ref ShExecInfo))
                {
                    // 259 is STILL_ACTIVE. The loop keeps pumping messages while the external
                    // program runs, so the main window stays responsive. It leaves the busy wait
                    // once the program has exited or the user has closed AuditApp, and then waits
                    // in WaitForKitFile until kit.dat appears or AuditApp is closed.
                    while (true)
                    {
                        uint exitCode;
                        Forms.Application.ProcessMessages();
                        Windows.GetExitCodeProcess(ShExecInfo.hProcess, out exitCode);
                        // Om programmet fortfarande är igång och användaren inte har stängt AuditApp, så fortsätt.
                        if (exitCode == 259 && Forms.Application.Terminated == false)
                            continue;
                        // WaitForKitFile returns true on every path, so the outer loop ends after
                        // its first call.
                        if (WaitForKitFile())
                            break;
                    }
                    // The finally block removes the temp files even when reading the XML or
                    // attaching the document throws.
                    try
                    {
                        // Without an XML result, nothing is stored and the created date stays as
                        // it was; only the cleanup runs.
                        if (FindXMLFile() != "")
                        {
                            // The created date is set before ReadXML, so it is already recorded
                            // while the results are read.
                            SetCreatedDate(QualifiedOpininionHandlerFactory.Instance, SysUtils.DateTimeToStr(SysUtils.Now()));
                            ReadXML(BaseMd);
                            // Sets FDocFileName, which the finally block hands to
                            // DeleteAllQualFilesInTemp.
                            InsertDocToTree();
                            AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("QualifiedOpininion", "OldDialog", "", "");
                        }
                    }
                    finally
                    {
                        DeleteAllQualFilesInTemp(FDocFileName);
                    }
                }
                else
                    CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.msg_Error, 3413, "Dialogen \"Oren revisionsberättelse\" kunde inte öppnas", "", "");
            }
            return Result;
        }
        /// <summary>
        /// Raw company id number without switch formatting. This and the other static "Qu" methods
        /// work without an instance, always against the active storage unit.
        /// </summary>
        public static string GetCompanySSNQu()
        {
            return CompDataUnit.TCompData.GetCompanyIdNo(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit);
        }
        public static string GetCompanyNameQu()
        { return CompDataUnit.TCompData.GetFirmName(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit); }
        public static string GetFYEndQu()
        {
            return CompDataUnit.TCompData.GetEndFinancialYearShortFormat(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, 1);
        }
        public static string GetFYStartQu()
        {
            return CompDataUnit.TCompData.GetStartFinancialYearShortFormat(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, 1);
        }
        /// <summary>
        /// Same path as ReportBaseAdress, but callable without a factory argument. The static
        /// getters below build their lookups on it.
        /// </summary>
        public static string ReportBaseAdressQu()
        {
            return "root/years[1]/"
                + AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.GroupString() + "/"
                + AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.HardCodedFormId() + "/";
        }
        /// <summary>
        /// Returns the "author-singular" flag as a bool, and false when the base node is missing.
        /// </summary>
        public static bool GetMultipleAuditorsQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            bool Result = false;
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu());
            if (LModel != null)
            {
                if ((LModel.FindModel("author-singular", false) as MvModelUnit.TBoolMd).Value)
                    Result = true;
                else
                    Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Returns the "one-member" flag, and false when the base node is missing.
        /// </summary>
        public static bool GetMultipleBorderMembersQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            bool Result = false;
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu());
            if (LModel != null)
            {
                if ((LModel.FindModel("one-member", false) as MvModelUnit.TBoolMd).Value)
                    Result = true;
                else
                    Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Returns the "made-profit" flag, and false when the base node is missing.
        /// </summary>
        public static bool GetProfitQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            bool Result = false;
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu());
            if (LModel != null)
            {
                if ((LModel.FindModel("made-profit", false) as MvModelUnit.TBoolMd).Value)
                    Result = true;
                else
                    Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Returns the "parent-company" flag, and false when the base node is missing.
        /// </summary>
        public static bool GetGroupQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            bool Result = false;
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu());
            if (LModel != null)
            {
                if ((LModel.FindModel("parent-company", false) as MvModelUnit.TBoolMd).Value)
                    Result = true;
                else
                    Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Returns the "CEO" flag, and false when the base node is missing.
        /// </summary>
        public static bool GetVdQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            bool Result = false;
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu());
            if (LModel != null)
            {
                if ((LModel.FindModel("CEO", false) as MvModelUnit.TBoolMd).Value)
                    Result = true;
                else
                    Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Returns the cash-flow flag, and false when the base node is missing.
        /// </summary>
        public static bool GetCashflowQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            bool Result = false;
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu());
            if (LModel != null)
            {
                if ((LModel.FindModel("cash-flow-statement-in-annual-report", false) as MvModelUnit.TBoolMd).Value)
                    Result = true;
                else
                    Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Returns the other-auditor flag, and false when the base node is missing.
        /// </summary>
        public static bool GetAnotherAccountantQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            bool Result = false;
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu());
            if (LModel != null)
            {
                if ((LModel.FindModel("checked-by-other-auditor-last-year", false) as MvModelUnit.TBoolMd).Value)
                    Result = true;
                else
                    Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Returns the not-revised flag, and false when the base node is missing.
        /// </summary>
        public static bool GetNoAuditLastYearQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            bool Result = false;
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu());
            if (LModel != null)
            {
                if ((LModel.FindModel("annual-report-was-not-revised-last", false) as MvModelUnit.TBoolMd).Value)
                    Result = true;
                else
                    Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Returns the stored previous report date text unchanged, and an empty string when the
        /// base node is missing.
        /// </summary>
        public static string GetDatePreviousAuditReportQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            string Result = "";
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu());
            if (LModel != null)
                Result = (LModel.FindModel("date-of-auditors-report-last-year", false) as MvModelUnit.TStrMd).Value;
            else
                Result = "";
            return Result;
        }
        /// <summary>
        /// Returns the "proposes-dividend" flag, and false when the base node is missing.
        /// </summary>
        public static bool GetDividendQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            bool Result = false;
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu());
            if (LModel != null)
            {
                if ((LModel.FindModel("proposes-dividend", false) as MvModelUnit.TBoolMd).Value)
                    Result = true;
                else
                    Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Reads the user text from the qualified-opininion child node, without the quote escaping
        /// that GetUserInput applies. It returns an empty string when that node is missing.
        /// </summary>
        public static string GetUserInputQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            string Result = "";
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu() + HardCodedFormId(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
                Result = (LModel.FindModel(cUser_input_TextBlock, false) as MvModelUnit.TStrMd).Value;
            else
                Result = "";
            return Result;
        }
        /// <summary>
        /// Returns the articles-of-association flag, and false when the base node is missing.
        /// </summary>
        public static bool GetRegulationsQu()
        {
            MvModelUnit.ModelNode LModel;
            AuditStorageUnit.TAuditStorageUnit LASU = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            bool Result = false;
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu());
            if (LModel != null)
            {
                if ((LModel.FindModel("articles-of-association-contain-dividends", false) as MvModelUnit.TBoolMd).Value)
                    Result = true;
                else
                    Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Unlike the other "Qu" methods, keeps the /DPATH" switch prefix in front of the temp
        /// path.
        /// </summary>
        public static string GetDocumentPathQu()
        { return cqPath + CyveviaSystemUtils.TFileUtils.GetTempPath(); }
        public static AuditStorageUnit.TAuditStorageUnit GetAuditStorageUnitQu()
        { return AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit; }

        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static bool Enable(QualifiedOpininionHandlerFactory Self)
        {
            return true;
        }

        /// <summary>
        /// Creates the qualified-opininion node under BaseMd only when no child of that name
        /// exists. Calling it again is harmless, and an existing node is never extended or reset. A
        /// new node gets the checkbox set to false, an empty created date, 26 numbered use-block
        /// and textblock pairs, and an empty user-input text.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static void EstablishBasicMd(QualifiedOpininionHandlerFactory Self, MvModelUnit.ModelNode BaseMd)
        {
            int i = 0;
            MvModelUnit.ModelNode LNewMd = BaseMd.FindModel(cQualifiedOpininion, false);
            if (LNewMd == null)
            {
                LNewMd = BaseMd.AddModel(new MvModelUnit.ModelNode(cQualifiedOpininion), true);
                LNewMd.AddModel(new MvModelUnit.TBoolMd(cUseQualifiedOpininionChkBox, false, true), true);
                LNewMd.AddModel(new MvModelUnit.TStrMd(cCreatedDate, ""), true);
                i = 1;
                do
                {
                    // With i = 3 this adds "m3-use-block" and "m3-textblock".
                    LNewMd.AddModel(new MvModelUnit.TBoolMd("m" + SysUtils.IntToStr(i) + c_UseBlock, false, true), true);
                    LNewMd.AddModel(new MvModelUnit.TStrMd("m" + SysUtils.IntToStr(i) + c_TextBlock, ""), true);
                    i++;
                }
                while (!(i == NoTextBlocks + 1));
                LNewMd.AddModel(new MvModelUnit.TStrMd(cUser_input_TextBlock, ""), true);
            }
        }
        /// <summary>
        /// Changing this count affects only nodes created afterwards; nodes that already exist keep
        /// the blocks they were created with.
        /// </summary>
        internal const byte NoTextBlocks = 26;
        internal const string cCreatedDate = "created-date";
        internal const string cUseQualifiedOpininionChkBox = "use-qualified-opininion-chkbox";
        /// <summary>
        /// Returns the child node name that every static lookup appends to ReportBaseAdressQu().
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static string HardCodedFormId(QualifiedOpininionHandlerFactory Self)
        {
            return cQualifiedOpininion;
        }
        /// <summary>
        /// True only when the child node exists, the created date is non-empty, and the checkbox is
        /// set. GetCreatedDate and GetQualifiedOpininionChkBox each look the node up again.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static bool UseQualifiedOpinion(QualifiedOpininionHandlerFactory Self)
        {
            MvModelUnit.ModelNode LThisModelM;
            bool Result = false;
            LThisModelM = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu() + HardCodedFormId(QualifiedOpininionHandlerFactory.Instance));
            if (LThisModelM != null)
                Result = GetCreatedDate(Self) != "" && GetQualifiedOpininionChkBox(Self) ? true : false;
            return Result;
        }
        /// <summary>
        /// True when the child node exists and a created date has been stored, whatever the
        /// checkbox holds.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static bool ExistQualifiedOpinion(QualifiedOpininionHandlerFactory Self)
        {
            MvModelUnit.ModelNode LThisModelM;
            bool Result = false;
            LThisModelM = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu() + HardCodedFormId(QualifiedOpininionHandlerFactory.Instance));
            if (LThisModelM != null)
                Result = GetCreatedDate(Self) != "" ? true : false;
            return Result;
        }

        /// <summary>
        /// Returns an empty string when the child node is missing, which ExistQualifiedOpinion and
        /// UseQualifiedOpinion treat as "no opinion created".
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static string GetCreatedDate(QualifiedOpininionHandlerFactory Self)
        {
            MvModelUnit.ModelNode LModel;
            string Result = "";
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu() + HardCodedFormId(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
                Result = (LModel.FindModel(cCreatedDate, false) as MvModelUnit.TStrMd).Value;
            return Result;
        }

        /// <summary>
        /// Does nothing when the child node is missing, so the value is lost until EstablishBasicMd
        /// has run.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static void SetCreatedDate(QualifiedOpininionHandlerFactory Self, [System.Runtime.InteropServices.In] string Value)
        {
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu() + HardCodedFormId(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
                (LModel.FindModel(cCreatedDate, false) as MvModelUnit.TStrMd).Value = Value;
        }
        /// <summary>
        /// Returns false when the child node is missing.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static bool GetQualifiedOpininionChkBox(QualifiedOpininionHandlerFactory Self)
        {
            MvModelUnit.ModelNode LModel;
            bool Result = false;
            LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu() + HardCodedFormId(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
                Result = (LModel.FindModel(cUseQualifiedOpininionChkBox, false) as MvModelUnit.TBoolMd).Value;
            return Result;
        }

        /// <summary>
        /// Does nothing when the child node is missing.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static void SetQualifiedOpininionChkBox(QualifiedOpininionHandlerFactory Self, [System.Runtime.InteropServices.In] bool Value)
        {
            MvModelUnit.ModelNode LModel = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(ReportBaseAdressQu() + HardCodedFormId(QualifiedOpininionHandlerFactory.Instance));
            if (LModel != null)
                (LModel.FindModel(cUseQualifiedOpininionChkBox, false) as MvModelUnit.TBoolMd).Value = Value;
        }
        /// <summary>
        /// Fetches the audit report model for year 1. It returns true only when that model exists
        /// and its "financial-year-end-before_2016_12_31" flag is false. A missing model gives
        /// false, which makes LaunchDialog use the external program.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static bool UseNewDialog(QualifiedOpininionHandlerFactory Self)
        {
            AuditReportSveDocumentUnit.TMvAuditReportSveModel TmpMdr;
            bool Result = false;
            TmpMdr = AuditReportSveDocumentUnit.TMvAuditReportSveModel.GetAuditReportModel(AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup,
                GetAuditStorageUnitQu(), CompDataUnit.TCompData.MakeYearsStr(1), AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.HardCodedFormId());
            if (TmpMdr != null)
                Result = (TmpMdr.FindModel("financial-year-end-before_2016_12_31", false) as MvModelUnit.TBoolMd).Value == false;
            return Result;
        }
        /// <summary>
        /// These TObject-style members forward to TObjectHelper with this instance or the Self
        /// factory, and add no logic of their own.
        /// </summary>
        public void Free()
        { TObjectHelper.Free(this); }
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
        public Elrevia.Delphi.ObjectClassRef ClassType()
        { return TObjectHelper.ClassType(this); }

        [Elrevia.Delphi.TMethod(4)]
        public static string ClassName(QualifiedOpininionHandlerFactory Self)
        { return TObjectHelper.ClassName(Self); }

        [Elrevia.Delphi.TMethod(4)]
        public static bool ClassNameIs(QualifiedOpininionHandlerFactory Self, [System.Runtime.InteropServices.In] string Name)
        { return TObjectHelper.ClassNameIs(Self, Name); }

        [Elrevia.Delphi.TMethod(4)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
        public static Elrevia.Delphi.ObjectClassRef ClassParent(QualifiedOpininionHandlerFactory Self)
        { return TObjectHelper.ClassParent(Self); }

        [Elrevia.Delphi.TMethod(4)]
        public static System.Type ClassInfo(QualifiedOpininionHandlerFactory Self)
        { return TObjectHelper.ClassInfo(Self); }

        [Elrevia.Delphi.TMethod(4)]
        public static bool InheritsFrom(QualifiedOpininionHandlerFactory Self, Elrevia.Delphi.ObjectClassRef AClass)
        { return TObjectHelper.InheritsFrom(Self, AClass); }

        [Elrevia.Delphi.TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(QualifiedOpininionHandlerFactory Self, [System.Runtime.InteropServices.In] string AName)
        { return TObjectHelper.MethodAddress(Self, AName); }

        [Elrevia.Delphi.TMethod(4)]
        public static string MethodName(QualifiedOpininionHandlerFactory Self, System.Reflection.MemberInfo ACode)
        { return TObjectHelper.MethodName(Self, ACode); }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        { return TObjectHelper.FieldAddress(this, AName); }

        public void Dispatch(ref object Message)
        { TObjectHelper.Dispatch(this, ref Message); }
    }
}
