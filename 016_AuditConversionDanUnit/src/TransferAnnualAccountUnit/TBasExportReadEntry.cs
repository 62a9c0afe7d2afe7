/*
 * Imports company master data from an XML export into the active audit storage unit. ReadData is
 * the storage-entry callback: it looks up the application's active storage unit and, when one
 * exists, hands it and the stream to BasExportRead. BasExportRead parses the whole stream as XML
 * and copies the fields of the top-level generell-info element into TCompData. It then walks
 * numbered person elements, adding persons with a recognized title and making the first matching
 * one the authorized signatory.
 */
using System.Runtime.InteropServices;
using AccountsManagerUIUnit;
using AddressRowAttributeUnit;
using AuditAppUIUnit;
using AuditAppUnit;
using AuditStorageUnit;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using BasicXmlUnit;
using CompDataUnit;
using CYVEVIADateUnit;
using StorageAccountsManagerUnit;
using StorageTypes;
using StorageXmlIndexUnit;
using tiCustomCurrencyUnit;
using COMCompDataUnit;
using DelfModelManagerBusObjectXMLUnit;
using DelfModelManagerBusObjectUnit;
using FinancialYearsManagementUnit;

namespace TransferAnnualAccountUnit
{
    [TUnitName("TransferAnnualAccountUnit")]
    public class TBasExportReadEntry : TStorageReadEntry
    {
        /// <summary>
        /// Child element names inside generell-info; cCompanyName also serves as the suffix of each
        /// numbered person's name element, so person 1's name is read from person1navn.
        /// </summary>
        public const string cClientNo = "klientnr";
        public const string cCompanyName = "navn";
        public const string cCompanyAddress = "adresse";
        public const string cCompanyAddress2 = "adresse2";
        public const string cCompanyZip = "postnr";
        public const string cCompanyCity = "poststed";
        public const string cCompanyOrgNo = "orgnr";
        public const string cCompanyEmail = "epost";
        public const string cCompanyDomicile = "kommune";
        public const string cCompanyPhone = "telefon";
        public const string cCompanyFax = "telefax";
        public const string cCompanyWeb = "hjemmeside";

