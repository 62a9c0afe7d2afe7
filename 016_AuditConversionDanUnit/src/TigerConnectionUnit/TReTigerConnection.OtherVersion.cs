/*
 * Synchronises client master data between the audit application's active storage unit and a remote
 * client register reached through the inherited connection. Reading flows ReadDataFromTiger →
 * ReadClientData → SetDataFromBureau → SetRolesFromBureau → SetRole, copying identity, address,
 * phone, share data and company roles into CompData and the model forms. Writing flows
 * WriteDataToTiger → UpdatePersonData (or SetDataFromBureau for a client with no PersonId yet) →
 * WritePersonToTiger, which pushes stage statuses and records the remote record GUIDs back into
 * ClientInfo. Those stored address and phone GUIDs, and the period id derived from the financial
 * year, tie later reads and writes to the same remote records. Static company-type lists map the
 * stored company type text to person types.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace TigerConnectionUnit
{
	[TUnitName("TigerConnectionUnit")]
	public partial class TReTigerConnection : tiTigerConnectionUnit.TTigerConnection
	{
		/// <summary>
		/// Storage unit handed to ReadExclusiveStorage in AddOnFileToBasFormCollection; its value
		/// there is replaced by the out parameter, so only its type matters at that point.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FTiAppStorageUnit;

		/// <summary>
		/// Always returns the application's currently active storage unit, not the
		/// FTiAppStorageUnit field.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit GetTiAppStorageUnit()
		{
			return AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
		}

		/// <summary>
		/// Pulls one client from the remote register into AppStorageUnit. Nothing happens unless
		/// the bureau is unused or Login succeeds, and the client part runs only when
		/// ClientInfo.PersonId is non-empty and ClientExists confirms it. ConvertingFromOldFile is
		/// passed on to SetDataFromBureau, where it shifts the financial-year window one year
		/// forward.
		/// </summary>
		internal void ReadClientData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, [DefaultParameterValue(false)] [Optional()] bool ConvertingFromOldFile)
		{
			tiCustomClientUnit.TtiCustomClient Person = null;
			// The short-circuit means Login is called only when the bureau is in use; without a
			// bureau the code goes straight to the client lookup.
			if (!tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() || base.Login())
			{
				if ((ClientInfo.PersonId ?? "") != "" && base.ClientExists(ClientInfo.PersonId))
				{
					// The period id is resolved first because the status lookups further down and
					// the period description below all need ClientInfo.PeriodId.
					ClientInfo.PeriodId = this.GetCurrentPeriodId(AppStorageUnit, ClientInfo.PersonId);
					if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
					{
						AuditStorageUnit.TAuditStorageUnit TempStorageUnit = (AuditStorageUnit.TAuditStorageUnit) AppStorageUnit;
						// Marks the storage unit's bureau operation as closed when
						// GetStatusFromCustServiceStage returns 0 for service -3 and stage -6 of
						// this client and period.
						TempStorageUnit.IsBureauOperationClosed = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && base.GetStatusFromCustServiceStage(ClientInfo.PersonId, ClientInfo.PeriodId, -3, -6) == 0;
					}
					// PersonId is a GUID string; StringToGUID converts it for GetClient and throws
					// if the text is not a valid GUID.
					Person = base.GetClient(Elrevia.Vcl.Units.SysUtils.StringToGUID(ClientInfo.PersonId));
					CompDataUnit.TCompData.SetClientNo(AppStorageUnit, Person.CustomerNumber);
					// Natural persons carry their name in Surename, every other person type is
					// treated as juridical and uses JuridicalName; the cast would throw for a
					// non-natural type that is not a TtiJuridicalPerson.
					if (Person.PersonType == tiCustomClientUnit.TPersonType.ptNatural)
					{
						CompDataUnit.TCompData.SetFirmName(AppStorageUnit, ((tiCustomClientUnit.TtiNaturalPerson) Person).Surename);
					}
					else
					{
						CompDataUnit.TCompData.SetFirmName(AppStorageUnit, ((tiCustomClientUnit.TtiJuridicalPerson) Person).JuridicalName);
					}
					CompDataUnit.TCompData.SetCompanyIdNo(AppStorageUnit, Person.Ssn);
					string ST = "";
					string ET = "";
					// Splits the period id into start and end text through the application
					// connection, then joins them as "start-end"; SetFYearOnBAS later splits that
					// text again at the first dash.
					AppConnectionUnit.TAuditApplicationConnection.SplitFYStrToDate(AppConnectionUnit.TAuditApplicationConnection.ObjectReference.Instance, true, ClientInfo.PeriodId, out ST, out ET);
					// SetFYearOnBAS only writes the financial year when the storage unit has none
					// yet, so an existing year in the file is kept.
					this.SetFYearOnBAS(AppStorageUnit, AppConnectionUnit.TAuditApplicationConnection.GetPeriodDecription(AppConnectionUnit.TAuditApplicationConnection.ObjectReference.Instance, ST + "-" + ET));
					// The person type is remembered on the application's current client ids so
					// later code can see which kind of client is loaded.
					AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPersonType_id = Person.PersonType;
					// SetAllData is true here, so the address and phone GUIDs found on the remote
					// client are written back into ClientInfo.
					this.SetDataFromBureau(AppStorageUnit, Person, ClientInfo, ConvertingFromOldFile, true);
					// The three stage statuses are read with ClientInfo.ServiceId, while the
					// closed-operation check above uses the fixed service -3.
					ClientInfo.SetStatusId(-6, base.GetStatusFromCustServiceStage(ClientInfo.PersonId, ClientInfo.PeriodId, ClientInfo.ServiceId, -6));
					ClientInfo.SetStatusId(-37, base.GetStatusFromCustServiceStage(ClientInfo.PersonId, ClientInfo.PeriodId, ClientInfo.ServiceId, -37));
					ClientInfo.SetStatusId(-38, base.GetStatusFromCustServiceStage(ClientInfo.PersonId, ClientInfo.PeriodId, ClientInfo.ServiceId, -38));
				}
				Person.Free();
			}
		}

		/// <summary>
		/// Pushes Person to the remote register and then refreshes ClientInfo from the result. The
		/// record fields are only a holder for ClientInfo and Person so the static helper
		/// StorePhoneNumberId can reach both. NewPerson is passed to SetPerson to choose between
		/// creating and updating the remote client.
		/// </summary>
		internal void WritePersonToTiger(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient Person, TiClientInfoUnit.TTiClientInfo ClientInfo, string FilePath, bool NewPerson)
		{
			PersonWriteContext TBNClassParameterRecord = new PersonWriteContext();
			TBNClassParameterRecord.ClientInfo = ClientInfo;
			TBNClassParameterRecord.Person = Person;
			base.SetPerson(TBNClassParameterRecord.Person, NewPerson, TBNClassParameterRecord.ClientInfo.PeriodId, false);
			// SetPerson leaves the remote client id on Person; "B" formats the GUID in braces, and
			// this becomes the PersonId used for all later lookups.
			TBNClassParameterRecord.ClientInfo.PersonId = TBNClassParameterRecord.Person.ClientId.ToString("B");
			// Recomputed after PersonId changes, because GetCurrentPeriodId can fall back to a
			// fiscal-year lookup by person id.
			TBNClassParameterRecord.ClientInfo.PeriodId = this.GetCurrentPeriodId(AppStorageUnit, TBNClassParameterRecord.ClientInfo.PersonId);
			// Without a period there is no customer service stage to update, so the three stage
			// updates are skipped but address and phone ids are still stored.
			if ((TBNClassParameterRecord.ClientInfo.PeriodId ?? "") != "")
			{
				// Each of the three calls writes the status cached in ClientInfo for one stage
				// (-6, -37, -38) under service -3, together with the file path, the save folder
				// from RePaths, the administrator and the firm name.
				base.UpdateCustServiceStage(TBNClassParameterRecord.ClientInfo.PeriodId, TBNClassParameterRecord.ClientInfo.PersonId, -3, -6, TBNClassParameterRecord.ClientInfo.GetStatusId(-6), FilePath, RePaths.Units.RePaths.GetSavePath(true, true), "", "", base.AdministratorName, true, CompDataUnit.TCompData.GetFirmName((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit));
				base.UpdateCustServiceStage(TBNClassParameterRecord.ClientInfo.PeriodId, TBNClassParameterRecord.ClientInfo.PersonId, -3, -37, TBNClassParameterRecord.ClientInfo.GetStatusId(-37), FilePath, RePaths.Units.RePaths.GetSavePath(true, true), "", "", base.AdministratorName, true, CompDataUnit.TCompData.GetFirmName((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit));
				base.UpdateCustServiceStage(TBNClassParameterRecord.ClientInfo.PeriodId, TBNClassParameterRecord.ClientInfo.PersonId, -3, -38, TBNClassParameterRecord.ClientInfo.GetStatusId(-38), FilePath, RePaths.Units.RePaths.GetSavePath(true, true), "", "", base.AdministratorName, true, CompDataUnit.TCompData.GetFirmName((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit));
			}
			// Takes the address of type -1 from the saved person and stores its GUID so the next
			// read or write targets the same remote address.
			tiAddressUnit.TtiAddress Address = TBNClassParameterRecord.Person.Addresses.GetAddress(-1);
			if (Address != null)
			{
				TBNClassParameterRecord.ClientInfo.set_AddressId(-1, Address.Address_StrGuid);
			}
			// Phone types -1 and -5 are the ones built by GetCurrentPhonenumber and
			// GetCurrentMobilePhonenumber; their GUIDs are recorded the same way as the address.
			TReTigerConnection.StorePhoneNumberId(ref TBNClassParameterRecord, -1);
			TReTigerConnection.StorePhoneNumberId(ref TBNClassParameterRecord, -5);
			// Tells other listeners of the connection that client data changed; called once after
			// all updates.
			base.NotifyClients(1);
		}

		/// <summary>
		/// Copies the storage unit's company data onto an existing remote client object before it
		/// is written. Only fields present on the concrete type are set: juridical persons get
		/// business code, domicile and registration date, corporations also get share counts and
		/// parent id, partnerships only the parent id.
		/// </summary>
		internal void UpdatePersonData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient aClient, TiClientInfoUnit.TTiClientInfo ClientInfo)
		{
			aClient.Ssn = CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit);
			aClient.PeriodtypeId = this.GetCurrentPeriodType(AppStorageUnit);
			aClient.Email = CompDataUnit.TCompData.GetEmailAddr(AppStorageUnit);
			aClient.Url = CompDataUnit.TCompData.GetWebAddr(AppStorageUnit);
			// The is-check protects the casts below; corporation and partnership are then told
			// apart by PersonType and cast to their own classes.
			if (aClient is tiCustomClientUnit.TtiJuridicalPerson)
			{
				((tiCustomClientUnit.TtiJuridicalPerson) aClient).SNIName = CompDataUnit.TCompData.GetBusinessCode(AppStorageUnit);
				((tiCustomClientUnit.TtiJuridicalPerson) aClient).HeadQuarter = CompDataUnit.TCompData.GetParentDomicile(AppStorageUnit);
				((tiCustomClientUnit.TtiJuridicalPerson) aClient).RegistrationDate = CompDataUnit.TCompData.GetParentRegDate(AppStorageUnit);
				if (aClient.PersonType == tiCustomClientUnit.TPersonType.ptCorporation)
				{
					((tiCustomClientUnit.TtiCorporation) aClient).NoOfAShares = CompDataUnit.TCompData.GetShares_NoOfAShares(AppStorageUnit);
					((tiCustomClientUnit.TtiCorporation) aClient).NoOfAVotes = CompDataUnit.TCompData.GetShares_NoOfAVotes(AppStorageUnit);
					((tiCustomClientUnit.TtiCorporation) aClient).NoOfBShares = CompDataUnit.TCompData.GetShares_NoOfBShares(AppStorageUnit);
					((tiCustomClientUnit.TtiCorporation) aClient).NoOfBVotes = CompDataUnit.TCompData.GetShares_NoOfBVotes(AppStorageUnit);
					((tiCustomClientUnit.TtiCorporation) aClient).ParentCompanySSN = CompDataUnit.TCompData.GetParentIdNo(AppStorageUnit);
				}
				else if (aClient.PersonType == tiCustomClientUnit.TPersonType.ptPartnership)
				{
					((tiCustomClientUnit.TtiPartnership) aClient).ParentCompanySSN = CompDataUnit.TCompData.GetParentIdNo(AppStorageUnit);
				}
			}
			// Null when the storage has no street, zip code or town, in which case the client's
			// addresses are left untouched.
			tiAddressUnit.TtiAddress PostAddress = this.GetCurrentPostAddress(AppStorageUnit, ClientInfo, aClient);
			if (PostAddress != null)
			{
				// With the bureau connected, AddressLine1 from the client's first address
				// overrides the storage value, and the address is merged by type; otherwise
				// AddValidate is used.
				if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
				{
					// Guards the index and the cast: an empty address list or a first entry of
					// another class leaves AddressLine1 as read from storage.
					if (aClient.Addresses.Count > 0 && aClient.Addresses[0] is tiAddressUnit.TtiAddress)
					{
						PostAddress.AddressLine1 = ((tiAddressUnit.TtiAddress) aClient.Addresses[0]).AddressLine1;
					}
					aClient.Addresses.AddValidateOnType(PostAddress);
				}
				else
				{
					aClient.Addresses.AddValidate(PostAddress);
				}
			}
			// Landline and mobile numbers are handled the same way; each is null when the storage
			// has no whole number of that kind.
			tiPhoneNumberUnit.TtiPhonenumber Phonenumber = this.GetCurrentPhonenumber(AppStorageUnit, ClientInfo);
			if (Phonenumber != null)
			{
				if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
				{
					aClient.Phonenumbers.AddValidateOnType(Phonenumber);
				}
				else
				{
					aClient.Phonenumbers.AddValidate(Phonenumber);
				}
			}
			Phonenumber = this.GetCurrentMobilePhonenumber(AppStorageUnit, ClientInfo);
			if (Phonenumber != null)
			{
				if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
				{
					aClient.Phonenumbers.AddValidateOnType(Phonenumber);
				}
				else
				{
					aClient.Phonenumbers.AddValidate(Phonenumber);
				}
			}
			// A natural person keeps an existing customer number; every other type, or a natural
			// person without one, takes the client number from storage.
			if (aClient.PersonType != tiCustomClientUnit.TPersonType.ptNatural || (aClient.CustomerNumber ?? "") == "")
			{
				aClient.CustomerNumber = CompDataUnit.TCompData.GetClientNo(AppStorageUnit);
			}
			// An empty administrator name leaves the client's Admin unchanged.
			if ((base.AdministratorName ?? "") != "")
			{
				aClient.Admin = base.AdministratorName;
			}
			// Runs last so the name written from storage is not replaced by any earlier step.
			TReTigerConnection.AssignCurrentName(TReTigerConnectionMethods.Instance, AppStorageUnit, aClient);
		}

		/// <summary>
		/// Copies remote client data into the storage unit: email, web address, share data, parent
		/// id, business fields, post address, phone and mobile numbers, company type, and finally
		/// company roles. When SetAllData is true the matched address and phone GUIDs are also
		/// written into ClientInfo; when false, ClientInfo ids are left as they were.
		/// </summary>
		internal void SetDataFromBureau(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient Client, TiClientInfoUnit.TTiClientInfo ClientInfo, bool ConvertingFromOldFile, [DefaultParameterValue(true)] [Optional()] bool SetAllData)
		{
			// The record only carries ClientInfo so the static FindPhonenumber helper can read the
			// stored phone ids.
			ClientSyncContext TBNClassParameterRecord = new ClientSyncContext();
			TBNClassParameterRecord.ClientInfo = ClientInfo;
			CompDataUnit.TCompData.SetEmailAddr(AppStorageUnit, Client.Email);
			CompDataUnit.TCompData.SetWebAddr(AppStorageUnit, Client.Url);
			// Share counts, share value and parent id are only present on corporations;
			// partnerships only supply the parent id.
			if (Client.PersonType == tiCustomClientUnit.TPersonType.ptCorporation)
			{
				CompDataUnit.TCompData.SetShares_NoOfAShares(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation) Client).NoOfAShares);
				CompDataUnit.TCompData.SetShares_NoOfAVotes(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation) Client).NoOfAVotes);
				CompDataUnit.TCompData.SetShares_NoOfBShares(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation) Client).NoOfBShares);
				CompDataUnit.TCompData.SetShares_NoOfBVotes(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation) Client).NoOfBVotes);
				CompDataUnit.TCompData.SetShares_SharesParticipationValue(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation) Client).ShareValue);
				CompDataUnit.TCompData.SetParentIdNo(AppStorageUnit, ((tiCustomClientUnit.TtiCorporation) Client).ParentCompanySSN);
			}
			else if (Client.PersonType == tiCustomClientUnit.TPersonType.ptPartnership)
			{
				CompDataUnit.TCompData.SetParentIdNo(AppStorageUnit, ((tiCustomClientUnit.TtiPartnership) Client).ParentCompanySSN);
			}
			if (Client is tiCustomClientUnit.TtiJuridicalPerson)
			{
				CompDataUnit.TCompData.SetBusinessCode(AppStorageUnit, ((tiCustomClientUnit.TtiJuridicalPerson) Client).SNIName);
				CompDataUnit.TCompData.SetParentDomicile(AppStorageUnit, ((tiCustomClientUnit.TtiJuridicalPerson) Client).HeadQuarter);
				CompDataUnit.TCompData.SetParentRegDate(AppStorageUnit, ((tiCustomClientUnit.TtiJuridicalPerson) Client).RegistrationDate);
			}
			if (Client.Addresses != null)
			{
				tiAddressUnit.TtiAddress PostAddress = null;
				// A stored address GUID wins: the address with that GUID is used, and if it is no
				// longer on the client the storage address fields are left unchanged. With no
				// stored GUID the first address of type -1 is taken.
				if ((TBNClassParameterRecord.ClientInfo.get_AddressId(-1) ?? "") != "")
				{
					int AdrIndex = Client.Addresses.GetAddressIndex(TBNClassParameterRecord.ClientInfo.get_AddressId(-1));
					if (AdrIndex != -1)
					{
						// The as-cast yields null for an entry of another class, which also leaves
						// the storage address untouched.
						PostAddress = Client.Addresses[AdrIndex] as tiAddressUnit.TtiAddress;
					}
				}
				else
				{
					PostAddress = Client.Addresses.GetAddress(-1);
				}
				if (PostAddress != null)
				{
					CompDataUnit.TCompData.SetFirmAddress_Street(AppStorageUnit, PostAddress.AddressLine0);
					CompDataUnit.TCompData.SetFirmAddress_2_Street(AppStorageUnit, PostAddress.AddressLine1);
					CompDataUnit.TCompData.SetFirmAddress_ZipCode(AppStorageUnit, PostAddress.PostCode);
					CompDataUnit.TCompData.SetFirmAddress_Town(AppStorageUnit, PostAddress.Location);
					CompDataUnit.TCompData.SetFirmAddress_Country(AppStorageUnit, PostAddress.Country);
					if (SetAllData)
					{
						TBNClassParameterRecord.ClientInfo.set_AddressId(-1, PostAddress.Address_StrGuid);
					}
				}
			}
			if ((Client.Email ?? "") != "")
			{
				CompDataUnit.TCompData.SetEmailAddr(AppStorageUnit, Client.Email);
			}
			// For each phone kind, a found number overwrites all four storage fields, while a
			// missing one clears them to empty strings; a null Phonenumbers list leaves both kinds
			// unchanged.
			if (Client.Phonenumbers != null)
			{
				// FindPhonenumber looks up the stored GUID first and falls back to the first
				// number of the requested type.
				tiPhoneNumberUnit.TtiPhonenumber PhoneNumber = TReTigerConnection.FindPhonenumber(ref TBNClassParameterRecord, -1, Client);
				if (PhoneNumber != null)
				{
					CompDataUnit.TCompData.SetFirmTelephone_Prefix(AppStorageUnit, PhoneNumber.Country);
					CompDataUnit.TCompData.SetFirmTelephone_AC(AppStorageUnit, PhoneNumber.Area);
					CompDataUnit.TCompData.SetFirmTelephone_Number(AppStorageUnit, PhoneNumber.Number);
					CompDataUnit.TCompData.SetFirmTelephone_Ext(AppStorageUnit, PhoneNumber.Extension);
					if (SetAllData)
					{
						TBNClassParameterRecord.ClientInfo.set_PhoneNumberId(-1, PhoneNumber.Guid);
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
						// Clearing the stored id when no number matched stops a later write from
						// reusing a GUID that is gone.
						TBNClassParameterRecord.ClientInfo.set_PhoneNumberId(-1, "");
					}
				}
				PhoneNumber = TReTigerConnection.FindPhonenumber(ref TBNClassParameterRecord, -5, Client);
				if (PhoneNumber != null)
				{
					CompDataUnit.TCompData.SetFirmCellphone_Prefix(AppStorageUnit, PhoneNumber.Country);
					CompDataUnit.TCompData.SetFirmCellphone_AC(AppStorageUnit, PhoneNumber.Area);
					CompDataUnit.TCompData.SetFirmCellphone_Number(AppStorageUnit, PhoneNumber.Number);
					CompDataUnit.TCompData.SetFirmCellphone_Ext(AppStorageUnit, PhoneNumber.Extension);
					if (SetAllData)
					{
						TBNClassParameterRecord.ClientInfo.set_PhoneNumberId(-5, PhoneNumber.Guid);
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
						TBNClassParameterRecord.ClientInfo.set_PhoneNumberId(-5, "");
					}
				}
			}
			// For every language except "SVE" (compared case-insensitively), the first DAN list
			// entry with the client's person type sets the storage company type; no match leaves
			// it unchanged.
			Elrevia.Vcl.TObjectList CompanyListDAN = TReTigerConnection.GetCompanyListDAN();
			if (!Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "SVE"))
			{
				int TempInVar16 = 0;
				// The loop runs from 0 to Count-1 and skips entirely for an empty list; the upper
				// bound is bumped by one so the do-while can stop on equality.
				int TempInVar15 = CompanyListDAN.Count - 1;
				int I = TempInVar16;
				if (TempInVar15 >= I)
				{
					TempInVar15 = TempInVar15 + 1;
					do
					{
						if (((TCompanyObj) CompanyListDAN[I]).PersonType == Client.PersonType)
						{
							CompDataUnit.TCompData.SetCompanyType(AppStorageUnit, ((TCompanyObj) CompanyListDAN[I]).CompanyType);
							break;
						}
						I = I + 1;
					}
					while (I != TempInVar15);
				}
			}
			// Decided before role import so SetRole knows whether to also fill assignment-entry
			// persons.
			bool ToSetAssignedtRoles = MvAssignmentEntryUnit.TMvAssignmentEntryModel.CheckIfToSetAssignedtRoles(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance, AppStorageUnit, ConvertingFromOldFile);
			Elrevia.Delphi.TDateTime WholeCompanyFYStartDate = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, 1);
			Elrevia.Delphi.TDateTime WholeCompanyFYEndDate = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit, 1);
			// When converting an old file the window is moved one year forward, matching the shift
			// applied in SetRole.
			if (ConvertingFromOldFile)
			{
				WholeCompanyFYStartDate = Elrevia.Vcl.Units.DateUtils.IncYear(WholeCompanyFYStartDate, 1);
				WholeCompanyFYEndDate = Elrevia.Vcl.Units.DateUtils.IncYear(WholeCompanyFYEndDate, 1);
			}
			// The end date is extended by 12 more months, so roles are read for a two-year window.
			// Example: a year running from 1 January Y to 31 December Y gives the range 1 January
			// Y to 31 December Y+1; when converting, both first move a year, giving 1 January Y+1
			// to 31 December Y+2.
			WholeCompanyFYEndDate = Elrevia.Vcl.Units.SysUtils.IncMonth(WholeCompanyFYEndDate, 12);
			// Dates are formatted as yyyy-mm-dd and joined with a dash by SetRolesFromBureau for
			// InitCompanyRoles.
			string PeriosStart = Elrevia.Vcl.Units.SysUtils.FormatDateTime("yyyy-mm-dd", WholeCompanyFYStartDate);
			string PeriosEnd = Elrevia.Vcl.Units.SysUtils.FormatDateTime("yyyy-mm-dd", WholeCompanyFYEndDate);
			TReTigerConnection.SetRolesFromBureau(TReTigerConnectionMethods.Instance, AppStorageUnit, Client, PeriosStart, PeriosEnd, ToSetAssignedtRoles, WholeCompanyFYStartDate, ConvertingFromOldFile);
		}

		/// <summary>
		/// Resolves the remote period id in three steps: from the storage financial year when both
		/// start and end are set, else from the current client's cached period id, else from a
		/// fiscal-year lookup for the person. Returns "" only when the first two give nothing and
		/// the lookup returns empty.
		/// </summary>
		internal string GetCurrentPeriodId(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string PersonId)
		{
			string result = "";
			double FYStartDate = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, 1);
			double FYEndDate = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit, 1);
			// A TDateTime of 0 means no date was set; both ends must be present for GetPeriodId.
			if (FYStartDate != 0 && FYEndDate != 0)
			{
				result = base.GetPeriodId(FYStartDate, FYEndDate);
			}
			else if ((AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPeriod_id ?? "") != "")
			{
				result = AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPeriod_id;
			}
			else
			{
				// The year is taken as the first four characters of the application's internal
				// version string, parsed with StrToInt, which throws if they are not digits; the
				// month argument is 0.
				result = base.GetFiscalYearId(PersonId, Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.StrUtils.MidStr(AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Internal.ToString(), 1, 4)), 0);
			}
			return result;
		}

		/// <summary>
		/// Asks the connection for the period type id matching the storage financial year's start
		/// and end dates.
		/// </summary>
		internal int GetCurrentPeriodType(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			return base.GetPeriodIdType(CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, 1), CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit, 1));
		}

		/// <summary>
		/// Builds the post address to send, or null when street, zip code and town are all empty.
		/// With the bureau connected the address is built fresh from storage and carries the stored
		/// GUID; otherwise the person's existing address with that GUID is copied first, so its
		/// other fields survive, and the storage fields are written over it.
		/// </summary>
		internal tiAddressUnit.TtiAddress GetCurrentPostAddress(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, tiCustomClientUnit.TtiCustomClient Person)
		{
			tiAddressUnit.TtiAddress result = null;
			if ((CompDataUnit.TCompData.GetFirmAddress_Street(AppStorageUnit) ?? "") != "" || (CompDataUnit.TCompData.GetFirmAddress_ZipCode(AppStorageUnit) ?? "") != "" || (CompDataUnit.TCompData.GetFirmAddress_Town(AppStorageUnit) ?? "") != "")
			{
				result = new tiAddressUnit.TtiAddress();
				if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
				{
					result.AddressLine0 = CompDataUnit.TCompData.GetFirmAddress_Street(AppStorageUnit);
					result.AddressLine1 = CompDataUnit.TCompData.GetFirmAddress_2_Street(AppStorageUnit);
					result.PostCode = CompDataUnit.TCompData.GetFirmAddress_ZipCode(AppStorageUnit);
					result.Location = CompDataUnit.TCompData.GetFirmAddress_Town(AppStorageUnit);
					result.Country = CompDataUnit.TCompData.GetFirmAddress_Country(AppStorageUnit);
					result.AddressType_id = -1;
					// The stored GUID is assigned even when empty, unlike the branch below which
					// keeps the copied address's GUID in that case.
					result.Address_StrGuid = ClientInfo.get_AddressId(-1);
				}
				else
				{
					tiAddressUnit.TtiAddress PersonAddress = null;
					try
					{
						// StringToGUID throws on an empty or invalid stored id; the catch turns
						// that into "no existing address", so a new address is built from storage
						// alone.
						PersonAddress = Person.Addresses.GetAddress(Elrevia.Vcl.Units.SysUtils.StringToGUID(ClientInfo.get_AddressId(-1)));
					}
					catch (Exception)
					{
						PersonAddress = null;
					}
					if (PersonAddress != null)
					{
						// Assign copies the existing address into the new object, so Person's own
						// address object is not changed here.
						result.Assign(PersonAddress);
					}
					result.AddressLine0 = CompDataUnit.TCompData.GetFirmAddress_Street(AppStorageUnit);
					result.AddressLine1 = CompDataUnit.TCompData.GetFirmAddress_2_Street(AppStorageUnit);
					result.PostCode = CompDataUnit.TCompData.GetFirmAddress_ZipCode(AppStorageUnit);
					result.Location = CompDataUnit.TCompData.GetFirmAddress_Town(AppStorageUnit);
					result.Country = CompDataUnit.TCompData.GetFirmAddress_Country(AppStorageUnit);
					result.AddressType_id = -1;
					if ((ClientInfo.get_AddressId(-1) ?? "") != "")
					{
						result.Address_StrGuid = ClientInfo.get_AddressId(-1);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a landline number of type -1 built from the four storage telephone fields, or
		/// null when the whole firm telephone text is empty. The stored GUID is attached only when
		/// present, so a number without one is treated as new by the receiver.
		/// </summary>
		internal tiPhoneNumberUnit.TtiPhonenumber GetCurrentPhonenumber(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo)
		{
			tiPhoneNumberUnit.TtiPhonenumber result = null;
			if ((CompDataUnit.TCompData.GetWholeFirmTelephone(AppStorageUnit) ?? "") != "")
			{
				result = new tiPhoneNumberUnit.TtiPhonenumber();
				result.Country = CompDataUnit.TCompData.GetFirmTelephone_Prefix(AppStorageUnit);
				result.Area = CompDataUnit.TCompData.GetFirmTelephone_AC(AppStorageUnit);
				result.Number = CompDataUnit.TCompData.GetFirmTelephone_Number(AppStorageUnit);
				result.Extension = CompDataUnit.TCompData.GetFirmTelephone_Ext(AppStorageUnit);
				result.Type_id = -1;
				if ((ClientInfo.get_PhoneNumberId(-1) ?? "") != "")
				{
					result.Guid = ClientInfo.get_PhoneNumberId(-1);
				}
			}
			return result;
		}

		/// <summary>
		/// Same as GetCurrentPhonenumber but reads the cellphone fields and uses type -5 and the id
		/// stored for that type.
		/// </summary>
		internal tiPhoneNumberUnit.TtiPhonenumber GetCurrentMobilePhonenumber(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo)
		{
			tiPhoneNumberUnit.TtiPhonenumber result = null;
			if ((CompDataUnit.TCompData.GetWholeFirmCellphone(AppStorageUnit) ?? "") != "")
			{
				result = new tiPhoneNumberUnit.TtiPhonenumber();
				result.Country = CompDataUnit.TCompData.GetFirmCellphone_Prefix(AppStorageUnit);
				result.Area = CompDataUnit.TCompData.GetFirmCellphone_AC(AppStorageUnit);
				result.Number = CompDataUnit.TCompData.GetFirmCellphone_Number(AppStorageUnit);
				result.Extension = CompDataUnit.TCompData.GetFirmCellphone_Ext(AppStorageUnit);
				result.Type_id = -5;
				if ((ClientInfo.get_PhoneNumberId(-5) ?? "") != "")
				{
					result.Guid = ClientInfo.get_PhoneNumberId(-5);
				}
			}
			return result;
		}

		/// <summary>
		/// Parses a "start-end" text and writes it as the storage financial year, but only when
		/// both the start and end are still empty in storage; an empty FYear does nothing. The date
		/// objects are always freed in finally, even if parsing throws.
		/// </summary>
		internal void SetFYearOnBAS(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string FYear)
		{
			if ((FYear ?? "") != "")
			{
				CYVEVIADateUnit.TCyveviaDate StrtFinYearDateObj = new CYVEVIADateUnit.TCyveviaDate();
				CYVEVIADateUnit.TCyveviaDate EndFinYearDateObj = new CYVEVIADateUnit.TCyveviaDate();
				try
				{
					// MidStr is 1-based: for "A-B" the dash is at position 2, giving "A" for the
					// start and everything from position 3 ("B") for the end. Only the first dash
					// splits, so an end text containing dashes stays whole.
					string tmpDateStr = Elrevia.Vcl.Units.StrUtils.MidStr(FYear, 1, Elrevia.Vcl.Units.SysUtils.AnsiPos("-", FYear) - 1);
					string tmpDate2Str = Elrevia.Vcl.Units.StrUtils.MidStr(FYear, Elrevia.Vcl.Units.SysUtils.AnsiPos("-", FYear) + 1, FYear.Length);
					// Both texts go through the shared date rules; the resulting DelphiDateFactor
					// values are what SetFinancialYear stores.
					CYVEVIADateUnit.TDateRules.GetInstance().GetDate(StrtFinYearDateObj, tmpDateStr, "");
					CYVEVIADateUnit.TDateRules.GetInstance().GetDate(EndFinYearDateObj, tmpDate2Str, "");
					if ((CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit, 1) ?? "") == "" && (CompDataUnit.TCompData.GetEndFinancialYear(AppStorageUnit, 1) ?? "") == "")
					{
						CompDataUnit.TCompData.SetFinancialYear(AppStorageUnit, StrtFinYearDateObj.DelphiDateFactor, EndFinYearDateObj.DelphiDateFactor, 1);
					}
				}
				finally
				{
					StrtFinYearDateObj.Free();
					EndFinYearDateObj.Free();
				}
			}
		}

		/// <summary>
		/// Always returns two empty strings; WholeName is not read.
		/// </summary>
		internal void GetNameSeparated(string WholeName, out string aFirstName, out string aSurName)
		{
			aFirstName = "";
			aSurName = "";
		}

		/// <summary>
		/// Appends one company type entry to aObjList; aOldCompanyType is an alternative label
		/// matched by GetPersonTypeDAN.
		/// </summary>
		internal static void AddCompany(TReTigerConnectionMethods Self, Elrevia.Vcl.TObjectList aObjList, string aCompanyType, tiCustomClientUnit.TPersonType aPersonType, [DefaultParameterValue(false)] [Optional()] bool aDefaultCompany, [DefaultParameterValue("")] [Optional()] string aOldCompanyType)
		{
			TCompanyObj NewCompany = new TCompanyObj();
			NewCompany.CompanyType = aCompanyType;
			NewCompany.PersonType = aPersonType;
			NewCompany.DefaultCompany = aDefaultCompany;
			NewCompany.OldCompanyType = aOldCompanyType;
			aObjList.Add(NewCompany);
		}

		/// <summary>
		/// Maps the company type derived from the organisation number to a person type; foreign,
		/// other-member and any unmatched company types all map to corporation. AppStorage is not
		/// used.
		/// </summary>
		internal static tiCustomClientUnit.TPersonType GetPersonTypeSWE(TReTigerConnectionMethods Self, string OrgNumber, BaseAppStorageUnit.TBaseAppStorageUnit AppStorage)
		{
			switch (SSNNumberUnit.Units.SSNNumberUnit.GetCompanyTypeFromOrgNo(OrgNumber))
			{
				case SSNNumberUnit.TCompanyType.ctFiliation:
					return tiCustomClientUnit.TPersonType.ptSingleCompany;
				case SSNNumberUnit.TCompanyType.ctIndPartner:
					return tiCustomClientUnit.TPersonType.ptPartnership;
				case SSNNumberUnit.TCompanyType.ctLimitedCompany:
					return tiCustomClientUnit.TPersonType.ptCorporation;
				case SSNNumberUnit.TCompanyType.ctReportObligAssoc:
					return tiCustomClientUnit.TPersonType.ptBranch;
				case SSNNumberUnit.TCompanyType.ctFirmOther:
					return tiCustomClientUnit.TPersonType.ptLimitedCompany;
				case SSNNumberUnit.TCompanyType.ctForeignCompany:
				case SSNNumberUnit.TCompanyType.ctOtherMember:
				default:
					return tiCustomClientUnit.TPersonType.ptCorporation;
			}
		}

		/// <summary>
		/// Returns the person type of the first NOR list entry whose CompanyType equals the storage
		/// company type, or the enum default when none matches.
		/// </summary>
		internal static tiCustomClientUnit.TPersonType GetPersonTypeNOR(TReTigerConnectionMethods Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorage)
		{
			tiCustomClientUnit.TPersonType result = default(tiCustomClientUnit.TPersonType);
			string CompanyType = CompDataUnit.TCompData.GetCompanyType(AppStorage);
			Elrevia.Vcl.TObjectList CompanyListNOR = TReTigerConnection.GetCompanyListNOR();
			int TempInVar20 = 0;
			int TempInVar19 = CompanyListNOR.Count - 1;
			int I = TempInVar20;
			if (TempInVar19 >= I)
			{
				TempInVar19 = TempInVar19 + 1;
				do
				{
					// A null on either side compares as "", so an empty storage company type
					// matches an entry with an empty type.
					if ((((TCompanyObj) CompanyListNOR[I]).CompanyType ?? "") == (CompanyType ?? ""))
					{
						result = ((TCompanyObj) CompanyListNOR[I]).PersonType;
						break;
					}
					I = I + 1;
				}
				while (I != TempInVar19);
			}
			return result;
		}

		/// <summary>
		/// Like GetPersonTypeNOR but over the DAN list, and an entry also matches on its
		/// OldCompanyType. Example: a stored "Anpartsselskab (ApS)" matches the first entry through
		/// its old label and gives ptDkAnpartsselskab.
		/// </summary>
		internal static tiCustomClientUnit.TPersonType GetPersonTypeDAN(TReTigerConnectionMethods Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorage)
		{
			tiCustomClientUnit.TPersonType result = default(tiCustomClientUnit.TPersonType);
			string CompanyType = CompDataUnit.TCompData.GetCompanyType(AppStorage);
			Elrevia.Vcl.TObjectList CompanyListDAN = TReTigerConnection.GetCompanyListDAN();
			int TempInVar22 = 0;
			int TempInVar21 = CompanyListDAN.Count - 1;
			int I = TempInVar22;
			if (TempInVar21 >= I)
			{
				TempInVar21 = TempInVar21 + 1;
				do
				{
					if ((((TCompanyObj) CompanyListDAN[I]).CompanyType ?? "") == (CompanyType ?? "") || (((TCompanyObj) CompanyListDAN[I]).OldCompanyType ?? "") == (CompanyType ?? ""))
					{
						result = ((TCompanyObj) CompanyListDAN[I]).PersonType;
						break;
					}
					I = I + 1;
				}
				while (I != TempInVar21);
			}
			return result;
		}

		/// <summary>
		/// Handler registered in the constructor for the save dialog; it supplies the current
		/// client id, period id and service folder. All three stay empty when no storage unit is
		/// active.
		/// </summary>
		internal void GetPdfFileDataEvent(out string ClientId, out string PeriodId, out string FolderPath)
		{
			ClientId = "";
			PeriodId = "";
			FolderPath = "";
			BaseAppStorageUnit.TBaseAppStorageUnit TempAppStorage = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
			if (TempAppStorage != null)
			{
				ClientId = AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.Klient_Id;
				// Goes through the global ReTiger instance rather than this object; the
				// constructor sets ReTiger to the newest instance.
				PeriodId = TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.GetCurrentPeriodId(TempAppStorage, ((AuditStorageUnit.TAuditStorageUnit) TempAppStorage).ClientInfo.PersonId);
				FolderPath = TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.GetCurrentServicePath(TempAppStorage, ((AuditStorageUnit.TAuditStorageUnit) TempAppStorage).ClientInfo);
			}
		}

		/// <summary>
		/// After the base state change, a log-on without a bureau is rejected if the server is
		/// older than version 2.3: an error is shown and the state is set back to logged out. Any
		/// other log-on makes sure the three stages -6, -37 and -38 exist under service -3.
		/// </summary>
		protected internal override void SetServerState(tiTigerConnectionUnit.TServerState Value)
		{
			base.SetServerState(Value);
			if (base.ServerState == tiTigerConnectionUnit.TServerState.ssLoggedOn && !tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && !base.CheckServerVersion(2, 3))
			{
				CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.erError, 288, "Revision kræver at du har version 2.3 eller senere af ClientView installeret.", "", "");
				base.SetServerState(tiTigerConnectionUnit.TServerState.ssLoggedOut);
			}
			else if (base.ServerState == tiTigerConnectionUnit.TServerState.ssLoggedOn)
			{
				// AddServiceStage runs for each stage where ServiceStageExists returns a non-zero
				// value.
				if (base.ServiceStageExists(-3, -6) != 0)
				{
					base.AddServiceStage(-3, -6);
				}
				if (base.ServiceStageExists(-3, -37) != 0)
				{
					base.AddServiceStage(-3, -37);
				}
				if (base.ServiceStageExists(-3, -38) != 0)
				{
					base.AddServiceStage(-3, -38);
				}
			}
		}

		/// <summary>
		/// Each new instance becomes the global ReTiger and takes over the save dialog's PDF data
		/// callback, so the last constructed connection serves both.
		/// </summary>
		public TReTigerConnection()
		{
			TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger = this;
			BureauSaveFileDialogUnit.TBureauSaveFileDialog.OnGetPdfFileDataEvent = new BureauSaveFileDialogUnit.TGetPdfFileDataEvent(GetPdfFileDataEvent);
		}

		/// <summary>
		/// Writes the storage firm name onto the client: a natural person only gets it as surname
		/// when the surname is empty, while every other type always has JuridicalName overwritten.
		/// </summary>
		public static void AssignCurrentName(TReTigerConnectionMethods Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient aClient)
		{
			tiCustomClientUnit.TPersonType TempStatementValue_0 = aClient.PersonType;
			if (TempStatementValue_0 == tiCustomClientUnit.TPersonType.ptNatural)
			{
				if ((((tiCustomClientUnit.TtiNaturalPerson) aClient).Surename ?? "") == "")
				{
					((tiCustomClientUnit.TtiNaturalPerson) aClient).Surename = CompDataUnit.TCompData.GetFirmName(AppStorageUnit);
				}
			}
			else
			{
				((tiCustomClientUnit.TtiJuridicalPerson) aClient).JuridicalName = CompDataUnit.TCompData.GetFirmName(AppStorageUnit);
			}
		}

		/// <summary>
		/// Always -1.
		/// </summary>
		public static int GetDefaultStatusId(TReTigerConnectionMethods Self)
		{
			return -1;
		}

		/// <summary>
		/// Converts audit files into clients, only while the global connection is logged on;
		/// otherwise a warning asks the user to connect. After OkToDeleteAll, everything is closed,
		/// then either the import manager scans the save folder with the given include and exclude
		/// masks for the current user, or nothing is imported. In every case the app ends by
		/// deleting all with true and showing the start page.
		/// </summary>
		public static void ConvertAuditToClient(TReTigerConnectionMethods Self, [DefaultParameterValue(null)] [Optional()] FileImportManagerUnit.TFileImportManager FileImportManager)
		{
			if (TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState == tiTigerConnectionUnit.TServerState.ssLoggedOn)
			{
				if (AuditAppUnit.Units.AuditAppUnit.AuditApp.OkToDeleteAll())
				{
					AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(false);
					if (FileImportManager != null)
					{
						FileImportManager.FilePath = RePaths.Units.RePaths.GetSavePath(true, false);
						// The first mask selects the files to import and the second lists patterns
						// to leave out, both passed to Execute as text.
						FileImportManager.Execute(CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName, "*.wka", "*.~wk;~*.*");
					}
					else
					{
						AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(true);
					}
				}
			}
			else
			{
				CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.erWarning, 1448, "Du mangler forbindelse til ClientView og kan derfor ikke foretage overførsel af klienter. Tjek at du har valgt at Revision skal forbindes til ClientView. Dette foretages under Værktøj/indstillinger nederst i dialogboksen.", "", "");
			}
			AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(true);
			AuditAppUnit.Units.AuditAppUnit.AuditApp.ShowStartPage = true;
		}

		/// <summary>
		/// For a bureau file while the bureau is connected, logs in and opens the checklist dialog
		/// for the current client, user and financial year. A local file while a bureau is in use
		/// only gets a warning, and without a bureau only an unsaved file triggers a warning; a
		/// saved local file leads to no action.
		/// </summary>
		public static void ShowOperationStatusDialog(TReTigerConnectionMethods Self)
		{
			AuditStorageUnit.TAuditStorageUnit TempStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
			if (TempStorageUnit != null)
			{
				if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && TempStorageUnit.IsBureauFile)
				{
					if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.Login())
					{
						BureauCheckListFrameUnit.TBureauChecklistSettings BureauChecklistSettings = new BureauCheckListFrameUnit.TBureauChecklistSettings();
						// FKlient_Id is the field behind the current client id; the settings
						// object carries it together with the start and end of financial year 1.
						BureauChecklistSettings.ClientGuid = AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.FKlient_Id;
						BureauChecklistSettings.User = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AdministratorName;
						BureauChecklistSettings.StartDate = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, 1);
						BureauChecklistSettings.EndDate = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, 1);
						BureauCheckListFormUnit.TBureauCheckListForm.ShowDlg(BureauChecklistSettings, new BureauCheckListFrameUnit.TOnSelectSelectedOperationType(TigerConnectionUnit.Units.TigerConnectionUnit.SelectSelectedOperationTypeEvent));
					}
				}
				else if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed())
				{
					CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.erWarning, 4925, "Dette er en lokal fil som ikke kan ændres" + tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.BureauAppName + ". Status kan kan i ændres.", "", "");
				}
				else
				{
					string FileName = TempStorageUnit.FileName;
					if ((FileName ?? "") == "")
					{
						CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.erWarning, 5212, "Man kan kun ændre status på en fil som er gemt.", "", "");
					}
				}
			}
		}

		/// <summary>
		/// Runs the same checks and opens the same checklist dialog as ShowOperationStatusDialog.
		/// </summary>
		public static void ShowBureauFilesDialog(TReTigerConnectionMethods Self)
		{
			AuditStorageUnit.TAuditStorageUnit TempStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
			if (TempStorageUnit != null)
			{
				if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && TempStorageUnit.IsBureauFile)
				{
					if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.Login())
					{
						BureauCheckListFrameUnit.TBureauChecklistSettings BureauChecklistSettings = new BureauCheckListFrameUnit.TBureauChecklistSettings();
						BureauChecklistSettings.ClientGuid = AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.FKlient_Id;
						BureauChecklistSettings.User = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AdministratorName;
						BureauChecklistSettings.StartDate = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, 1);
						BureauChecklistSettings.EndDate = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, 1);
						BureauCheckListFormUnit.TBureauCheckListForm.ShowDlg(BureauChecklistSettings, new BureauCheckListFrameUnit.TOnSelectSelectedOperationType(TigerConnectionUnit.Units.TigerConnectionUnit.SelectSelectedOperationTypeEvent));
					}
				}
				else if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed())
				{
					CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.erWarning, 4925, "Dette er en lokal fil som ikke kan ændres" + tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.BureauAppName + ". Status kan kan i ændres.", "", "");
				}
				else
				{
					string FileName = TempStorageUnit.FileName;
					if ((FileName ?? "") == "")
					{
						CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.erWarning, 5212, "Man kan kun ændre status på en fil som er gemt.", "", "");
					}
				}
			}
		}

		/// <summary>
		/// Sets the storage company type to the first DAN list entry with aPersonType and returns
		/// true, or returns false when no entry matches or the storage language is "SVE". Each
		/// person type appears only once in the DAN list, so the first match is the only one.
		/// </summary>
		public bool SetCompanyTypeFromLists(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TPersonType aPersonType)
		{
			bool result = false;
			Elrevia.Vcl.TObjectList CompanyListDAN = TReTigerConnection.GetCompanyListDAN();
			if (!Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "SVE"))
			{
				int TempInVar24 = 0;
				int TempInVar23 = CompanyListDAN.Count - 1;
				int I = TempInVar24;
				if (TempInVar23 >= I)
				{
					TempInVar23 = TempInVar23 + 1;
					do
					{
						if (((TCompanyObj) CompanyListDAN[I]).PersonType == aPersonType)
						{
							CompDataUnit.TCompData.SetCompanyType(AppStorageUnit, ((TCompanyObj) CompanyListDAN[I]).CompanyType);
							result = true;
							break;
						}
						I = I + 1;
					}
					while (I != TempInVar23);
				}
			}
			return result;
		}

		/// <summary>
		/// Opens FileName exclusively and appends its organisation number, file name, firm name and
		/// financial year to BasFormCollection. All open storages are closed first. The entry is
		/// kept only when both year dates are valid, otherwise freed; any exception is swallowed,
		/// so an unreadable file is silently left out.
		/// </summary>
		public void AddOnFileToBasFormCollection(string FileName, Elrevia.Vcl.TObjectList BasFormCollection)
		{
			TBasInfoObj newInfoObj = default(TBasInfoObj);
			try
			{
				AuditStorageUnit.TAuditStorageUnit TempStorageUnit = (AuditStorageUnit.TAuditStorageUnit) FTiAppStorageUnit;
				AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(false);
				// ReadExclusiveStorage replaces TempStorageUnit through its out parameter, so the
				// value cast from FTiAppStorageUnit is never read.
				if (AuditAppUnit.Units.AuditAppUnit.AuditApp.ReadExclusiveStorage(FileName, out TempStorageUnit, false))
				{
					newInfoObj = new TBasInfoObj(CompDataUnit.TCompData.GetCompanyIdNo(TempStorageUnit), FileName, CompDataUnit.TCompData.GetFirmName(TempStorageUnit));
					newInfoObj.RYearStart.DelphiDateFactor = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(TempStorageUnit, 1);
					newInfoObj.RYearEnd.DelphiDateFactor = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(TempStorageUnit, 1);
					if (newInfoObj.RYearStart.IsValidDate() && newInfoObj.RYearEnd.IsValidDate())
					{
						BasFormCollection.Add(newInfoObj);
					}
					else
					{
						newInfoObj.Free();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// True only when organisation number, firm name, client number and company type are all
		/// non-empty; WriteDataToTiger refuses to send a client otherwise.
		/// </summary>
		public bool IsCurrentPersonOk(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			bool result;
			if ((CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit) ?? "") == "" || (CompDataUnit.TCompData.GetFirmName(AppStorageUnit) ?? "") == "" || (CompDataUnit.TCompData.GetClientNo(AppStorageUnit) ?? "") == "" || (CompDataUnit.TCompData.GetCompanyType(AppStorageUnit) ?? "") == "")
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Returns a new empty list for AddOnFileToBasFormCollection to fill; the caller owns it.
		/// </summary>
		public Elrevia.Vcl.TObjectList InitBasFormCollection()
		{
			return new Elrevia.Vcl.TObjectList();
		}

		/// <summary>
		/// Remembers NewPath as the storage's file path before reading, and shows the hourglass
		/// cursor for the duration; the pop in finally keeps the cursor stack balanced even when
		/// the read throws.
		/// </summary>
		public void ReadDataFromTiger(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, string NewPath, [DefaultParameterValue(false)] [Optional()] bool ConvertingFromOldFile)
		{
			ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(TCursor.crHourGlass);
			try
			{
				((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit).TigerFilePath = NewPath;
				this.ReadClientData(AppStorageUnit, ClientInfo, ConvertingFromOldFile);
			}
			finally
			{
				ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
			}
		}

		/// <summary>
		/// Sends the storage client to the remote register and returns true only when
		/// WritePersonToTiger was reached. It needs complete data (IsCurrentPersonOk) and a
		/// successful Login; an incomplete client gets an error message listing the required
		/// fields, and a failed login returns false silently.
		/// </summary>
		public bool WriteDataToTiger(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, string FilePath)
		{
			bool result = false;
			if (this.IsCurrentPersonOk(AppStorageUnit))
			{
				if (base.Login())
				{
					ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(TCursor.crHourGlass);
					CYVEVIADateUnit.TCyveviaDate EndFinDate = new CYVEVIADateUnit.TCyveviaDate();
					try
					{
						bool NewPerson = false;
						bool WasFound = false;
						// GetPerson finds or creates the remote client from the stored PersonId,
						// firm name and organisation number; NewPerson and WasFound report what
						// happened and NewPerson is later passed to SetPerson.
						tiCustomClientUnit.TtiCustomClient Person = base.GetPerson(ClientInfo.PersonId, CompDataUnit.TCompData.GetFirmName(AppStorageUnit), CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit), ref NewPerson, true, ref WasFound, tiCustomClientUnit.TPersonType.ptNone, true);
						if (Person != null)
						{
							double EndFinDateVal = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit, 1);
							EndFinDate.DelphiDateFactor = EndFinDateVal;
							// With the bureau connected and an end date set, the client must
							// already have a fiscal year for that end year and month; if the
							// lookup returns empty, an error is shown and nothing is written.
							if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && EndFinDateVal != 0 && (base.GetFiscalYearId(Person.ClientId.ToString("B"), EndFinDate.Year, EndFinDate.Month) ?? "") == "")
							{
								CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.erError, 1832, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Runtime.RunTimeReflectionHelper.GetResourceString(typeof(TigerConnectionUnit.Units.TigerConnectionUnit), "TigerConnectionUnit:NJBureauAddFiscalYearErrMsg"), new object[]{CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit, 1), EndFinDate.ToStringRule(2)}), "", "");
							}
							else
							{
								// A client with no PersonId yet is linked to the remote record, so
								// remote data is pulled into storage first; a known client instead
								// has its remote object updated from storage.
								if ((ClientInfo.PersonId ?? "") == "")
								{
									this.SetDataFromBureau(AppStorageUnit, Person, ClientInfo, false, true);
								}
								else
								{
									this.UpdatePersonData(AppStorageUnit, Person, ClientInfo);
								}
								this.WritePersonToTiger(AppStorageUnit, Person, ClientInfo, FilePath, NewPerson);
								result = true;
							}
							// Person is freed only on this branch; when GetPerson returned null
							// there is nothing to free.
							Person.Free();
						}
						else if (NewPerson && tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
						{
							CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.erError, 1830, Elrevia.Delphi.Runtime.RunTimeReflectionHelper.GetResourceString(typeof(TigerConnectionUnit.Units.TigerConnectionUnit), "TigerConnectionUnit:NJBureauAddClientErrMsg"), "", "");
						}
					}
					finally
					{
						// The cursor is popped and the end date freed even if any of the remote
						// calls throws.
						ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
						EndFinDate.Free();
					}
				}
			}
			else
			{
				CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.erError, 274, Elrevia.Vcl.Units.SysUtils.Format("Alle nødvendige oplysninger for overførsel til kunden er ikke afsluttet.\r\nOplysninger der skal udfyldes er:  virksomhedsnavn, CVR-nr, klientnummer, og virksomhedsform.", new object[]{base.BureauAppName}), "", "");
			}
			return result;
		}

		/// <summary>
		/// Writes one stage status to the remote register and mirrors it in ClientInfo, then
		/// notifies listeners. Nothing happens when no period id can be resolved or the client does
		/// not exist remotely.
		/// </summary>
		public void UpdateStageAndStatus(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, int NewStage, int NewStatus, string FileName)
		{
			string PeriodId = this.GetCurrentPeriodId(AppStorageUnit, ClientInfo.PersonId);
			if ((PeriodId ?? "") != "" && base.ClientExists(ClientInfo.PersonId))
			{
				// The stage is always recorded under service -3; the firm name argument is empty
				// here, unlike the writes in WritePersonToTiger.
				base.UpdateCustServiceStage(PeriodId, ClientInfo.PersonId, -3, NewStage, NewStatus, FileName, RePaths.Units.RePaths.GetSavePath(true, true), "", "", base.AdministratorName, true, "");
				ClientInfo.SetStatusId(NewStage, NewStatus);
				base.NotifyClients(1);
			}
		}

		/// <summary>
		/// Re-sends the cached status of stages -6, -37 and -38 for a client that has a PersonId
		/// and a resolvable period. Each UpdateStageAndStatus call resolves the period and checks
		/// the client again, and notifies listeners after each stage.
		/// </summary>
		public void UpdateStagesAndStatuses(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo, string aFileName)
		{
			StageUpdateContext TBNClassParameterRecord = new StageUpdateContext();
			TBNClassParameterRecord.aFileName = aFileName;
			TBNClassParameterRecord.ClientInfo = ClientInfo;
			if ((TBNClassParameterRecord.ClientInfo.PersonId ?? "") != "" && (this.GetCurrentPeriodId(AppStorageUnit, TBNClassParameterRecord.ClientInfo.PersonId) ?? "") != "")
			{
				TReTigerConnection.UpdateStage(ref TBNClassParameterRecord, this, AppStorageUnit, -6);
				TReTigerConnection.UpdateStage(ref TBNClassParameterRecord, this, AppStorageUnit, -37);
				TReTigerConnection.UpdateStage(ref TBNClassParameterRecord, this, AppStorageUnit, -38);
			}
		}

		/// <summary>
		/// Returns the remote folder for the client's current period, service -3 and current stage,
		/// or "" when ClientInfo has no PersonId. An empty current stage id is defaulted to "-6"
		/// first so StrToInt has a number to parse.
		/// </summary>
		public string GetCurrentServicePath(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TiClientInfoUnit.TTiClientInfo ClientInfo)
		{
			if ((AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id ?? "") == "")
			{
				AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id = Elrevia.Vcl.Units.SysUtils.IntToStr(-6);
			}
			if ((ClientInfo.PersonId ?? "") != "")
			{
				return base.GetServicePath(ClientInfo.PersonId, this.GetCurrentPeriodId(AppStorageUnit, ClientInfo.PersonId), -3, Elrevia.Vcl.Units.SysUtils.StrToInt(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id));
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Shows the save dialog for the current client and period. Path and name are cut to 255
		/// characters on the way in and out, and an accepted path always ends with exactly one
		/// backslash: "folder\sub\" and "folder\sub" both become "folder\sub\". On cancel both ref
		/// arguments keep their values.
		/// </summary>
		public bool OpenSaveFileDialog(ref string FilePath, ref string FileName)
		{
			bool TempValue;
			string TempStr;
			string TempStr2 = Elrevia.Vcl.Units.StrUtils.MidStr(FileName, 1, 255);
			TempStr = Elrevia.Vcl.Units.StrUtils.MidStr(FilePath, 1, 255);
			// Only the file name goes in by reference, so only TempStr2 can come back changed;
			// FilePath is rebuilt from the text that was passed in.
			TempValue = BureauSaveFileDialogUnit.TBureauSaveFileDialog.ShowDlg(BureauSaveFileDialogUnit.TBureauSaveFileDialog.gy.bqn, AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.Klient_Id, AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPeriod_id, TempStr, ref TempStr2);
			if (TempValue)
			{
				FilePath = Elrevia.Vcl.Units.SysUtils.ExcludeTrailingPathDelimiter(Elrevia.Vcl.Units.StrUtils.MidStr(TempStr, 1, 255)) + "\\";
				FileName = Elrevia.Vcl.Units.StrUtils.MidStr(TempStr2, 1, 255);
			}
			return TempValue;
		}

		/// <summary>
		/// Records the PDF at FilePath as a document for the current client, period, service and
		/// stage, named by its file name part. The stage id defaults to "-6" when empty; StrToInt
		/// throws if the service or stage id is not a number.
		/// </summary>
		public void SavePdfToClient(string FilePath)
		{
			if ((AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id ?? "") == "")
			{
				AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id = Elrevia.Vcl.Units.SysUtils.IntToStr(-6);
			}
			TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.SaveDocumentInfo(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.Klient_Id, AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPeriod_id, FilePath, Elrevia.Vcl.Units.SysUtils.StrToInt(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgService_id), Elrevia.Vcl.Units.SysUtils.StrToInt(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id), Elrevia.Vcl.Units.SysUtils.ExtractFileName(FilePath), TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.AdministratorName);
		}

		/// <summary>
		/// Imports company roles of a juridical client into the fundamental data and assignment
		/// models. With the bureau connected, natural-person and single-company types are left out.
		/// Role persons are fetched once per GUID through a cache; the finally block frees every
		/// cached person and the cache, including on the early return.
		/// </summary>
		public static void SetRolesFromBureau(TReTigerConnectionMethods Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient Client, string PeriosStart, string PeriosEnd, bool SetAssignmentRoles, Elrevia.Delphi.TDateTime StartFinancialDate, [DefaultParameterValue(false)] [Optional()] bool ConvertingFromOldFile)
		{
			PersonCache TBNClassParameterRecord = new PersonCache();
			TBNClassParameterRecord.CashedPerson = new Elrevia.Vcl.TStringList();
			try
			{
				if (Client is tiCustomClientUnit.TtiJuridicalPerson)
				{
					if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
					{
						tiCustomClientUnit.TPersonType TempStatementValue_0 = Client.PersonType;
						if (TempStatementValue_0 == tiCustomClientUnit.TPersonType.ptNatural || TempStatementValue_0 == tiCustomClientUnit.TPersonType.ptSingleCompany)
						{
							return;
						}
					}
					tiCustomClientUnit.TtiJuridicalPerson TempPerson = (tiCustomClientUnit.TtiJuridicalPerson) Client;
					// Loads the client's roles for the "start-end" window built by
					// SetDataFromBureau.
					TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.InitCompanyRoles(TempPerson, PeriosStart + "-" + PeriosEnd);
					MvModelUnit.ModelNode Model = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, AppStorageUnit, "/root/years[1]/");
					if (Model != null)
					{
						MvModelUnit.TGridMd GridModel = (MvModelUnit.TGridMd) Model.GetModelWithAddress("authorizedsignatory");
						if (GridModel != null)
						{
							// Authorized signatories and owners are wiped and left with one empty
							// row, while real owners only get an empty row when the grid is empty;
							// existing real owners are handled by the two calls below.
							GridModel.DeleteAllRows();
						}
						if ((GridModel != null) && GridModel.RowCount() == 0)
						{
							GridModel.AddRow();
						}
						GridModel = (MvModelUnit.TGridMd) Model.GetModelWithAddress("realowners");
						if ((GridModel != null) && GridModel.RowCount() == 0)
						{
							GridModel.AddRow();
						}
						GridModel = (MvModelUnit.TGridMd) Model.GetModelWithAddress("owners");
						if (GridModel != null)
						{
							GridModel.DeleteAllRows();
						}
						if ((GridModel != null) && GridModel.RowCount() == 0)
						{
							GridModel.AddRow();
						}
						// Outside "NOR" both signatory name fields are cleared so SetRole can fill
						// them again from chairman roles in role order.
						if (!Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR"))
						{
							CompDataUnit.TCompData.SetAuthorizedSignatory1(AppStorageUnit, "");
							CompDataUnit.TCompData.SetAuthorizedSignatory2(AppStorageUnit, "");
						}
					}
					MvFundamentalDataUnit.TMvFundamentalDataModel.SetEmptyRealOwner(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, AppStorageUnit);
					// Old real owners are removed relative to StartFinancialDate before the roles
					// are applied.
					MvFundamentalDataUnit.TMvFundamentalDataModel.DeleteOldRealOwner(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, AppStorageUnit, StartFinancialDate);
					int TempInVar76 = 0;
					int TempInVar75 = TempPerson.CompanyRoles.Count - 1;
					int I = TempInVar76;
					if (TempInVar75 >= I)
					{
						TempInVar75 = TempInVar75 + 1;
						do
						{
							TiCompanyRoleUnit.TTiCompanyRole TempCompanyRole = (TiCompanyRoleUnit.TTiCompanyRole) TempPerson.CompanyRoles[I];
							if (TempCompanyRole != null)
							{
								// A role whose person cannot be fetched yields null and is
								// skipped; the null is cached as well, so the same GUID is not
								// requested again.
								tiCustomClientUnit.TtiCustomClient TempCompanyRolePerson = TReTigerConnection.GetCachedPerson(ref TBNClassParameterRecord, TempCompanyRole.Role_person_id);
								if (TempCompanyRolePerson != null)
								{
									TReTigerConnection.SetRole(Self, AppStorageUnit, TempCompanyRolePerson, TempCompanyRole, SetAssignmentRoles, ConvertingFromOldFile);
								}
							}
							I = I + 1;
						}
						while (I != TempInVar75);
					}
				}
			}
			finally
			{
				int I78 = TBNClassParameterRecord.CashedPerson.Count - 1;
				if (I78 >= 0)
				{
					do
					{
						Elrevia.Delphi.TObjectHelper.Free(((Elrevia.Vcl.TStrings) TBNClassParameterRecord.CashedPerson).get_Objects(I78));
						I78 = I78 - 1;
					}
					while (I78 != -1);
				}
				TBNClassParameterRecord.CashedPerson.Free();
			}
		}

		/// <summary>
		/// Writes one role person into the models. Three passes over the person's official roles
		/// add one owner, signatory or real-owner entry per matching role, each with that role's
		/// own dates. Optionally an assignment person is set, and outside "NOR" a chairman fills
		/// the first empty signatory name. A storage unit that is not an audit storage makes the
		/// cast throw; null skips everything.
		/// </summary>
		public static void SetRole(TReTigerConnectionMethods Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, tiCustomClientUnit.TtiCustomClient CompanyRolePerson, TiCompanyRoleUnit.TTiCompanyRole CompanyRole, bool SetAssignmentRoles, [DefaultParameterValue(false)] [Optional()] bool ConvertingFromOldFile)
		{
			int I = 0;
			int TempRightVal = 0;
			int TempLeftVal = 0;
			int TempRightVal9 = 0;
			int TempLeftVal9 = 0;
			int TempRightVal20 = 0;
			int TempLeftVal20 = 0;
			int I9 = 0;
			int I20 = 0;
			Elrevia.Delphi.TDateTime StartDate = default(Elrevia.Delphi.TDateTime);
			Elrevia.Delphi.TDateTime EndDate = default(Elrevia.Delphi.TDateTime);
			AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit) AppStorageUnit;
			if (AuditStorage != null)
			{
				string PersonId = TReTigerConnection.GetPersonGuid(CompanyRolePerson);
				string Surename = TReTigerConnection.GetPersonSurename(CompanyRolePerson);
				string Name = TReTigerConnection.GetPersonName(CompanyRolePerson);
				string Ssn = CompanyRolePerson.Ssn;
				string MNENumber = CompanyRolePerson.MNENumber;
				TempLeftVal = 0;
				TempRightVal = CompanyRole.ClientOfficialRoleList.Count - 1;
				I = TempLeftVal;
				if (TempRightVal >= I)
				{
					TempRightVal = TempRightVal + 1;
					do
					{
						// StartDate and EndDate are shared by reference and only overwritten when
						// a role matches, so each write uses the dates of the role just matched.
						string res = TReTigerConnection.GetOwnerRole(CompanyRole, I, ref StartDate, ref EndDate);
						if ((res ?? "") != "")
						{
							MvFundamentalDataUnit.TMvFundamentalDataModel.SetOwner_Person(AppStorageUnit, Name, Surename, Ssn, res, StartDate, EndDate);
						}
						I = I + 1;
					}
					while (I != TempRightVal);
				}
				TempLeftVal9 = 0;
				TempRightVal9 = CompanyRole.ClientOfficialRoleList.Count - 1;
				I9 = TempLeftVal9;
				if (TempRightVal9 >= I9)
				{
					TempRightVal9 = TempRightVal9 + 1;
					do
					{
						string res = TReTigerConnection.GetSignatoryRole(CompanyRole, I9, ref StartDate, ref EndDate);
						if ((res ?? "") != "")
						{
							MvFundamentalDataUnit.TMvFundamentalDataModel.SetAuthorizedsignatory_Person(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, AppStorageUnit, Name, Surename, res, StartDate, EndDate);
						}
						I9 = I9 + 1;
					}
					while (I9 != TempRightVal9);
				}
				TempLeftVal20 = 0;
				TempRightVal20 = CompanyRole.ClientOfficialRoleList.Count - 1;
				I20 = TempLeftVal20;
				if (TempRightVal20 >= I20)
				{
					TempRightVal20 = TempRightVal20 + 1;
					do
					{
						string res = TReTigerConnection.GetRealOwnerRole(CompanyRole, I20, ref StartDate, ref EndDate);
						if ((res ?? "") != "")
						{
							MvFundamentalDataUnit.TMvFundamentalDataModel.SetRealOwner(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, AppStorageUnit, PersonId, Name, Surename, StartDate, EndDate);
						}
						I20 = I20 + 1;
					}
					while (I20 != TempRightVal20);
				}
				if (SetAssignmentRoles)
				{
					MvNavigationTreeUnit.TMvFormItemMd AssignmentItem = AuditStorage.AuditManager.FindTreeItemMd(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance, MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.HardCodedFormId());
					MvModelUnit.ModelNode AssignmentModel = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(AssignmentItem);
					// When the assignment model is not loaded yet, FormDataNeeded loads it so
					// SetAssignmet_Person has a model to write into.
					if (AssignmentModel == null)
					{
						AssignmentItem.FormDataNeeded();
					}
					// Returns the slot of the last official role in the list (-1 if that role is
					// not an audit type or the list is empty) and leaves StartDate on that role's
					// start date.
					int AssignedAudit = TReTigerConnection.GetAssignedAuditIndex(CompanyRole, ref StartDate, ref EndDate);
					int RoleType = CompanyRole.Auditor_Type_Id;
					Elrevia.Delphi.TDateTime WholeCompanyFYEndDate = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit, 1);
					// Converting an old file shifts the end date one year forward, matching the
					// shift in SetDataFromBureau.
					if (ConvertingFromOldFile)
					{
						WholeCompanyFYEndDate = Elrevia.Vcl.Units.DateUtils.IncYear(WholeCompanyFYEndDate, 1);
					}
					// The assignment is set only for a recognised audit role that starts on or
					// before the financial year end.
					if (AssignedAudit != -1 && StartDate <= WholeCompanyFYEndDate)
					{
						MvAssignmentEntryUnit.TMvAssignmentEntryModel.SetAssignmet_Person(AppStorageUnit, Name, Surename, Ssn, MNENumber, RoleType, AssignedAudit);
					}
				}
				// Two chairmen fill both slots in order; any further chairman is ignored because
				// both fields are then non-empty.
				if (!Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR") && TReTigerConnection.IsChairman(CompanyRole))
				{
					if ((CompDataUnit.TCompData.GetAuthorizedSignatory1(AppStorageUnit) ?? "") == "")
					{
						CompDataUnit.TCompData.SetAuthorizedSignatory1(AppStorageUnit, Name + " " + Surename);
					}
					else if ((CompDataUnit.TCompData.GetAuthorizedSignatory2(AppStorageUnit) ?? "") == "")
					{
						CompDataUnit.TCompData.SetAuthorizedSignatory2(AppStorageUnit, Name + " " + Surename);
					}
				}
			}
		}

		/// <summary>
		/// Ignores OrgNumber and always resolves the person type from the storage company type
		/// through the DAN list.
		/// </summary>
		public static tiCustomClientUnit.TPersonType GetPersonType(TReTigerConnectionMethods Self, string OrgNumber, BaseAppStorageUnit.TBaseAppStorageUnit AppStorage)
		{
			return TReTigerConnection.GetPersonTypeDAN(Self, AppStorage);
		}

		/// <summary>
		/// Returns null; both GetPersonTypeNOR and the overload below dereference the result.
		/// </summary>
		public static Elrevia.Vcl.TObjectList GetCompanyListNOR()
		{
			return null;
		}

		/// <summary>
		/// Returns copies of the NOR entries with PersonType, or copies of every entry when none
		/// match. OldCompanyType is not copied.
		/// </summary>
		public static Elrevia.Vcl.TObjectList GetCompanyListNOR(tiCustomClientUnit.TPersonType PersonType)
		{
			int I = 0;
			int TempRightVal = 0;
			int TempLeftVal = 0;
			TCompanyObj NewCompany = default(TCompanyObj);
			Elrevia.Vcl.TObjectList CompanyListNOR = default(Elrevia.Vcl.TObjectList);
			Elrevia.Vcl.TObjectList Result = null;
			Result = new Elrevia.Vcl.TObjectList();
			CompanyListNOR = TReTigerConnection.GetCompanyListNOR();
			TempLeftVal = 0;
			TempRightVal = CompanyListNOR.Count - 1;
			I = TempLeftVal;
			if (TempRightVal >= I)
			{
				TempRightVal = TempRightVal + 1;
				do
				{
					if (((TCompanyObj) CompanyListNOR[I]).PersonType == PersonType)
					{
						NewCompany = new TCompanyObj();
						NewCompany.CompanyType = ((TCompanyObj) CompanyListNOR[I]).CompanyType;
						NewCompany.PersonType = ((TCompanyObj) CompanyListNOR[I]).PersonType;
						NewCompany.DefaultCompany = ((TCompanyObj) CompanyListNOR[I]).DefaultCompany;
						Result.Add(NewCompany);
					}
					I = I + 1;
				}
				while (I != TempRightVal);
			}
			if (Result.Count == 0)
			{
				int TempInVar5 = 0;
				int TempInVar4 = CompanyListNOR.Count - 1;
				I = TempInVar5;
				if (TempInVar4 >= I)
				{
					TempInVar4 = TempInVar4 + 1;
					do
					{
						NewCompany = new TCompanyObj();
						NewCompany.CompanyType = ((TCompanyObj) CompanyListNOR[I]).CompanyType;
						NewCompany.PersonType = ((TCompanyObj) CompanyListNOR[I]).PersonType;
						NewCompany.DefaultCompany = ((TCompanyObj) CompanyListNOR[I]).DefaultCompany;
						Result.Add(NewCompany);
						I = I + 1;
					}
					while (I != TempInVar4);
				}
			}
			return Result;
		}

		/// <summary>
		/// Builds a fresh list on each call, so callers get their own objects. Every entry is
		/// marked as default company, and four entries carry an older label with a legal-form
		/// suffix in OldCompanyType for GetPersonTypeDAN to match.
		/// </summary>
		public static Elrevia.Vcl.TObjectList GetCompanyListDAN()
		{
			Elrevia.Vcl.TObjectList Result = null;
			Result = new Elrevia.Vcl.TObjectList();
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Anpartsselskab", tiCustomClientUnit.TPersonType.ptDkAnpartsselskab, true, "Anpartsselskab (ApS)");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Privatperson", tiCustomClientUnit.TPersonType.ptPrivatePerson, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Aktieselskab", tiCustomClientUnit.TPersonType.ptDkAktieselskab, true, "Aktieselskab (A/S)");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Andelsboligforening", tiCustomClientUnit.TPersonType.ptDkAndelsboligforening, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Andelsmejeri", tiCustomClientUnit.TPersonType.ptDkAndelsmejeri, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Andelsselskab", tiCustomClientUnit.TPersonType.ptDkAndelsselskab, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Andelsselskab med begrænset ansvar", tiCustomClientUnit.TPersonType.ptDkAndelsselskabMBA, true, "Andelsselskab med begrænset ansvar (A.m.b.A)");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Anden forening", tiCustomClientUnit.TPersonType.ptDkAndenForening, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Brugsforening", tiCustomClientUnit.TPersonType.ptDkBrugsforening, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Energiselskab", tiCustomClientUnit.TPersonType.ptDkEnergiselskab, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Enkeltmandsvirksomhed", tiCustomClientUnit.TPersonType.ptDkEnkeltmandsvirksomhed, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Erhvervsdrivende fond", tiCustomClientUnit.TPersonType.ptDkErhvervsdrivendeFond, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Filial", tiCustomClientUnit.TPersonType.ptDkFilial, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Fond/selvejende institution", tiCustomClientUnit.TPersonType.ptDkFondSelvejendeInstitution, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Forening med begrænset ansvar", tiCustomClientUnit.TPersonType.ptDkForeningMBA, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Frivillig forening", tiCustomClientUnit.TPersonType.ptDkFrivilligForening, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Interessentskab", tiCustomClientUnit.TPersonType.ptDkInteressentskab, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Investeringsforening", tiCustomClientUnit.TPersonType.ptDkInvesteringsforening, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Iværksætterselskab", tiCustomClientUnit.TPersonType.ptDkIvaerksaetterselskab, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Kommanditselskab", tiCustomClientUnit.TPersonType.ptDkKommanditselskab, true, "Kommanditselskab (K/S)");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Medarbejderinvesteringsselskab", tiCustomClientUnit.TPersonType.ptDkMedarbejderinvesteringsselskab, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Offentlig ejet virksomhed", tiCustomClientUnit.TPersonType.ptDkOffentligEjetVirksomhed, true, "");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Partnerselskab", tiCustomClientUnit.TPersonType.ptDkPartnerselskab, true, "Partnerselskab (Kommandit-aktieselskab)");
			TReTigerConnection.AddCompany(TReTigerConnectionMethods.Instance, Result, "Selskab med begrænset ansvar", tiCustomClientUnit.TPersonType.ptDkSelskabMBA, true, "");
			return Result;
		}

		/// <summary>
		/// Returns copies of the DAN entries with PersonType, or copies of all entries when none
		/// match. The copies leave OldCompanyType unset.
		/// </summary>
		public static Elrevia.Vcl.TObjectList GetCompanyListDAN(tiCustomClientUnit.TPersonType PersonType)
		{
			int I = 0;
			int TempRightVal = 0;
			int TempLeftVal = 0;
			TCompanyObj NewCompany = default(TCompanyObj);
			Elrevia.Vcl.TObjectList CompanyListDAN = default(Elrevia.Vcl.TObjectList);
			Elrevia.Vcl.TObjectList Result = null;
			Result = new Elrevia.Vcl.TObjectList();
			CompanyListDAN = TReTigerConnection.GetCompanyListDAN();
			TempLeftVal = 0;
			TempRightVal = CompanyListDAN.Count - 1;
			I = TempLeftVal;
			if (TempRightVal >= I)
			{
				TempRightVal = TempRightVal + 1;
				do
				{
					if (((TCompanyObj) CompanyListDAN[I]).PersonType == PersonType)
					{
						NewCompany = new TCompanyObj();
						NewCompany.CompanyType = ((TCompanyObj) CompanyListDAN[I]).CompanyType;
						NewCompany.PersonType = ((TCompanyObj) CompanyListDAN[I]).PersonType;
						NewCompany.DefaultCompany = ((TCompanyObj) CompanyListDAN[I]).DefaultCompany;
						Result.Add(NewCompany);
					}
					I = I + 1;
				}
				while (I != TempRightVal);
			}
			if (Result.Count == 0)
			{
				int TempInVar5 = 0;
				int TempInVar4 = CompanyListDAN.Count - 1;
				I = TempInVar5;
				if (TempInVar4 >= I)
				{
					TempInVar4 = TempInVar4 + 1;
					do
					{
						NewCompany = new TCompanyObj();
						NewCompany.CompanyType = ((TCompanyObj) CompanyListDAN[I]).CompanyType;
						NewCompany.PersonType = ((TCompanyObj) CompanyListDAN[I]).PersonType;
						NewCompany.DefaultCompany = ((TCompanyObj) CompanyListDAN[I]).DefaultCompany;
						Result.Add(NewCompany);
						I = I + 1;
					}
					while (I != TempInVar4);
				}
			}
			return Result;
		}

		/// <summary>
		/// Returns null, like GetCompanyListNOR.
		/// </summary>
		public static Elrevia.Vcl.TObjectList GetCompanyListSVE()
		{
			return null;
		}

		/// <summary>
		/// PersonType is not read: Result is empty when checked, so every entry of the base SVE
		/// list is copied.
		/// </summary>
		public static Elrevia.Vcl.TObjectList GetCompanyListSVE(tiCustomClientUnit.TPersonType PersonType)
		{
			int I = 0;
			int TempRightVal = 0;
			int TempLeftVal = 0;
			TCompanyObj NewCompany = default(TCompanyObj);
			Elrevia.Vcl.TObjectList CompanyListSVE = default(Elrevia.Vcl.TObjectList);
			Elrevia.Vcl.TObjectList Result = null;
			Result = new Elrevia.Vcl.TObjectList();
			CompanyListSVE = TReTigerConnection.GetCompanyListSVE();
			if (Result.Count == 0)
			{
				TempLeftVal = 0;
				TempRightVal = CompanyListSVE.Count - 1;
				I = TempLeftVal;
				if (TempRightVal >= I)
				{
					TempRightVal = TempRightVal + 1;
					do
					{
						NewCompany = new TCompanyObj();
						NewCompany.CompanyType = ((TCompanyObj) CompanyListSVE[I]).CompanyType;
						NewCompany.PersonType = ((TCompanyObj) CompanyListSVE[I]).PersonType;
						NewCompany.DefaultCompany = ((TCompanyObj) CompanyListSVE[I]).DefaultCompany;
						Result.Add(NewCompany);
						I = I + 1;
					}
					while (I != TempRightVal);
				}
			}
			return Result;
		}

		/// <summary>
		/// Both overloads of GetCompanyList delegate to the DAN lists regardless of language.
		/// </summary>
		public static Elrevia.Vcl.TObjectList GetCompanyList()
		{
			Elrevia.Vcl.TObjectList Result = null;
			Result = TReTigerConnection.GetCompanyListDAN();
			return Result;
		}

		public static Elrevia.Vcl.TObjectList GetCompanyList(tiCustomClientUnit.TPersonType PersonType)
		{
			Elrevia.Vcl.TObjectList Result = null;
			Result = TReTigerConnection.GetCompanyListDAN(PersonType);
			return Result;
		}

		/// <summary>
		/// Records the GUID of the first number of aPhoneType on the saved person; when none
		/// exists, the previously stored id is left unchanged.
		/// </summary>
		private static void StorePhoneNumberId([System.Runtime.InteropServices.In] ref PersonWriteContext context, int aPhoneType)
		{
			int index = context.Person.Phonenumbers.GetPhonenumberIndex(aPhoneType);
			if (index != -1) context.ClientInfo.set_PhoneNumberId(aPhoneType, ((tiPhoneNumberUnit.TtiPhonenumber) context.Person.Phonenumbers[index]).Guid);
		}

		/// <summary>
		/// Returns the person for PersonGuid from the cache, fetching and caching it on a miss. The
		/// cache owns the fetched objects; SetRolesFromBureau frees them, so callers must not free
		/// the result.
		/// </summary>
		private static tiCustomClientUnit.TtiCustomClient GetCachedPerson([System.Runtime.InteropServices.In] ref PersonCache context, [System.Runtime.InteropServices.In] string PersonGuid)
		{
			int index = context.CashedPerson.IndexOf(PersonGuid);
			tiCustomClientUnit.TtiCustomClient result;
			if (index == -1)
			{
				result = TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.GetPerson(PersonGuid);
				context.CashedPerson.AddObject(PersonGuid, result);
			}
			else result = (tiCustomClientUnit.TtiCustomClient) ((Elrevia.Vcl.TStrings) context.CashedPerson).get_Objects(index);
			return result;
		}

		/// <summary>
		/// Builds the "start-end" text for the period after PeriosStart..PeriosEnd: it starts the
		/// day after the old end and ends the old period's month count after the old end. Example:
		/// a 12-month period gives a next period starting the next day and ending 12 months after
		/// the old end.
		/// </summary>
		private static string GetFollowingPeriod(string PeriosStart, string PeriosEnd)
		{
			CYVEVIADateUnit.TCyveviaDate StartDate = new CYVEVIADateUnit.TCyveviaDate();
			CYVEVIADateUnit.TCyveviaDate EndDate = new CYVEVIADateUnit.TCyveviaDate();
			try
			{
				StartDate.FromString(PeriosStart);
				EndDate.FromString(PeriosEnd);
				int months = StartDate.MonthInPeriod(EndDate);
				// The start is moved onto the old end before adding one day; the month count is
				// taken first, as it would be lost after this.
				StartDate.DelphiDateFactor = EndDate.DelphiDateFactor;
				StartDate.AddDaysToDate(1);
				EndDate.AddMonthToDate((ushort) months);
				return StartDate.ToStringRule(2) + "-" + EndDate.ToStringRule(2);
			}
			finally
			{
				StartDate.Free();
				EndDate.Free();
			}
		}

		/// <summary>
		/// Returns the client id in GUIDToString form, which SetRealOwner stores as the person id.
		/// </summary>
		private static string GetPersonGuid(tiCustomClientUnit.TtiCustomClient Person)
		{
			return Elrevia.Vcl.Units.SysUtils.GUIDToString(Person.ClientId);
		}

		/// <summary>
		/// Only natural, private-person and tax-services types have a surname; every other type
		/// yields "".
		/// </summary>
		private static string GetPersonSurename(tiCustomClientUnit.TtiCustomClient Person)
		{
			string result = "";
			switch (Person.PersonType)
			{
					case tiCustomClientUnit.TPersonType.ptNatural:
					result = ((tiCustomClientUnit.TtiNaturalPerson) Person).Surename;
					break;
					case tiCustomClientUnit.TPersonType.ptPrivatePerson:
					result = ((tiCustomClientUnit.TtiNaturalPerson) Person).Surename;
					break;
					case tiCustomClientUnit.TPersonType.ptTaxServices:
					result = ((tiCustomClientUnit.TtiNaturalPerson) Person).Surename;
					break;
			}
			return result;
		}

		/// <summary>
		/// Natural, private-person and tax-services types give their Name; any other type is cast
		/// to juridical and gives JuridicalName, so Name and Surename differ in meaning by type.
		/// </summary>
		private static string GetPersonName(tiCustomClientUnit.TtiCustomClient Person)
		{
			string result;
			switch (Person.PersonType)
			{
					case tiCustomClientUnit.TPersonType.ptNatural:
					result = ((tiCustomClientUnit.TtiCustomClient) (tiCustomClientUnit.TtiNaturalPerson) Person).Name;
					break;
					case tiCustomClientUnit.TPersonType.ptPrivatePerson:
					result = ((tiCustomClientUnit.TtiCustomClient) (tiCustomClientUnit.TtiNaturalPerson) Person).Name;
					break;
					case tiCustomClientUnit.TPersonType.ptTaxServices:
					result = ((tiCustomClientUnit.TtiCustomClient) (tiCustomClientUnit.TtiNaturalPerson) Person).Name;
					break;
					default:
					result = ((tiCustomClientUnit.TtiJuridicalPerson) Person).JuridicalName;
					break;
			}
			return result;
		}

		/// <summary>
		/// Scans every official role and returns the slot of the last one; audit-related types map
		/// to slots 0 to 4, others to -1. Dates are only taken from roles with a slot, so with
		/// entries typed cotAud then cotPrv the result is 0 with cotPrv's dates, and an unmatched
		/// last entry gives -1 even when earlier ones matched.
		/// </summary>
		private static int GetAssignedAuditIndex(TiCompanyRoleUnit.TTiCompanyRole CompanyRole, ref Elrevia.Delphi.TDateTime StartDate, ref Elrevia.Delphi.TDateTime EndDate)
		{
			int result = -1;
			int TempLeftVal = 0;
			int TempRightVal = CompanyRole.ClientOfficialRoleList.Count - 1;
			int I0 = TempLeftVal;
			if (TempRightVal >= I0)
			{
				TempRightVal = TempRightVal + 1;
				do
				{
					int Idx;
					TiCompanyRoleUnit.TTiClientOfficialRole CompanyRoleInfo = default(TiCompanyRoleUnit.TTiClientOfficialRole);
					CompanyRoleInfo = CompanyRole.ClientOfficialRoleList[I0];
					switch (CompanyRoleInfo.ClientOfficialType)
					{
							case TiCompanyRoleUnit.TClientOfficialType.cotPrv:
							Idx = 0;
							break;
							case TiCompanyRoleUnit.TClientOfficialType.cotAud:
							Idx = 1;
							break;
							case TiCompanyRoleUnit.TClientOfficialType.cotNAu:
							Idx = 2;
							break;
							case TiCompanyRoleUnit.TClientOfficialType.cotInt:
							Idx = 3;
							break;
							case TiCompanyRoleUnit.TClientOfficialType.cotCon:
							Idx = 4;
							break;
							case TiCompanyRoleUnit.TClientOfficialType.cotAPi:
							Idx = 0;
							break;
							case TiCompanyRoleUnit.TClientOfficialType.cotUPi:
							Idx = 1;
							break;
							case TiCompanyRoleUnit.TClientOfficialType.cotStA:
							Idx = 0;
							break;
							case TiCompanyRoleUnit.TClientOfficialType.cotStU:
							Idx = 1;
							break;
							case TiCompanyRoleUnit.TClientOfficialType.cotSAI:
							Idx = 2;
							break;
							default:
							Idx = -1;
							break;
					}
					if (Idx != -1)
					{
						StartDate = CompanyRoleInfo.FromDate;
						EndDate = CompanyRoleInfo.ToDate;
					}
					result = Idx;
					I0 = I0 + 1;
				}
				while (I0 != TempRightVal);
			}
			return result;
		}

		/// <summary>
		/// Returns the role's text and sets its dates when the role at Idx is one of the owner-like
		/// types in the switch, else "" with the dates untouched. The result is always empty at the
		/// check, so any matching type fills it.
		/// </summary>
		private static string GetOwnerRole(TiCompanyRoleUnit.TTiCompanyRole CompanyRole, int Idx, ref Elrevia.Delphi.TDateTime StartDate, ref Elrevia.Delphi.TDateTime EndDate)
		{
			bool ret = false;
			string result = "";
			TiCompanyRoleUnit.TTiClientOfficialRole CompanyRoleInfo = default(TiCompanyRoleUnit.TTiClientOfficialRole);
			CompanyRoleInfo = CompanyRole.ClientOfficialRoleList[Idx];
			switch (CompanyRoleInfo.ClientOfficialType)
			{
					case TiCompanyRoleUnit.TClientOfficialType.cotBoardMember:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotBoardDeputy:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotManagingDirector:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotDeputyManagingDirector:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotPartner:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotGeneralPartner:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotLimitedPartner:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotBO:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotDirector:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotExecutive:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotRepresentative:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotBranchManager:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotFun:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotLiquidator:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotAdministrator:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotTrustee:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotSupervisor:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotProcurator:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotVOM:
					ret = true;
					break;
					default:
					ret = false;
					break;
			}
			if (ret && (result ?? "") == "")
			{
				StartDate = CompanyRoleInfo.FromDate;
				EndDate = CompanyRoleInfo.ToDate;
				result = CompanyRoleInfo.ClientOfficialTypeAsText();
			}
			ret = false;
			return result;
		}

		/// <summary>
		/// Same pattern as GetOwnerRole for the signatory types listed in the switch.
		/// </summary>
		private static string GetSignatoryRole(TiCompanyRoleUnit.TTiCompanyRole CompanyRole, int Idx, ref Elrevia.Delphi.TDateTime StartDate, ref Elrevia.Delphi.TDateTime EndDate)
		{
			bool ret = false;
			string result = "";
			TiCompanyRoleUnit.TTiClientOfficialRole CompanyRoleInfo = default(TiCompanyRoleUnit.TTiClientOfficialRole);
			CompanyRoleInfo = CompanyRole.ClientOfficialRoleList[Idx];
			switch (CompanyRoleInfo.ClientOfficialType)
			{
					case TiCompanyRoleUnit.TClientOfficialType.cotChiBod:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotDep:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotDirw:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotDeBo:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotSignJoint:
					ret = true;
					break;
					default:
					ret = false;
					break;
			}
			if (ret && (result ?? "") == "")
			{
				StartDate = CompanyRoleInfo.FromDate;
				EndDate = CompanyRoleInfo.ToDate;
				result = CompanyRoleInfo.ClientOfficialTypeAsText();
			}
			ret = false;
			return result;
		}

		/// <summary>
		/// Same pattern as GetOwnerRole for the three real-owner types; SetRole uses only the dates
		/// of a match, not the returned text.
		/// </summary>
		private static string GetRealOwnerRole(TiCompanyRoleUnit.TTiCompanyRole CompanyRole, int Idx, ref Elrevia.Delphi.TDateTime StartDate, ref Elrevia.Delphi.TDateTime EndDate)
		{
			bool ret = false;
			string result = "";
			TiCompanyRoleUnit.TTiClientOfficialRole CompanyRoleInfo = default(TiCompanyRoleUnit.TTiClientOfficialRole);
			CompanyRoleInfo = CompanyRole.ClientOfficialRoleList[Idx];
			switch (CompanyRoleInfo.ClientOfficialType)
			{
					case TiCompanyRoleUnit.TClientOfficialType.cotLFA:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotLFS:
					ret = true;
					break;
					case TiCompanyRoleUnit.TClientOfficialType.cotDirDi:
					ret = true;
					break;
					default:
					ret = false;
					break;
			}
			if (ret && (result ?? "") == "")
			{
				StartDate = CompanyRoleInfo.FromDate;
				EndDate = CompanyRoleInfo.ToDate;
				result = CompanyRoleInfo.ClientOfficialTypeAsText();
			}
			ret = false;
			return result;
		}

		/// <summary>
		/// True when any official role is cotChiBod or cotVOM; the loop always runs to the end and
		/// an empty list gives false.
		/// </summary>
		private static bool IsChairman(TiCompanyRoleUnit.TTiCompanyRole CompanyRole)
		{
			TiCompanyRoleUnit.TTiClientOfficialRole CompanyRoleInfo = default(TiCompanyRoleUnit.TTiClientOfficialRole);
			int I = 0;
			int TempLeftVal = 0;
			int TempRightVal = CompanyRole.ClientOfficialRoleList.Count - 1;
			TempLeftVal = 0;
			bool result = false;
			I = TempLeftVal;
			if (TempRightVal >= I)
			{
				TempRightVal = TempRightVal + 1;
				do
				{
					CompanyRoleInfo = CompanyRole.ClientOfficialRoleList[I];
					if (CompanyRoleInfo.ClientOfficialType == TiCompanyRoleUnit.TClientOfficialType.cotChiBod) result = true;
					if (CompanyRoleInfo.ClientOfficialType == TiCompanyRoleUnit.TClientOfficialType.cotVOM) result = true;
					I = I + 1;
				}
				while (I != TempRightVal);
			}
			return result;
		}

		/// <summary>
		/// A stored phone GUID for aType takes priority; without one the first number of that type
		/// is used. Returns null when no index is found or the entry is not a phone number object.
		/// </summary>
		private static tiPhoneNumberUnit.TtiPhonenumber FindPhonenumber([System.Runtime.InteropServices.In] ref ClientSyncContext context, int aType, tiCustomClientUnit.TtiCustomClient aClient)
		{
			int index = 0;
			if ((context.ClientInfo.get_PhoneNumberId(aType) ?? "") != "") index = aClient.Phonenumbers.GetPhonenumberIndex(context.ClientInfo.get_PhoneNumberId(aType));
			else index = aClient.Phonenumbers.GetPhonenumberIndex(aType);
			if (index != -1) return aClient.Phonenumbers[index] as tiPhoneNumberUnit.TtiPhonenumber;
			else return null;
		}

		/// <summary>
		/// Sends the status cached in ClientInfo for aStage, with the file name held in the context
		/// record.
		/// </summary>
		private static void UpdateStage([System.Runtime.InteropServices.In] ref StageUpdateContext context, [System.Runtime.InteropServices.In] TReTigerConnection Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int aStage)
		{
			Self.UpdateStageAndStatus(AppStorageUnit, context.ClientInfo, aStage, context.ClientInfo.GetStatusId(aStage), context.aFileName);
		}
	}
}
