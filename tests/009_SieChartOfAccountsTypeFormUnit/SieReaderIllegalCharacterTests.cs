// The reader's option for control characters in a text: the audit program's import clears it, so such a line is
// reported; with it the characters are dropped.
using System;
using System.IO;
using System.Text;
using SieReaderMessagesUnit;
using SieReaderTypesUnit;
using Xunit;

namespace SieChartOfAccountsTypeFormUnit.Tests
{
	public class SieReaderIllegalCharacterTests
	{
		[Fact]
		public void AControlCharacterInATextIsReportedUnlessIgnored()
		{
			string FileName = Path.Combine(Path.GetTempPath(), "sie_" + Guid.NewGuid().ToString("N") + ".se");
			File.WriteAllBytes(FileName, Encoding.GetEncoding(437).GetBytes("#FLAGGA 0\r\n#SIETYP 1\r\n#FNAMN \"Bager\u0001 Bo AB\"\r\n#RAR 0 20240101 20241231\r\n"));
			try
			{
				foreach (bool Ignore in new[] { false, true })
				{
					var Reader = new SieReaderUnit.TSieReader { SieFileName = FileName, ExpectedSieTypes = TSieReaderTypes.Sie1xAnd2xAnd3xAnd4E, SieReaderOptions = TSieReaderOptions.None };
					if (Ignore)
						Reader.SieReaderOptions |= TSieReaderOptions.sroIgnoreIllegalCharactersInSingleStringText;
					SieModelUnit.TSieModel Model = null;
					TSieReaderMessages Messages = null;
					Reader.Read(ref Model, ref Messages);
					Assert.Equal(Ignore, Messages.IsAllowedToUse());
					if (Ignore)
						Assert.Equal("Bager Bo AB", Model.SieCompany.Name);
					else
						Assert.Equal(TSieMessageCode.SieFileLineNotParsed, Messages.MessageCodeByMessageIndex(0));
				}
			}
			finally
			{
				File.Delete(FileName);
			}
		}
	}
}
