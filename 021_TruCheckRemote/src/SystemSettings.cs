/*
 * Holds the settings this barcode program keeps between runs. They come in two groups: flat
 * scanner, report and user fields, and two ContextSettings records, one for 1D symbols and one for
 * 2D symbols. Most per-symbology and report properties have no storage of their own. They read and
 * write whichever record _activeContext indexes, so changing activeContext swaps the whole set
 * they expose. The constructor fills in defaults, Validate repairs fields that are null or zero,
 * and the two CopyFrom overloads pull values from a legacy OldSystemSettings or from another
 * SystemSettings.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices; /* for marshalled bools when using C++ DLL*/
using System.Xml.Serialization;

namespace TruCheckRemote
{
    /// <summary>
    /// Serializable lets a formatter such as the imported BinaryFormatter persist the private
    /// fields, not the properties. The static NFI is never part of that stored state. A new field
    /// added here is stored automatically, and Validate is where a null or zero value in it can be
    /// given a default.
    /// </summary>
    [Serializable]
    public class SystemSettings
    {
        /// <summary>
        /// These values also serve as indexes into _csArray: Context1D is 0 and Context2D is 1,
        /// whatever order the members are written in. If any other int is cast to this type and
        /// made active, every per-context property throws IndexOutOfRangeException.
        /// </summary>
        public enum ContextType
        {
            Context2D = 1,
            Context1D = 0,
        }

        // fields from TrueCheck, previously kept in a .cfg file
        private ContextSettings[] _csArray;

        /// <summary>
        /// Holds the last value assigned through the uccMode property. The getter ignores this
        /// field and reads the active record, but Validate writes this value back into both
        /// records, so after Validate the two contexts agree.
        /// </summary>
        private int _uccMode;
        private bool _enableNegative;
        /// <summary>
        /// A signed byte rather than a bool, and its property has no marshalling attribute. The
        /// constructor sets it to 0 and CopyFrom(SystemSettings) copies it, while the legacy
        /// CopyFrom leaves it alone.
        /// </summary>
        private sbyte _newNegativeEnable;
        private bool _enableAutoPrint;
        private bool _enableAutoPrintStrip;
        private bool _saveReport;
        private bool _outputPDF;
        private bool _outputHTML;
        private bool _outputTXT;
        private bool _outputCSV;
        private bool _outputWDO;
        private bool _metricSystem;
        private bool _pdfBatchMode;
        private bool _pdfAppendMode;
        /// <summary>
        /// The constructor sets both report paths to the literal text "Not Set" rather than null or
        /// empty. Validate does not replace a null here.
        /// </summary>
        private string _reportPath;
        private string _reportFileToAppend;
        private bool _restrictSettings;
        private bool _restrictCalibration;
        /// <summary>
        /// If this is null, Validate restores the constructor's value. userPass instead falls back
        /// to an empty string. Neither CopyFrom overload copies advPass, so it keeps its current
        /// value.
        /// </summary>
        private string _advPass;
        private string _userPass;
        private string _currUserName;
        private int _v0;
        private int _v1;
        private int _subV0;
        private int _midZone;
        private int _whiteRef;
        private int _blackRef;
        private int _pixelMil;
        private int _spotSize;
        private int _laserSpotWidth;
        private int _scanCount;
        private int _milFactor;
        private int _magFactor;
        private int _wavelength;
        private int _lmagFactor;
        private int _forwardSos;
        private int _revMilFactor;
        private int _revMagFactor;
        private int _revLmagFactor;
        private int _forwardSosLen;
        private int _reverseSosLen;
        private int _remindToCal;
        private int _remoteHeight;
        private int _forwardCenter;
        private int _reverseCenter;
        private int _pointerRow;
        private int _pointerCol;
        private bool _suppressFocusWarning;
        /// <summary>
        /// These five flags are stored as bools but exposed further down through int properties,
        /// which report 1 or 0.
        /// </summary>
        private bool _use_mod_centers;
        private bool _use_flatness_correction;
        private bool _spin;
        private bool _left;
		private bool _allow_emulated_aperture;
		private int _printerType;
        private bool _isTruMaster;
        private bool _scanOnHotkey;
        private bool _drawSquareImage;
        private bool _useAdvancedCorrection;

        /// <summary>
        /// The three cutout values start at -1 in the constructor, marked there as meaning no
        /// cutout. beginPos starts at 0.0, scanLength at 1.0 and digitalGain at 1.0.
        /// </summary>
        private double _beginPos;
        private double _scanLength;
        private double _laserOffset;
        private double _cutoutWidth;
        private double _cutoutHeight;
        private double _cutoutOffset;
        private double _digitalGain;

        /// <summary>
        /// Holds four entries after the constructor or Validate. The property hands out the array
        /// itself, so a caller that edits its elements changes this instance.
        /// CopyFrom(SystemSettings) does not copy it.
        /// </summary>
        private short[] _potSettings;
        private string _excelFile;
        /// <summary>
        /// Empty after the constructor, but Validate turns null or empty into "Never".
        /// </summary>
        private string _lastCalDate;
        private string _boardSerial;

        private SelectedLighting _lastSelectedLights;
        /// <summary>
        /// The constructor gives this no value, so it starts at its type's default. Only
        /// CopyFrom(SystemSettings) copies it.
        /// </summary>
        private MilStandardSpec _lastMilSpec;

        /// <summary>
        /// Selects which _csArray entry the per-context properties use, so it must be 0 or 1. A new
        /// instance ends with Context2D active because the constructor sets the 2D defaults last.
        /// </summary>
        private ContextType _activeContext;

