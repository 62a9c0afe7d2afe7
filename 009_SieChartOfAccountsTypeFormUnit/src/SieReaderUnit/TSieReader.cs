// The SIE reader (SieReaderUnit.TSieReader): reads a SIE file of type 1-4 (PC8 text, code page 437) into a
// TSieModel and reports what it found wrong in TSieReaderMessages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Elrevia.Delphi;
using SieModelPart2Unit;
using SieReaderMessagesUnit;
using SieReaderTypesUnit;
using Strs = SieStringsUnit.Units.SieStringsUnit;

namespace SieReaderUnit
{
	public class TSieReader : SieReaderPart2Unit.TSieReader2
	{
		public string SieFileName = "";
		public TSetOfSieTypes ExpectedSieTypes = TSetOfSieTypes.stStandard | TSetOfSieTypes.steE;
		public TSieReaderOptions SieReaderOptions = TSieReaderOptions.ViewParsingErrorsInDlgs | TSieReaderOptions.AskForChartOfAccountsType | TSieReaderOptions.AskForCodePageConversion | TSieReaderOptions.ShowWaitForm | TSieReaderOptions.sroIgnoreIllegalCharactersInSingleStringText;

		private TSieReaderMessages FMessages;
		private int FLineNo;
		private bool FHasBalances;
		private TJournalEntry FJournalEntry;
		private TFinancialYear FJournalEntryYear;
		private string FJournalId;

		private static string Fmt(string AFormat, params object[] AArgs)
		{
			return Elrevia.Vcl.Units.SysUtils.Format(AFormat, AArgs);
		}

		/// <summary>
		/// Reads SieFileName into ASieModel (created when null) and returns the messages in ASieReaderMessages
		/// (created when null). The model may be used when ASieReaderMessages.IsAllowedToUse().
		/// </summary>
		public void Read(ref SieModelUnit.TSieModel ASieModel, ref TSieReaderMessages ASieReaderMessages)
		{
			if (ASieModel == null)
				ASieModel = new SieModelUnit.TSieModel(null);
			if (ASieReaderMessages == null)
				ASieReaderMessages = new TSieReaderMessages();
			FSieModel = ASieModel;
			FMessages = ASieReaderMessages;
			FSieModel.SourceFileName = SieFileName;
			try
			{
				if ((SieReaderOptions & TSieReaderOptions.ShowWaitForm) != 0)
				{
					FSieWaitForm = new SieWaitFormUnit.TSieWaitForm(null, Path.GetFileName(SieFileName));
					FSieWaitForm.Show();
					FSieWaitForm.Refresh();
				}
				ReadFile();
			}
			finally
			{
				Dispose();
			}
			if ((SieReaderOptions & TSieReaderOptions.ViewParsingErrorsInDlgs) != 0)
				for (int I = 0; I < FMessages.MessageCount; I++)
					if (FMessages.MessageCodeByMessageIndex(I) != TSieMessageCode.ReadingCancelledByUser && FMessages.MessageCodeByMessageIndex(I) < TSieMessageCode.smcCyContMustNotBeZero)
						CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.ekWarning, 0, FMessages.MessageTextByMessageIndex(I), "", "");
		}

