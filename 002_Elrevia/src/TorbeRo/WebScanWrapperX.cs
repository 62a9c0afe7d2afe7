/*
 * Wraps a scanner control for a command-driven host. The constructor builds the control, hosts it
 * on a camera-view form, writes a fixed set of system settings, routes its events to static
 * handlers in a shared unit and publishes the window handle and control through static fields
 * there. OnScanMessage turns each posted message code into a status line sent through
 * WriteStateStr, sets or clears DecodeValid and can start another scan. GetDecodeResults then
 * turns the latest decode, or a blank record when none is valid, into INI-style text with a
 * timestamp and a cropped copy of the last frame. The record types below hold those parsed
 * results, and a worker thread reads commands from standard input and runs each one on the main
 * thread.
 */
using System;
using System.Runtime.InteropServices;   // for [StructLayout...]
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;

namespace TorbeRo
{
  using global::System;
  using global::Elrevia.Delphi;
  using global::Elrevia.Vcl;
  /// <summary>
  /// Owns the scanner control and its host form. WriteStateStr is invoked with no null check, so it
  /// has to be assigned before any message or key is passed in.
  /// </summary>
  [Elrevia.Delphi.TUnitName("TorbeRo")]
  public class TWebscanWrapper : System.IDisposable
  {
    /// <summary>
    /// Created in the constructor and also stored in a static field at its end, so the shared event
    /// handlers use this same instance.
    /// </summary>
    internal global::TruCheckUSB.TruCheckControl TCControl;
    /// <summary>
    /// Snapshot of the control's settings; SetAperture fetches a fresh copy before changing it, so
    /// edits made elsewhere are kept.
    /// </summary>
    internal global::TruCheckRemote.SystemSettings Settings;
    internal global::System.Windows.Forms.Form CameraViewForm;
    /// <summary>
    /// Folder under common application data; the constructor creates it and sets it as the
    /// control's working directory before InitControl runs.
    /// </summary>
    internal String SettingsDir;
    /// <summary>
    /// Set when InitControl returns false or throws.
    /// </summary>
    internal bool DemoMode;
    /// <summary>
    /// Set by message code 0 and cleared by code 1 and by GetScan; it decides whether
    /// GetDecodeResults parses real results or builds a blank record.
    /// </summary>
    internal bool DecodeValid;
    /// <summary>
    /// Copied into a static field at the end of the constructor; Dispose replaces that static copy
    /// with -1.
    /// </summary>
    public IntPtr Handle;  // THandle

    public TWriteStrProc WriteStateStr;
    /// <summary>
    /// Holds the same object as the static LastImage after message code 3, not a separate copy.
    /// </summary>
    public global::System.Drawing.Bitmap Image;

    /// <summary>
    /// Writes the key code and the shift set as hexadecimal values, so key 65 appears as 41 before
    /// the colon.
    /// </summary>
    public void PassOnKeyDown(ushort Key, TShiftState Shift)
    {
      WriteStateStr("KeyPress:" + global::Elrevia.Vcl.Units.SysUtils.Format("%x:%x", new Object[] { Key, ((uint)(int) Shift) }));
    }

    public void OnScanMessage(ref TMessage msg)
    {
      // Only the low byte of WParam counts, read as a signed byte; codes outside 0 to 5 produce no
      // output and change no state.
      switch (((sbyte) (THandleHelper.op_Implicit(msg.WParam))))
      {
        case 0:
          DecodeValid = true;
          WriteStateStr("Decoded");
          break;
        case 1:
          DecodeValid = false;
          WriteStateStr("NotDecoded");
          break;
        // Reports searching and then starts another scan through GetScan, which also clears
        // DecodeValid.
        case 2:
          WriteStateStr("Searching");
          GetScan();
          break;
        case 3:
          // GetImage builds the thumbnail text from LastImage before Image is pointed at that same
          // frame.
          WriteStateStr("NewImage:" + GetImage());
          Image = global::TorbeRo.Units.TorbeRo.LastImage;
          break;
        case 4:
          WriteStateStr("Ignored");
          break;
        case 5:
          // Code 5 is a component dialog, and the low byte of LParam selects which one.
          switch (((sbyte) (THandleHelper.op_Implicit(msg.LParam))))
          {
            case 0:
              WriteStateStr("Calibrated");
              break;
            case 1:
              WriteStateStr("SetPixelSize");
              break;
            // Any other dialog is shown to the user with the caption and text kept in static
            // fields by the shared unit.
            default:
              global::Elrevia.Vcl.Units.Dialogs.ShowMessageFmt(
                "Unknown component dialog: \"%s: %s\"",
                new Object[] { global::TorbeRo.Units.TorbeRo.DialogCaption, global::TorbeRo.Units.TorbeRo.DialogText });
              break;
          }
          break;
      }
    }