        internal void BasExportRead(TAuditStorageUnit AuditStorageUnit, TStream Stream)
        {
            // Rewinds first so the XML load starts at the beginning even if the caller has already
            // read from the stream.
            Stream.Seek(0L, 0);
            int vLine;
            bool vFirstAuthorizedSignatory;
            IXMLNode XMLDocumentElement;
            IXMLDocument XMLDocument = new TXMLDocument(null);
            XMLDocument.SetOptions(new TXMLDocOptions());
            XMLDocument.SetParseOptions(TParseOptions.poPreserveWhiteSpace);
            XMLDocument.LoadFromStream(Stream, 0);
            IXMLNodeList tempIXMLNode;
            tempIXMLNode = XMLDocument.GetDocumentElement().GetChildNodes();
            // Only direct children of the document element are searched; if generell-info is
            // absent, nothing is written to the storage unit.
            XMLDocumentElement = tempIXMLNode.FindNode("generell-info");
            if (XMLDocumentElement != null)
            {
                TCompData.SetCompanyIdNo(AuditStorageUnit,
                                         TXml.GetTextElement(XMLDocumentElement, TBasExportReadEntry.cCompanyOrgNo));
                TCompData.SetFirmName(AuditStorageUnit,
                                      TXml.GetTextElement(XMLDocumentElement, TBasExportReadEntry.cCompanyName));
                TCompData.SetClientNo(AuditStorageUnit,
                                      TXml.GetTextElement(XMLDocumentElement, TBasExportReadEntry.cClientNo));
                TCompData.SetFirmAddress_Street(AuditStorageUnit,
                                                TXml.GetTextElement(XMLDocumentElement,
                                                                    TBasExportReadEntry.cCompanyAddress));
                TCompData.SetFirmAddress_2_Street(AuditStorageUnit,
                                                  TXml.GetTextElement(XMLDocumentElement,
                                                                      TBasExportReadEntry.cCompanyAddress2));
                TCompData.SetFirmAddress_ZipCode(AuditStorageUnit,
                                                 TXml.GetTextElement(XMLDocumentElement,
                                                                     TBasExportReadEntry.cCompanyZip));
                TCompData.SetFirmAddress_Town(AuditStorageUnit,
                                              TXml.GetTextElement(XMLDocumentElement,
                                                                  TBasExportReadEntry.cCompanyCity));
                TCompData.SetEmailAddr(AuditStorageUnit,
                                       TXml.GetTextElement(XMLDocumentElement, TBasExportReadEntry.cCompanyEmail));
                TCompData.SetWebAddr(AuditStorageUnit,
                                     TXml.GetTextElement(XMLDocumentElement, TBasExportReadEntry.cCompanyWeb));
                // The export supplies one phone string, so it goes entirely into the number part
                // while prefix, area code and extension are cleared; the fax below is handled the
                // same way.
                TCompData.SetFirmTelephone_Prefix(AuditStorageUnit, "");
                TCompData.SetFirmTelephone_AC(AuditStorageUnit, "");
                TCompData.SetFirmTelephone_Number(AuditStorageUnit,
                                                  TXml.GetTextElement(XMLDocumentElement,
                                                                      TBasExportReadEntry.cCompanyPhone));
                TCompData.SetFirmTelephone_Ext(AuditStorageUnit, "");
                TCompData.SetFirmFax_Prefix(AuditStorageUnit, "");
                TCompData.SetFirmFax_AC(AuditStorageUnit, "");
                TCompData.SetFirmFax_Number(AuditStorageUnit,
                                            TXml.GetTextElement(XMLDocumentElement, TBasExportReadEntry.cCompanyFax));
                TCompData.SetFirmFax_Ext(AuditStorageUnit, "");
                // Persons are numbered from 1 and read until the first number whose name element
                // is empty or null, so with person1 and person3 present the scan stops after
                // person1.
                vLine = 1;
                vFirstAuthorizedSignatory = false;
                string LLine
                    =
                    TXml.GetTextElement(XMLDocumentElement,
                                        ("person" + SysUtils.IntToStr(vLine)) + TBasExportReadEntry.cCompanyName);
                // Only the first person actually added is flagged as primary client general
                // manager; the flag is cleared right after the first AddPerson.
                bool vPrimaryClientGeneralMgr = true;
                while (string.CompareOrdinal(LLine ?? "", "") != 0)
                {
                    string LCPNo;
                    string temp
                        =
                        TXml.GetTextElement(XMLDocumentElement, ("person" + SysUtils.IntToStr(vLine)) + "title");
                    string vTitle = "";
                    // Titles are matched by substring position, not equality. Only the first
                    // person whose title text contains 183 becomes the authorized signatory; a
                    // later person with 183 falls into the else chain, which has no 183 branch, so
                    // that person keeps an empty title and is skipped.
                    if ((!vFirstAuthorizedSignatory) &&
                        ((Elrevia.Delphi.Units.System.Pos("183", temp)) > 0))
                    {
                        TCompData.SetAuthorizedSignatory1(AuditStorageUnit, LLine);
                        TCompData.SetAuthorizedSignatory2(AuditStorageUnit,
                                                          "Bestyrelsesformand");
                        vFirstAuthorizedSignatory = true;
                        vTitle = "Bestyrelsesformand";
                    }
                    else if ((Elrevia.Delphi.Units.System.Pos("184", temp)) > 0)
                        vTitle = "Administrerende direktør";
                    else if ((Elrevia.Delphi.Units.System.Pos("186", temp)) > 0)
                        vTitle = "Bestyrelsesmedlem";
                    else if ((Elrevia.Delphi.Units.System.Pos("187", temp)) > 0)
                        vTitle = "Medarbejdervalgt bestyrelsesmedlem";
                    else if ((Elrevia.Delphi.Units.System.Pos("188", temp)) > 0)
                        vTitle = "Direktør";
                    // Persons whose title matched none of the codes are neither added nor flagged,
                    // and their cpr element is not read.
                    if (string.CompareOrdinal(vTitle ?? "", "") != 0)
                    {
                        LCPNo =
                            TXml.GetTextElement(XMLDocumentElement,
                                                ("person" + SysUtils.IntToStr(vLine)) + "cpr");
                        TCompData.AddPerson(AuditStorageUnit, LLine, LCPNo, vTitle, vPrimaryClientGeneralMgr);
                        vPrimaryClientGeneralMgr = false;
                    }
                    vLine++;
                    LLine
                        =
                        TXml.GetTextElement(XMLDocumentElement,
                                            ("person" + SysUtils.IntToStr(vLine)) + TBasExportReadEntry.cCompanyName);
                }
            }
        }

        /// <summary>
        /// The stream reference is not reassigned here; when no storage unit is active the data is
        /// ignored.
        /// </summary>
        public override void ReadData(ref TStream aStream, [In] int aIndex, object aInfo)
        {
            TAuditStorageUnit temp = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            if (temp != null)
                BasExportRead(temp, aStream);
        }

        /// <summary>
        /// Forces the unit's class constructor so unit-level initialization precedes any use of
        /// this type.
        /// </summary>
        static TBasExportReadEntry()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof (TransferAnnualAccountUnit.Units.TransferAnnualAccountUnit).TypeHandle);
        }

        /// <summary>
        /// Index node and metadata go straight to TStorageReadEntry; no state of its own is set up.
        /// </summary>
        public TBasExportReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData)
            : base(aIndexNode, MetaData)
        {
        }
    }
}
