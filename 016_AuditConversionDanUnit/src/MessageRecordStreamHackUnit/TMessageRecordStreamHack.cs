/*
 * Stores numbered messages, each with an explanation, in a record stream and reads them back with
 * numbered placeholders filled in. AddMessage passes a record to the base class's AddData, while
 * the WriteData and GetIndexKey overrides define how a record is serialized and keyed. GetMessage
 * first scans a ten-slot ring cache and otherwise falls back to FindData with the same key. It
 * caches any hit and then runs InsertParams on both the message and the explanation.
 */
using ElreviaSysUtils = Elrevia.Delphi.SysUtils;
using ElreviaCyveviaGui = Elrevia.Delphi.CyveviaGui;
using ElreviaCyveviaTree = Elrevia.Delphi.CyveviaTree;
using ElreviaSystem = Elrevia.Delphi.System;
using ElreviaSysInit = Elrevia.Delphi.SysInit;
using ElreviaForms = Elrevia.Vcl.Forms;
using Elrevia.Vcl;
namespace MessageRecordStreamHackUnit
{
  using System.Runtime.InteropServices;
  using AddressManagerUnit;
  using DebugUnit;
  using EnvironmentUnit;
  using GlobalDefs;
  using GlobalFunctions;
  using LogInterfaceUnit;
  using LogNetUnit;
  using CyveviaStringConstants;
  using Resources;
  using SearchUnit;
  using StructuredInformationUnit;
  using AnsiString = Elrevia.Delphi.AnsiString;
  using SysUtils = Elrevia.Vcl.Units.SysUtils;

  [Elrevia.Delphi.TUnitName("MessageRecordStreamHackUnit")]
  public partial class TMessageRecordStreamHack : TRecordStreamHack
  {
    /// <summary>
    /// Slot that the next AddCachedMessage writes to; always kept in the range 0 to 9.
    /// </summary>
    internal int FCachedIndex;
    /// <summary>
    /// Ring holding the last ten messages found through FindData; slots not yet written hold
    /// default records.
    /// </summary>
    internal TStoredMessage[] FCachedMessages = new TStoredMessage[10];

    /// <summary>
    /// Null becomes an empty byte array; text survives the round trip through FromAnsi only for
    /// characters that Encoding.Default can represent.
    /// </summary>
    private static AnsiString ToAnsi(string Value)
    {
      AnsiString result = default(AnsiString);
      result.Data = System.Text.Encoding.Default.GetBytes((Value != null) ? Value : "");
      return result;
    }

    private static string FromAnsi(AnsiString Value)
    {
      return (Value.Data != null) ? System.Text.Encoding.Default.GetString(Value.Data) : "";
    }

    /// <summary>
    /// Replaces %1, %2 … %n in Text with Args[0], Args[1] … Args[n-1] in two passes. First, each
    /// placeholder becomes a marker built from control characters and its number; then each marker
    /// is cut out and the argument is inserted at its position. Because every placeholder is turned
    /// into a marker before any argument goes in, a "%1" inside an argument is not substituted
    /// again. For example, "Open %1 in %2" with args "a.txt" and "C" gives "Open a.txt in C". Empty
    /// text or no args return at once and leave the placeholders in place.
    /// </summary>
    internal void InsertParams(ref string Text, [System.Runtime.InteropServices.In] params string[] Args)
    {
      uint FoundPos = 0;
      int i = default(int);
      int ReplaceLimit = default(int);
      int InsertLimit = default(int);
      if ((SysUtils.CompareStr(Text, "") == 0) || (((Args != null) ? Args.Length : 0) == 0))
        return;
      int PosX = 1;
      {
        ReplaceLimit = ((Args != null) ? Args.Length : 0) - 1;
        i = 0;
        if (ReplaceLimit >= i)
        {
          ReplaceLimit++;
          do
          {
            string o = "%" + SysUtils.IntToStr(PosX);
            string n = "|^\u0001\n" + SysUtils.IntToStr(PosX) + "\r\n\u0002~|";
            Text = SysUtils.StringReplace(Text, o, n, TReplaceFlags.rfReplaceAll);
            PosX++;
            i++;
          }
          while (i != ReplaceLimit);
        }
      }
      PosX = 1;
      {
        InsertLimit = ((Args != null) ? Args.Length : 0) - 1;
        i = 0;
        if (InsertLimit >= i)
        {
          InsertLimit++;
          do
          {
            string Marker = "|^\u0001\n" + SysUtils.IntToStr(PosX) + "\r\n\u0002~|";
            // Repeats until no more of this marker is found, so a placeholder used twice gets the
            // argument in both places; Text is converted to AnsiString again on each round because
            // it has changed.
            while (Units.MessageRecordStreamHackUnit.systoolscopy_StrStPosL(ToAnsi(Text), ToAnsi(Marker), ref FoundPos))
            {
              Text = FromAnsi(Units.MessageRecordStreamHackUnit.systoolscopy_StrStDeleteL(ToAnsi(Text), FoundPos, (uint)(((Marker != null) ? Marker.Length : 0))));
              Text = FromAnsi(Units.MessageRecordStreamHackUnit.systoolscopy_StrStInsertL(ToAnsi(Text), ToAnsi(Args[i]), FoundPos));
            }
            PosX++;
            i++;
          }
          while (i != InsertLimit);
        }
      }
    }