    /// <summary>
    /// Both limits are scaled by 100 and rounded to even, so 5.25 becomes 525 and 0.125 becomes 12.
    /// The result is true whatever the control does.
    /// </summary>
    public bool Calibrate(double RMin, double RMax)
    {
      TCControl.Calibrate((int) Math.Round(RMin * 100), (int) Math.Round(RMax * 100), false);
      bool Result = true;
      return
        Result;
    }

    public String GetCameraSerialNumber()
    {
      String Result = TCControl.ImagerSerialNumber;
      return
        Result;
    }

    public String GetComponentVersion()
    {
      String Result = TCControl.ProductVersion;
      return
        Result;
    }

    /// <summary>
    /// Clears DecodeValid before starting, so a decode from an earlier scan is not reported for
    /// this one.
    /// </summary>
    public bool GetScan()
    {
      bool Result = true;
      DecodeValid = false;
      TCControl.StartScan();
      return
        Result;
    }

    public String GetDecodeResults()
    {
      // The arrays allocated here are replaced when a parsed or blank record is assigned below.
      DecodeResultTypes.TParsedDecodeResults DecodeResults = new DecodeResultTypes.TParsedDecodeResults();
      DecodeResults.__Initialize__();

      String Result;
      if (DecodeValid)
      {
        global::TruCheckUSB.DecodeResults AResults;
        try
        {
          // On failure the returned text is an error message rather than INI text, so callers can
          // tell the two apart by its prefix.
          AResults = TCControl.GetDecodeResults();
        }
        catch (Exception E)
        {
          Result = "Exception getting decode results: " + E.Message;
          return
            Result;
        }
        try {
          DecodeResults = global::ParseDecodeResults.Units.ParseDecodeResults.GetParsedDecodeResults(AResults, TCControl);
          // Gives the record its own copies of the nested arrays instead of sharing them with the
          // record the parser returned.
          DecodeResults.CopyArrays();
        }
        catch (Exception E)
        {
          Result = "Exception parsing decode results: " + E.Message;
          return
            Result;
        }
      }
      else
      {
        // Used when no valid decode is flagged; DC and the three count fields are zeroed before
        // the record is saved.
        DecodeResults = global::ParseDecodeResults.Units.ParseDecodeResults.GetBlankDecodeResults(TCControl);
        DecodeResults.CopyArrays();
        DecodeResults.ISO16022Parameters.DC = 0;
        DecodeResults.ISO16022Parameters.QZCount = 0;
        DecodeResults.ISO16022Parameters.TRCount = 0;
        DecodeResults.ISO16022Parameters.CTCount = 0;
      }
      try {
        DecodeResults.When = global::ISOTime.Units.ISOTime.MakeISO8601Time();
        DecodeResults.Image = GetBitMap();

        // An empty file name makes the INI object a buffer in memory; SaveResults fills it and
        // GetStrings turns it into text lines.
        TMemIniFile MemIniFile = new TMemIniFile("");

        global::PersistDecodeResults.Units.PersistDecodeResults.SaveResults(DecodeResults, MemIniFile);

        TStringList StringList = new TStringList();
        MemIniFile.GetStrings(StringList);
        // An empty section list yields the fixed notice rather than empty text.
        if (StringList.Count > 0)
          Result = StringList.Text;
        else
          Result = "No data in decode results!";
        StringList.Free();
        MemIniFile.Free();
      }
      catch (Exception E)
      {
        Result = "Exception creating decode results: " + E.Message;
      }

      return
        Result;
    }

