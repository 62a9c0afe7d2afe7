// TMessageRecordStreamHack.ReadData (not in the tree; the record stream's FindData calls it): reads back a message as
// WriteData wrote it, the message text and then the explanation, each a 2-byte length and that many one-byte
// characters. A read failure is shown to the user and reported as false, as in WriteData.
using Elrevia.Vcl;

namespace MessageRecordStreamHackUnit
{
  public partial class TMessageRecordStreamHack
  {
    protected internal override bool ReadData(TStream S, ref TStoredMessage StoredMessage)
    {
      bool result = false;
      try
      {
        StoredMessage.Message = ReadText(S);
        StoredMessage.Explanation = ReadText(S);
        result = true;
      }
      catch (System.Exception E)
      {
        Elrevia.Vcl.Units.Forms.Application.ShowException(E);
      }
      return result;
    }

    static string ReadText(TStream S)
    {
      ushort StrLen = 0;
      S.ReadBuffer(ref StrLen, 2);
      char[] Chars = new char[StrLen];
      if (StrLen > 0u)
        S.ReadBuffer(Chars, StrLen);
      return new string(Chars);
    }
  }
}