		private void ReadFile()
		{
			if (!File.Exists(SieFileName))
			{
				FMessages.Add(TSieMessageCode.SieFileNotFound, Fmt(Strs.SieFileNotFoundStr, SieFileName), true);
				return;
			}
			byte[] Bytes = File.ReadAllBytes(SieFileName);
			if (Array.IndexOf(Bytes, (byte)0) >= 0)
			{
				FMessages.Add(TSieMessageCode.SieFileContainsAsciiCodeZero, Fmt(Strs.SieFileContainsAsciiCodeZeroStr, SieFileName), true);
				return;
			}
			string[] Lines = Decode(Bytes).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
			if (!IsSieText(Lines))
			{
				FMessages.Add(TSieMessageCode.SieFileNotASieFile, Fmt(Strs.SieFileNotASieFileStr, SieFileName), true);
				return;
			}
			if (FMessages.ReadingCancelledByUser())
				return;
			for (FLineNo = 1; FLineNo <= Lines.Length; FLineNo++)
			{
				string Line = Lines[FLineNo - 1].Trim();
				if (Line.Length == 0)
					continue;
				try
				{
					ReadLine(Line);
				}
				catch (FormatException E)
				{
					FMessages.Add(TSieMessageCode.SieFileLineNotParsed, Fmt(Strs.SieFileLineNotParsedStr, FLineNo, E.Message), true);
				}
			}
			if (FSieModel.SieFileInfo.SieType.Length == 0)
				FSieModel.SieFileInfo.SieType = "1"; // a file without #SIETYP is of type 1
			if (!IsExpectedType())
			{
				FMessages.Add(TSieMessageCode.SieFileTypeNotExpected, Fmt(Strs.SieFileTypeNotExpectedStr, SieFileName, FSieModel.SieFileInfo.SieType + (FSieModel.SieFileInfo.SieType == "4" ? (FHasBalances ? "E" : "I") : "")), true);
				return;
			}
			if (FMessages.IsAllowedToUse())
				CheckContents();
			if (FMessages.IsAllowedToUse() && !DetermineChartOfAccountsType((SieReaderOptions & TSieReaderOptions.AskForChartOfAccountsType) != 0))
				FMessages.Add(TSieMessageCode.ReadingCancelledByUser, Strs.ReadingCancelledByUserStr, true);
		}

		/// <summary>
		/// What the audit program's import warns of (SieImportUnit.ShowPossiblyErrorMessages), none of it stops use: no
		/// accounts; a type 4 file without journal entries; a year whose opening balances, or closing balances with the
		/// results, do not add up to zero; a series whose debits and credits differ; journal entries more than 18 months apart.
		/// </summary>
		private void CheckContents()
		{
			if (FSieModel.AccountCollection.Count == 0)
				FMessages.Add(TSieMessageCode.smcNoAccountsInSieFile, Fmt(Strs.NoAccountsInSieFileStr, SieFileName), false);
			DateTime First = DateTime.MaxValue, Last = DateTime.MinValue;
			for (int Y = 0; Y < FSieModel.FinancialYearCollection.Count; Y++)
			{
				TFinancialYear Year = FSieModel.FinancialYearCollection.get_Items(Y);
				decimal Opening = 0, Closing = 0;
				for (int A = 0; A < FSieModel.AccountCollection.Count; A++)
				{
					TAccount Account = FSieModel.AccountCollection.get_Items(A);
					TAccountBalance Balance = Account.FindOpeningBalance(Year.YearIndex);
					Opening += Balance != null ? Balance.Amount : 0;
					Balance = Account.FindClosingBalance(Year.YearIndex);
					Closing += Balance != null ? Balance.Amount : 0;
					Balance = Account.FindResult(Year.YearIndex);
					Closing += Balance != null ? Balance.Amount : 0;
				}
				if (Opening != 0 || Closing != 0)
					FMessages.Add(TSieMessageCode.smcUnbalanceInSieFile, Fmt(Strs.UnbalanceInSieFileStr, DateStr(Year.BeginningDate), DateStr(Year.EndDate), Opening.ToString("0.00", CultureInfo.InvariantCulture), Closing.ToString("0.00", CultureInfo.InvariantCulture)), false);
				for (int J = 0; J < Year.JournalCollection.Count; J++)
				{
					TJournal Journal = Year.JournalCollection.get_Items(J);
					if (Journal.GetSumDebit() != Journal.GetSumCredit())
						FMessages.Add(TSieMessageCode.smcSumDebitUnbalanceWithSumCreditInSieFile, Fmt(Strs.SumDebitUnbalanceWithSumCreditInSieFileStr, Journal.JournalId, DateStr(Year.BeginningDate), DateStr(Year.EndDate), Journal.GetSumDebit().ToString("0.00", CultureInfo.InvariantCulture), Journal.GetSumCredit().ToString("0.00", CultureInfo.InvariantCulture)), false);
					for (int E = 0; E < Journal.JournalEntryCollection.Count; E++)
					{
						DateTime EntryDate = ((DateTime)Journal.JournalEntryCollection.get_Items(E).JournalEntryDate).Date;
						if (EntryDate < First) First = EntryDate;
						if (EntryDate > Last) Last = EntryDate;
					}
				}
			}
			if (Last == DateTime.MinValue)
			{
				if (FSieModel.SieFileInfo.SieType == "4")
					FMessages.Add(TSieMessageCode.smcNoJournalEntriesInSieFile, Fmt(Strs.NoJournalEntriesInSieFileStr, SieFileName), false);
			}
			else if (Last > First.AddMonths(18))
				FMessages.Add(TSieMessageCode.smcMoreThan18MonthsBetweenFirstAndLastJournalEntry, Fmt(Strs.MoreThan18MonthsBetweenFirstAndLastJournalEntryStr, DateStr(First), DateStr(Last)), false);
		}