    /// <summary>
    /// Integer division truncates: 15 becomes 150/25 = 6, and 12 becomes 120/25 = 4, not 4.8.
    /// </summary>
    public void SetAperture(int Aperture)
    {
      Settings = TCControl.GetSystemSettings();
      Settings.txtImgAper = global::Elrevia.Vcl.Units.SysUtils.Format("%d", new Object[] { ((Aperture * 10) / 25) });

      TCControl.SetSystemSettings(Settings);
    }

    /// <summary>
    /// Restores the application, shows the form if it is hidden, moves it to x 640, y 0 and brings
    /// it to the front.
    /// </summary>
    public void ShowForm()
    {
      global::Elrevia.Vcl.Units.Forms.Application.Restore();
      if (!CameraViewForm.Visible)
        CameraViewForm.Show(Control.FromChildHandle(IntPtr.Zero));
      CameraViewForm.SetDesktopLocation(640, 0);
      CameraViewForm.Visible = true;
      CameraViewForm.Activate();
      CameraViewForm.Select();
      CameraViewForm.BringToFront();
    }

    public void ShowGrid(bool Enlarge, byte Grid)
    {
      TCControl.ShowOriginalImage(Enlarge, Grid);
    }

    public void SaveDebugInfo()
    {
      TCControl.SaveDebugInfo();
    }

    /// <summary>
    /// Returns an empty 24-bit bitmap when there is no last frame; otherwise it crops the frame to
    /// the control's code area.
    /// </summary>
    public TBitmap GetBitMap()
    {
      TBitmap Result = new TBitmap();
      Result.PixelFormat = TPixelFormat.pf24bit;
      if (global::TorbeRo.Units.TorbeRo.LastImage != null)
      {
        int ImageWidth = global::TorbeRo.Units.TorbeRo.LastImage.Width;
        int ImageHeight = global::TorbeRo.Units.TorbeRo.LastImage.Height;
        System.Drawing.Rectangle IntendedCodeArea = TCControl.CodeArea;
        // Negative offsets are clamped to 0, and a zero size means the full frame.
        if (IntendedCodeArea.X < 0)
          IntendedCodeArea.X = 0;
        if (IntendedCodeArea.Y < 0)
          IntendedCodeArea.Y = 0;
        if (IntendedCodeArea.Width == 0)
          IntendedCodeArea.Width = ImageWidth;
        if (IntendedCodeArea.Height == 0)
          IntendedCodeArea.Height = ImageHeight;
        // Round to fit
        if (IntendedCodeArea.X + IntendedCodeArea.Width > ImageWidth)
          IntendedCodeArea.Width = ImageWidth - IntendedCodeArea.X;
        // Example: a 640x480 frame with area (0, 20, 0, 500) gets width 640 and height 500 clamped
        // to 480 - 20 = 460.
        if (IntendedCodeArea.Y + IntendedCodeArea.Height > ImageHeight)
          IntendedCodeArea.Height = ImageHeight - IntendedCodeArea.Y;

        // Bitmap.Clone needs a rectangle inside the source image, which is why the clamping above
        // is done.
        Result.LoadFromBitmap(global::TorbeRo.Units.TorbeRo.LastImage.Clone(IntendedCodeArea, System.Drawing.Imaging.PixelFormat.Format24bppRgb));
        Result.PixelFormat = TPixelFormat.pf24bit;
      }
      return
        Result;
    }

    /// <summary>
    /// Scales LastImage to a 128x96 thumbnail and returns it as base64 text.
    /// </summary>
    public String GetImage()
    {
      String Result = "getting image...";
      using (System.Drawing.Image thumbnail = global::TorbeRo.Units.TorbeRo.LastImage.GetThumbnailImage(128, 96, null, IntPtr.Zero))
      using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(thumbnail))
        Result = global::TorbeRo.Units.TorbeRo.BitMapToBase64(bitmap);
      return
        Result;
    }

