/*
 * Serializable settings holders: report-section flags, a pair of hotkey fractions, calibration
 * values, per-context verification options and a separate settings class with its own defaults.
 * ContextSettings owns a ReportSettings. After deserialization, its Validate call restores null
 * strings and, if the report object is null, rebuilds it from the flat print flags. IsContextValid
 * then checks the chosen symbology flags against the context type.
 */
using System;


namespace TruCheckRemote
{
	/// <summary>
	/// Report section switches, each private field exposed through a matching public property;
	/// serialization stores the private fields.
	/// </summary>
	[Serializable]
	public class ReportSettings
	{
		private bool CodeWords;
		private bool AsciiValues;
		private bool TradParams;
		private bool Grid;
		private bool ValueGrid;
		private bool ModulationValues;
		private bool EccDetails;
		private bool SRP;
		private bool ISOdetails;

		private bool DPMdetails;

		private bool AIMdetails;
		private bool AS9132details;
		private bool AS9132detailsAdv;
		private bool Image;

		public bool printCodeWords
		{
			get { return CodeWords; }
			set { CodeWords = value; }
		}

		public bool printASCIIValues
		{
			get { return AsciiValues; }
			set { AsciiValues = value; }
		}

		public bool printTradParams
		{
			get { return TradParams; }
			set { TradParams = value; }
		}

		public bool printGrid
		{
			get { return Grid; }
			set { Grid = value; }
		}

		public bool printValueGrid
		{
			get { return ValueGrid; }
			set { ValueGrid = value; }
		}

		public bool printModulationValues
		{
			get { return ModulationValues; }
			set { ModulationValues = value; }
		}

		public bool printSec_EccDetails
		{
			get { return EccDetails; }
			set { EccDetails = value; }
		}
		public bool printSRP
		{
			get { return SRP; }
			set { SRP = value; }
		}

		public bool printISOdetails
		{
			get { return ISOdetails; }
			set { ISOdetails = value; }
		}

		public bool printAIMdetails
		{
			get { return AIMdetails; }
			set { AIMdetails = value; }
		}

		public bool printDPMdetails
		{
			get { return DPMdetails; }
			set { DPMdetails = value; }
		}

		public bool printAS9132details
		{
			get { return AS9132details; }
			set { AS9132details = value; }
		}

		/// <summary>
		/// This property is backed by AS9132detailsAdv, not AS9132details.
		/// </summary>
		public bool printAS9132ClockTrackDetails
		{
			get { return AS9132detailsAdv; }
			set { AS9132detailsAdv = value; }
		}

		public bool printImage
		{
			get { return Image; }
			set { Image = value; }
		}

		/// <summary>
		/// Copies all fourteen fields one by one, so any new field must be added here too; a null
		/// argument throws NullReferenceException.
		/// </summary>
		public ReportSettings(ReportSettings e)
		{
			this.CodeWords = e.CodeWords;
			this.AsciiValues = e.AsciiValues;
			this.TradParams = e.TradParams;
			this.Grid = e.Grid;
			this.ValueGrid = e.ValueGrid;
			this.ModulationValues = e.ModulationValues;
			this.EccDetails = e.EccDetails;
			this.SRP = e.SRP;
			this.ISOdetails = e.ISOdetails;
			this.DPMdetails = e.DPMdetails;
			this.AIMdetails = e.AIMdetails;
			this.AS9132details = e.AS9132details;
			this.AS9132detailsAdv = e.AS9132detailsAdv;
			this.Image = e.Image;
		}

		/// <summary>
		/// Default report includes ISO, DPM, AIM and AS9132 details plus the image; every other
		/// section starts off, AS9132 clock-track included.
		/// </summary>
		public ReportSettings()
		{
			this.CodeWords = false;
			this.AsciiValues = false;
			this.TradParams = false;
			this.Grid = false;
			this.ValueGrid = false;
			this.ModulationValues = false;
			this.EccDetails = false;
			this.SRP = false;
			this.ISOdetails = true;
			this.DPMdetails = true;
			this.AIMdetails = true;
			this.AS9132details = true;
			this.AS9132detailsAdv = false;
			this.Image = true;			}
	}

	[Serializable]
	public class HotkeyInfo
	{
		public double begin;
		public double length;

