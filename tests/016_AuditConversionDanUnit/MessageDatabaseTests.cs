// The message database: messages written to a record stream by number and read back through its index, with their
// %1..%N parameters filled in.
using Elrevia.Vcl;
using MessageRecordStreamHackUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class MessageDatabaseTests
	{
		[Fact]
		public void MessagesWrittenAreFoundByNumberWithTheirParameters()
		{
			TMemoryStream Stream = new TMemoryStream();
			TMessageRecordStreamHack Writer = new TMessageRecordStreamHack(Stream, TRsOpenState.rsOpenWrite);
			Writer.AddMessage(1455, "Du har ikke indlæst en SIE-fil til %1", "Indlæs %1 først");
			Writer.AddMessage(8821, "Filen findes", "");
			Writer.EndAdd();

			TMessageRecordStreamHack Reader = new TMessageRecordStreamHack(Stream, TRsOpenState.rsOpenRead);
			string Message = null, Explanation = null;
			Assert.True(Reader.GetMessage(1455, new[] { "Transaktionsanalys" }, ref Message, ref Explanation));
			Assert.Equal("Du har ikke indlæst en SIE-fil til Transaktionsanalys", Message);
			Assert.Equal("Indlæs Transaktionsanalys først", Explanation);
			Assert.True(Reader.GetMessage(8821, new string[0], ref Message, ref Explanation));
			Assert.Equal("Filen findes", Message);
			Assert.False(Reader.GetMessage(1, new string[0], ref Message, ref Explanation));
		}
	}
}