		private static string DateStr(TDateTime ADate)
		{
			return DateStr((DateTime)ADate);
		}

		private static string DateStr(DateTime ADate)
		{
			return ADate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// PC8 (code page 437) is the format's text. A file that seems written in the Windows code page (its
		/// Swedish letters are the Windows ones) is read as such, after asking the user when the option says so.
		/// </summary>
		private string Decode(byte[] ABytes)
		{
			int Pc8Letters = 0, WindowsLetters = 0;
			foreach (byte B in ABytes)
				if (B == 0x86 || B == 0x84 || B == 0x94 || B == 0x8F || B == 0x8E || B == 0x99 || B == 0x82 || B == 0x81 || B == 0x9A)
					Pc8Letters++;
				else if (B == 0xE5 || B == 0xE4 || B == 0xF6 || B == 0xC5 || B == 0xC4 || B == 0xD6 || B == 0xE9 || B == 0xFC || B == 0xDC)
					WindowsLetters++;
			bool UseWindows = WindowsLetters > Pc8Letters;
			if (UseWindows && (SieReaderOptions & TSieReaderOptions.AskForCodePageConversion) != 0)
			{
				if (FSieWaitForm != null)
					FSieWaitForm.Hide();
				var Form = new SieCodePageConversionFormUnit.TSieCodePageConversionForm(null, FHelpTopicIdForChartOfAccountsTypeForm, FShowHelpButton, FUse16ColorIcons, SieCodePageConversionFormUnit.TSieCodePageConversionForm.FormOptions.None);
				try
				{
					int Answer = Form.ShowModal();
					if (Answer == Elrevia.Vcl.Units.Controls.mrNo)
						UseWindows = false;
					else if (Answer != Elrevia.Vcl.Units.Controls.mrYes)
						FMessages.Add(TSieMessageCode.ReadingCancelledByUser, Strs.ReadingCancelledByUserStr, true);
				}
				finally
				{
					Form.Free();
				}
				if (FSieWaitForm != null)
					FSieWaitForm.Show();
			}
			return Encoding.GetEncoding(UseWindows ? 1252 : 437).GetString(ABytes);
		}

		/// <summary>A SIE file's first line that is not empty is a record, and the file has #FLAGGA or #SIETYP.</summary>
		private static bool IsSieText(string[] ALines)
		{
			bool FirstSeen = false, HasSieLabel = false;
			foreach (string RawLine in ALines)
			{
				string Line = RawLine.Trim();
				if (Line.Length == 0)
					continue;
				if (!FirstSeen && !Line.StartsWith("#"))
					return false;
				FirstSeen = true;
				string Label = Line.Split(' ', '\t')[0].ToUpperInvariant();
				if (Label == "#FLAGGA" || Label == "#SIETYP")
					HasSieLabel = true;
			}
			return HasSieLabel;
		}

		private bool IsExpectedType()
		{
			string SieType = FSieModel.SieFileInfo.SieType;
			if ((ExpectedSieTypes & TSetOfSieTypes.stInternal) != 0 && SieType == "4" && FSieModel.SieFileInfo.SoftwareProduct == InternalProgramName)
				return true;
			switch (SieType)
			{
				case "1":
				case "2":
				case "3":
					return (ExpectedSieTypes & TSetOfSieTypes.stStandard) != 0;
				case "4":
					return (ExpectedSieTypes & (FHasBalances ? TSetOfSieTypes.steE : TSetOfSieTypes.stxE)) != 0;
				default:
					return false;
			}
		}

		/// <summary>The #PROGRAM name of the program's own closing-of-books files.</summary>
		public static string InternalProgramName = "Cyvevia";

		// ---- fields of a record -----------------------------------------------------------------------------

		/// <summary>
		/// Splits a record into its label and fields: fields are separated by spaces or tabs, "..." is one field
		/// (\" and \\ inside), {...} is one field holding the object list.
		/// </summary>
		internal static List<string> SplitFields(string ALine, bool AIgnoreIllegalCharacters)
		{
			var Fields = new List<string>();
			int I = 0, N = ALine.Length;
			while (I < N)
			{
				char Ch = ALine[I];
				if (Ch == ' ' || Ch == '\t')
				{
					I++;
					continue;
				}
				var Field = new StringBuilder();
				if (Ch == '"')
				{
					I++;
					while (I < N && ALine[I] != '"')
					{
						if (ALine[I] == '\\' && I + 1 < N && (ALine[I + 1] == '"' || ALine[I + 1] == '\\'))
							I++;
						// Control characters may not stand in a text: dropped, or the line is not parsed.
						if (ALine[I] < ' ' || ALine[I] == '\x7F')
						{
							if (!AIgnoreIllegalCharacters)
								throw new FormatException("otillåtet tecken (" + (int)ALine[I] + ") i text");
						}
						else
							Field.Append(ALine[I]);
						I++;
					}
					if (I >= N)
						throw new FormatException("\" saknas");
					I++;
				}
				else if (Ch == '{')
				{
					I++;
					int Depth = 1;
					while (I < N && Depth > 0)
					{
						if (ALine[I] == '"')
						{
							Field.Append(ALine[I++]);
							while (I < N && ALine[I] != '"')
								Field.Append(ALine[I++]);
						}
						else if (ALine[I] == '{')
							Depth++;
						else if (ALine[I] == '}')
							Depth--;
						if (Depth > 0 && I < N)
							Field.Append(ALine[I]);
						I++;
					}
					if (Depth > 0)
						throw new FormatException("} saknas");
				}
				else
				{
					while (I < N && ALine[I] != ' ' && ALine[I] != '\t')
						Field.Append(ALine[I++]);
				}
				Fields.Add(Field.ToString());
			}
			return Fields;
		}

		private static string Field(List<string> AFields, int AIndex, bool ARequired = true)
		{
			if (AIndex < AFields.Count)
				return AFields[AIndex];
			if (ARequired)
				throw new FormatException(AFields[0] + ": fält " + AIndex + " saknas");
			return "";
		}

		private static decimal Amount(string AText)
		{
			decimal Result;
			if (!decimal.TryParse(AText, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out Result))
				throw new FormatException("\"" + AText + "\" är inget belopp");
			return Result;
		}

		private static double Quantity(string AText)
		{
			return AText.Length == 0 ? 0 : (double)Amount(AText);
		}

		private static int Int(string AText)
		{
			int Result;
			if (!int.TryParse(AText, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out Result))
				throw new FormatException("\"" + AText + "\" är inget tal");
			return Result;
		}

		private static TDateTime Date(string AText)
		{
			DateTime Result;
			if (!DateTime.TryParseExact(AText, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out Result))
				throw new FormatException("\"" + AText + "\" är inget datum");
			return (TDateTime)Result;
		}

		private TAccount AccountOf(string AAccountId)
		{
			bool CouldBeSpecial;
			if (!IsValidAccountNumber(AAccountId, out CouldBeSpecial))
			{
				FMessages.Add(TSieMessageCode.SieFileAccountNumberNotValid, Fmt(CouldBeSpecial ? Strs.SieFileSpecialAccountNumberNotAllowedStr : Strs.SieFileAccountNumberNotValidStr, FLineNo, AAccountId), true);
				return new TAccount { AccountId = AAccountId };
			}
			return FSieModel.AccountCollection.FindOrAdd(AAccountId.Trim());
		}

		private static T AddBalance<T>(List<T> AList, int AYearIndex, decimal AAmount, double AQuantity) where T : TAccountBalance, new()
		{
			T Balance = AList.Find(B => B.YearIndex == AYearIndex);
			if (Balance == null)
			{
				Balance = new T { YearIndex = AYearIndex };
				AList.Add(Balance);
			}
			Balance.Amount = AAmount;
			Balance.Quantity = AQuantity;
			return Balance;
		}

		// ---- records ------------------------------------------------------------------------------------------

		private void ReadLine(string ALine)
		{
			if (ALine == "{")
			{
				if (FJournalEntry == null)
					throw new FormatException("{ utan #VER");
				return;
			}
			if (ALine == "}")
			{
				if (FJournalEntry == null)
					throw new FormatException("} utan #VER");
				FJournalEntry = null;
				return;
			}
			if (!ALine.StartsWith("#"))
				throw new FormatException(ALine);
			List<string> F = SplitFields(ALine, (SieReaderOptions & TSieReaderOptions.sroIgnoreIllegalCharactersInSingleStringText) != 0);
			string Label = F[0].ToUpperInvariant();
			if (FJournalEntry != null && Label != "#TRANS" && Label != "#RTRANS" && Label != "#BTRANS")
				throw new FormatException(Label + " inom #VER");
			TSieFileInfo Info = FSieModel.SieFileInfo;
			TSieCompany Company = FSieModel.SieCompany;
			switch (Label)
			{
				case "#FLAGGA": Info.Flag = Int(Field(F, 1)); break;
				case "#PROGRAM": Info.SoftwareProduct = Field(F, 1); Info.SoftwareVersion = Field(F, 2, false); break;
				case "#FORMAT": Info.Format = Field(F, 1); break;
				case "#GEN": Info.GeneratedDate = Date(Field(F, 1)); Info.GeneratedBy = Field(F, 2, false); break;
				case "#SIETYP": Info.SieType = Field(F, 1); Int(Info.SieType); break;
				case "#PROSA": Info.Comment = Field(F, 1); break;
				case "#VALUTA": Info.CurrencyCode = Field(F, 1); break;
				case "#KSUMMA": Info.HasChecksum = true; break;
				case "#FTYP": Company.CompanyType = Field(F, 1); break;
				case "#FNR": Company.Id = Field(F, 1); break;
				case "#ORGNR": Company.OrganizationalNumber = Field(F, 1); break;
				case "#BKOD": Company.BranchCode = Int(Field(F, 1)); break;
				case "#ADRESS":
					Company.Contact = Field(F, 1, false);
					Company.AddressLine1 = Field(F, 2, false);
					string PostAddress = Field(F, 3, false).Trim();
					// "113 50 Stockholm": the post code is the leading digits and spaces.
					int Pos = 0;
					while (Pos < PostAddress.Length && (char.IsDigit(PostAddress[Pos]) || PostAddress[Pos] == ' '))
						Pos++;
					Company.PostCode = PostAddress.Substring(0, Pos).Trim();
					Company.City = PostAddress.Substring(Pos).Trim();
					Company.Telephone = Field(F, 4, false);
					break;
				case "#FNAMN": Company.Name = Field(F, 1); break;
				case "#TAXAR": Company.TaxYear = Int(Field(F, 1)); break;
				case "#KPTYP": Company.ChartOfAccountsTypeRecord = Field(F, 1); break;
				case "#RAR":
					int YearIndex = Int(Field(F, 1));
					if (FSieModel.FinancialYearCollection.FindFinancialYearByYearIndex(YearIndex) != null)
						throw new FormatException("#RAR " + YearIndex + " finns redan");
					FSieModel.FinancialYearCollection.Add(YearIndex, Date(Field(F, 2)), Date(Field(F, 3)));
					break;
				case "#KONTO": AccountOf(Field(F, 1)).AccountName = Field(F, 2, false); break;
				case "#KTYP":
					string AccountType = Field(F, 2).ToUpperInvariant();
					if (AccountType != "T" && AccountType != "S" && AccountType != "K" && AccountType != "I")
						throw new FormatException("#KTYP " + AccountType);
					AccountOf(Field(F, 1)).AccountType = AccountType;
					break;
				case "#ENHET": AccountOf(Field(F, 1)).Unit = Field(F, 2); break;
				case "#SRU": AccountOf(Field(F, 1)).SRUCodes.Add(Int(Field(F, 2))); break;
				case "#IB":
					FHasBalances = true;
					AddBalance(AccountOf(Field(F, 2)).OpeningBalances, Int(Field(F, 1)), Amount(Field(F, 3)), Quantity(Field(F, 4, false)));
					break;
				case "#UB":
					FHasBalances = true;
					AddBalance(AccountOf(Field(F, 2)).ClosingBalances, Int(Field(F, 1)), Amount(Field(F, 3)), Quantity(Field(F, 4, false)));
					break;
				case "#RES":
					FHasBalances = true;
					AddBalance(AccountOf(Field(F, 2)).ResultBalances, Int(Field(F, 1)), Amount(Field(F, 3)), Quantity(Field(F, 4, false)));
					break;
				case "#PSALDO":
					FHasBalances = true;
					int PsYear = Int(Field(F, 1));
					int Period = Int(Field(F, 2));
					TAccount PsAccount = AccountOf(Field(F, 3));
					// Only the account's total (an empty object list) is kept; object balances are not.
					if (Field(F, 4).Trim().Length == 0)
						PsAccount.PeriodBalances.Add(new TPeriodBalance { YearIndex = PsYear, Period = Period, Amount = Amount(Field(F, 5)), Quantity = Quantity(Field(F, 6, false)) });
					else
						Amount(Field(F, 5));
					break;
				case "#VER": ReadJournalEntry(F); break;
				case "#TRANS": ReadLedgerEntry(F); break;
				case "#RTRANS":
				case "#BTRANS":
					// #RTRANS is followed by the same row as #TRANS, #BTRANS is a removed row: neither counts.
					if (FJournalEntry == null)
						throw new FormatException(Label + " utan #VER");
					break;
			}
		}

		private void ReadJournalEntry(List<string> F)
		{
			FJournalId = Field(F, 1, false);
			var JournalEntry = new TJournalEntry
			{
				JournalEntryOriginalId = Field(F, 2, false),
				JournalEntryDate = Date(Field(F, 3)),
				Text = Field(F, 4, false),
				Signature = Field(F, 6, false)
			};
			string RegistrationDate = Field(F, 5, false);
			JournalEntry.RegistrationDate = RegistrationDate.Length > 0 ? Date(RegistrationDate) : JournalEntry.JournalEntryDate;
			FJournalEntry = JournalEntry;
			FJournalEntryYear = FSieModel.FinancialYearCollection.FindFinancialYearByDate(JournalEntry.JournalEntryDate);
			if (FJournalEntryYear == null)
				FMessages.Add(TSieMessageCode.SieFileJournalEntryOutsideFinancialYears, Fmt(Strs.SieFileJournalEntryOutsideFinancialYearsStr, FLineNo, Field(F, 3)), false);
			else
				FJournalEntryYear.JournalCollection.FindOrAdd(FJournalId).JournalEntryCollection.Add(JournalEntry);
		}

		private void ReadLedgerEntry(List<string> F)
		{
			if (FJournalEntry == null)
				throw new FormatException("#TRANS utan #VER");
			var LedgerEntry = new TLedgerEntry
			{
				AccountId = AccountOf(Field(F, 1)).AccountId,
				Objects = Field(F, 2),
				Amount = Amount(Field(F, 3)),
				Text = Field(F, 5, false),
				Quantity = Quantity(Field(F, 6, false)),
				Signature = Field(F, 7, false)
			};
			string TransactionDate = Field(F, 4, false);
			LedgerEntry.TransactionDate = TransactionDate.Length > 0 ? Date(TransactionDate) : FJournalEntry.JournalEntryDate;
			FJournalEntry.LedgerEntries.Add(LedgerEntry);
		}
	}
}