		/// <summary>
		/// Stores the given start and length as they are, with no range check.
		/// </summary>
		public HotkeyInfo(double start, double len)
		{
			this.begin = start;
			this.length = len;
		}

		/// <summary>
		/// Defaults to begin 0.25 and length 0.75.
		/// </summary>
		public HotkeyInfo()
		{
			this.begin = 0.25;
			this.length = 0.75;
		}
	}

	[Serializable]
	public class CalibrationSettings
	{
		public int brightness;
		public int white_mean;
		public double shutter;
		public int v0;
		public int v1;
		public int correctionV0;

		/// <summary>
		/// Sets v0 16, v1 220, shutter 1.2 and correctionV0 5; brightness and white_mean stay 0.
		/// </summary>
		public CalibrationSettings()
		{
			v0 = 16;
			v1 = 220;
			shutter = 1.2;
			correctionV0 = 5;
		}
	}

	/// <summary>
	/// Per-context verification options: symbology flags, linear-code limits, print and suppress
	/// flags, text-valued options and the PDF report settings.
	/// </summary>
	[Serializable]
	internal class ContextSettings
	{

		public bool verifyDmx;
		public bool verifyQr;
		public bool verifyAztec;
		public bool verifyMaxi;
		public bool verifyPharma;
		public bool verifyMSI;
		public bool verifyPdf;
		public bool verifyRss;
		public bool verifyUpdf;
		public bool verifyUpcSup;

		public sbyte selectUpcSup;
		public sbyte selectI25ITF14;
		public sbyte rssNameSelect;

		public bool checkHIBC;

		public sbyte msiMode;
		public int uccMode;
		public int stickMax;
		public int stickMin;
		public int xDimMax;
		public int xDimMin;
		public int startAngle;

		public bool enableI25;
		public bool enableDotPeen;
		public bool enableDpmGrade;
		public bool enableAvgAngles;
		public bool enableMil130FormatCheck;
		public bool enableInvertImage;
		public bool linearAutoDetect;
		public ReportSettings PDF_report_settings;

		public bool printSrp;
		public bool printGrid;
		public bool printAve;
		public bool printCws;
		public bool printTrad;
		public bool printSec;
		public bool printBars;
		public bool printAim;
		public bool printAs9132;
		public bool printMil130Grade;
		public bool printIsoAs;
		public bool printIsoAim;
		public bool printValueGrid;
		public bool printAscii;
		public bool suppressISO15415onFail;
		public bool suppressISO16022onFail;
		public bool suppressDPMonFail;
		public bool suppressAS9132onFail;

		public string passGrade;
		public string txtInclNd;
		public string txtLedMode;
		public string txtImgAper;

		public int contextType;
		public int reduceQRzoneMode;
		public bool enableECCfailGrid;

		/// <summary>
		/// Only these fields get explicit values; other flags start false, numbers 0 and unset
		/// strings null. The report object starts with ReportSettings defaults.
		/// </summary>
		public ContextSettings()
		{
			this.txtInclNd = "1";
			this.txtLedMode = "0";
			this.printAve = true;
			this.passGrade = "Don't Check";
			this.txtImgAper = "50";
			this.contextType = 0;
			PDF_report_settings = new ReportSettings();
		}

		/// <summary>
		/// Call after loading; replaces each null string with its constructor default so later
		/// readers need no null checks.
		/// </summary>
		public void Validate()
		{
			if (txtInclNd == null) txtInclNd = "1";
			if (txtLedMode == null) txtLedMode = "0";
			if (passGrade == null) passGrade = "Don't Check";
			if (txtImgAper == null) txtImgAper = "50";

			// When the report object is null, builds one from the flat print flags. printAim,
			// printAs9132 and the DPM and image sections are not copied, so they keep
			// ReportSettings defaults.
			if (PDF_report_settings == null)
			{
				// set and PDF_report_settings name the same instance, so writes through either end
				// up in the report object.
				ReportSettings set = new ReportSettings();
				PDF_report_settings = set;
				set.printASCIIValues = this.printAscii;
				PDF_report_settings.printCodeWords = this.printCws;
				PDF_report_settings.printGrid = this.printGrid;
				// printAve maps to the ISO details section.
				PDF_report_settings.printISOdetails = this.printAve;
				PDF_report_settings.printModulationValues = this.printBars;
				PDF_report_settings.printSec_EccDetails = this.printSec;
				PDF_report_settings.printSRP = this.printSrp;
				PDF_report_settings.printTradParams =this.printTrad;
				PDF_report_settings.printValueGrid = this.printValueGrid;
			}
		}