        /// <summary>
        /// Plain pass-through properties with no range checks, so zero or negative values are
        /// stored as given. Validate later replaces a zero only for milFactor and scanCount.
        /// </summary>
        public int v0 { get { return _v0; } set { _v0 = value; } }
        public int v1 { get { return _v1; } set { _v1 = value; } }
        public int subV0 { get { return _subV0; } set { _subV0 = value; } }
        public int whiteRef { get { return _whiteRef; } set { _whiteRef = value; } }
        public int blackRef { get { return _blackRef; } set { _blackRef = value; } }
        public int pixelMil { get { return _pixelMil; } set { _pixelMil = value; } }
        public int scanCount { get { return _scanCount; } set { _scanCount = value; } }
        public int forwardSos { get { return _forwardSos; } set { _forwardSos = value; } }
        public int milFactor { get { return _milFactor; } set { _milFactor = value; } }
        public int magFactor { get { return _magFactor; } set { _magFactor = value; } }
        public int lmagFactor { get { return _lmagFactor; } set { _lmagFactor = value; } }
        public int revMilFactor { get { return _revMilFactor; } set { _revMilFactor = value; } }
        public int revMagFactor { get { return _revMagFactor; } set { _revMagFactor = value; } }
        public int revLmagFactor { get { return _revLmagFactor; } set { _revLmagFactor = value; } }
        public int forwardSosLen { get { return _forwardSosLen; } set { _forwardSosLen = value; } }
        public int reverseSosLen { get { return _reverseSosLen; } set { _reverseSosLen = value; } }
        public int remindToCal { get { return _remindToCal; } set { _remindToCal = value; } }
        public int midZone { get { return _midZone; } set { _midZone = value; } }
        public int spotSize { get { return _spotSize; } set { _spotSize = value; } }
        public int laserSpotWidth { get { return _laserSpotWidth; } set { _laserSpotWidth = value; } }
        public int wavelength { get { return _wavelength; } set { _wavelength = value; } }
        public int remoteHeight { get { return _remoteHeight; } set { _remoteHeight = value; } }
        public int forwardCenter { get { return _forwardCenter; } set { _forwardCenter = value; } }
        public int reverseCenter { get { return _reverseCenter; } set { _reverseCenter = value; } }
        public int pointerRow { get { return _pointerRow; } set { _pointerRow = value; } }
        public int pointerCol { get { return _pointerCol; } set { _pointerCol = value; } }
        /// <summary>
        /// MarshalAs(UnmanagedType.U1) on the getter's return and the setter's parameter makes
        /// these bools cross into native code as a single byte, 0 or 1, instead of the default
        /// four-byte BOOL. The managed value is the same either way.
        /// </summary>
        public bool suppressFocusWarning { [return: MarshalAs(UnmanagedType.U1)] get { return _suppressFocusWarning; } [param: MarshalAs(UnmanagedType.U1)] set { _suppressFocusWarning = value; } }
        public int printerType { get { return _printerType; } set { _printerType = value; } }
        public bool scanOnHotkey { [return: MarshalAs(UnmanagedType.U1)] get { return _scanOnHotkey; } [param: MarshalAs(UnmanagedType.U1)] set { _scanOnHotkey = value; } }
        public bool isTruMaster { [return: MarshalAs(UnmanagedType.U1)] get { return _isTruMaster; } [param: MarshalAs(UnmanagedType.U1)] set { _isTruMaster = value; } }
        public bool enableNegative { [return: MarshalAs(UnmanagedType.U1)] get { return _enableNegative; } [param: MarshalAs(UnmanagedType.U1)] set { _enableNegative = value; } }
        public sbyte newNegativeEnable { get { return _newNegativeEnable; } set { _newNegativeEnable = value; } }
        public bool enableAutoPrint { [return: MarshalAs(UnmanagedType.U1)] get { return _enableAutoPrint; } [param: MarshalAs(UnmanagedType.U1)] set { _enableAutoPrint = value; } }
        public bool enableAutoPrintStrip { [return: MarshalAs(UnmanagedType.U1)] get { return _enableAutoPrintStrip; } [param: MarshalAs(UnmanagedType.U1)] set { _enableAutoPrintStrip = value; } }
        public bool saveReport { [return: MarshalAs(UnmanagedType.U1)] get { return _saveReport; } [param: MarshalAs(UnmanagedType.U1)] set { _saveReport = value; } }
        public bool outputPDF { [return: MarshalAs(UnmanagedType.U1)] get { return _outputPDF; } [param: MarshalAs(UnmanagedType.U1)] set { _outputPDF = value; } }
        public bool outputHTML { [return: MarshalAs(UnmanagedType.U1)] get { return _outputHTML; } [param: MarshalAs(UnmanagedType.U1)] set { _outputHTML = value; } }
        public bool outputTXT { [return: MarshalAs(UnmanagedType.U1)] get { return _outputTXT; } [param: MarshalAs(UnmanagedType.U1)] set { _outputTXT = value; } }
        public bool outputCSV { [return: MarshalAs(UnmanagedType.U1)] get { return _outputCSV; } [param: MarshalAs(UnmanagedType.U1)] set { _outputCSV = value; } }
        public bool outputWDO { [return: MarshalAs(UnmanagedType.U1)] get { return _outputWDO; } [param: MarshalAs(UnmanagedType.U1)] set { _outputWDO = value; } }
        public bool metricSystem { [return: MarshalAs(UnmanagedType.U1)] get { return _metricSystem; } [param: MarshalAs(UnmanagedType.U1)] set { _metricSystem = value; } }
        public bool pdfBatchMode { [return: MarshalAs(UnmanagedType.U1)] get { return _pdfBatchMode; } [param: MarshalAs(UnmanagedType.U1)] set { _pdfBatchMode = value; } }
        public bool pdfAppendMode { [return: MarshalAs(UnmanagedType.U1)] get { return _pdfAppendMode; } [param: MarshalAs(UnmanagedType.U1)] set { _pdfAppendMode = value; } }
        public bool restrictSettings { [return: MarshalAs(UnmanagedType.U1)] get { return _restrictSettings; } [param: MarshalAs(UnmanagedType.U1)] set { _restrictSettings = value; } }
        public bool restrictCalibration { [return: MarshalAs(UnmanagedType.U1)] get { return _restrictCalibration; } [param: MarshalAs(UnmanagedType.U1)] set { _restrictCalibration = value; } }
        public bool drawSquareImage { [return: MarshalAs(UnmanagedType.U1)] get { return _drawSquareImage; } [param: MarshalAs(UnmanagedType.U1)] set { _drawSquareImage = value; } }
        public bool useAdvancedCorrection { [return: MarshalAs(UnmanagedType.U1)] get { return _useAdvancedCorrection; } [param: MarshalAs(UnmanagedType.U1)] set { _useAdvancedCorrection = value; } }
        public double beginPos { get { return _beginPos; } set { _beginPos = value; } }
        public double scanLength { get { return _scanLength; } set { _scanLength = value; } }
        public double laserOffset { get { return _laserOffset; } set { _laserOffset = value; } }
        public double cutoutWidth { get { return _cutoutWidth; } set { _cutoutWidth = value; } }
        public double cutoutHeight { get { return _cutoutHeight; } set { _cutoutHeight = value; } }
        public double cutoutOffset { get { return _cutoutOffset; } set { _cutoutOffset = value; } }
        public double digitalGain { get { return _digitalGain; } set { _digitalGain = value; } }