    /// <summary>
    /// Writes into the current slot and wraps at 10, so the eleventh cached message overwrites the
    /// first one.
    /// </summary>
    internal void AddCachedMessage([System.Runtime.InteropServices.In] TStoredMessage aMessage)
    {
      FCachedMessages[FCachedIndex] = aMessage;
      FCachedIndex = FCachedIndex + 1;
      if (FCachedIndex == 10)
        FCachedIndex = 0;
    }

    /// <summary>
    /// Scans all ten slots and takes the first record with a matching number; on a miss aMessage is
    /// left untouched.
    /// </summary>
    internal bool GetCachedMessage(int aMessageNo, ref TStoredMessage aMessage)
    {
      int i = default(int);
      bool result = false;
      {
        i = 0;
        do
        {
          if (FCachedMessages[i].MessageNo == aMessageNo)
          {
            aMessage = FCachedMessages[i];
            result = true;
            break;
          }
          i++;
        }
        while (i != 10);
      }
      return result;
    }

    protected internal override string GetIndexKey(ref object Data)
    {
      // Message 42 gives the key "42", which is the same text that GetMessage passes to FindData.
      return SysUtils.IntToStr((((TStoredMessage)Data)).MessageNo);
    }

    /// <summary>
    /// Writes the message and then the explanation, each as a 2-byte length followed by the
    /// characters; texts longer than 255 are cut to their first 255. An exception is shown through
    /// Application.ShowException, and the method then returns false instead of throwing.
    /// </summary>
    protected internal override bool WriteData(TStream S, ref object Data)
    {
      ushort StrLen = default(ushort);
      bool result = false;
      try
      {
        TStoredMessage M = (TStoredMessage)Data;
        string MessageText = M.Message;
        StrLen = 0;
        if (((MessageText != null) ? MessageText.Length : 0) > 255)
          StrLen = 255;
        else
          StrLen = (ushort)((MessageText != null) ? MessageText.Length : 0);
        S.WriteBuffer(StrLen, 2);
        
        if (StrLen > 0u)
          S.WriteBuffer(M.Message.ToCharArray(), StrLen);
        
        string ExplanationText = M.Explanation;
        StrLen = 0;
        if (((ExplanationText != null) ? ExplanationText.Length : 0) > 255)
          StrLen = 255;
        else
          StrLen = (ushort)((ExplanationText != null) ? ExplanationText.Length : 0);
        S.WriteBuffer(StrLen, 2);
        
        if (StrLen > 0u)
          S.WriteBuffer(M.Explanation.ToCharArray(), StrLen);
        
        result = true;
      }
      catch (System.Exception E)
      {
        Elrevia.Vcl.Units.Forms.Application.ShowException(E);
      }
      return result;
    }

    public void AddMessage(int aMessageNo, string aMessage, string aExplanation)
    {
      TStoredMessage StoredMessage = default(TStoredMessage);
      StoredMessage.MessageNo = aMessageNo;
      StoredMessage.Message = aMessage;
      StoredMessage.Explanation = aExplanation;
      // Boxed so that the base AddData can take it by reference.
      object Data = StoredMessage;
      AddData(ref Data);
      StoredMessage = (TStoredMessage)Data;
    }

    public bool GetMessage(int aMessageNo, [System.Runtime.InteropServices.In] string[] aArgs, ref string aMessage, ref string aExplanation)
    {
      bool result = default(bool);
      TStoredMessage StoredMessage = default(TStoredMessage);
      if (GetCachedMessage(aMessageNo, ref StoredMessage))
        result = true;
      else
      {
        result = FindData(SysUtils.IntToStr(aMessageNo), ref StoredMessage);
        if (result)
        {
          // Sets the number from the request before caching, so later cache scans match this entry
          // whatever FindData filled in.
          StoredMessage.MessageNo = aMessageNo;
          AddCachedMessage(StoredMessage);
        }
      }
      // On a miss, both ref arguments keep their incoming values.
      if (result)
      {
        aMessage = StoredMessage.Message;
        aExplanation = StoredMessage.Explanation;
        InsertParams(ref aMessage, aArgs);
        InsertParams(ref aExplanation, aArgs);
      }
      return result;
    }

    static TMessageRecordStreamHack()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MessageRecordStreamHackUnit.Units.MessageRecordStreamHackUnit).TypeHandle);

    }

    public TMessageRecordStreamHack(string FileName, bool KeepOpen, TRsOpenState RsOpenState) : base(FileName, KeepOpen, RsOpenState)
    {
    }

    public TMessageRecordStreamHack(TStream Stream, TRsOpenState RsOpenState) : base(Stream, RsOpenState)
    {
    }

    public TMessageRecordStreamHack()
    {
    }
  }
}