    public void SetFlatFieldCalibration(bool FFC)
    {
      TCControl.SetUseAdvancedCorrection(FFC);
    }

    /// <summary>
    /// Divides by 2.54 and rounds to even, so 254 gives 100 and 127 gives 50.
    /// </summary>
    public void SetPixelSize(int Size)
    {
      TCControl.SetPixDimension((int) Math.Round(Size / 2.54));
    }

    /// <summary>
    /// Reads a fresh copy of the system settings on every call.
    /// </summary>
    public int GetPixelMil()
    {
      int Result = TCControl.GetSystemSettings().pixelMil;
      return
        Result;
    }

    public int GetMilFactor()
    {
      int Result = TCControl.GetSystemSettings().milFactor;
      return
        Result;
    }

    /// <summary>
    /// The working directory is set before InitControl, and the form holds the control before it is
    /// shown.
    /// </summary>
    public TWebscanWrapper(Component AOwner, [THandle] IntPtr aHandle)
    {
      String Text;
      Handle = aHandle;

      TCControl = new global::TruCheckUSB.TruCheckControl();

      SettingsDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Axicon\2DVerifier";
      global::Elrevia.Vcl.Units.SysUtils.ForceDirectories(SettingsDir);
      TCControl.ChangeWorkingDirectory(SettingsDir);
      TCControl.Name = "TheTCC";
      CameraViewForm = new System.Windows.Forms.Form();
      CameraViewForm.Controls.Add(TCControl);
      CameraViewForm.Text = "Camera Image";
      CameraViewForm.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      CameraViewForm.AutoSize = true;
      try
      {
        // A false result or an exception from InitControl both put the wrapper in demo mode, and
        // construction carries on.
        DemoMode = !TCControl.InitControl(SettingsDir);
      }
      catch (Exception E)
      {
        Text = global::Elrevia.Vcl.Units.SysUtils.Format("InitControl threw exception %s", new Object[] { E.ToString() });
        TextOutput.Output.WriteWideString(Text, 0).WriteLn();
        global::Elrevia.Delphi.Units.System.DoneExcept();
        DemoMode = true;
      }

      TCControl.LoadActivePanels();

      // Settings are read before the context is switched to 2D, and that snapshot is then changed
      // and written back.
      Settings = TCControl.GetSystemSettings();
      TCControl.SetSettingsContext(TruCheckRemote.SystemSettings.ContextType.Context2D);

      // Fixed defaults: metric units, Data Matrix verification and averaged printing on; the other
      // verification, print and report-output flags are off.
      Settings.uccMode = (int)TruCheckRemote.UccMode.uccNone;
      Settings.metricSystem = true;
      Settings.verifyDmx = true;
      Settings.verifyRss = false;
      Settings.printSec = false;
      Settings.printAve = true;
      Settings.enableMil130FormatCheck = false;
      Settings.stickMax = 150;
      Settings.stickMin = 50;
      Settings.printAim = false;
      Settings.printAs9132 = false;
      Settings.printMil130Grade = false;
      Settings.lastMilSpec = TruCheckRemote.MilStandardSpec.None;
      Settings.saveReport = false;
      Settings.enableDotPeen = false;
      Settings.enableDpmGrade = false;
      Settings.outputPDF = false;
      Settings.outputWDO = false;
      Settings.outputCSV = false;
      Settings.outputTXT = false;
      Settings.outputHTML = false;
      Settings.useAdvancedCorrection = false;
      Settings.enableECCfailGrid = false;

      TCControl.SetSystemSettings(Settings);

      // Every event goes to a static handler in the shared unit rather than to this instance.
      TCControl.OnScanModeChange += new global::TruCheckUSB.ScanModeChangeEventHandler(global::TorbeRo.Units.TorbeRo.ScanModeChange);
      TCControl.TriggerEvent += new global::TruCheckUSB.TriggerEventHandler(global::TorbeRo.Units.TorbeRo.OnButtonPress);
      TCControl.ScanResults += new global::TruCheckUSB.ResultsEventHandler(global::TorbeRo.Units.TorbeRo.OnScanResults);
      TCControl.OnComponentMessage += new global::TruCheckUSB.MessageBoxEventHandler(global::TorbeRo.Units.TorbeRo.ComponentMessage);

      TCControl.SetLighting(TruCheckRemote.SelectedLighting.None);
      // Each new frame from the imager is passed to the shared NewImageHandler.
      TCControl.AddImagerFrameEvent(global::TorbeRo.Units.TorbeRo.NewImageHandler);

      ShowForm();

      // The Closing handler is attached only after ShowForm, so the first show happens without it.
      CameraViewForm.Closing += new CancelEventHandler(global::TorbeRo.Units.TorbeRo.CameraViewFormClosing);

      // The handle and control are published last, once the control is fully set up.
      global::TorbeRo.Units.TorbeRo.TheRalmevioWrapperHandle = Handle;
      global::TorbeRo.Units.TorbeRo.TheGlobalControl = TCControl;
    }