        public string reportPath { get { return _reportPath; } set { _reportPath = value; } }
        public string reportFileToAppend { get { return _reportFileToAppend; } set { _reportFileToAppend = value; } }
        public string advPass { get { return _advPass; } set { _advPass = value; } }
        public string userPass { get { return _userPass; } set { _userPass = value; } }
        public string currUserName { get { return _currUserName; } set { _currUserName = value; } }
        public string excelFile { get { return _excelFile; } set { _excelFile = value; } }
        public string lastCalDate { get { return _lastCalDate; } set { _lastCalDate = value; } }
        public string boardSerial { get { return _boardSerial; } set { _boardSerial = value; } }

        /// <summary>
        /// Setting this copies nothing; it only retargets every per-context property below. Values
        /// set while one context is active stay in that record after the other becomes active.
        /// </summary>
        public ContextType activeContext { get { return _activeContext; } set { _activeContext = value; } }

        public short[] potSettings { get { return _potSettings; } set { _potSettings = value; } }

        public SelectedLighting lastSelectedLights { get { return _lastSelectedLights; } set { _lastSelectedLights = value; } }

        public MilStandardSpec lastMilSpec { get { return _lastMilSpec; } set { _lastMilSpec = value; } }
        /// <summary>
        /// Exposes the stored bool as 1 or 0. Any nonzero input, including a negative one, stores
        /// true. For example, setting 5 and reading it back gives 1.
        /// </summary>
        public int use_mod_centers
        {
            get { return _use_mod_centers ? 1 : 0; }
            set { _use_mod_centers = (value != 0) ? true : false; }
        }

        public int use_flatness_correction
        {
            get { return _use_flatness_correction ? 1 : 0; }
            set { _use_flatness_correction = (value != 0) ? true : false; }
        }
        /// <summary>
        /// spin, left and allow_emulated_aperture follow the same rule: setting -1 stores true and
        /// reads back as 1, and setting 0 stores false.
        /// </summary>
        public int spin
        {
            get { return _spin ? 1 : 0; }
            set { _spin = (value != 0) ? true : false; }
        }


        public int left
        {
            get { return _left ? 1 : 0; }
            set { _left = (value != 0) ? true : false; }
        }

		public int allow_emulated_aperture
		{
			get { return _allow_emulated_aperture ? 1 : 0; }
			set { _allow_emulated_aperture = (value != 0) ? true : false; }
		}