		/// <summary>
		/// contextType 0 passes only when Maxi, QR, DataMatrix and Aztec are all off. For example,
		/// verifyQr true gives false. contextType 1 passes only when MSI, Updf, RSS, Pharma and PDF
		/// are all off. Any other type fails.
		/// </summary>
		public bool IsContextValid(bool isLaserActive)
		{
			bool result;

			switch (this.contextType)
			{
				case 0:
					result = !(this.verifyMaxi || this.verifyQr || this.verifyDmx || this.verifyAztec);
					break;
				case 1:
					result = !(this.verifyMSI || this.verifyUpdf || this.verifyRss || this.verifyPharma || this.verifyPdf);
					break;
				default:
					result = false;
					break;
			}

			// With the laser active only type 0 can pass. A type 1 context with every flag clear
			// returns true without the laser but false with it.
			if (isLaserActive)
				result = (result && this.contextType == 0);

			return result;
		}
	}


	/// <summary>
	/// Settings record with report output, access-restriction, user and path fields alongside
	/// verification flags; its constructor sets the defaults.
	/// </summary>
	[Serializable]
	public class OldSystemSettings
	{
		public bool verifyDmx;
		public bool verifyQr;
		public bool verifyPharma;
		public bool verifyPdf;
		public bool verifyRss;
		public bool verifyUpdf;
		public bool verifyUpcSup;

		public int uccMode;
		public bool enableI25;
		public bool enableDotPeen;
		public bool enableNegative;
		public bool enableDpmGrade;
		public bool enableAvgAngles;
		public bool enableAutoPrint;
		public bool enableInvertImage;
		public bool enableMil130FormatCheck;

		public bool printSrp;
		public bool printGrid;
		public bool printAve;
		public bool printCws;
		public bool printTrad;
		public bool printSec;
		public bool printBars;
		public bool printAim;
		public bool printAs9132;
		public bool printMil130Grade;
		public bool printIsoAs;

		public bool metricSystem;
		public bool printValueGrid;
		public bool drawSquareImage;

		public bool saveReport;
		public bool outputPDF;
		public bool outputHTML;
		public bool outputTXT;
		public bool outputCSV;
		public bool outputWDO;
		public bool pdfAppendMode;
		public bool pdfBatchMode;

		public bool restrictSettings;
		public bool restrictCalibration;

		public int stickMax;
		public int stickMin;

		public int remindToCal;

		public string passGrade;
		public string txtInclNd;
		public string txtLedMode;
		public string txtImgAper;

		public string userPass;

		public string currUserName;
		public string boardSerial;		// last known board serial number
		public string lastCalDate;		// string for settings
		public string excelFile;        // additional file to save reports in Microsoft Excel format
		public string reportPath;       // report to save/append
		public string reportFileToAppend;

		public SelectedLighting lastSelectedLights;

		public OldSystemSettings()
		{
			this.metricSystem = false;
			this.printValueGrid = false;
			this.enableInvertImage = false;
			this.restrictSettings = false;
			this.restrictCalibration = false;
			this.remindToCal = 0;
			this.userPass = "user";
			this.passGrade = "Don't Check";
			// All three text options start as "0" here, unlike the "1", "0" and "50" set by
			// ContextSettings.
			var zero = "0"; this.txtInclNd = zero; this.txtLedMode = zero; this.txtImgAper = zero;
			// Board serial and calibration date start empty, while the three file and path fields
			// start as "Not Set".
			string text = ""; this.boardSerial = text; this.lastCalDate = text;
			text = "Not Set";
			this.excelFile = text;
			this.reportPath = text;
			this.reportFileToAppend = text;
			// The lighting choice starts as SelectedLighting.Q45.
			this.lastSelectedLights = SelectedLighting.Q45;
		}
	}
}
