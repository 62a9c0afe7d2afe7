/*
 * Connects the audit application's storage to the client register reached through the inherited
 * TTigerConnection. Reading pulls a client, its address, phone numbers, legal form and company
 * roles out of the register and writes them into the company data of the active storage unit.
 * Writing copies that company data back into a client object and sends it to the register,
 * together with three stage statuses. ReadDataFromTiger and WriteDataToTiger are the entry points;
 * they go through ReadClientData or GetPerson, then SetDataFromBureau or UpdatePersonData and
 * WritePersonToTiger, and for roles through SetRolesFromBureau and SetRole. The constructor
 * publishes the instance as TigerConnectionUnit.ReTiger, which several static members here call
 * back into, and ClientInfo carries the ids of the stored address and phone numbers between a read
 * and the next write.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.VclX;
using Elrevia.VclX.Units;
using Cyvevia.System;
using tiTigerConnectionUnit.Units;
using ConnectionContext = TigerConnectionUnit.TReTigerConnection.TReTigerConnectionMethods;


namespace TigerConnectionUnit
{
  //--------------------------------------------------------------------------
  // This connection ONLY overrides the methods neccessary to handle data and communication specific
  // to Revisjon.

  [Elrevia.Delphi.TUnitNameAttribute("TigerConnectionUnit")]
  public partial class TReTigerConnection : tiTigerConnectionUnit.TTigerConnection
  {
    /// <summary>
    /// Holds a storage unit that AddOnFileToBasFormCollection casts as the starting value of its
    /// local variable. GetTiAppStorageUnit does not read this field; it returns the application's
    /// active storage unit instead.
    /// </summary>
    internal BaseAppStorageUnit.TBaseAppStorageUnit FTiAppStorageUnit;

    //------------------------------------------
    internal BaseAppStorageUnit.TBaseAppStorageUnit GetTiAppStorageUnit()
    {
      // The active storage unit is read from the global application object on every call, so the
      // result follows whichever file is open at that moment.
      return AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
    }

    //------------------------------------------
    internal void ReadClientData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, bool ConvertingFromOldFile = false)
    {
      // Stays null until GetClient fetches the register record further down; it is released at the
      // end of the method.
      tiCustomClientUnit.TtiCustomClient Person = null;
      // Reading goes ahead either when bureau mode is not in use or when Login succeeds. With
      // bureau mode in use and a failed login, the method returns without touching the storage or
      // ClientInfo.
      if ((tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() == false) || (Login()))
      {
        // An empty PersonId means the file has no link to a register client, and nothing is read.
        if (System.String.Compare(ClientInfo.PersonId, "") != 0)
        {
          if (ClientExists(ClientInfo.PersonId))
          {
            // The period id is resolved through GetCurrentPeriodId and stored back in ClientInfo
            // before anything else, because every status lookup below takes it as an argument.
            ClientInfo.PeriodId = GetCurrentPeriodId(AppStorageUnit, ClientInfo.PersonId);

            // IsBureauOperationClosed is set to true only when the lookup for stage -3 and status
            // -6 returns 0. When the session is not bureau-connected, the flag keeps whatever
            // value it had before.
            if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() == true)
            {
              ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).IsBureauOperationClosed = (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() == true && GetStatusFromCustServiceStage(ClientInfo.PersonId, ClientInfo.PeriodId, -3/*stage FRV*/, -6/*status klar*/) == 0);
            }
            // PersonId holds the client GUID as a string; StringToGUID turns it back into the key
            // that GetClient takes.
            Person = GetClient(SysUtils.StringToGUID(ClientInfo.PersonId));

            // Customer number, firm name and company id are copied without condition, replacing
            // whatever the storage held. A natural person supplies its surname as the firm name,
            // and every other person type is cast to TtiJuridicalPerson to supply its juridical
            // name.
            CompDataUnit.TCompData.SetClientNo(AppStorageUnit, Person.CustomerNumber);
            if (Person.PersonType == tiCustomClientUnit.TPersonType.ptNaturalPerson)
              CompDataUnit.TCompData.SetFirmName(AppStorageUnit, ((tiCustomClientUnit.TtiNaturalPerson)Person).Surename);
            else
              CompDataUnit.TCompData.SetFirmName(AppStorageUnit, ((tiCustomClientUnit.TtiJuridicalPerson)Person).JuridicalName);

            CompDataUnit.TCompData.SetCompanyIdNo(AppStorageUnit, Person.Ssn);

            string FromDateStr, ToDateStr;
            // The period id is split into its from and to parts, which are rejoined with a dash
            // and turned into a period description. SetFYearOnBAS then splits that description
            // again at its first dash.
            AppConnectionUnit.TAuditApplicationConnection.SplitFYStrToDate(AppConnectionUnit.TAuditApplicationConnection.ObjectReference.Instance, true, ClientInfo.PeriodId, out FromDateStr, out ToDateStr);
            // SetFYearOnBAS writes the financial year only when the storage has neither a start
            // nor an end year, so a year already present in the file is not replaced here.
            SetFYearOnBAS(AppStorageUnit, AppConnectionUnit.TAuditApplicationConnection.GetPeriodDecription(AppConnectionUnit.TAuditApplicationConnection.ObjectReference.Instance, FromDateStr + "-" + ToDateStr));

            // Somewhere the connection has to save the PersonTypeId, and in this case that is the ideal place...
            AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPersonType_id = Person.PersonType;

            // And set the Data...
            SetDataFromBureau(AppStorageUnit, Person, ClientInfo, ConvertingFromOldFile, true/*Client id Doc..*/);

            // Get Statuses for all stages
            ClientInfo.SetStatusId(-6/*klar*/ , GetStatusFromCustServiceStage(ClientInfo.PersonId, ClientInfo.PeriodId, ClientInfo.ServiceId, -6 /*klar*/));
            // Each of the three statuses is looked up with ClientInfo.ServiceId as the stage
            // argument and stored in ClientInfo under its status number as key. WritePersonToTiger
            // and UpdateStagesAndStatuses read these values back with GetStatusId when sending
            // them to the register.
            ClientInfo.SetStatusId(-37/*done but unpublished*/ , GetStatusFromCustServiceStage(ClientInfo.PersonId, ClientInfo.PeriodId, ClientInfo.ServiceId, -37 /*done but unpublished*/));
            ClientInfo.SetStatusId(-38/*Published*/ , GetStatusFromCustServiceStage(ClientInfo.PersonId, ClientInfo.PeriodId, ClientInfo.ServiceId, -38 /*Published*/));
          }

          // The client object is released here, after all its data has been copied into the
          // storage and ClientInfo.
          Person.Free();
        }
      }
    }

    //------------------------------------------
    internal void WritePersonToTiger(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient Person, TiClientInfoUnit.TTiClientInfo ClientInfo, string FilePath,
      bool NewPerson)
    {
      // PersonWriteState bundles the client and ClientInfo so that SetPhoneNumberId can reach both
      // through a single ref argument.
      PersonWriteState _;

      _.ClientInfo = ClientInfo;
      _.Person = Person;
      // SetPerson sends the client to the register first. Only afterwards is ClientId read back
      // and stored as PersonId in braced GUID form (the "B" format), so ClientInfo points at the
      // record just written.
      SetPerson(_.Person, NewPerson, _.ClientInfo.PeriodId, false);
      _.ClientInfo.PersonId = _.Person.ClientId.ToString("B");
      // The period id is recomputed for the PersonId just stored, rather than reusing the value
      // that was passed to SetPerson.
      _.ClientInfo.PeriodId = GetCurrentPeriodId(AppStorageUnit, _.ClientInfo.PersonId);

      // With an empty period id no stage rows are updated, but the address and phone ids below are
      // still recorded.
      if (System.String.Compare(_.ClientInfo.PeriodId, "") != 0)
      {
        // The three calls send the statuses held in ClientInfo for stages -6, -37 and -38 of
        // service -3. Each call passes the same file path, save path, administrator and firm name,
        // and the same true argument.
        UpdateCustServiceStage(_.ClientInfo.PeriodId, _.ClientInfo.PersonId,  -3 /*FRV*/ , -6 /*Redigering*/, _.ClientInfo.GetStatusId(-6), FilePath, RePaths.Units.RePaths.GetSavePath(true, true), "", "", AdministratorName, true,
          CompDataUnit.TCompData.GetFirmName((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit));
        UpdateCustServiceStage(_.ClientInfo.PeriodId, _.ClientInfo.PersonId,  -3 /*FRV*/ , -37 /*Ferdig uten publisering*/, _.ClientInfo.GetStatusId(-37), FilePath, RePaths.Units.RePaths.GetSavePath(true, true), "", "", AdministratorName, true,
          CompDataUnit.TCompData.GetFirmName((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit));
        UpdateCustServiceStage(_.ClientInfo.PeriodId, _.ClientInfo.PersonId,  -3 /*FRV*/ , -38 /*Published*/, _.ClientInfo.GetStatusId(-38), FilePath, RePaths.Units.RePaths.GetSavePath(true, true), "", "", AdministratorName, true,
          CompDataUnit.TCompData.GetFirmName((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit));
      }

      // Address...
      tiAddressUnit.TtiAddress TiAddress = _.Person.Addresses.GetAddress(-1);
      // Only the client's address of type -1 is tracked. Its GUID string goes into ClientInfo so
      // that GetCurrentPostAddress and SetDataFromBureau can match the same address on the next
      // round.
      if (TiAddress != null)
        _.ClientInfo.set_AddressId(-1, TiAddress.Address_StrGuid);

      // Telephone...
      SetPhoneNumberId(ref _, -1);
      // Types -1 and -5 are the types that GetCurrentPhonenumber and GetCurrentMobilePhonenumber
      // assign. An id is recorded only when the client has a number of that type.
      SetPhoneNumberId(ref _, -5);

      // Listeners are notified once, after all the ids have been stored in ClientInfo.
      NotifyClients(1);
    }

    //------------------------------------------
    internal void UpdatePersonData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient aClient, TiClientInfoUnit.TTiClientInfo ClientInfo)
    {
      // Copies the storage's company data into the register client before it is written. These
      // assignments replace the client's values without condition, even when the storage value is
      // an empty string.
      aClient.Ssn = CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit);
      // The period type is derived from the same financial-year start and end dates that
      // GetCurrentPeriodId uses for its first choice.
      aClient.PeriodtypeId = GetCurrentPeriodType(AppStorageUnit);
      // Save rest of changed data; if not written to here it isn't stored at all...

      aClient.Email = CompDataUnit.TCompData.GetEmailAddr(AppStorageUnit);
      aClient.Url = CompDataUnit.TCompData.GetWebAddr(AppStorageUnit);

      // Business code, headquarters and registration date apply to every TtiJuridicalPerson. Share
      // counts apply only to ptJuridicalCompany, which is cast to TtiCorporation. The parent id
      // applies to that type and to ptRegisteredPartnership, which is cast to TtiPartnership.
      if (aClient is tiCustomClientUnit.TtiJuridicalPerson)
      {
        ((tiCustomClientUnit.TtiJuridicalPerson)aClient).SNIName = CompDataUnit.TCompData.GetBusinessCode(AppStorageUnit);
        ((tiCustomClientUnit.TtiJuridicalPerson)aClient).HeadQuarter = CompDataUnit.TCompData.GetParentDomicile(AppStorageUnit);
        ((tiCustomClientUnit.TtiJuridicalPerson)aClient).RegistrationDate = CompDataUnit.TCompData.GetParentRegDate(AppStorageUnit);

        if (aClient.PersonType == tiCustomClientUnit.TPersonType.ptJuridicalCompany) // SWE OK
        {
          ((tiCustomClientUnit.TtiCorporation)aClient).NoOfAShares = CompDataUnit.TCompData.GetShares_NoOfAShares(AppStorageUnit);
          ((tiCustomClientUnit.TtiCorporation)aClient).NoOfAVotes = CompDataUnit.TCompData.GetShares_NoOfAVotes(AppStorageUnit);
          ((tiCustomClientUnit.TtiCorporation)aClient).NoOfBShares = CompDataUnit.TCompData.GetShares_NoOfBShares(AppStorageUnit);
          ((tiCustomClientUnit.TtiCorporation)aClient).NoOfBVotes = CompDataUnit.TCompData.GetShares_NoOfBVotes(AppStorageUnit);

          ((tiCustomClientUnit.TtiCorporation)aClient).ParentCompanySSN = CompDataUnit.TCompData.GetParentIdNo(AppStorageUnit);
        }
        else if (aClient.PersonType == tiCustomClientUnit.TPersonType.ptRegisteredPartnership)
        {
          ((tiCustomClientUnit.TtiPartnership)aClient).ParentCompanySSN = CompDataUnit.TCompData.GetParentIdNo(AppStorageUnit);
        }
      }

      // The address and both phone numbers are built from the storage only when it holds data for
      // them; a null result leaves the client's existing entries untouched. When bureau-connected,
      // entries are added with AddValidateOnType, otherwise with AddValidate.
      tiAddressUnit.TtiAddress TiAddress = GetCurrentPostAddress(AppStorageUnit, ClientInfo, aClient);
      if (TiAddress != null)
      {
        if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() == true)
        {
          aClient.Addresses.AddValidateOnType(TiAddress);
        }
        else
        {
          aClient.Addresses.AddValidate(TiAddress);
        }
      }

      // The landline is built with type -1 and the mobile number in the next block with type -5.
      // Each carries the id remembered in ClientInfo when one is set.
      tiPhoneNumberUnit.TtiPhonenumber TiTelephone = GetCurrentPhonenumber(AppStorageUnit, ClientInfo);
      if (TiTelephone != null)
      {
        if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() == true)
        {
          aClient.Phonenumbers.AddValidateOnType(TiTelephone);
        }
        else
        {
          aClient.Phonenumbers.AddValidate(TiTelephone);
        }
      }

      tiPhoneNumberUnit.TtiPhonenumber TiCellphone = GetCurrentMobilePhonenumber(AppStorageUnit, ClientInfo);
      if (TiCellphone != null)
      {
        if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() == true)
        {
          aClient.Phonenumbers.AddValidateOnType(TiCellphone);
        }
        else
        {
          aClient.Phonenumbers.AddValidate(TiCellphone);
        }
      }

      // The storage's client number replaces the customer number for every non-natural person, but
      // for a natural person only when the register has none yet. Example: a natural person with
      // customer number X keeps X, while a juridical person with X receives the storage value.
      if ((aClient.PersonType != tiCustomClientUnit.TPersonType.ptNaturalPerson) || (System.String.Compare(aClient.CustomerNumber, "") == 0))
      {
        aClient.CustomerNumber = CompDataUnit.TCompData.GetClientNo(AppStorageUnit);
      }
      // Set admin...
      if (System.String.Compare(AdministratorName, "") != 0)
      {
        // An empty AdministratorName leaves the client's Admin value unchanged.
        aClient.Admin = AdministratorName;
      }

      // The name is set last. For natural persons, AssignCurrentName fills only an empty surname;
      // for all other types it overwrites the juridical name with the storage's firm name.
      AssignCurrentName(ConnectionContext.Instance, AppStorageUnit, aClient);
    }

    //------------------------------------------
    internal void SetDataFromBureau(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient Client, TiClientInfoUnit.TTiClientInfo ClientInfo,
      bool ConvertingFromOldFile, bool SetAllData = true)
    {
      // BureauDataState carries ClientInfo by ref into GetPhonenumberByType.
      BureauDataState _;

      _.ClientInfo = ClientInfo;
      // As the amount of data becomes bigger this has to be rewritten!...
      // Fetch the data recived from bureau and send it into the client's office...
      CompDataUnit.TCompData.SetEmailAddr(AppStorageUnit, Client.Email);
      // Email and web address are copied even when they are empty, replacing what the storage
      // held. The email is written a second time further down, only when it is non-empty.
      CompDataUnit.TCompData.SetWebAddr(AppStorageUnit, Client.Url);

      // Share counts, share value and parent id are read only for ptJuridicalCompany, which is
      // cast to TtiCorporation; ptRegisteredPartnership supplies only the parent id. For any other
      // type these storage fields keep their values.
      if (Client.PersonType == tiCustomClientUnit.TPersonType.ptJuridicalCompany) // SWE OK
      {
        CompDataUnit.TCompData.SetShares_NoOfAShares(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation)Client).NoOfAShares);
        CompDataUnit.TCompData.SetShares_NoOfAVotes(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation)Client).NoOfAVotes);
        CompDataUnit.TCompData.SetShares_NoOfBShares(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation)Client).NoOfBShares);
        CompDataUnit.TCompData.SetShares_NoOfBVotes(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation)Client).NoOfBVotes);
        CompDataUnit.TCompData.SetShares_SharesParticipationValue(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation)Client).ShareValue);

        CompDataUnit.TCompData.SetParentIdNo(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation)Client).ParentCompanySSN);
      }
      else if (Client.PersonType == tiCustomClientUnit.TPersonType.ptRegisteredPartnership)
      {
        CompDataUnit.TCompData.SetParentIdNo(AppStorageUnit, ((tiCustomClientUnit.TtiPartnership)Client).ParentCompanySSN);
      }

      // Business code, headquarters and registration date come from every TtiJuridicalPerson,
      // whatever more specific type was checked above.
      if (Client is tiCustomClientUnit.TtiJuridicalPerson)
      {
        CompDataUnit.TCompData.SetBusinessCode(AppStorageUnit, ((tiCustomClientUnit.TtiJuridicalPerson)Client).SNIName);
        CompDataUnit.TCompData.SetParentDomicile(AppStorageUnit, ((tiCustomClientUnit.TtiJuridicalPerson)Client).HeadQuarter);
        CompDataUnit.TCompData.SetParentRegDate(AppStorageUnit, ((tiCustomClientUnit.TtiJuridicalPerson)Client).RegistrationDate);
      }

      TObjectList CompanyList;
      tiAddressUnit.TtiAddress TiPostAddress;
      tiPhoneNumberUnit.TtiPhonenumber TiPhonenumber;
      int i;

      // When the Addresses list is null, the storage address fields are left unchanged.
      if (Client.Addresses != null)
      {
        TiPostAddress = null;

        // The address id remembered in ClientInfo takes priority. If it is set but no longer found
        // in the client's list, TiPostAddress stays null and the storage address is not touched.
        // Only when no id is remembered is the client's address of type -1 used.
        if (System.String.Compare(_.ClientInfo.get_AddressId(-1), "") != 0)
        {
          i = Client.Addresses.GetAddressIndex(_.ClientInfo.get_AddressId(-1));
          if (i != -1)
            TiPostAddress = Client.Addresses[i];
        }
        else
        {
          TiPostAddress = Client.Addresses.GetAddress(-1);
        }

        if (TiPostAddress != null)
        {
          CompDataUnit.TCompData.SetFirmAddress_Street(AppStorageUnit, TiPostAddress.AddressLine0);
          CompDataUnit.TCompData.SetFirmAddress_2_Street(AppStorageUnit, TiPostAddress.AddressLine1);
          CompDataUnit.TCompData.SetFirmAddress_ZipCode(AppStorageUnit, TiPostAddress.PostCode);
          CompDataUnit.TCompData.SetFirmAddress_Town(AppStorageUnit, TiPostAddress.Location);
          CompDataUnit.TCompData.SetFirmAddress_Country(AppStorageUnit, TiPostAddress.Country);

          // Save the ID
          if (SetAllData)
          {
            // With SetAllData false the storage address is still updated, but ClientInfo keeps its
            // old address id.
            _.ClientInfo.set_AddressId(-1, TiPostAddress.Address_StrGuid);
          }
        }
      }

      if (System.String.Compare(Client.Email, "") != 0)
        CompDataUnit.TCompData.SetEmailAddr(AppStorageUnit, Client.Email);

      if (Client.Phonenumbers != null)
      {
        // GetPhonenumberByType also prefers the remembered id over the type. A missing number
        // clears all four storage telephone fields and, when SetAllData is true, the remembered
        // id, so a number removed in the register is removed from the file as well.
        TiPhonenumber = GetPhonenumberByType(ref _, -1, Client);
        if (TiPhonenumber != null)
        {
          CompDataUnit.TCompData.SetFirmTelephone_Prefix(AppStorageUnit, TiPhonenumber.Country);
          CompDataUnit.TCompData.SetFirmTelephone_AC(AppStorageUnit, TiPhonenumber.Area);
          CompDataUnit.TCompData.SetFirmTelephone_Number(AppStorageUnit, TiPhonenumber.Number);
          CompDataUnit.TCompData.SetFirmTelephone_Ext(AppStorageUnit, TiPhonenumber.Extension);
          if (SetAllData)
          {
            _.ClientInfo.set_PhoneNumberId(-1, TiPhonenumber.Guid);
          }
        }
        else
        {
          CompDataUnit.TCompData.SetFirmTelephone_Prefix(AppStorageUnit, "");
          CompDataUnit.TCompData.SetFirmTelephone_AC(AppStorageUnit, "");
          CompDataUnit.TCompData.SetFirmTelephone_Number(AppStorageUnit, "");
          CompDataUnit.TCompData.SetFirmTelephone_Ext(AppStorageUnit, "");
          if (SetAllData)
          {
            _.ClientInfo.set_PhoneNumberId(-1, "");
          }
        }

        // The mobile number is handled the same way with type -5 and written to the cellphone
        // fields.
        TiPhonenumber = GetPhonenumberByType(ref _, -5, Client);
        if (TiPhonenumber != null)
        {
          CompDataUnit.TCompData.SetFirmCellphone_Prefix(AppStorageUnit, TiPhonenumber.Country);
          CompDataUnit.TCompData.SetFirmCellphone_AC(AppStorageUnit, TiPhonenumber.Area);
          CompDataUnit.TCompData.SetFirmCellphone_Number(AppStorageUnit, TiPhonenumber.Number);
          CompDataUnit.TCompData.SetFirmCellphone_Ext(AppStorageUnit, TiPhonenumber.Extension);
          if (SetAllData)
          {
            _.ClientInfo.set_PhoneNumberId(-5, TiPhonenumber.Guid);
          }
        }
        else
        {
          CompDataUnit.TCompData.SetFirmCellphone_Prefix(AppStorageUnit, "");
          CompDataUnit.TCompData.SetFirmCellphone_AC(AppStorageUnit, "");
          CompDataUnit.TCompData.SetFirmCellphone_Number(AppStorageUnit, "");
          CompDataUnit.TCompData.SetFirmCellphone_Ext(AppStorageUnit, "");
          if (SetAllData)
          {
            _.ClientInfo.set_PhoneNumberId(-5, "");
          }
        }
      }

      // Legalform
      CompanyList = GetCompanyListNOR();
      // The legal form is looked up in the NOR table unless the storage language is SVE, and the
      // first entry whose person type matches is used. Example: ptJuridicalNonprofit yields "Ikke
      // økonomisk institusjon", the earliest of its five entries. With no match, the company type
      // stays as it was.
      if (!SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "SVE"))
      {
        int UBound = CompanyList.Count - 1;
        for (i = 0; i <= UBound; i++)
        {
          if ((((TCompanyObj)CompanyList[i]).PersonType == Client.PersonType))
          {
            CompDataUnit.TCompData.SetCompanyType(AppStorageUnit, ((TCompanyObj)CompanyList[i]).CompanyType);
            break;
          }
        }
      }

      // Add the roles...
      // Or update...
      string StrStartDate, StrEndDate;
      bool AssignentRolesOK;

      // Whether assignment roles may be set is decided once, here, and passed on to
      // SetRolesFromBureau and from there to each SetRole call.
      AssignentRolesOK = MvAssignmentEntryUnit.TMvAssignmentEntryModel.CheckIfToSetAssignedtRoles(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance, AppStorageUnit, false);
      Elrevia.Delphi.TDateTime StartAssignmentDate = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit);
      Elrevia.Delphi.TDateTime EndAssignmentDate = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit);

      // When converting from an old file, both dates move one year forward, so the role window
      // refers to the year after the one stored in the file.
      if (ConvertingFromOldFile)
      {
        StartAssignmentDate = DateUtils.IncYear(StartAssignmentDate, 1);
        EndAssignmentDate = DateUtils.IncYear(EndAssignmentDate, 1);
      }

      // The end is then pushed out by a further 12 months in every case. For a stored year ending
      // at E, the window ends at E plus one year, or at E plus two years when converting.
      EndAssignmentDate = Elrevia.Vcl.Units.SysUtils.IncMonth(EndAssignmentDate, 12);

      // Both dates are formatted as yyyy-mm-dd; SetRolesFromBureau joins them with a dash for
      // InitCompanyRoles. The unformatted start date is passed along for DeleteOldRealOwner.
      StrStartDate = SysUtils.FormatDateTime("yyyy-mm-dd", StartAssignmentDate);
      StrEndDate = SysUtils.FormatDateTime("yyyy-mm-dd", EndAssignmentDate);

      SetRolesFromBureau(AppStorageUnit, Client, StrStartDate, StrEndDate, AssignentRolesOK, StartAssignmentDate, ConvertingFromOldFile);
    }

    //------------------------------------------
    internal string GetCurrentPeriodId(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string PersonId)
    {
      // Three sources are tried in order. First, the storage's financial year is mapped through
      // GetPeriodId; next, the period id cached in CurrentClientIDS is used; last, the register's
      // fiscal year id is requested, using the first four characters of the internal version as
      // the year and 0 as the month. Example: an internal version string starting with "1234" asks
      // for year 1234. Callers treat an empty result as meaning there is no period.
      string Result = "";
      Elrevia.Delphi.TDateTime PeriodStart = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit);
      Elrevia.Delphi.TDateTime PeriodEnd = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit);

      // A zero TDateTime marks a date that is not set, and both ends must be set for the first
      // choice to be used.
      if ((PeriodStart != (Elrevia.Delphi.TDateTime)0) && (PeriodEnd != (Elrevia.Delphi.TDateTime)0))
        Result = GetPeriodId(PeriodStart, PeriodEnd);
      else if (System.String.Compare(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPeriod_id, "") != 0)
        Result = AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPeriod_id;
      else
        Result = GetFiscalYearId(PersonId, SysUtils.StrToInt(AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Internal.ToString().Substring(0, 4)), 0);

      return Result;
    }

    //------------------------------------------
    internal int GetCurrentPeriodType(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    {
      // Uses the same start and end dates as GetCurrentPeriodId's first choice, but maps them to a
      // period type instead of an id.
      return GetPeriodIdType(CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit), CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit));
    }

    //------------------------------------------
    internal tiAddressUnit.TtiAddress GetCurrentPostAddress(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, tiCustomClientUnit.TtiCustomClient Person)
    {
      // Returns null unless at least one of street, zip code or town is non-empty in the storage;
      // a second street line or a country on its own does not create an address. A non-null result
      // is a new object on every call.
      tiAddressUnit.TtiAddress Result = null;

      if ((System.String.Compare(CompDataUnit.TCompData.GetFirmAddress_Street(AppStorageUnit), "") != 0) || (System.String.Compare(CompDataUnit.TCompData.GetFirmAddress_ZipCode(AppStorageUnit), "") != 0)
        || (System.String.Compare(CompDataUnit.TCompData.GetFirmAddress_Town(AppStorageUnit), "") != 0))
      {
        Result = new tiAddressUnit.TtiAddress();

        // When bureau-connected, the address is built from the storage alone and always carries
        // the remembered id, even when that id is empty.
        if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() == true)
        {
          // Bureau supports the entire Address
          Result.AddressLine0 = CompDataUnit.TCompData.GetFirmAddress_Street(AppStorageUnit);
          Result.AddressLine1 = CompDataUnit.TCompData.GetFirmAddress_2_Street(AppStorageUnit);
          Result.PostCode = CompDataUnit.TCompData.GetFirmAddress_ZipCode(AppStorageUnit);
          Result.Location = CompDataUnit.TCompData.GetFirmAddress_Town(AppStorageUnit);
          Result.Country = CompDataUnit.TCompData.GetFirmAddress_Country(AppStorageUnit);
          Result.AddressType_id = -1; // Street -->>  All other should have a proper guid set.
          Result.Address_StrGuid = ClientInfo.get_AddressId(-1);
        }
        else
        {
          // Otherwise the register's existing address with the remembered id is copied first, so
          // fields the storage does not hold are kept. Any exception from the GUID conversion or
          // the lookup is caught and treated as there being no existing address.
          tiAddressUnit.TtiAddress TiAddress;
          try
          {
            TiAddress = Person.Addresses.GetAddress(SysUtils.StringToGUID(ClientInfo.get_AddressId(-1)));
          }
          catch (System.Exception)
          {
            TiAddress = null;
          }
          if (TiAddress != null)
            Result.Assign(TiAddress);

          // The storage values then overwrite the copied ones. The id is set only when one is
          // remembered; otherwise the id copied by Assign stays in place.
          Result.AddressLine0 = CompDataUnit.TCompData.GetFirmAddress_Street(AppStorageUnit);
          Result.AddressLine1 = CompDataUnit.TCompData.GetFirmAddress_2_Street(AppStorageUnit);
          Result.PostCode = CompDataUnit.TCompData.GetFirmAddress_ZipCode(AppStorageUnit);
          Result.Location = CompDataUnit.TCompData.GetFirmAddress_Town(AppStorageUnit);
          Result.Country = CompDataUnit.TCompData.GetFirmAddress_Country(AppStorageUnit);
          Result.AddressType_id = -1; // Street -->>  All other should have a proper guid set.
          if (System.String.Compare(ClientInfo.get_AddressId(-1), "") != 0)
            Result.Address_StrGuid = ClientInfo.get_AddressId(-1);
        }
      }

      return Result;
    }

    //------------------------------------------
    internal tiPhoneNumberUnit.TtiPhonenumber GetCurrentPhonenumber(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo)
    {
      // Returns null when the combined firm telephone is empty. Otherwise it returns a new number
      // of type -1, built from the four storage parts, carrying the remembered id when one is set.
      tiPhoneNumberUnit.TtiPhonenumber Result = null;

      if (System.String.Compare(CompDataUnit.TCompData.GetWholeFirmTelephone(AppStorageUnit), "") != 0)
      {
        Result = new tiPhoneNumberUnit.TtiPhonenumber();

        Result.Country = CompDataUnit.TCompData.GetFirmTelephone_Prefix(AppStorageUnit);
        Result.Area = CompDataUnit.TCompData.GetFirmTelephone_AC(AppStorageUnit);
        Result.Number = CompDataUnit.TCompData.GetFirmTelephone_Number(AppStorageUnit);
        Result.Extension = CompDataUnit.TCompData.GetFirmTelephone_Ext(AppStorageUnit);
        Result.Type_id = -1;
        if (System.String.Compare(ClientInfo.get_PhoneNumberId(-1), "") != 0)
          Result.Guid = ClientInfo.get_PhoneNumberId(-1);
      }

      return Result;
    }

    //------------------------------------------
    internal tiPhoneNumberUnit.TtiPhonenumber GetCurrentMobilePhonenumber(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo)
    {
      // Works like GetCurrentPhonenumber, but reads the cellphone fields and assigns type -5.
      tiPhoneNumberUnit.TtiPhonenumber Result = null;

      if (System.String.Compare(CompDataUnit.TCompData.GetWholeFirmCellphone(AppStorageUnit), "") != 0)
      {
        Result = new tiPhoneNumberUnit.TtiPhonenumber();

        Result.Country = CompDataUnit.TCompData.GetFirmCellphone_Prefix(AppStorageUnit);
        Result.Area = CompDataUnit.TCompData.GetFirmCellphone_AC(AppStorageUnit);
        Result.Number = CompDataUnit.TCompData.GetFirmCellphone_Number(AppStorageUnit);
        Result.Extension = CompDataUnit.TCompData.GetFirmCellphone_Ext(AppStorageUnit);
        Result.Type_id = -5;
        if (System.String.Compare(ClientInfo.get_PhoneNumberId(-5), "") != 0)
          Result.Guid = ClientInfo.get_PhoneNumberId(-5);
      }

      return Result;
    }

    //------------------------------------------
    internal void SetFYearOnBAS(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string FYear)
    {
      // An empty description changes nothing.
      if (System.String.Compare(FYear, "") != 0)
      {
        CYVEVIADateUnit.TCyveviaDate FromDate = new CYVEVIADateUnit.TCyveviaDate();
        CYVEVIADateUnit.TCyveviaDate ToDate = new CYVEVIADateUnit.TCyveviaDate();

        try
        {
          // AnsiPos is 1-based, so Substring(0, DashPos - 1) takes the text before the dash and
          // Substring(DashPos) takes the text after it. Example: "abc-def" gives DashPos 4, from
          // "abc" and to "def". Without a dash, DashPos is 0, the from part is empty and the whole
          // string becomes the to part.
          int DashPos = SysUtils.AnsiPos("-", FYear);
          string fromDateStr = DashPos > 0 ? FYear.Substring(0, DashPos - 1) : "";
          string toDateStr = FYear.Substring(DashPos);

          CYVEVIADateUnit.TDateRules.GetInstance().GetDate(FromDate, fromDateStr);
          CYVEVIADateUnit.TDateRules.GetInstance().GetDate(ToDate, toDateStr);

          // The parsed year is written only when both the start and end financial-year strings in
          // the storage are empty; a file that has either one set keeps its own year.
          if ((System.String.Compare(CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit), "") == 0) &&
            (System.String.Compare(CompDataUnit.TCompData.GetEndFinancialYear(AppStorageUnit), "") == 0))
          {
            CompDataUnit.TCompData.SetFinancialYear(AppStorageUnit, FromDate.DelphiDateFactor, ToDate.DelphiDateFactor, 1);
          }
        }
        finally
        {
          // Both date objects are freed even if parsing throws.
          FromDate.Free();
          ToDate.Free();
        }
      }
    }

    //------------------------------------------
    internal void GetNameSeparated(string WholeName, out string aFirstName, out string aSurName)
    {
      aFirstName = "";
      aSurName = "";
    }

    //----------------------------------------------------------------------------------------------
    [Elrevia.Delphi.TMethodAttribute(0x4u)]
    internal static void AddCompany(ConnectionContext Self, TObjectList aObjList, string aCompanyType, tiCustomClientUnit.TPersonType aPersonType, bool aDefaultCompany = false, string aOldCompanyType = "")
    {
      // Appends one legal-form entry at the end of the list. Call order decides which entry the
      // first-match lookups in this class return for a person type.
      TCompanyObj NewCompany = new TCompanyObj();
      NewCompany.CompanyType = aCompanyType;
      NewCompany.PersonType = aPersonType;
      NewCompany.DefaultCompany = aDefaultCompany;
      NewCompany.OldCompanyType = aOldCompanyType;
      aObjList.Add(NewCompany);
    }

    //----------------------------------------------------------------------------------------------
    [Elrevia.Delphi.TMethodAttribute(0x4u)]
    internal static tiCustomClientUnit.TPersonType GetPersonTypeSWE(ConnectionContext Self, string OrgNumber, BaseAppStorageUnit.TBaseAppStorageUnit AppStorage)
    {
      // Maps the company type derived from the organisation number to a person type. Any value not
      // listed falls through to ptJuridicalCompany. AppStorage and Self are not used.
      switch (SSNNumberUnit.Units.SSNNumberUnit.GetCompanyTypeFromOrgNo(OrgNumber))
      {
        case SSNNumberUnit.TCompanyType.ctSole:
          return tiCustomClientUnit.TPersonType.ptSoleTrader;

        case SSNNumberUnit.TCompanyType.ctCommandPartnership:
          return tiCustomClientUnit.TPersonType.ptRegisteredPartnership;

        case SSNNumberUnit.TCompanyType.ctPLC:
          return tiCustomClientUnit.TPersonType.ptJuridicalCompany;

        case SSNNumberUnit.TCompanyType.ctMunicipal:
          return tiCustomClientUnit.TPersonType.ptMunicipality;

        case SSNNumberUnit.TCompanyType.ctFinancial:
          return tiCustomClientUnit.TPersonType.ptJuridicalInsurance;
      }// of switch
      return tiCustomClientUnit.TPersonType.ptJuridicalCompany;
    }

    //----------------------------------------------------------------------------------------------
    [Elrevia.Delphi.TMethodAttribute(0x4u)]
    internal static tiCustomClientUnit.TPersonType GetPersonTypeNOR(ConnectionContext Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorage)
    {
      int i;
      TObjectList CompanyList;
      int UBound;
      tiCustomClientUnit.TPersonType Result = default(tiCustomClientUnit.TPersonType);
      // The storage's company-type string is compared with String.Compare, which is case-sensitive
      // and culture-aware, against each NOR entry in order; the first match gives the person type.
      // Example: "Sameie" gives ptCondominiumAssociation. With no match, the default value of
      // TPersonType is returned.
      string WholeType = CompDataUnit.TCompData.GetCompanyType(AppStorage);

      CompanyList = GetCompanyListNOR();
      UBound = CompanyList.Count - 1;
      for (i = 0; i <= UBound; i++)
      {
        if (System.String.Compare(((TCompanyObj)CompanyList[i]).CompanyType, WholeType) == 0)
        {
          Result = ((TCompanyObj)CompanyList[i]).PersonType;
          break;
        }
      }

      return Result;
    }

    //----------------------------------------------------------------------------------------------
    [Elrevia.Delphi.TMethodAttribute(0x4u)]
    internal static tiCustomClientUnit.TPersonType GetPersonTypeDAN(ConnectionContext Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorage)
    {
      TObjectList CompanyList;
      int i, UBound;
      tiCustomClientUnit.TPersonType Result = default(tiCustomClientUnit.TPersonType);
      // Works like GetPersonTypeNOR, but also accepts a match on OldCompanyType, so a file that
      // stores a former company-type name still maps to its person type.
      string WholeType = CompDataUnit.TCompData.GetCompanyType(AppStorage);

      CompanyList = GetCompanyListDAN();
      UBound = CompanyList.Count - 1;
      for (i = 0; i <= UBound; i++)
      {
        if (System.String.Compare(((TCompanyObj)CompanyList[i]).CompanyType, WholeType) == 0 || System.String.Compare(((TCompanyObj)CompanyList[i]).OldCompanyType, WholeType) == 0)
        {
          Result = ((TCompanyObj)CompanyList[i]).PersonType;
          break;
        }
      }

      return Result;
    }

    //------------------------------------------------------------------------
    // Handles the navigationTree event that clicks on pdf-icon and handles the two properties
    // that the method to ut a PDF into client needs...
    internal void GetPdfFileDataEvent(out string ClientId, out string PeriodId, out string FolderPath)
    {
      // All three outputs start as empty strings and stay empty when no storage unit is active.
      ClientId = "";
      PeriodId = "";
      FolderPath = "";
      BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;

      if (AppStorageUnit != null)
      {
        ClientId = AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.Klient_Id;
        // The period id and the service path are both resolved through the global ReTiger
        // instance, using the PersonId from the active storage's ClientInfo.
        PeriodId = TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.GetCurrentPeriodId(AppStorageUnit, ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ClientInfo.PersonId);
        FolderPath = TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.GetCurrentServicePath(AppStorageUnit, ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ClientInfo);
      }
    }

    //-----------------------------------------------------------------------
    // This is an overide in order to have the correct kind of hardcoded services!
    protected internal override void SetServerState(tiTigerConnectionUnit.TServerState Value)
    {
      // The base state change runs first, and ServerState is read back afterwards.
      base.SetServerState(Value);
      // A connection that is not bureau-connected is refused when CheckServerVersion(2, 3) fails.
      // The message is shown, and the state is set to tisNotConnected by calling this same
      // override again.
      if (ServerState == tiTigerConnectionUnit.TServerState.tisConnected && !tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && !CheckServerVersion(2, 3))
      {
        CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.mtOk, 288, "Revisjon krever at du har versjon 2.3 eller nyere av Byrå installert.", "", "");
        SetServerState(tiTigerConnectionUnit.TServerState.tisNotConnected);
      }
      else if (ServerState == tiTigerConnectionUnit.TServerState.tisConnected)
      {
        // On an accepted connection, each of the three stage/status pairs of service -3 used in
        // this class is registered when ServiceStageExists returns non-zero.
        if (ServiceStageExists(-3, -6) != 0)
          AddServiceStage(-3, -6); // FRV/Redigering
        if (ServiceStageExists(-3, -37) != 0)
          AddServiceStage(-3, -37); // FRV/Ferdig uten publisering
        if (ServiceStageExists(-3, -38) != 0)
          AddServiceStage(-3, -38); // FRV/Ferdig og publisert
      }
    }

    //------------------------------------------------------------------------
    public TReTigerConnection()
    {
      // Publishes this instance as the global ReTiger that the static members here rely on, and
      // points the save dialog's PDF data event at GetPdfFileDataEvent. Constructing another
      // instance replaces both.
      TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger = this;
      BureauSaveFileDialogUnit.TBureauSaveFileDialog.OnGetPdfFileDataEvent = new BureauSaveFileDialogUnit.TGetPdfFileDataEvent(this.GetPdfFileDataEvent);
    }

    //------------------------------------------------------------------------
    [Elrevia.Delphi.TMethodAttribute(0x4u)]
    public static void AssignCurrentName(ConnectionContext Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient aClient)
    {
      // Natural persons keep a non-empty surname and receive the firm name only when the surname
      // is empty. Every other type is cast to TtiJuridicalPerson and has its juridical name
      // overwritten with the firm name.
      tiCustomClientUnit.TPersonType Iso = aClient.PersonType;

      if (Iso == tiCustomClientUnit.TPersonType.ptNaturalPerson)
      {
        if (System.String.Compare(((tiCustomClientUnit.TtiNaturalPerson)aClient).Surename, "") == 0)
          ((tiCustomClientUnit.TtiNaturalPerson)aClient).Surename = CompDataUnit.TCompData.GetFirmName(AppStorageUnit);
      }
      else
      {
        ((tiCustomClientUnit.TtiJuridicalPerson)aClient).JuridicalName = CompDataUnit.TCompData.GetFirmName(AppStorageUnit);
      }
    }

    //------------------------------------------------------------------------
    [Elrevia.Delphi.TMethodAttribute(0x4u)]
    public static int GetDefaultStatusId(ConnectionContext Self)
    {
      // Returns the fixed status id -1 and ignores Self.
      return -1;
    }

    //------------------------------------------------------------------------
    [Elrevia.Delphi.TMethodAttribute(0x4u)]
    public static void ConvertAuditToClient(ConnectionContext Self, FileImportManagerUnit.TFileImportManager FileImportManager = null)
    {
      // Requires a connected server; without one, only the warning is shown. With a connection and
      // OkToDeleteAll confirmed, all open data is cleared, and a supplied FileImportManager
      // imports *.wka files from the save path for the current user, leaving out the patterns in
      // its third argument.
      if (TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState == tiTigerConnectionUnit.TServerState.tisConnected)
      {
        if (AuditAppUnit.Units.AuditAppUnit.AuditApp.OkToDeleteAll())
        {
          AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(false);
          if (FileImportManager != null)
          {
            FileImportManager.FilePath = RePaths.Units.RePaths.GetSavePath(true, false);
            FileImportManager.Execute(CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName, "*.wka", "*.~wk;~*.*");
          }
          else
            AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(true);
        }
      }
      else
        CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.mtWarning, 1448, "Du mangler tilkobling til Byrå og kan derfor ikke utføre klientoverføringen.Sjekk at du har valgt at Revisjon skal kobles til Byrå. Detta gjør du i menyen Verktøy og innstillingsdialogen, nederst i dialogen.", "", "");
      // Whichever branch ran, the method ends by calling DeleteAll(true) and turning the start
      // page on.
      AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(true);
      AuditAppUnit.Units.AuditAppUnit.AuditApp.ShowStartPage = true;
    }

    //------------------------------------------------------------------------
    [Elrevia.Delphi.TMethodAttribute(0x4u)]
    public static void ShowOperationStatusDialog(ConnectionContext Self)
    {
      // The checklist dialog opens only for a bureau file in a bureau-connected session, and only
      // after a successful Login. It is seeded with the current client GUID, the administrator and
      // the financial year of the active storage. A failed login shows nothing.
      AuditStorageUnit.TAuditStorageUnit AppStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;

      if (AppStorageUnit != null)
      {
        if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() == true && AppStorageUnit.IsBureauFile == true)
        {
          if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.Login() == true)
          {
            BureauCheckListFrameUnit.TBureauChecklistSettings NjClientInfo = new BureauCheckListFrameUnit.TBureauChecklistSettings();
            NjClientInfo.ClientGuid = AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.FKlient_Id;
            NjClientInfo.User = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AdministratorName;
            NjClientInfo.StartDate = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit);
            NjClientInfo.EndDate = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit);
            BureauCheckListFormUnit.TBureauCheckListForm.ShowDlg(NjClientInfo, new BureauCheckListFrameUnit.TOnSelectSelectedOperationType(TigerConnectionUnit.Units.TigerConnectionUnit.SelectSelectedOperationTypeEvent));
          }
        }
        else if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed())
        {
          // This warning is shown when bureau mode is in use but the file is not a bureau file or
          // the session is not bureau-connected.
          CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.mtWarning, 4925, "Detta er en lokal fil som ikke er lagt inn i " + tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.BureauAppName + ". Status kan ikke settes.", "", "");
        }
        else
        {
          // Without bureau mode, only an unsaved file (empty FileName) produces a message; a saved
          // file produces none.
          string FileName = AppStorageUnit.FileName;

          if (System.String.Compare(FileName, "") == 0)
            CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.mtWarning, 5212, "Man kan kun endre status på en fil som er lagret.", "", "");
        }
      }
    }

    //------------------------------------------------------------------------
    [Elrevia.Delphi.TMethodAttribute(0x4u)]
    public static void ShowBureauFilesDialog(ConnectionContext Self)
    {
      // Performs the same checks, messages and dialog as ShowOperationStatusDialog, step for step.
      AuditStorageUnit.TAuditStorageUnit AppStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;

      if (AppStorageUnit != null)
      {
        if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() == true && AppStorageUnit.IsBureauFile == true)
        {
          if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.Login() == true)
          {
            BureauCheckListFrameUnit.TBureauChecklistSettings NjClientInfo = new BureauCheckListFrameUnit.TBureauChecklistSettings();
            NjClientInfo.ClientGuid = AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.FKlient_Id;
            NjClientInfo.User = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AdministratorName;
            NjClientInfo.StartDate = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit);
            NjClientInfo.EndDate = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit);
            BureauCheckListFormUnit.TBureauCheckListForm.ShowDlg(NjClientInfo, new BureauCheckListFrameUnit.TOnSelectSelectedOperationType(TigerConnectionUnit.Units.TigerConnectionUnit.SelectSelectedOperationTypeEvent));
          }
        }
        else if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed())
        {
          CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.mtWarning, 4925, "Detta er en lokal fil som ikke er lagt inn i " + tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.BureauAppName + ". Status kan ikke settes.", "", "");
        }
        else
        {
          string FileName = AppStorageUnit.FileName;

          if (System.String.Compare(FileName, "") == 0)
            CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.mtWarning, 5212, "Man kan kun endre status på en fil som er lagret.", "", "");
        }
      }
    }



    //------------------------------------------------------------------------
    public bool SetCompanyTypeFromLists(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TPersonType aPersonType)
    {
      // Runs the same lookup as the legal-form step of SetDataFromBureau, but reports whether a
      // company type was written. With language SVE, or with no matching entry, it returns false
      // and leaves the storage unchanged.
      int i;
      TObjectList CompanyList;
      bool Result = false;

      CompanyList = GetCompanyListNOR();
      if (!SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "SVE"))
      {
        int UBound = CompanyList.Count - 1;
        for (i = 0; i <= UBound; i++)
        {
          if ((((TCompanyObj)CompanyList[i]).PersonType == aPersonType))
          {
            CompDataUnit.TCompData.SetCompanyType(AppStorageUnit, ((TCompanyObj)CompanyList[i]).CompanyType);
            Result = true;
            break;
          }
        }
      }
      return Result;
    }

    //------------------------------------------------------------------------
    public void AddOnFileToBasFormCollection(string FileName, TObjectList BasFormCollection)
    {
      TBasInfoObj BasInfo;

      try
      {
        // The local variable starts as FTiAppStorageUnit, but ReadExclusiveStorage replaces it
        // through its out parameter.
        AuditStorageUnit.TAuditStorageUnit AppStorageUnit = ((AuditStorageUnit.TAuditStorageUnit)FTiAppStorageUnit);

        // All open data is cleared before the file is read.
        AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(false);
        if (AuditAppUnit.Units.AuditAppUnit.AuditApp.ReadExclusiveStorage(FileName, out AppStorageUnit, false))
        {
          // An entry is kept only when both financial-year dates are valid; otherwise it is freed
          // and the collection stays as it was. Any exception while reading is swallowed, so a
          // file that fails is skipped.
          BasInfo = new TBasInfoObj(CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit), FileName, CompDataUnit.TCompData.GetFirmName(AppStorageUnit));
          BasInfo.RYearStart.DelphiDateFactor = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit);
          BasInfo.RYearEnd.DelphiDateFactor = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit);
          if ((BasInfo.RYearStart.IsValidDate()) && (BasInfo.RYearEnd.IsValidDate()))
            BasFormCollection.Add(BasInfo);
          else
            BasInfo.Free();
        }
      }
      catch (System.Exception)
      {
      }
    }

    //------------------------------------------------------------------------
    public bool IsCurrentPersonOk(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    {
      bool Result;

      // Company id, firm name, client number and company type must all be non-empty.
      // WriteDataToTiger shows its mandatory-data message and writes nothing when this returns
      // false.
      if ((System.String.Compare(CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit), "") == 0)
        || (System.String.Compare(CompDataUnit.TCompData.GetFirmName(AppStorageUnit), "") == 0)
        || (System.String.Compare(CompDataUnit.TCompData.GetClientNo(AppStorageUnit), "") == 0)
        || (System.String.Compare(CompDataUnit.TCompData.GetCompanyType(AppStorageUnit), "") == 0))
      {
        Result = false;
      }
      else
      {
        Result = true;
      }

      return Result;
    }

    //------------------------------------------------------------------------
    public TObjectList InitBasFormCollection()
    {
      // Returns a new, empty list on each call; AddOnFileToBasFormCollection adds entries to it.
      return new TObjectList();
    }

    //------------------------------------------------------------------------
    public void ReadDataFromTiger(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, string NewPath, bool ConvertingFromOldFile = false
      )
    {
      // The hourglass cursor is pushed first and popped in finally, so it is restored even if
      // reading throws. TigerFilePath is set before ReadClientData runs.
      ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(TCursor.crHourGlass);
      try
      {
        ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).TigerFilePath = NewPath;
        ReadClientData(AppStorageUnit, ClientInfo, ConvertingFromOldFile);
      }
      finally
      {
        ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
      }
    }

    //------------------------------------------------------------------------
    public bool WriteDataToTiger(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, string FilePath)
    {
      // Returns true only when the person was written. Missing mandatory data, a failed login, no
      // person from GetPerson, or a missing fiscal year all leave it false.
      bool Result = false;

      if (IsCurrentPersonOk(AppStorageUnit))
      {
        if (Login())
        {
          ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(TCursor.crHourGlass);
          Elrevia.Delphi.TDateTime PeriodEndDateTime;
          CYVEVIADateUnit.TCyveviaDate PeriodEndDate = new CYVEVIADateUnit.TCyveviaDate();
          try
          {
            tiCustomClientUnit.TtiCustomClient Person;
            bool Def = false, Def2 = false;

            // GetPerson resolves the register client from the id, firm name and company id. Def
            // comes back through ref: it is passed to WritePersonToTiger as NewPerson, and it
            // decides whether the add-client error is shown when no person is returned.
            Person = GetPerson(ClientInfo.PersonId, CompDataUnit.TCompData.GetFirmName(AppStorageUnit), CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit),
              ref Def, true, ref Def2, tiCustomClientUnit.TPersonType.ptUnknown, true);
            if (Person != null)
            {

              PeriodEndDateTime = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit);
              PeriodEndDate.DelphiDateFactor = PeriodEndDateTime;
              // When bureau-connected and the storage has an end date, the register must already
              // hold a fiscal year for that end date's year and month. If GetFiscalYearId returns
              // empty, the message shows the start and end of the year, and nothing is written.
              if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && (PeriodEndDateTime != (Elrevia.Delphi.TDateTime)0) && (System.String.Compare(GetFiscalYearId(Person.ClientId.ToString("B"), PeriodEndDate.Year,
                PeriodEndDate.Month), SysUtils.EmptyStr) == 0))
              {
                // The fiscalYear does not exist which is wrong in this case...
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.mtOk, 1832,
                  SysUtils.Format(gettext(typeof(TigerConnectionUnit.Units.TigerConnectionUnit), @"TigerConnectionUnit:NJBureauAddFiscalYearErrMsg"),
                  new object[] { CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit), PeriodEndDate.ToStringRule(2) }), "", "");

              }
              else
              {

                // An empty PersonId means there is no register link yet, so data flows from the
                // register client into the storage first. With a link, the storage data is copied
                // into the client instead.
                if (System.String.Compare(ClientInfo.PersonId, "") == 0)
                {
                  // Set DataFrom Bureau...
                  SetDataFromBureau(AppStorageUnit, Person, ClientInfo, false/*Not importing*/, true/*Client id Doc..*/);
                }
                else
                {
                  UpdatePersonData(AppStorageUnit, Person, ClientInfo);
                }// of if

                // Write the Person to Tiger...
                WritePersonToTiger(AppStorageUnit, Person, ClientInfo, FilePath, Def);
                Result = true;
              }
              // The client object is freed whether or not it was written.
              Person.Free();
            }
            else
            {
              if (Def && tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.mtOk, 1830,
                  gettext(typeof(TigerConnectionUnit.Units.TigerConnectionUnit), @"TigerConnectionUnit:NJBureauAddClientErrMsg"), "", "");
            }
          }
          finally
          {
            // The cursor and the date object are released on every path through the try block.
            ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
            PeriodEndDate.Free();
          }
        }// of if
      }
      else
      {
        // Shown only when IsCurrentPersonOk fails; a failed Login gives false without any message
        // from this method.
        CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.mtOk, 274, SysUtils.Format("All informasjon som kreves for overføring til Byrå er ikke fyllt inn.\r\nDe obligatoriske opplysninger som skal være med er navn, organisasjonsnummer, selskapsform og klientnummer.", new object[] { base.BureauAppName }), "", "");
      }

      return Result;
    }

    //------------------------------------------------------------------------
    public void UpdateStageAndStatus(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, int NewStage, int NewStatus, string FileName)
    {
      string PeridodId;

      // Nothing is sent unless a period id is found and the client exists in the register. The
      // status is written for service -3 and mirrored in ClientInfo, then listeners are notified;
      // an empty string is passed as the firm name.
      PeridodId = GetCurrentPeriodId(AppStorageUnit, ClientInfo.PersonId);
      if ((System.String.Compare(PeridodId, "") != 0) && ClientExists(ClientInfo.PersonId))
      {
        UpdateCustServiceStage(PeridodId, ClientInfo.PersonId,  -3 /*FRV*/ , NewStage, NewStatus, FileName, RePaths.Units.RePaths.GetSavePath(true, true), "", "", AdministratorName, true/*nyeste versjon er gyldig versjon*/, "");
        ClientInfo.SetStatusId(NewStage, NewStatus);

        NotifyClients(1);
      }
    }

    //------------------------------------------------------------------------
    public void UpdateStagesAndStatuses(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, string aFileName)
    {
      // Resends the three statuses held in ClientInfo through UpdateStageStatus, which calls
      // UpdateStageAndStatus once per stage. Each call recomputes the period id, checks that the
      // client exists and notifies listeners.
      StageUpdateState _;

      _.aFileName = aFileName;
      _.ClientInfo = ClientInfo;

      if ((System.String.Compare(_.ClientInfo.PersonId, "") != 0) && (System.String.Compare(GetCurrentPeriodId(AppStorageUnit, _.ClientInfo.PersonId), "") != 0))
      {
        UpdateStageStatus(ref _, this, AppStorageUnit, -6/*klar*/);
        UpdateStageStatus(ref _, this, AppStorageUnit, -37/*done but unpublished*/);
        UpdateStageStatus(ref _, this, AppStorageUnit, -38/*Published*/);
      }
    }

    //------------------------------------------------------------------------
    // This function is to get the path to the file for the right service...
    // There cannot be more than one document in any given service - This is called before Save...
    public string GetCurrentServicePath(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo)
    {
      // An empty stage id in CurrentClientIDS is set to -6 and stays set for later callers such as
      // SavePdfToClient. The stored id is then parsed with StrToInt for the path lookup.
      if (System.String.Compare(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id, "") == 0)
        AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id = SysUtils.IntToStr(-6/* KLAR*/);

      // Without a PersonId the path is an empty string.
      if (System.String.Compare(ClientInfo.PersonId, "") != 0)
        return GetServicePath(ClientInfo.PersonId, GetCurrentPeriodId(AppStorageUnit, ClientInfo.PersonId),  -3 /*FRV*/ , SysUtils.StrToInt(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id));
      else
        return "";
    }

    //------------------------------------------------------------------------
    public bool OpenSaveFileDialog(ref string FilePath, ref string FileName)
    {
      bool Result;
      string Path;
      // Path and name are cut to at most 255 characters before the dialog opens and again
      // afterwards; the dialog receives the client and period ids from CurrentClientIDS. FilePath
      // and FileName change only when the dialog returns true.
      string fileName = TruncateTo255(FileName);

      Path = TruncateTo255(FilePath);

      Result = BureauSaveFileDialogUnit.TBureauSaveFileDialog.ShowDlg(BureauSaveFileDialogUnit.TBureauSaveFileDialog.MetaTBureauSaveFileDialog.Instance,
        AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.Klient_Id, AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPeriod_id, Path, ref fileName);

      if (Result == true)
      {
        // Removing any trailing delimiter and then appending a backslash leaves exactly one
        // backslash at the end, whether or not the returned path already ended with one.
        FilePath = SysUtils.ExcludeTrailingPathDelimiter(TruncateTo255(Path)) + @"\";
        FileName = TruncateTo255(fileName);
      }

      return Result;
    }

    //------------------------------------------------------------------------
    private static string TruncateTo255(string Value)
    {
      // A null value becomes an empty string, and a longer string keeps its first 255 characters.
      // Example: a 300-character value returns characters 0 to 254.
      if (Value == null)
        return "";
      return Value.Length > 255 ? Value.Substring(0, 255) : Value;
    }

    //------------------------------------------------------------------------
    public void SavePdfToClient(string FilePath)
    {
      // As in GetCurrentServicePath, an empty stage id is first set to -6. The document info is
      // then saved under the client, period, service and stage ids cached in CurrentClientIDS,
      // with the file name taken from FilePath.
      if (System.String.Compare(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id, "") == 0)
        AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id = SysUtils.IntToStr(-6/*klar*/);

      // Send rapporten i KLAR
      TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.SaveDocumentInfo(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.Klient_Id,
        AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPeriod_id, FilePath, SysUtils.StrToInt(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgService_id),
        SysUtils.StrToInt(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id), SysUtils.ExtractFileName(FilePath),
        TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.AdministratorName);
    }

    //------------------------------------------------------------------------
    public void SetRolesFromBureau(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient Client, string PeriosStart, string PeriosEnd,
      bool SetAssignmentRoles, Elrevia.Delphi.TDateTime StartFinancialDate, bool ConvertingFromOldFile = false)
    {
      // Role persons are fetched through a cache keyed by person GUID, so a person who holds
      // several roles is requested only once. The finally block frees every cached object from
      // last to first and then the list itself, including when the method returns early.
      PersonCache _;
      int i;

      _.CashedPerson = new TStringList();
      try
      {
        TiCompanyRoleUnit.TTiCompanyRole CompanyRole;

        // Only juridical persons carry company roles; for any other client nothing changes.
        if (Client is tiCustomClientUnit.TtiJuridicalPerson)
        {
          tiCustomClientUnit.TPersonType PersonType;

          // When bureau-connected, ptNaturalPerson and ptSoleTrader stop here, before any grid is
          // cleared.
          if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
          {
            PersonType = Client.PersonType;
            if ((PersonType == tiCustomClientUnit.TPersonType.ptNaturalPerson) || (PersonType == tiCustomClientUnit.TPersonType.ptSoleTrader))
            {
              return;
            }
          }

          tiCustomClientUnit.TtiJuridicalPerson JCompany = (tiCustomClientUnit.TtiJuridicalPerson)Client;
          // Roles are loaded for the period string built by SetDataFromBureau.
          TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.InitCompanyRoles(JCompany, PeriosStart + "-" + PeriosEnd);

          // The grids of the first year in the fundamental-data model are reset. Authorized
          // signatories and owners are emptied and given one blank row, while real owners only
          // receive a blank row when they have none, so existing real owners survive this step.
          MvModelUnit.TMd Model = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, AppStorageUnit, "/root/years[1]/");
          if (Model != null)
          {
            MvModelUnit.TGridMd GridModel;
            // Auth
            GridModel = (MvModelUnit.TGridMd)Model.GetModelWithAddress("authorizedsignatory");
            if (GridModel != null)
              GridModel.DeleteAllRows();
            if (GridModel != null && GridModel.RowCount() == 0)
              GridModel.AddRow();
            // Real
            GridModel = (MvModelUnit.TGridMd)Model.GetModelWithAddress("realowners");
            if ((GridModel != null) && (GridModel.RowCount() == 0))
              GridModel.AddRow();

            // Owner
            GridModel = (MvModelUnit.TGridMd)Model.GetModelWithAddress("owners");
            if (GridModel != null)
              GridModel.DeleteAllRows();
            if ((GridModel != null) && (GridModel.RowCount() == 0))
              GridModel.AddRow();

            // We have to clear in all cases but NOR.
            if (!SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR"))
            {
              // For every language other than NOR, the two signatory fields are cleared, so
              // SetRole's auditor step starts filling them from the first field.
              CompDataUnit.TCompData.SetAuthorizedSignatory1(AppStorageUnit, "");
              CompDataUnit.TCompData.SetAuthorizedSignatory2(AppStorageUnit, "");
            }
          }

          // First clear up any empty real owners.
          MvFundamentalDataUnit.TMvFundamentalDataModel.SetEmptyRealOwner(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, AppStorageUnit);
          // Then remove any old real owners.
          MvFundamentalDataUnit.TMvFundamentalDataModel.DeleteOldRealOwner(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, AppStorageUnit, StartFinancialDate);

          // Since we need a mix of stuff (both roles and real owner info) we have to fetch a person by guid from Bureau!
          // We have a list to cache this person till we destroy it...
          int UBound = JCompany.CompanyRoles.Count - 1;
          // Each role whose person can be fetched is applied through SetRole; null roles and
          // persons that are not found are skipped.
          for (i = 0; i <= UBound; i++)
          {
            CompanyRole = (TiCompanyRoleUnit.TTiCompanyRole)JCompany.CompanyRoles[i];
            if (CompanyRole != null)
            {
              tiCustomClientUnit.TtiCustomClient RolePerson = GetCachedPerson(ref _, CompanyRole.Role_person_id);
              if (RolePerson != null)
              {
                SetRole(AppStorageUnit, RolePerson, CompanyRole, SetAssignmentRoles, ConvertingFromOldFile);
              }
            }
          }// of for
        }// of if
      }
      finally
      {
        // Counting down from Count - 1 frees each cached person; with an empty cache, i starts at
        // -1 and the loop body is skipped.
        i = _.CashedPerson.Count - 1;
        if (i >= 0) do
          {
            Elrevia.Delphi.TObjectHelper.Free(_.CashedPerson.get_Objects(i));
            i = i - 1;
          } while (i != -1);
        _.CashedPerson.Free();
      }
    }

    //------------------------------------------------------------------------
    public void SetRole(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient CompanyRolePerson, TiCompanyRoleUnit.TTiCompanyRole CompanyRole, bool SetAssignmentRoles,
      bool ConvertingFromOldFile = false)
    {
      // Nothing happens when AppStorageUnit is null.
      AuditStorageUnit.TAuditStorageUnit AuditAppStorageUnit = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit);

      if (AuditAppStorageUnit != null)
      {
        // Extracting the most fundamental data i.e. name and Id from an already selected person.
        string RolePersonId = PersonIdFromCompanyRole(CompanyRolePerson);
        // Natural-person types supply the first name and surname. Other types supply the juridical
        // name as the first name and an empty last name.
        string FirstName = PersonNameFromCompanyRole(CompanyRolePerson);
        string LastName = PersonSurnameFromCompanyRole(CompanyRolePerson);
        string RoleSSN = CompanyRolePerson.Ssn;
        string RoleMNE = CompanyRolePerson.MNENumber;

        // A second lookup by GUID supplies the address and PEP flag used in the real-owner loop,
        // and it may return null.
        tiCustomClientUnit.TtiCustomClient Person = GetPerson(RolePersonId);

        {
          Elrevia.Delphi.TDateTime StartDate = default(Elrevia.Delphi.TDateTime);
          Elrevia.Delphi.TDateTime EndDate = default(Elrevia.Delphi.TDateTime);
          string MyRole, AuthRole;

          // First set Owner function. Because this one is saved in a single GRID model it does make any difference which object that calls the save method.
          // It's saved independantly...
          int UBound = CompanyRole.ClientOfficialRoleList.Count - 1;
          // Each official-role entry that SetOwnerRole accepts adds an owner row with that entry's
          // role text and dates; entries it rejects add nothing.
          for (int i = 0; i <= UBound; i++)
          {
            MyRole = SetOwnerRole(CompanyRole, i, ref StartDate, ref EndDate);
            if (System.String.Compare(MyRole, "") != 0)
            {
              MvFundamentalDataUnit.TMvFundamentalDataModel.SetOwner_Person(AppStorageUnit, FirstName, LastName, RoleSSN, MyRole, StartDate, EndDate);
            }
          }

          // Secondly and almost instantly overwrite any stored Auth people with the name of possible authorized siganature!
          UBound = CompanyRole.ClientOfficialRoleList.Count - 1;
          // StartDate and EndDate are shared with the owner loop, but SetAuthRole reassigns them
          // for every accepted entry before they are used.
          for (int i = 0; i <= UBound; i++)
          {
            AuthRole = SetAuthRole(CompanyRole, i, ref StartDate, ref EndDate);
            if (System.String.Compare(AuthRole, "") != 0)
            {
              MvFundamentalDataUnit.TMvFundamentalDataModel.SetAuthorizedsignatory_Person(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, AppStorageUnit, FirstName, LastName, AuthRole, StartDate, EndDate);
            }
          }

          // Lastly Set RR..
          UBound = CompanyRole.ClientOfficialRoleList.Count - 1;
          // Entries accepted by SetRealRole add a real owner with the person id, names and dates
          // of that entry.
          for (int i = 0; i <= UBound; i++)
          {
            MyRole = SetRealRole(CompanyRole, i, ref StartDate, ref EndDate);
            string Street = "";
            string Zip = "";
            string Town = "";
            string Country = "";
            bool PEP = false;
            if (System.String.Compare(MyRole, "") != 0)
            {
              if (Person != null)
              {
                tiAddressUnit.TtiAddress TiAddress = GetPostAddress(Person);
                if (TiAddress != null)
                {
                  Street = AddressFromTtiAddress(TiAddress);
                  Zip = TiAddress.PostCode;
                  Town = TiAddress.Location;
                  Country = TiAddress.Country;
                }
                PEP = Person.IsPEP;
              }
              MvFundamentalDataUnit.TMvFundamentalDataModel.SetRealOwner(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, AppStorageUnit, RolePersonId, FirstName, LastName, StartDate, EndDate);
            }
          }
        }

        // Assignment roles are applied only when SetDataFromBureau allowed them. If the assignment
        // model does not exist yet, FormDataNeeded is called on the tree item.
        if (SetAssignmentRoles)
        {
          MvNavigationTreeUnit.TMvFormItemMd AssignItem = AuditAppStorageUnit.AuditManager.FindTreeItemMd(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance, MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.HardCodedFormId());
          MvModelUnit.TMd AssignModel = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(AssignItem);
          if (AssignModel == null)
            AssignItem.FormDataNeeded();
          Elrevia.Delphi.TDateTime StartDate = default(Elrevia.Delphi.TDateTime), EndDate = default(Elrevia.Delphi.TDateTime);
          // The assignment type and its dates come from AssignAssignmentTypeFromCompanyRole; the
          // auditor type id is taken from the role as it is.
          int AssignType = AssignAssignmentTypeFromCompanyRole(CompanyRole, ref StartDate, ref EndDate);
          int Auditor_Type_Id = CompanyRole.Auditor_Type_Id;


          Elrevia.Delphi.TDateTime EndFYearPeriode = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AuditAppStorageUnit);

          // When converting, the comparison end moves one year forward, matching the shift
          // SetDataFromBureau applies to the role window.
          if (ConvertingFromOldFile)
            EndFYearPeriode = DateUtils.IncYear(EndFYearPeriode, 1);


          // If AssignType = -1 no role was selected - That should not happen.
          // StartDate > EndFYearPeriode -> Has probalby a role that has died the previos year...
          if ((AssignType != -1) && ((StartDate <= EndFYearPeriode)))
          {
            MvAssignmentEntryUnit.TMvAssignmentEntryModel.SetAssignmet_Person(AppStorageUnit, FirstName, LastName, RoleSSN, RoleMNE, Auditor_Type_Id, AssignType);
          }
        }

        // Set Auditor
        if (!SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR") && (IsAuditorRole(CompanyRole) == true))
        {
          // For languages other than NOR, an auditor role fills the first empty signatory field
          // with the first and last name joined by a space. When both fields are already filled,
          // the name is not stored.
          if (System.String.Compare(CompDataUnit.TCompData.GetAuthorizedSignatory1(AppStorageUnit), "") == 0)
            CompDataUnit.TCompData.SetAuthorizedSignatory1(AppStorageUnit, FirstName + " " + LastName);
          else if (System.String.Compare(CompDataUnit.TCompData.GetAuthorizedSignatory2(AppStorageUnit), "") == 0)
            CompDataUnit.TCompData.SetAuthorizedSignatory2(AppStorageUnit, FirstName + " " + LastName);
        }
      }
    }

    //------------------------------------------------------------------------
    [Elrevia.Delphi.TMethodAttribute(0x4u)]
    public static tiCustomClientUnit.TPersonType GetPersonType(ConnectionContext Self, string OrgNumber, BaseAppStorageUnit.TBaseAppStorageUnit AppStorage)
    {
      // OrgNumber is ignored; the person type always comes from the NOR table and the storage's
      // company type.
      return GetPersonTypeNOR(Self, AppStorage);
    }

    //------------------------------------------------------------------------
    public static TObjectList GetCompanyListNOR()
    {

      // Builds a new list of 40 legal forms on every call. Several person types have more than one
      // entry (ptNorwegianCorporation has 11), so lookups that stop at the first match return the
      // entry listed earliest.
      TObjectList Result = null;

      Result = new TObjectList();

      AddCompany(ConnectionContext.Instance, Result, "Aksjeselskap (AS)", tiCustomClientUnit.TPersonType.ptNorwegianCorporation, true);
      AddCompany(ConnectionContext.Instance, Result, "Utenlandsk forsikringsselskap", tiCustomClientUnit.TPersonType.ptNorwegianCorporation, false);
      AddCompany(ConnectionContext.Instance, Result, "Sparebank", tiCustomClientUnit.TPersonType.ptNorwegianCorporation, false);
      AddCompany(ConnectionContext.Instance, Result, "Verdipapirfond", tiCustomClientUnit.TPersonType.ptJuridicalOther, false);
      AddCompany(ConnectionContext.Instance, Result, "Samvirkeforetak", tiCustomClientUnit.TPersonType.ptCooperativeBusiness, true);
      AddCompany(ConnectionContext.Instance, Result, "Ikke økonomisk institusjon", tiCustomClientUnit.TPersonType.ptJuridicalNonprofit, true);
      AddCompany(ConnectionContext.Instance, Result, "Ideell forening", tiCustomClientUnit.TPersonType.ptJuridicalNonprofit, false);
      AddCompany(ConnectionContext.Instance, Result, "Økonomisk forening", tiCustomClientUnit.TPersonType.ptJuridicalNonprofit, false);
      AddCompany(ConnectionContext.Instance, Result, "Forbruksforening", tiCustomClientUnit.TPersonType.ptJuridicalNonprofit, false);
      AddCompany(ConnectionContext.Instance, Result, "Hypotekforening", tiCustomClientUnit.TPersonType.ptJuridicalNonprofit, false);
      AddCompany(ConnectionContext.Instance, Result, "Andre foreninger", tiCustomClientUnit.TPersonType.ptJuridicalNonprofit, false);
      AddCompany(ConnectionContext.Instance, Result, "Almennaksjeselskap (ASA)", tiCustomClientUnit.TPersonType.ptPLC, true);
      AddCompany(ConnectionContext.Instance, Result, "Boligbyggelag", tiCustomClientUnit.TPersonType.ptResidentialBuildingSociety, true);
      AddCompany(ConnectionContext.Instance, Result, "Borettslag", tiCustomClientUnit.TPersonType.ptResidentialCooperative, true);
      AddCompany(ConnectionContext.Instance, Result, "Sameie", tiCustomClientUnit.TPersonType.ptCondominiumAssociation, true);
      AddCompany(ConnectionContext.Instance, Result, "Andelsmeieri", tiCustomClientUnit.TPersonType.ptCondominiumAssociation, false);
      AddCompany(ConnectionContext.Instance, Result, "Stiftelse", tiCustomClientUnit.TPersonType.ptJuridicalOther, true);
      AddCompany(ConnectionContext.Instance, Result, "Kraftforetak", tiCustomClientUnit.TPersonType.ptNorwegianCorporation, false);
      AddCompany(ConnectionContext.Instance, Result, "Utenbygds kraftforetak", tiCustomClientUnit.TPersonType.ptNorwegianCorporation, false);
      AddCompany(ConnectionContext.Instance, Result, "Filial av utenlands AS", tiCustomClientUnit.TPersonType.ptJuridicalForeign, true);
      AddCompany(ConnectionContext.Instance, Result, "Selskap og sammenslutning likestilt med AS", tiCustomClientUnit.TPersonType.ptNorwegianCorporation, false);
      AddCompany(ConnectionContext.Instance, Result, "Skipsaksjeselskap/skipsallmennaksjeselskap", tiCustomClientUnit.TPersonType.ptNorwegianCorporation, false);
      AddCompany(ConnectionContext.Instance, Result, "Statsforetak", tiCustomClientUnit.TPersonType.ptJuridicalPublic, false);
      AddCompany(ConnectionContext.Instance, Result, "Selskap som blir liknet ved oljeskattekontoret", tiCustomClientUnit.TPersonType.ptNorwegianCorporation, false);
      AddCompany(ConnectionContext.Instance, Result, "Selskap hjemmehørende på Svalbard - ikke formueskatt pliktig", tiCustomClientUnit.TPersonType.ptNorwegianCorporation, false);
      AddCompany(ConnectionContext.Instance, Result, "Selskap hjemmehørende på Svalbard - formueskatt pliktig", tiCustomClientUnit.TPersonType.ptNorwegianCorporation, false);
      AddCompany(ConnectionContext.Instance, Result, "Avdeling for norsk selskap på Svalbard", tiCustomClientUnit.TPersonType.ptNorwegianCorporation, false);
      AddCompany(ConnectionContext.Instance, Result, "Komune", tiCustomClientUnit.TPersonType.ptJuridicalPublic, true);
      AddCompany(ConnectionContext.Instance, Result, "Fylkeskommune", tiCustomClientUnit.TPersonType.ptJuridicalPublic, false);
      AddCompany(ConnectionContext.Instance, Result, "Andre offentlige etater", tiCustomClientUnit.TPersonType.ptJuridicalPublic, false);
      AddCompany(ConnectionContext.Instance, Result, "IKS (interkommunalt selskap)", tiCustomClientUnit.TPersonType.ptJuridicalPublic, false);
      AddCompany(ConnectionContext.Instance, Result, "KF (kommunalt foretak)", tiCustomClientUnit.TPersonType.ptJuridicalPublic, false);
      AddCompany(ConnectionContext.Instance, Result, "FKF (fylkeskommunalt foretak)", tiCustomClientUnit.TPersonType.ptJuridicalPublic, false);
      AddCompany(ConnectionContext.Instance, Result, "Ansvarlig selskap (ANS)", tiCustomClientUnit.TPersonType.ptGeneralPartnership, true);
      AddCompany(ConnectionContext.Instance, Result, "Indre selskap", tiCustomClientUnit.TPersonType.ptGeneralPartnership, false);
      AddCompany(ConnectionContext.Instance, Result, "Kommandittselskap (KS)", tiCustomClientUnit.TPersonType.ptLimitedPartnership, true);
      AddCompany(ConnectionContext.Instance, Result, "Delt ansvarlig selskap (DA)", tiCustomClientUnit.TPersonType.ptSharedResponsibilityCompany, true);
      AddCompany(ConnectionContext.Instance, Result, "Enkeltpersonsforetak", tiCustomClientUnit.TPersonType.ptJuridicalSole, true);
      AddCompany(ConnectionContext.Instance, Result, "Gjensidig livsforsikringsselskap", tiCustomClientUnit.TPersonType.ptLifeinsuranceCompany, true);
      AddCompany(ConnectionContext.Instance, Result, "Gjensidig skadeforsikringsselskap", tiCustomClientUnit.TPersonType.ptLifeinsuranceCompany, false);

      return Result;
    }

    //------------------------------------------------------------------------
    public static TObjectList GetCompanyListNOR(tiCustomClientUnit.TPersonType PersonType)
    {
      // Returns copies of the entries whose person type matches, without OldCompanyType. If none
      // match, copies of all 40 entries are returned instead. Example: ptPLC gives one entry and
      // ptGeneralPartnership gives two.
      int i;
      TCompanyObj CompanyObj;
      TObjectList CompanyList, Result;
      int UBound;

      Result = null;

      Result = new TObjectList();

      CompanyList = GetCompanyListNOR();

      UBound = CompanyList.Count - 1;
      for (i = 0; i <= UBound; i++)
      {
        if (((TCompanyObj)CompanyList[i]).PersonType == PersonType)
        {
          CompanyObj = new TCompanyObj();
          CompanyObj.CompanyType = ((TCompanyObj)CompanyList[i]).CompanyType;
          CompanyObj.PersonType = ((TCompanyObj)CompanyList[i]).PersonType;
          CompanyObj.DefaultCompany = ((TCompanyObj)CompanyList[i]).DefaultCompany;
          Result.Add(CompanyObj);
        }// of if
      }// of for

      if (Result.Count == 0)
      {
        UBound = CompanyList.Count - 1;
        for (i = 0; i <= UBound; i++)
        {
          CompanyObj = new TCompanyObj();
          CompanyObj.CompanyType = ((TCompanyObj)CompanyList[i]).CompanyType;
          CompanyObj.PersonType = ((TCompanyObj)CompanyList[i]).PersonType;
          CompanyObj.DefaultCompany = ((TCompanyObj)CompanyList[i]).DefaultCompany;
          Result.Add(CompanyObj);
        }// of for
      }// of if

      return Result;
    }

    //------------------------------------------------------------------------
    public static TObjectList GetCompanyListDAN()
    {
      TObjectList Result = null;
      return Result;
    }

    //------------------------------------------------------------------------
    public static TObjectList GetCompanyListDAN(tiCustomClientUnit.TPersonType PersonType)
    {
      // Applies the same filtering and fallback as the NOR overload to the list returned by
      // GetCompanyListDAN.
      int i;
      TCompanyObj CompanyObj;
      TObjectList CompanyList, Result;
      int UBound;

      Result = null;

      Result = new TObjectList();

      CompanyList = GetCompanyListDAN();

      UBound = CompanyList.Count - 1;
      for (i = 0; i <= UBound; i++)
      {
        if (((TCompanyObj)CompanyList[i]).PersonType == PersonType)
        {
          CompanyObj = new TCompanyObj();
          CompanyObj.CompanyType = ((TCompanyObj)CompanyList[i]).CompanyType;
          CompanyObj.PersonType = ((TCompanyObj)CompanyList[i]).PersonType;
          CompanyObj.DefaultCompany = ((TCompanyObj)CompanyList[i]).DefaultCompany;
          Result.Add(CompanyObj);
        }// of if
      }// of for

      if (Result.Count == 0)
      {
        UBound = CompanyList.Count - 1;
        for (i = 0; i <= UBound; i++)
        {
          CompanyObj = new TCompanyObj();
          CompanyObj.CompanyType = ((TCompanyObj)CompanyList[i]).CompanyType;
          CompanyObj.PersonType = ((TCompanyObj)CompanyList[i]).PersonType;
          CompanyObj.DefaultCompany = ((TCompanyObj)CompanyList[i]).DefaultCompany;
          Result.Add(CompanyObj);
        }// of for
      }// of if

      return Result;
    }

    //------------------------------------------------------------------------
    public static TObjectList GetCompanyListSVE()
    {
      TObjectList Result = null;
      return Result;
    }

    //------------------------------------------------------------------------
    public static TObjectList GetCompanyListSVE(tiCustomClientUnit.TPersonType PersonType)
    {
      // Result is new and empty when it is tested, so every entry of GetCompanyListSVE is copied
      // and PersonType plays no part.
      int i;
      TCompanyObj CompanyObj;
      TObjectList CompanyList, Result;
      int UBound;

      Result = null;

      Result = new TObjectList();

      CompanyList = GetCompanyListSVE();

      if (Result.Count == 0)
      {
        UBound = CompanyList.Count - 1;
        for (i = 0; i <= UBound; i++)
        {
          CompanyObj = new TCompanyObj();
          CompanyObj.CompanyType = ((TCompanyObj)CompanyList[i]).CompanyType;
          CompanyObj.PersonType = ((TCompanyObj)CompanyList[i]).PersonType;
          CompanyObj.DefaultCompany = ((TCompanyObj)CompanyList[i]).DefaultCompany;
          Result.Add(CompanyObj);
        }// of for
      }// of if

      return Result;
    }

    //------------------------------------------------------------------------
    public static TObjectList GetCompanyList()
    {
      // Both GetCompanyList overloads use the NOR table, whatever the storage language is.
      TObjectList Result = null;
      Result = GetCompanyListNOR();
      return Result;
    }

    //------------------------------------------------------------------------
    public static TObjectList GetCompanyList(tiCustomClientUnit.TPersonType PersonType)
    {
      TObjectList Result = null;
      Result = GetCompanyListNOR(PersonType);
      return Result;
    }




    //-----------------------------------------------------------------------
    // Methods...
    private static void SetPhoneNumberId([System.Runtime.InteropServices.In] ref PersonWriteState _, int aPhoneType)
    {
      // Stores the GUID of the number that GetPhonenumberIndex finds for the type. When none is
      // found, ClientInfo keeps its old id for that type.
      int i;
      i = _.Person.Phonenumbers.GetPhonenumberIndex(aPhoneType);
      if (i != -1)
        _.ClientInfo.set_PhoneNumberId(aPhoneType, _.Person.Phonenumbers[i].Guid);
    }

    //------------------------------------------------------------------------
    private static tiCustomClientUnit.TtiCustomClient GetCachedPerson([System.Runtime.InteropServices.In] ref PersonCache _, [System.Runtime.InteropServices.In] string PersonGuid)
    {
      // On a cache miss, the person is fetched and stored under its GUID even when the fetch
      // returns null, so each GUID is requested from the register at most once per
      // SetRolesFromBureau call.
      int i;
      tiCustomClientUnit.TtiCustomClient Result;
      i = _.CashedPerson.IndexOf(PersonGuid);
      if (i == -1)
      {
        Result = TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.GetPerson(PersonGuid);
        _.CashedPerson.AddObject(PersonGuid, Result);
      }
      else
        Result = (tiCustomClientUnit.TtiCustomClient)_.CashedPerson.get_Objects(i);
      return Result;
    }

    //------------------------------------------------------------------------
    private static void UpdateStageStatus([System.Runtime.InteropServices.In] ref StageUpdateState _, [System.Runtime.InteropServices.In] TReTigerConnection Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int aStage) => Self.UpdateStageAndStatus(AppStorageUnit, _.ClientInfo, aStage, _.ClientInfo.GetStatusId(aStage), _.aFileName);

    //------------------------------------------------------------------------
    private static string GetNextPeriodString(string PeriosStart, string PeriosEnd)
    {
      // Computes the period that follows the given one and has the same length. The new start is
      // the day after the old end, and the new end is the old end plus the month count from
      // MonthInPeriod; both are formatted with rule 2 and joined with a dash. The unchecked cast
      // to ushort keeps the low 16 bits of that count.
      string Result = "";
      CYVEVIADateUnit.TCyveviaDate StartDate = new CYVEVIADateUnit.TCyveviaDate();
      CYVEVIADateUnit.TCyveviaDate EndDate = new CYVEVIADateUnit.TCyveviaDate();

      try
      {
        StartDate.FromString(PeriosStart);
        EndDate.FromString(PeriosEnd);
        int NumMonth = StartDate.MonthInPeriod(EndDate);
        StartDate.DelphiDateFactor = EndDate.DelphiDateFactor;
        StartDate.AddDaysToDate(1);
        EndDate.AddMonthToDate(unchecked((ushort)NumMonth));
        Result = StartDate.ToStringRule(2) + "-" + EndDate.ToStringRule(2);
      }
      finally
      {
        StartDate.Free();
        EndDate.Free();
      }
      return Result;
    }

    //------------------------------------------------------------------------
    // Sets the unique personID for xml-file
    private static string PersonIdFromCompanyRole(tiCustomClientUnit.TtiCustomClient Person)
    {
      // The client's GUID, converted with GUIDToString, identifies the role person as a real owner
      // in SetRole.
      return SysUtils.GUIDToString(Person.ClientId);
    }

    //------------------------------------------------------------------------
    private static string PersonSurnameFromCompanyRole(tiCustomClientUnit.TtiCustomClient Person)
    {
      // Only the three natural-person types have a surname; every other type yields an empty last
      // name.
      switch (Person.PersonType)
      {
        case tiCustomClientUnit.TPersonType.ptNaturalPerson:
          return ((tiCustomClientUnit.TtiNaturalPerson)Person).Surename;

        case tiCustomClientUnit.TPersonType.ptNPStatAutPublicAcc /*StatAutPublicAccountant*/:
          return ((tiCustomClientUnit.TtiNaturalPerson)Person).Surename;

        case tiCustomClientUnit.TPersonType.ptNPLic:
          return ((tiCustomClientUnit.TtiNaturalPerson)Person).Surename;
      }// of case
      return "";
    }

    //------------------------------------------------------------------------
    private static string PersonNameFromCompanyRole(tiCustomClientUnit.TtiCustomClient Person)
    {
      // The same three types supply the first name. Any other type is cast to TtiJuridicalPerson,
      // so a company holding a role appears with its company name in the first-name slot.
      switch (Person.PersonType)
      {
        case tiCustomClientUnit.TPersonType.ptNaturalPerson:
          return ((tiCustomClientUnit.TtiNaturalPerson)Person).Name;

        case tiCustomClientUnit.TPersonType.ptNPStatAutPublicAcc:
          return ((tiCustomClientUnit.TtiNaturalPerson)Person).Name;

        case tiCustomClientUnit.TPersonType.ptNPLic:
          return ((tiCustomClientUnit.TtiNaturalPerson)Person).Name;
      }// of case
      return ((tiCustomClientUnit.TtiJuridicalPerson)Person).JuridicalName;
    }

    //------------------------------------------------------------------------
    // Gets the Startdate and EndDate for the assigmentrole.....
    private static int AssignAssignmentTypeFromCompanyRole(TiCompanyRoleUnit.TTiCompanyRole CompanyRole, ref Elrevia.Delphi.TDateTime StartDate, ref Elrevia.Delphi.TDateTime EndDate)
    {
      // Maps role types T_11 to T_15 to assignment types 0 to 4, T_37 and T_38 to 0 and 1, T_53 to
      // T_55 to 0 to 2, and every other type to -1. Result is reassigned on each pass, so it
      // reflects the last entry in the list, while the dates come from the last entry that mapped
      // to a type. Example: a T_12 entry followed by an unmapped one returns -1 with the dates of
      // the T_12 entry; an empty list returns -1 and leaves the dates unchanged.
      int Result;
      int AssignmentType;
      TiCompanyRoleUnit.TTiClientOfficialRole ClientOffRole;
      int i, UBound;

      Result = -1;
      UBound = CompanyRole.ClientOfficialRoleList.Count - 1;
      for (i = 0; i <= UBound; i++)
      {
        ClientOffRole = CompanyRole.ClientOfficialRoleList[i];
        switch (ClientOffRole.ClientOfficialType)
        {
          case TiCompanyRoleUnit.TClientOfficialType.T_11:
            AssignmentType = 0;
            break;

          case TiCompanyRoleUnit.TClientOfficialType.T_12:
            AssignmentType = 1;
            break;

          case TiCompanyRoleUnit.TClientOfficialType.T_13:
            AssignmentType = 2;
            break;

          case TiCompanyRoleUnit.TClientOfficialType.T_14:
            AssignmentType = 3;
            break;

          case TiCompanyRoleUnit.TClientOfficialType.T_15:
            AssignmentType = 4;
            break;

          case TiCompanyRoleUnit.TClientOfficialType.T_37:
            AssignmentType = 0;
            break;

          case TiCompanyRoleUnit.TClientOfficialType.T_38:
            AssignmentType = 1;
            break;

          case TiCompanyRoleUnit.TClientOfficialType.T_53:
            AssignmentType = 0;
            break;

          case TiCompanyRoleUnit.TClientOfficialType.T_54:
            AssignmentType = 1;
            break;

          case TiCompanyRoleUnit.TClientOfficialType.T_55:
            AssignmentType = 2;
            break;

          default:
            AssignmentType = -1;
            break;
        }// of switch
        if (AssignmentType != -1)
        {
          StartDate = ClientOffRole.FromDate;
          EndDate = ClientOffRole.ToDate;
        }
        Result = AssignmentType;
      }
      return Result;
    }

    //------------------------------------------------------------------------
    // Gets the string from tagClientOfficialRole
    private static string SetOwnerRole(TiCompanyRoleUnit.TTiCompanyRole CompanyRole, int Idx, ref Elrevia.Delphi.TDateTime StartDate, ref Elrevia.Delphi.TDateTime EndDate)
    {
      // For the entry at Idx, an owner type in the list copies the entry's from and to dates into
      // the ref arguments and returns its text. Any other type returns an empty string and leaves
      // the dates unchanged.
      bool IsMatch;
      TiCompanyRoleUnit.TTiClientOfficialRole ClientOffRole;
      string Result = "";

      ClientOffRole = CompanyRole.ClientOfficialRoleList[Idx];
      switch (ClientOffRole.ClientOfficialType)
      {
        case TiCompanyRoleUnit.TClientOfficialType.T_1:
        case TiCompanyRoleUnit.TClientOfficialType.T_2:
        case TiCompanyRoleUnit.TClientOfficialType.T_3:
        case TiCompanyRoleUnit.TClientOfficialType.T_4:
        case TiCompanyRoleUnit.TClientOfficialType.T_5:
        case TiCompanyRoleUnit.TClientOfficialType.T_6:
        case TiCompanyRoleUnit.TClientOfficialType.T_7:
        case TiCompanyRoleUnit.TClientOfficialType.T_25:
        case TiCompanyRoleUnit.TClientOfficialType.T_26:
        case TiCompanyRoleUnit.TClientOfficialType.T_27:
        case TiCompanyRoleUnit.TClientOfficialType.T_28:
        case TiCompanyRoleUnit.TClientOfficialType.T_29:
        case TiCompanyRoleUnit.TClientOfficialType.T_30:
        case TiCompanyRoleUnit.TClientOfficialType.T_45:
        case TiCompanyRoleUnit.TClientOfficialType.T_46:
        case TiCompanyRoleUnit.TClientOfficialType.T_47:
        case TiCompanyRoleUnit.TClientOfficialType.T_48:
        case TiCompanyRoleUnit.TClientOfficialType.T_49:
        case TiCompanyRoleUnit.TClientOfficialType.T_51:
          IsMatch = true;
          break;

        default:
          IsMatch = false;
          break;
      }// of switch

      if (IsMatch && System.String.Compare(Result, "") == 0)
      {
        StartDate = ClientOffRole.FromDate;
        EndDate = ClientOffRole.ToDate;
        Result = ClientOffRole.ClientOfficialTypeAsText();
      }// of if
      return Result;
    }

    //------------------------------------------------------------------------
    private static string SetAuthRole(TiCompanyRoleUnit.TTiCompanyRole CompanyRole, int Idx, ref Elrevia.Delphi.TDateTime StartDate, ref Elrevia.Delphi.TDateTime EndDate)
    {
      // Follows the same pattern as SetOwnerRole for the signatory types. T_8 is also one of the
      // two types IsAuditorRole looks for, so a T_8 role both adds a signatory row and, outside
      // NOR, fills a signatory field.
      bool IsMatch;
      TiCompanyRoleUnit.TTiClientOfficialRole ClientOffRole;
      string Result = "";

      ClientOffRole = CompanyRole.ClientOfficialRoleList[Idx];
      switch (ClientOffRole.ClientOfficialType)
      {
        case TiCompanyRoleUnit.TClientOfficialType.T_8:
        case TiCompanyRoleUnit.TClientOfficialType.T_9:
        case TiCompanyRoleUnit.TClientOfficialType.T_31:
        case TiCompanyRoleUnit.TClientOfficialType.T_32:
        case TiCompanyRoleUnit.TClientOfficialType.T_92:
          IsMatch = true;
          break;

        default:
          IsMatch = false;
          break;
      }// of switch

      if (IsMatch && System.String.Compare(Result, "") == 0)
      {
        StartDate = ClientOffRole.FromDate;
        EndDate = ClientOffRole.ToDate;
        Result = ClientOffRole.ClientOfficialTypeAsText();
      }// of if
      return Result;
    }

    //------------------------------------------------------------------------
    private static string SetRealRole(TiCompanyRoleUnit.TTiCompanyRole CompanyRole, int Idx, ref Elrevia.Delphi.TDateTime StartDate, ref Elrevia.Delphi.TDateTime EndDate)
    {
      // Follows the same pattern as SetOwnerRole for the real-owner types T_89, T_90 and T_94.
      bool IsMatch;
      TiCompanyRoleUnit.TTiClientOfficialRole ClientOffRole;
      string Result = "";

      ClientOffRole = CompanyRole.ClientOfficialRoleList[Idx];
      switch (ClientOffRole.ClientOfficialType)
      {
        case TiCompanyRoleUnit.TClientOfficialType.T_89:
        case TiCompanyRoleUnit.TClientOfficialType.T_94:
        case TiCompanyRoleUnit.TClientOfficialType.T_90:
          IsMatch = true;
          break;

        default:
          IsMatch = false;
          break;
      }// of switch

      if (IsMatch && System.String.Compare(Result, "") == 0)
      {
        StartDate = ClientOffRole.FromDate;
        EndDate = ClientOffRole.ToDate;
        Result = ClientOffRole.ClientOfficialTypeAsText();
      }// of if
      return Result;
    }

    //------------------------------------------------------------------------
    private static bool IsAuditorRole(TiCompanyRoleUnit.TTiCompanyRole CompanyRole)
    {
      TiCompanyRoleUnit.TTiClientOfficialRole ClientOffRole;
      int i, UBound;
      bool Result;

      // Becomes true when any entry is T_8 or T_51; the loop still visits every entry, and an
      // empty list returns false.
      Result = false;

      UBound = CompanyRole.ClientOfficialRoleList.Count - 1;
      for (i = 0; i <= UBound; i++)
      {
        ClientOffRole = CompanyRole.ClientOfficialRoleList[i];
        if (ClientOffRole.ClientOfficialType == TiCompanyRoleUnit.TClientOfficialType.T_8 || ClientOffRole.ClientOfficialType == TiCompanyRoleUnit.TClientOfficialType.T_51)
          Result = true;
      }
      return Result;
    }

    //------------------------------------------------------------------------
    // Retrives the postAddress from a Company.
    private static tiAddressUnit.TtiAddress GetPostAddress(tiCustomClientUnit.TtiCustomClient TiClient)
    {
      int i, UBound;
      // Returns the first non-null address in list order, whatever its type, or null for a null
      // client or an empty list.
      tiAddressUnit.TtiAddress Result = default(tiAddressUnit.TtiAddress);

      if (TiClient != null)
      {
        UBound = TiClient.Addresses.Count - 1;
        for (i = 0; i <= UBound; i++)
        {
          if (TiClient.Addresses[i] != null)
          {
            Result = TiClient.Addresses[i];
            break;
          }// of if
        }// of for
      }
      return Result;
    }

    //------------------------------------------------------------------------
    // Creates one streetrow from streetdata in tiAddress.
    private static string AddressFromTtiAddress(tiAddressUnit.TtiAddress TiAddress)
    {
      // Joins the two street lines with CR LF and leaves out the separator when either side is
      // empty. Example: lines "A" and "B" give "A", CR LF, "B"; an empty first line gives just
      // "B", and an empty second line gives just the first line.
      string Street = TiAddress.AddressLine0;
      string ExtraLine = TiAddress.AddressLine1;

      if (((ExtraLine != null) && (ExtraLine.Length > 0)))
      {
        if (((Street != null) && (Street.Length > 0)))
          Street = Street + "\r" + "\n";
        Street = Street + TiAddress.AddressLine1;
      }// of if

      return Street;
    }
    //------------------------------------------------------------------------
    // Retrives the phonenumber of the given type.
    private static tiPhoneNumberUnit.TtiPhonenumber GetPhonenumberByType([System.Runtime.InteropServices.In] ref BureauDataState _, int aType, tiCustomClientUnit.TtiCustomClient aClient)
    {
      // The id remembered for the type is searched first, and the type itself is used only when no
      // id is remembered. A remembered id that no longer exists returns null, without falling back
      // to the type.
      int i;

      if (System.String.Compare(_.ClientInfo.get_PhoneNumberId(aType), "") != 0)
        i = aClient.Phonenumbers.GetPhonenumberIndex(_.ClientInfo.get_PhoneNumberId(aType));
      else
        i = aClient.Phonenumbers.GetPhonenumberIndex(aType);


      if (i != -1)
        return aClient.Phonenumbers[i];
      else
        return null;
    }
  }
}