        // fields from ContextSettings
        public bool verifyDmx { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].verifyDmx); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].verifyDmx = value; } }
        /// <summary>
        /// Like verifyDmx just above, each property from here through enableECCfailGrid resolves
        /// _csArray[(int)_activeContext] on every call. The same property can therefore return
        /// different values before and after activeContext changes. Both records must exist, or the
        /// access throws NullReferenceException.
        /// </summary>
        public bool verifyQr { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].verifyQr); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].verifyQr = value; } }
        public bool verifyAztec { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].verifyAztec); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].verifyAztec = value; } }
        public bool verifyMaxi { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].verifyMaxi); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].verifyMaxi = value; } }
        public bool verifyPharma { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].verifyPharma); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].verifyPharma = value; } }
        public bool verifyMSI { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].verifyMSI); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].verifyMSI = value; } }
        public bool verifyPdf { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].verifyPdf); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].verifyPdf = value; } }
        public bool verifyRss { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].verifyRss); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].verifyRss = value; } }
        public bool verifyUpdf { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].verifyUpdf); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].verifyUpdf = value; } }
        public bool verifyUpcSup { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].verifyUpcSup); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].verifyUpcSup = value; } }
        public sbyte selectUpcSup { get { return (_csArray[((int)_activeContext)].selectUpcSup); } set { _csArray[((int)_activeContext)].selectUpcSup = value; } }
        public bool checkHIBC { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].checkHIBC); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].checkHIBC = value; } }
        public sbyte selectI25ITF14 { get { return (_csArray[((int)_activeContext)].selectI25ITF14); } set { _csArray[((int)_activeContext)].selectI25ITF14 = value; } }
        public sbyte msiMode { get { return _csArray[((int)_activeContext)].msiMode; } set { _csArray[((int)_activeContext)].msiMode = value; } }
        public sbyte rssNameSelect { get { return (_csArray[((int)_activeContext)].rssNameSelect); } set { _csArray[((int)_activeContext)].rssNameSelect = value; } }
        public int stickMax { get { return _csArray[((int)_activeContext)].stickMax; } set { _csArray[((int)_activeContext)].stickMax = value; } }
        public int stickMin { get { return _csArray[((int)_activeContext)].stickMin; } set { _csArray[((int)_activeContext)].stickMin = value; } }
        public int xDimMax { get { return _csArray[((int)_activeContext)].xDimMax; } set { _csArray[((int)_activeContext)].xDimMax = value; } }
        public int xDimMin { get { return _csArray[((int)_activeContext)].xDimMin; } set { _csArray[((int)_activeContext)].xDimMin = value; } }
        public bool enableI25 { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].enableI25; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].enableI25 = value; } }
        public bool enableDotPeen { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].enableDotPeen; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].enableDotPeen = value; } }
        public bool enableDpmGrade { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].enableDpmGrade; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].enableDpmGrade = value; } }
        public bool enableAvgAngles { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].enableAvgAngles; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].enableAvgAngles = value; } }
        public int startAngle { get { return _csArray[((int)_activeContext)].startAngle; } set { _csArray[((int)_activeContext)].startAngle = value; } }
        /// <summary>
        /// Unlike its neighbours, this setter also records the value in _uccMode. The getter reads
        /// only the active record, so the two records can hold different values until Validate
        /// copies _uccMode into both.
        /// </summary>
        public int uccMode { get { return _csArray[((int)_activeContext)].uccMode; } set { _uccMode = value; _csArray[((int)_activeContext)].uccMode = value; } }
        public bool enableMil130FormatCheck { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].enableMil130FormatCheck; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].enableMil130FormatCheck = value; } }
        public bool enableInvertImage { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].enableInvertImage; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].enableInvertImage = value; } }
        public bool linearAutoDetect { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].linearAutoDetect; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].linearAutoDetect = value; } }
        /// <summary>
        /// These report flags live in the active record's nested PDF_report_settings and are read
        /// and written only there.
        /// </summary>
        public bool printISOdetails { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printISOdetails; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].PDF_report_settings.printISOdetails = value; } }
        public bool printDPMdetails { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printDPMdetails; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].PDF_report_settings.printDPMdetails = value; } }
        public bool printAIMdetails { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printAIMdetails; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].PDF_report_settings.printAIMdetails = value; } }
        public bool printAS9132details { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printAS9132details; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].PDF_report_settings.printAS9132details = value; } }
        public bool printAS9132ClockTrackDetails { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printAS9132ClockTrackDetails; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].PDF_report_settings.printAS9132ClockTrackDetails = value; } }
        public bool printImage { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printImage; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].PDF_report_settings.printImage = value; } }
        /// <summary>
        /// The getter reads the nested PDF flag, and the setter writes both the record's own
        /// printSrp and the nested one. The two stay in step as long as they are changed through
        /// this property. printGrid, printCws, printAscii, printTrad, printSec, printBars and
        /// printValueGrid use the same pairing.
        /// </summary>
        public bool printSrp { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printSRP; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printSrp = value; _csArray[((int)_activeContext)].PDF_report_settings.printSRP = value; } }
        public bool printGrid { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printGrid; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printGrid = value; _csArray[((int)_activeContext)].PDF_report_settings.printGrid = value; } }
        /// <summary>
        /// printAve, printAim, printAs9132, printMil130Grade, printIsoAs and printIsoAim exist only
        /// on the record itself, with no nested PDF counterpart. They are separate from the nested
        /// printAIMdetails and printAS9132details above.
        /// </summary>
        public bool printAve { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].printAve; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printAve = value; } }
        public bool suppressISO15415onFail { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].suppressISO15415onFail; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].suppressISO15415onFail = value; } }
        public bool suppressISO16022onFail { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].suppressISO16022onFail; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].suppressISO16022onFail = value; } }
        public bool suppressDPMonFail { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].suppressDPMonFail; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].suppressDPMonFail = value; } }
        public bool suppressAS9132onFail { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].suppressAS9132onFail; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].suppressAS9132onFail = value; } }
        public bool printCws { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printCodeWords; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printCws = value; _csArray[((int)_activeContext)].PDF_report_settings.printCodeWords = value; } }
        public bool printAscii { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printASCIIValues; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printAscii = value; _csArray[((int)_activeContext)].PDF_report_settings.printASCIIValues = value; } }
        public bool printTrad { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printTradParams; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printTrad = value; _csArray[((int)_activeContext)].PDF_report_settings.printTradParams = value; } }
        public bool printSec { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printSec_EccDetails; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printSec = value; _csArray[((int)_activeContext)].PDF_report_settings.printSec_EccDetails = value; } }
        public bool printBars { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printModulationValues; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printBars = value; _csArray[((int)_activeContext)].PDF_report_settings.printModulationValues = value; } }
        public bool printAim { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].printAim; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printAim = value; } }
        public bool printAs9132 { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].printAs9132; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printAs9132 = value; } }
        public bool printMil130Grade { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].printMil130Grade; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printMil130Grade = value; } }
        public bool printIsoAs { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].printIsoAs; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printIsoAs = value; } }
        public bool printIsoAim { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].printIsoAim; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printIsoAim = value; } }
        public bool printValueGrid { [return: MarshalAs(UnmanagedType.U1)] get { return _csArray[((int)_activeContext)].PDF_report_settings.printValueGrid; } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].printValueGrid = value; _csArray[((int)_activeContext)].PDF_report_settings.printValueGrid = value; } }
        /// <summary>
        /// Text settings held per context. Among them, only passGrade gets a default in Validate,
        /// and only in the active record. txtImgAper gets a different constructor default per
        /// context: "60" for 1D and "50" for 2D.
        /// </summary>
        public string passGrade { get { return _csArray[((int)_activeContext)].passGrade; } set { _csArray[((int)_activeContext)].passGrade = value; } }
        public string txtInclNd { get { return _csArray[((int)_activeContext)].txtInclNd; } set { _csArray[((int)_activeContext)].txtInclNd = value; } }
        public string txtLedMode { get { return _csArray[((int)_activeContext)].txtLedMode; } set { _csArray[((int)_activeContext)].txtLedMode = value; } }
        public string txtImgAper { get { return _csArray[((int)_activeContext)].txtImgAper; } set { _csArray[((int)_activeContext)].txtImgAper = value; } }
        public int reduceQRzoneMode { get { return (_csArray[((int)_activeContext)].reduceQRzoneMode); } set { _csArray[((int)_activeContext)].reduceQRzoneMode = value; } }
        public bool enableECCfailGrid { [return: MarshalAs(UnmanagedType.U1)] get { return (_csArray[((int)_activeContext)].enableECCfailGrid); } [param: MarshalAs(UnmanagedType.U1)] set { _csArray[((int)_activeContext)].enableECCfailGrid = value; } }

        /// <summary>
        /// Shared by all instances and never serialized. An en-US culture built with
        /// useUserOverride false ignores the machine's regional overrides, so numbers formatted
        /// with it always use '.' as the decimal separator.
        /// </summary>
        public static System.Globalization.NumberFormatInfo NFI = new System.Globalization.CultureInfo("en-US", false).NumberFormat;

        /// <summary>
        /// Builds both context records and sets defaults for them and for the flat fields. Both
        /// records exist before any per-context property can be used.
        /// </summary>
        public SystemSettings()
        {
            // Two slots, indexed by ContextType, must be allocated and filled before anything
            // touches a per-context property.
            this._csArray = new ContextSettings[2];

            this._csArray[(int)ContextType.Context1D] = new ContextSettings();
            // Each record's contextType is set to match its index in the array.
            this._csArray[(int)ContextType.Context1D].contextType = (int)ContextType.Context1D;
            this._csArray[(int)ContextType.Context2D] = new ContextSettings();
            this._csArray[(int)ContextType.Context2D].contextType = (int)ContextType.Context2D;

            // This writes into the shared static object, so every user of NFI is affected, not
            // just this instance. NumberDecimalDigits is the default precision for the "F" and "N"
            // formats: for example, 1.5.ToString("F", NFI) gives "1.50000000".
            NFI.NumberDecimalDigits = 8;
            _potSettings = new short[4];
            _remindToCal = 0;

            // Each context's defaults are set while that context is active, so the index literal
            // and _activeContext name the same record. The second block switches to Context2D and
            // leaves it active.
            this._activeContext = ContextType.Context1D;
            this._csArray[(int)ContextType.Context1D].verifyRss = true;
            this._csArray[(int)_activeContext].txtImgAper = "60";
            this._csArray[(int)_activeContext].printAve = true;

            this._activeContext = ContextType.Context2D;
            this._csArray[(int)ContextType.Context2D].verifyDmx = true;
            this._csArray[(int)_activeContext].txtImgAper = "50";
            this._csArray[(int)_activeContext].printAve = true;

            // From here on _activeContext is Context2D, so the enableInvertImage line below
            // affects only the 2D record.
            this._metricSystem = false;
            this._scanOnHotkey = false;
            this._enableNegative = false;
            this._newNegativeEnable = 0;
            this._restrictSettings = false;
            this._csArray[(int)_activeContext].enableInvertImage = false;
            this._restrictCalibration = false;
            this._advPass = "789";
            this._userPass = "user";

            this._boardSerial = "";
            this._lastCalDate = "";
            this._currUserName = "";

            this._excelFile = "Not Set";
            this._reportPath = "Not Set";
            this._reportFileToAppend = "Not Set";

            this._beginPos = 0.0;
            this._scanLength = 1.0;
            this._cutoutWidth = -1.0;  // no cutout
            this._cutoutHeight = -1.0; // no cutout
            this._cutoutOffset = -1.0; // no cutout

            this._midZone = 200;
            // spotSize and laserSpotWidth both default to 6, and scanCount defaults to 10.
            // Validate restores scanCount to 10 if it is zero.
            this.spotSize = 6; // default spot size is 6 mils
            this.laserSpotWidth = 6; // default spot size is 6 mils
            this.scanCount = 10;
            this.wavelength = -1;
            this.printerType = 0;
            this._digitalGain = 1.0;

            this.forwardCenter = 4000;
            this.reverseCenter = 4000;
            this.pointerRow = 800;
            this.pointerCol = 600;
            this.suppressFocusWarning = false;

            this.pixelMil = 200;
            this.milFactor = 585; // default of 585 microns/inch, resulting in 23.03mils/mm

            // The lighting choice starts at Q45. Neither Validate nor the copies check it.
            this.lastSelectedLights = SelectedLighting.Q45;

            this._use_mod_centers = false;
            this._use_flatness_correction = false;
            this._left = false;
            this._spin = false;
			this._allow_emulated_aperture = false;
        }

        /// <summary>
        /// Brings an instance whose fields may be null or zero back to a usable state, without
        /// overwriting values that are already set. It makes sure both context records exist, asks
        /// each record to validate itself, and then makes both records share _uccMode. The
        /// passGrade step needs _activeContext to be 0 or 1.
        /// </summary>
        public void Validate()
        {
            // NFI is static, so it is never restored with instance data. If it is null, it is
            // rebuilt with the same culture and eight decimal digits.
            if (NFI == null)
            {
                NFI = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
                NFI.NumberDecimalDigits = 8;
            }
            // Zero values for milFactor and scanCount count as unset and are replaced with the
            // constructor's defaults, 585 and 10. Other int settings are left alone, so a zero in
            // them is kept.
            if (_milFactor == 0) { _milFactor = 585; }
            if (_advPass == null) { _advPass = "789"; }
            if (_userPass == null) { _userPass = ""; }
            if (_boardSerial == null) { _boardSerial = ""; }
            // An empty string also counts as unset here, so a freshly constructed instance reports
            // "Never" after Validate.
            if (_lastCalDate == null || _lastCalDate == "") { _lastCalDate = "Never"; }
            if (_currUserName == null) { _currUserName = ""; }
            if (_potSettings == null) { _potSettings = new short[4]; }
            if (_scanCount == 0) { _scanCount = 10; }
            // A missing array is rebuilt with two null slots, so the two checks below recreate
            // both records. An existing array shorter than two throws IndexOutOfRangeException at
            // _csArray[1].
            if (_csArray == null) { _csArray = new ContextSettings[2]; _csArray[0] = null; _csArray[1] = null; }
            // A recreated 1D record gets contextType 0 and has verifyRss, printGrid and printTrad
            // set directly on the record.
            if (_csArray[0] == null)
            {
                _csArray[0] = new ContextSettings();
                _csArray[0].contextType = (int)ContextType.Context1D;
                _csArray[0].verifyRss = true;
                _csArray[0].printGrid = true;
                _csArray[0].printTrad = true;
            }
            // A recreated 2D record gets contextType 1 and verifyDmx only.
            if (_csArray[1] == null)
            {
                _csArray[1] = new ContextSettings();
                _csArray[1].contextType = (int)ContextType.Context2D;
                _csArray[1].verifyDmx = true;
            }
            // Only the active record gets the "Don't Check" fallback. A null passGrade in the
            // other record stays null until that context is active during a later Validate.
            if (_csArray[(int)_activeContext].passGrade == null) { _csArray[(int)_activeContext].passGrade = "Don't Check"; }
            // Each record validates itself first and then has its uccMode overwritten from
            // _uccMode, whatever its own Validate left. For example, setting uccMode to 2 while 1D
            // is active and then to 3 while 2D is active gives 3 in both records after this call.
            _csArray[0].Validate();
            _csArray[0].uccMode = _uccMode;

            _csArray[1].Validate();
            _csArray[1].uccMode = _uccMode;
        }

        /// <summary>
        /// Maps a flat legacy settings object onto a single context record. The record is the 2D
        /// one if the source verifies DataMatrix or QR, and the 1D one otherwise. The chosen
        /// context becomes this instance's active one and stays so, and the other record is left as
        /// it was. Fields the legacy type does not supply here, such as milFactor, xDimMax or
        /// lastMilSpec, keep their current values.
        /// </summary>
        public void CopyFrom(OldSystemSettings fromSettings)
        {
            // For example, a source with only verifyRss true selects Context1D, so all the
            // per-context writes below go to _csArray[0].
            if (fromSettings.verifyDmx || fromSettings.verifyQr)
            {
                this._activeContext = ContextType.Context2D;
            }
            else
            {
                this._activeContext = ContextType.Context1D;
            }
            this._csArray[((int)_activeContext)].verifyQr = fromSettings.verifyQr;
            this._csArray[((int)_activeContext)].verifyDmx = fromSettings.verifyDmx;
            this._csArray[((int)_activeContext)].verifyPdf = fromSettings.verifyPdf;
            this._csArray[((int)_activeContext)].verifyRss = fromSettings.verifyRss;
            this._csArray[((int)_activeContext)].verifyUpdf = fromSettings.verifyUpdf;
            this._csArray[((int)_activeContext)].verifyPharma = fromSettings.verifyPharma;
            this._csArray[((int)_activeContext)].verifyUpcSup = fromSettings.verifyUpcSup;
            this._csArray[((int)_activeContext)].enableI25 = fromSettings.enableI25;
            this._csArray[((int)_activeContext)].enableDotPeen = fromSettings.enableDotPeen;
            this._csArray[((int)_activeContext)].enableDpmGrade = fromSettings.enableDpmGrade;
            this._csArray[((int)_activeContext)].enableAvgAngles = fromSettings.enableAvgAngles;
            this._csArray[((int)_activeContext)].enableMil130FormatCheck = fromSettings.enableMil130FormatCheck;
            // The paired print flags (printSrp, printCws, printSec, printBars, printGrid,
            // printTrad and printValueGrid) go through their properties, so both the record flag
            // and its nested PDF flag receive the value. printAve, printAim and the other single
            // flags are written straight into the record.
            this.printSrp = fromSettings.printSrp;
            this._csArray[((int)_activeContext)].printAve = fromSettings.printAve;
            this.printCws = fromSettings.printCws;
            this.printSec = fromSettings.printSec;
            this._csArray[((int)_activeContext)].printAim = fromSettings.printAim;
            this.printBars = fromSettings.printBars;
            this.printGrid = fromSettings.printGrid;
            this.printTrad = fromSettings.printTrad;
            this._csArray[((int)_activeContext)].printIsoAs = fromSettings.printIsoAs;
            this._csArray[((int)_activeContext)].printAs9132 = fromSettings.printAs9132;
            this.printValueGrid = fromSettings.printValueGrid;
            this._csArray[((int)_activeContext)].printMil130Grade = fromSettings.printMil130Grade;
            this._csArray[((int)_activeContext)].stickMax = fromSettings.stickMax;
            this._csArray[((int)_activeContext)].stickMin = fromSettings.stickMin;
            this._csArray[((int)_activeContext)].passGrade = fromSettings.passGrade;
            // The per-context properties from here resolve to the record chosen above, the same
            // one the direct writes used. The uccMode setter also updates _uccMode.
            this.txtInclNd = fromSettings.txtInclNd;
            this.txtImgAper = fromSettings.txtImgAper;
            this.txtLedMode = fromSettings.txtLedMode;
            this.uccMode = fromSettings.uccMode;
            this.metricSystem = fromSettings.metricSystem;
            this.enableNegative = fromSettings.enableNegative;
            this.enableAutoPrint = fromSettings.enableAutoPrint;
            this.enableInvertImage = fromSettings.enableInvertImage;
            this.drawSquareImage = fromSettings.drawSquareImage;
            this.saveReport = fromSettings.saveReport;
            this.outputPDF = fromSettings.outputPDF;
            this.outputHTML = fromSettings.outputHTML;
            this.outputTXT = fromSettings.outputTXT;
            this.outputCSV = fromSettings.outputCSV;
            this.outputWDO = fromSettings.outputWDO;
            this.pdfBatchMode = fromSettings.pdfBatchMode;
            this.pdfAppendMode = fromSettings.pdfAppendMode;
            this.restrictSettings = fromSettings.restrictSettings;
            this.restrictCalibration = fromSettings.restrictCalibration;
            this.remindToCal = fromSettings.remindToCal;
            this.userPass = fromSettings.userPass;
            this.currUserName = fromSettings.currUserName;
            this.boardSerial = fromSettings.boardSerial;
            this.lastCalDate = fromSettings.lastCalDate;
            this.excelFile = fromSettings.excelFile;
            this.reportPath = fromSettings.reportPath;
            this.reportFileToAppend = fromSettings.reportFileToAppend;
            this.lastSelectedLights = fromSettings.lastSelectedLights;
        }

        /// <summary>
        /// Copies both context records and the flat settings from another instance, mostly through
        /// the public properties. A property read on the source and a property write here must
        /// refer to the same record. To ensure this, the loop sets both objects' _activeContext to
        /// each index in turn, so the source is changed for the length of the call. Both objects
        /// end with the source's original active context. Fields not listed, such as potSettings
        /// and advPass, keep their current values. Both instances need two non-null records.
        /// </summary>
        public void CopyFrom(SystemSettings fromSettings)
        {
            // Saved before the loop changes it. This instance's own previous active context is not
            // kept; it takes the source's.
            ContextType origActiveContext = fromSettings._activeContext;

            // copy items that are in the context settings
            for (int c = 0; c < 2; c++)
            {
                this._activeContext = (ContextType)c;
                // Private fields of another instance of the same class are reachable here, which
                // is what lets the copy switch the source's context. While the loop runs, the
                // source's per-context properties expose record c rather than its usual one.
                fromSettings._activeContext = (ContextType)c;

                // Direct record writes and property writes are mixed, but all of them target index
                // c because of the two assignments above.
                this._csArray[((int)_activeContext)].verifyQr = fromSettings._csArray[c].verifyQr;
                this._csArray[((int)_activeContext)].verifyDmx = fromSettings._csArray[((int)fromSettings._activeContext)].verifyDmx;
                this._csArray[((int)_activeContext)].verifyMaxi = fromSettings._csArray[((int)fromSettings._activeContext)].verifyMaxi;
                this._csArray[((int)_activeContext)].verifyPdf = fromSettings._csArray[((int)fromSettings._activeContext)].verifyPdf;
                this._csArray[((int)_activeContext)].verifyRss = fromSettings._csArray[((int)fromSettings._activeContext)].verifyRss;
                this._csArray[((int)_activeContext)].verifyUpdf = fromSettings._csArray[((int)fromSettings._activeContext)].verifyUpdf;
                this._csArray[((int)_activeContext)].verifyAztec = fromSettings._csArray[((int)fromSettings._activeContext)].verifyAztec;
                this._csArray[((int)_activeContext)].verifyPharma = fromSettings._csArray[((int)fromSettings._activeContext)].verifyPharma;
                this._csArray[((int)_activeContext)].verifyMSI = fromSettings._csArray[((int)fromSettings._activeContext)].verifyMSI;
                this._csArray[((int)_activeContext)].verifyUpcSup = fromSettings._csArray[((int)fromSettings._activeContext)].verifyUpcSup;
                this._csArray[((int)_activeContext)].selectUpcSup = fromSettings._csArray[((int)fromSettings._activeContext)].selectUpcSup;

                // From here the copy uses this instance's setters, which now resolve to record c,
                // and soon also reads through the source's getters, which resolve to the source's
                // record c.
                this.selectI25ITF14 = fromSettings._csArray[((int)fromSettings._activeContext)].selectI25ITF14;
                this.msiMode = fromSettings._csArray[((int)fromSettings._activeContext)].msiMode;
                this.rssNameSelect = fromSettings.rssNameSelect;
                this.checkHIBC = fromSettings.checkHIBC;
                this.enableI25 = fromSettings.enableI25;
                this.enableDotPeen = fromSettings.enableDotPeen;
                this.enableDpmGrade = fromSettings.enableDpmGrade;
                this.enableAvgAngles = fromSettings.enableAvgAngles;
                this.startAngle = fromSettings.startAngle;
                this.enableMil130FormatCheck = fromSettings.enableMil130FormatCheck;
                this.enableInvertImage = fromSettings.enableInvertImage;
                this.linearAutoDetect = fromSettings.linearAutoDetect;
                this.suppressISO15415onFail = fromSettings.suppressISO15415onFail;
                this.suppressISO16022onFail = fromSettings.suppressISO16022onFail;
                this.suppressDPMonFail = fromSettings.suppressDPMonFail;
                this.suppressAS9132onFail = fromSettings.suppressAS9132onFail;

                this.printISOdetails = fromSettings.printISOdetails;
                this.printDPMdetails = fromSettings.printDPMdetails;
                this.printAIMdetails = fromSettings.printAIMdetails;
                this.printAS9132details = fromSettings.printAS9132details;
                this.printAS9132ClockTrackDetails = fromSettings.printAS9132ClockTrackDetails;
                this.printImage = fromSettings.printImage;
                // For the paired print flags, the source's getter yields its nested PDF value, and
                // this setter writes that value to both the record flag and the nested flag. This
                // instance's record flag therefore follows the source's nested flag, even if the
                // source's two differed.
                this.printSrp = fromSettings.printSrp;
                this.printAve = fromSettings.printAve;
                this.printCws = fromSettings.printCws;
                this.printSec = fromSettings.printSec;
                this.printAim = fromSettings.printAim;
                this.printBars = fromSettings.printBars;
                this.printGrid = fromSettings.printGrid;
                this.printTrad = fromSettings.printTrad;
                this.printAscii = fromSettings.printAscii;
                this.printIsoAs = fromSettings.printIsoAs;
                this.printIsoAim = fromSettings.printIsoAim;
                this.printAs9132 = fromSettings.printAs9132;
                this.printValueGrid = fromSettings.printValueGrid;
                this.printMil130Grade = fromSettings.printMil130Grade;
                this.stickMax = fromSettings.stickMax;
                this.stickMin = fromSettings.stickMin;
                this.xDimMax = fromSettings.xDimMax;
                this.xDimMin = fromSettings.xDimMin;
                // passGrade, the three text settings, reduceQRzoneMode and enableECCfailGrid are
                // copied for each context, including nulls. Validate is what later replaces a null
                // passGrade.
                this.passGrade = fromSettings.passGrade;
                this.txtInclNd = fromSettings.txtInclNd;
                this.txtImgAper = fromSettings.txtImgAper;
                this.txtLedMode = fromSettings.txtLedMode;
                this.reduceQRzoneMode = fromSettings.reduceQRzoneMode;
                this.enableECCfailGrid = fromSettings.enableECCfailGrid;
            }
            // Set through the public properties; both objects now point at the source's original
            // context.
            this.activeContext = origActiveContext;
            fromSettings.activeContext = origActiveContext;

            // Read after the loop, so it takes the source's active-record value and writes it to
            // _uccMode and to this instance's matching record. The other record keeps the uccMode
            // it had until Validate copies _uccMode into both.
            this.uccMode = fromSettings.uccMode;
            // The flat settings are copied one by one. Some lines use fields and others use
            // properties, which behave the same here because those properties are plain
            // pass-throughs.
            this._printerType = fromSettings._printerType;
            this._metricSystem = fromSettings._metricSystem;
            this._scanOnHotkey = fromSettings._scanOnHotkey;
            this._enableNegative = fromSettings._enableNegative;
            this._newNegativeEnable = fromSettings._newNegativeEnable;
            this._enableAutoPrint = fromSettings._enableAutoPrint;
            this._enableAutoPrintStrip = fromSettings._enableAutoPrintStrip;
            this._useAdvancedCorrection = fromSettings._useAdvancedCorrection;
            this._drawSquareImage = fromSettings._drawSquareImage;
            this._saveReport = fromSettings._saveReport;
            this._outputPDF = fromSettings._outputPDF;
            this._outputHTML = fromSettings._outputHTML;
            this._outputTXT = fromSettings._outputTXT;
            this._outputCSV = fromSettings._outputCSV;
            this._outputWDO = fromSettings._outputWDO;
            this._pdfBatchMode = fromSettings._pdfBatchMode;
            this._pdfAppendMode = fromSettings._pdfAppendMode;
            this._restrictSettings = fromSettings._restrictSettings;
            this._restrictCalibration = fromSettings._restrictCalibration;
            this._beginPos = fromSettings._beginPos;
            this._scanLength = fromSettings.scanLength;
            this._laserOffset = fromSettings.laserOffset;
            this._cutoutWidth = fromSettings.cutoutWidth;
            this.cutoutHeight = fromSettings.cutoutHeight;
            this.cutoutOffset = fromSettings.cutoutOffset;
            this.digitalGain = fromSettings.digitalGain;
            this.v0 = fromSettings.v0;
            this.v1 = fromSettings.v1;
            this.subV0 = fromSettings.subV0;
            this.whiteRef = fromSettings.whiteRef;
            this.blackRef = fromSettings.blackRef;
            this.pixelMil = fromSettings.pixelMil;
            this.scanCount = fromSettings.scanCount;
            this.milFactor = fromSettings.milFactor;
            this.magFactor = fromSettings.magFactor;
            this.lmagFactor = fromSettings.lmagFactor;
            this.wavelength = fromSettings.wavelength;
            this.revMilFactor = fromSettings.revMilFactor;
            this.revMagFactor = fromSettings.revMagFactor;
            this.revLmagFactor = fromSettings.revLmagFactor;
            this.forwardSosLen = fromSettings.forwardSosLen;
            this.reverseSosLen = fromSettings.reverseSosLen;
            this.forwardSos = fromSettings.forwardSos;
            this.remindToCal = fromSettings.remindToCal;
            // The int-valued flags round-trip through 0 and 1, so each stored bool arrives
            // unchanged.
            this.use_mod_centers = fromSettings.use_mod_centers;
            this.use_flatness_correction = fromSettings.use_flatness_correction;
            this.spin = fromSettings.spin;
            this.left = fromSettings.left;
			this.allow_emulated_aperture = fromSettings.allow_emulated_aperture;
            this.midZone = fromSettings.midZone;
            this.spotSize = fromSettings.spotSize;
            this.laserSpotWidth = fromSettings.laserSpotWidth;
            this.isTruMaster = fromSettings.isTruMaster;
            this.remoteHeight = fromSettings.remoteHeight;
            this.forwardCenter = fromSettings.forwardCenter;
            this.reverseCenter = fromSettings.reverseCenter;
            this.pointerRow = fromSettings.pointerRow;
            this.pointerCol = fromSettings.pointerCol;
            this.suppressFocusWarning = fromSettings.suppressFocusWarning;
            // userPass and the other strings are copied as they are, including null. advPass is
            // not among them.
            this.userPass = fromSettings.userPass;
            this.currUserName = fromSettings.currUserName;
            this.boardSerial = fromSettings.boardSerial;
            this.lastCalDate = fromSettings.lastCalDate;
            this.excelFile = fromSettings.excelFile;
            this.reportPath = fromSettings.reportPath;
            this.reportFileToAppend = fromSettings.reportFileToAppend;
            this.lastSelectedLights = fromSettings.lastSelectedLights;
            // lastMilSpec is copied only by this overload. The legacy CopyFrom leaves it
            // unchanged.
            this.lastMilSpec = fromSettings.lastMilSpec;
        }
    }
}