    protected internal bool Disposed_;
    /// <summary>
    /// Only resets the static handle to -1, and only the first time; repeat calls do nothing.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        global::TorbeRo.Units.TorbeRo.TheRalmevioWrapperHandle = THandleHelper.op_Implicit(-1);
        Disposed_ = true;
      }
    }

    public void Free()
    {
      global::Elrevia.Delphi.TObjectHelper.Free(this);
    }

    #region CLASSTYPE

    /// <summary>
    /// The members in this region forward class-reference queries to TObjectHelper and add no logic
    /// of their own.
    /// </summary>
    [return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ObjectClassRef))]
    public global::Elrevia.Delphi.ObjectClassRef ClassType()
    {
      return global::Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class-reference type passed as Self to the static helpers below.
    /// </summary>
    public class TWebscanWrapperClass : global::Elrevia.Delphi.ObjectClassRef
    {
    }

    [Elrevia.Delphi.TMethod(4u)]
    public static String ClassName(TWebscanWrapperClass Self)
    {
      return global::Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    [Elrevia.Delphi.TMethod(4u)]
    public static bool ClassNameIs(TWebscanWrapperClass Self, [In] String Name)
    {
      return global::Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Elrevia.Delphi.TMethod(4u)]
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public static Elrevia.Delphi.ObjectClassRef ClassParent(TWebscanWrapperClass Self)
    {
      return global::Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Elrevia.Delphi.TMethod(4u)]
    public static System.Type ClassInfo(TWebscanWrapperClass Self)
    {
      return global::Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Elrevia.Delphi.TMethod(4u)]
    public static bool InheritsFrom(TWebscanWrapperClass Self, global::Elrevia.Delphi.ObjectClassRef AClass)
    {
      return global::Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Elrevia.Delphi.TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TWebscanWrapperClass Self, [In] String AName)
    {
      return global::Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Elrevia.Delphi.TMethod(4u)]
    public static String MethodName(TWebscanWrapperClass Self, System.Reflection.MemberInfo ACode)
    {
      return global::Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    #endregion

    /// <summary>
    /// Forwards field lookup by name to TObjectHelper.
    /// </summary>
    public object FieldAddress([In] String AName)
    {
      return global::Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Forwards message dispatch to TObjectHelper.
    /// </summary>
    public void Dispatch(ref object Message)
    {
      global::Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
  }
}

namespace DecodeResultTypes
{
  [StructLayout(LayoutKind.Auto)]
  [Elrevia.Delphi.TUnitName("DecodeResultTypes")]
  public partial struct TParsedDecodeResults
  {
    /// <summary>
    /// Parsed verification record that is filled by the parser and saved by GetDecodeResults.
    /// </summary>
    public int NumberAveraged;
    public string Code;
    public double Grade;
    public int Aperture;
    public double[] Modulation;
    public bool AS9132Grade;
    public char[] ASCIIValues;
    public byte[] CodeWords;
    public TGeneralCharacteristics GeneralCharacteristics;
    public double ISO16022Grade;
    public TISO16022Parameters ISO16022Parameters;
    public TReaderInfo ReaderInfo;
    public TVersionInfo VersionInfo;
    public string When;
    public global::Elrevia.Vcl.TBitmap Histogram;
    public global::Elrevia.Vcl.TBitmap Image;
    public TOriginalText OriginalText;
    public string JobRef;
    public string UserName;
    public string CompName;
    public TPluginResult[] PluginResults;

    /// <summary>
    /// Allocates only the nested arrays of the two sub-records; Modulation, ASCIIValues, CodeWords
    /// and PluginResults stay null.
    /// </summary>
    public void __Initialize__()
    {
      GeneralCharacteristics.__Initialize__();
      ISO16022Parameters.__Initialize__();
    }

    /// <summary>
    /// Clones the nested arrays so copies of this struct stop sharing them; the arrays declared
    /// directly on this struct are left as they are.
    /// </summary>
    public void CopyArrays()
    {
      GeneralCharacteristics.CopyArrays();
      ISO16022Parameters.CopyArrays();
    }
  }

  [StructLayout(LayoutKind.Auto)]
  [Elrevia.Delphi.TUnitName("DecodeResultTypes")]
  public struct TGeneralCharacteristics
  {
    /// <summary>
    /// Two-element arrays once __Initialize__ has run.
    /// </summary>
    public int[] MatrixSize;
    public int[] DataSize;
    public double HorizontalBWG;
    public double VerticalBWG;
    public int EncodedCharacters;
    public int TotalCodewords;
    public int DataCodewords;
    public int ErrorCorrectionBudget;
    public int ErrorsCorrected;
    public double ErrorCapacityUsed;
    public string ErrorCorrectionType;
    public bool ImageIsBlackOnWhite;
    public double NominalXDim;
    public double ContrastUniformityVal;
    public int[] ContrastUniformityPos;
    public double MinReflectanceDiffVal;
    public double MinReflectanceDiffUpper;
    public double MinReflectanceDiffLower;

    public void __Initialize__()
    {
      MatrixSize = new int[2];
      DataSize = new int[2];
      ContrastUniformityPos = new int[2];
    }

    /// <summary>
    /// Calls Clone on each array, so all three must be set, for example by __Initialize__, or a
    /// NullReferenceException is thrown.
    /// </summary>
    public void CopyArrays()
    {
      MatrixSize = (int[]) MatrixSize.Clone();
      DataSize = (int[]) DataSize.Clone();
      ContrastUniformityPos = (int[]) ContrastUniformityPos.Clone();
    }
  }

  [StructLayout(LayoutKind.Auto)]
  [Elrevia.Delphi.TUnitName("DecodeResultTypes")]
  public struct TISO16022Parameters
  {
    public TISO16022ValueAndGrade UEC;
    public TISO16022ValueAndGrade SC;
    public double RMax;
    public double RMin;
    public double MOD_;
    public double RM;
    public TISO16022ValueAndGrade ANU;
    public TISO16022ValueAndGrade GNU;
    public double FPD;
    public double LLS;
    public double BLS;
    /// <summary>
    /// Fixed capacities of 6, 8 and 8, with QZCount, TRCount and CTCount kept as separate fields.
    /// </summary>
    public double[] QZ;
    public int QZCount;
    public TISO16022ValueAndGrade[] TR;
    public int TRCount;
    public double[] CT;
    public int CTCount;
    public TISO16022ValueAndGrade AG;
    public double DC;

    public void __Initialize__()
    {
      QZ = new double[6];
      TR = new TISO16022ValueAndGrade[8];
      CT = new double[8];
    }

    public void CopyArrays()
    {
      QZ = (double[]) QZ.Clone();
      // The elements are structs, so this shallow clone also copies every value and grade pair.
      TR = (TISO16022ValueAndGrade[]) TR.Clone();
      CT = (double[]) CT.Clone();
    }
  }

  [StructLayout(LayoutKind.Auto)]
  [Elrevia.Delphi.TUnitName("DecodeResultTypes")]
  public struct TISO16022ValueAndGrade
  {
    /// <summary>
    /// A measured value together with its grade.
    /// </summary>
    public double Value;
    public double Grade;
  }

  [StructLayout(LayoutKind.Auto)]
  [Elrevia.Delphi.TUnitName("DecodeResultTypes")]
  public struct TReaderInfo
  {
    public int Wavelength;
    public int IllumAngle;
    public string SerialNum;
    public string LastCal;
  }

  [StructLayout(LayoutKind.Auto)]
  [Elrevia.Delphi.TUnitName("DecodeResultTypes")]
  public struct TVersionInfo
  {
    public string ComponentVersion;
    public string WrapperVersion;
    public string ApplicationVersion;
  }

  [StructLayout(LayoutKind.Auto)]
  [Elrevia.Delphi.TUnitName("DecodeResultTypes")]
  public struct TOriginalText
  {
    public string genCharacteristic;
    public string advancedDetail;
    public string as9132Grade;
    public string dataDetail;
    public string iso15415Grade;
    public string iso16022Grade;
    public string mil130FormatGrade;
    public string mil130QualityGrade;
    public string printQualityParam;
  }

  [StructLayout(LayoutKind.Auto)]
  [Elrevia.Delphi.TUnitName("DecodeResultTypes")]
  public struct TPluginResult
  {
    public string Name;
    public string Desc;
    public string Data;
    public string Details;
    public string Tags;
    public int ExitCode;
  }
}

namespace ParseDecodeResults
{
  using global::System;
  using global::Elrevia.Delphi;
  using global::Elrevia.Vcl;
  /// <summary>
  /// Marker type that describes a set whose elements are AnsiChar.
  /// </summary>
  [global::Elrevia.Delphi.TSetElementType(typeof(global::Elrevia.Delphi.AnsiChar))]
  internal class TSetOfChar : global::Elrevia.Delphi.TUniqueTypeModifier
  {
  }
}

namespace ControlWrapperForm
{
  using global::System;
  using global::Elrevia.Delphi;
  using global::Elrevia.Vcl;
  /// <summary>
  /// Reads commands on a worker thread and runs each one on the main thread, stopping once the
  /// parser reports a command that ends the session.
  /// </summary>
  [Elrevia.Delphi.TUnitName("ControlWrapperForm")]
  public class TParserThread : TThread
  {
    internal global::CommandParser.TCommandParser CommandParser;
    internal String Line;

    protected override void Execute()
    {
      // The parser gets the first command-line argument and the shared wrapper instance.
      CommandParser = new global::CommandParser.TCommandParser(global::Elrevia.Delphi.Units.System.ParamStr(1), global::ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper);
      CommandParser.WritePromptStr();
      CommandParser.WriteStateStr("Ready!");
      while (!Terminated)
      {
        Line = CommandParser.ReadStdIn();
        // A null or empty line means no input yet, so the loop sleeps 10 ms and polls again.
        if (!String.IsNullOrEmpty(Line))
        {
          // Synchronize blocks this thread until DoCommand finishes on the main thread, so Line
          // cannot change while the command runs.
          Synchronize(new TThreadMethod(DoCommand));
          CommandParser.WritePromptStr();
        }
        else
          global::Elrevia.Vcl.Units.SysUtils.Sleep(10);
      }
      // Freed only after Terminated is set and the loop exits.
      CommandParser.Free();
    }

    /// <summary>
    /// Adds the command to the form's list box before parsing it; a true result from Parse calls
    /// Terminate, which ends the read loop.
    /// </summary>
    protected internal void DoCommand()
    {
      global::ControlWrapperForm.Units.ControlWrapperForm.Form1.ListBox1.Items.Add(Line);
      if (CommandParser.Parse(Line))
        Terminate();
    }

    /// <summary>
    /// Passes the suspended flag straight to the base thread.
    /// </summary>
    public TParserThread(bool CreateSuspended) : base(CreateSuspended)
    {
    }
  }
}
