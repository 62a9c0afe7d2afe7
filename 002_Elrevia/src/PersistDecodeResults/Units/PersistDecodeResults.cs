using DecodeResultTypes.Units;
using Elrevia.Vcl;
using PluginUtils.Units;
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

#nullable disable warnings
#pragma warning disable 0219, 0162, 0649
namespace PersistDecodeResults.Units
{
    public sealed partial class PersistDecodeResults
    {
        /// <summary>
        /// Bitmask over character codes: bit (c &amp; 7) of byte (c &gt;&gt; 3) set means the
        /// character is replaced in RemoveTrickyChars, so codes 32..126 need at least 16 bytes
        /// here.
        /// </summary>
        internal static readonly byte[] TrickyChars;
        /// <summary>
        /// N of 0 gives the bare section name, so the first result keeps unnumbered keys; N of 2 on
        /// "Image" gives "Image.2".
        /// </summary>
        internal static string NumberedSectionName([In] string SectName, int N)
        {
            string Result;
            if (N > 0)
            {
                Result = Elrevia.Vcl.Units.SysUtils.Format("%s.%d", new object[] { SectName, N });
            }
            else
            {
                Result = SectName;
            };
            return Result;
        }
        internal static void Base64ToBitmap(ref TBitmap ABitmap, [In] string[] Base64Strings)
        {
            Base64ToBitmap(ref ABitmap, Base64Strings, 1);
        }
        /// <summary>
        /// Copies by round-tripping through the base64 line form, so the copy is exactly what
        /// SaveImage would store and reload.
        /// </summary>
        public static void BitmapToBitmap(ref TBitmap ToBitmap, [In] TBitmap FromBitmap)
        {
            string[] tempC = null;
            BitmapToBase64Array(ref tempC, FromBitmap);
            Base64ToBitmap(ref ToBitmap, tempC);
        }
        internal static void SaveGeneralCharacteristics(TMemIniFile IniFile, DecodeResultTypes.TGeneralCharacteristics G, int N)
        {
            string S;
            S = NumberedSectionName("GeneralCharacteristics", N);
            IniFile.WriteInteger(S, "MatrixSizeX", G.MatrixSize[0]);
            IniFile.WriteInteger(S, "MatrixSizeY", G.MatrixSize[1]);
            IniFile.WriteInteger(S, "DataSizeX", G.DataSize[0]);
            IniFile.WriteInteger(S, "DataSizeY", G.DataSize[1]);
            IniFile.WriteFloat(S, "HorizontalBWG", G.HorizontalBWG);
            IniFile.WriteFloat(S, "VerticalBWG", G.VerticalBWG);
            IniFile.WriteInteger(S, "EncodedCharacters", G.EncodedCharacters);
            IniFile.WriteInteger(S, "TotalCodewords", G.TotalCodewords);
            IniFile.WriteInteger(S, "DataCodewords", G.DataCodewords);
            IniFile.WriteInteger(S, "ErrorCorrectionBudget", G.ErrorCorrectionBudget);
            IniFile.WriteInteger(S, "ErrorsCorrected", G.ErrorsCorrected);
            IniFile.WriteFloat(S, "ErrorCapacityUsed", G.ErrorCapacityUsed);
            IniFile.WriteString(S, "ErrorCorrectionType", G.ErrorCorrectionType);
            IniFile.WriteBool(S, "ImageIsBlackOnWhite", G.ImageIsBlackOnWhite);
            IniFile.WriteFloat(S, "NominalXDim", G.NominalXDim);
            IniFile.WriteFloat(S, "ContrastUniformityVal", G.ContrastUniformityVal);
            IniFile.WriteInteger(S, "ContrastUniformityPosX", G.ContrastUniformityPos[0]);
            IniFile.WriteInteger(S, "ContrastUniformityPosY", G.ContrastUniformityPos[1]);
            IniFile.WriteFloat(S, "MinReflectanceDiffVal", G.MinReflectanceDiffVal);
            IniFile.WriteFloat(S, "MinReflectanceDiffUpper", G.MinReflectanceDiffUpper);
            IniFile.WriteFloat(S, "MinReflectanceDiffLower", G.MinReflectanceDiffLower);
        }
        /// <summary>
        /// Grades are written as text with one decimal, e.g. 3.46 becomes " 3.5", rather than as
        /// raw floats.
        /// </summary>
        internal static void WriteGrade(TMemIniFile Inifile, [In] string Section, [In] string Name, [In] double Value)
        {
            Inifile.WriteString(Section, Name, Elrevia.Vcl.Units.SysUtils.Format("%3.1f", new object[] { Value }));
        }
        internal static void SaveISO16022Parameters(TMemIniFile IniFile, DecodeResultTypes.TISO16022Parameters Z, int N)
        {
            string S;
            int I;
            S = NumberedSectionName("ISO16022Parameters", N);
            WriteGrade(IniFile, S, "UEC.Grade", Z.UEC.Grade);
            IniFile.WriteFloat(S, "UEC.Value", Z.UEC.Value);
            WriteGrade(IniFile, S, "SC.Grade", Z.SC.Grade);
            IniFile.WriteFloat(S, "SC", Z.SC.Value);
            IniFile.WriteFloat(S, "RMax", Z.RMax);
            IniFile.WriteFloat(S, "RMin", Z.RMin);
            WriteGrade(IniFile, S, "MOD", Z.MOD_);
            WriteGrade(IniFile, S, "RM", Z.RM);
            WriteGrade(IniFile, S, "ANU.Grade", Z.ANU.Grade);
            IniFile.WriteFloat(S, "ANU.Value", Z.ANU.Value);
            WriteGrade(IniFile, S, "GNU.Grade", Z.GNU.Grade);
            IniFile.WriteFloat(S, "GNU.Value", Z.GNU.Value);
            WriteGrade(IniFile, S, "FPD", Z.FPD);
            IniFile.WriteFloat(S, "LLS", Z.LLS);
            IniFile.WriteFloat(S, "BLS", Z.BLS);
            IniFile.WriteInteger(S, "QZCount", Z.QZCount);
            // Only the first QZCount entries are written; QZ must hold at least that many or
            // indexing fails.
            for (I = 0; I <= Z.QZCount - 1; I++)
            {
                IniFile.WriteFloat(S, Elrevia.Vcl.Units.SysUtils.Format("QZ.%d", new object[] { I }), Z.QZ[I]);
            }
            IniFile.WriteInteger(S, "TRCount", Z.TRCount);
            for (I = 0; I <= Z.TRCount - 1; I++)
            {
                WriteGrade(IniFile, S, Elrevia.Vcl.Units.SysUtils.Format("TR.Grade.%d", new object[] { I }), Z.TR[I].Grade);
                WriteGrade(IniFile, S, Elrevia.Vcl.Units.SysUtils.Format("TR.Value.%d", new object[] { I }), Z.TR[I].Value);
            }
            IniFile.WriteInteger(S, "CTCount", Z.CTCount);
            for (I = 0; I <= Z.CTCount - 1; I++)
            {
                IniFile.WriteFloat(S, Elrevia.Vcl.Units.SysUtils.Format("CT.%d", new object[] { I }), Z.CT[I]);
            }
            // AG is also stored as a rounded integer, alongside the one-decimal AG.Grade, so both
            // readers of the key shape find a value.
            IniFile.WriteInteger(S, "AG", (int)global::System.Math.Round(Z.AG.Grade));
            WriteGrade(IniFile, S, "AG.Grade", Z.AG.Grade);
            IniFile.WriteFloat(S, "AG.Value", Z.AG.Value);
            IniFile.WriteFloat(S, "DC", Z.DC);
        }
        internal static void SaveReaderInfo(TMemIniFile Inifile, DecodeResultTypes.TReaderInfo R)
        {
            Inifile.WriteInteger("ReaderInfo", "Wavelength", R.Wavelength);
            Inifile.WriteInteger("ReaderInfo", "IllumAngle", R.IllumAngle);
            Inifile.WriteString("ReaderInfo", "SerialNum", R.SerialNum);
            Inifile.WriteString("ReaderInfo", "LastCal", R.LastCal);
        }
        internal static void SaveVersionInfo(TMemIniFile Inifile, DecodeResultTypes.TVersionInfo V)
        {
            Inifile.WriteString("VersionInfo", "ComponentVersion", V.ComponentVersion);
            Inifile.WriteString("VersionInfo", "WrapperVersion", V.WrapperVersion);
            Inifile.WriteString("VersionInfo", "ApplicationVersion", V.ApplicationVersion);
        }
        /// <summary>
        /// Maps each character outside printable ASCII, or flagged in TrickyChars, to "_", so the
        /// result has the same length as the input.
        /// </summary>
        internal static string RemoveTrickyChars([In] string S)
        {
            string Result;
            int I;
            Result = "";
            // Indices follow the 1-based loop; a null input yields an empty string.
            for (I = 1; I <= (S == null ? 0 : S.Length); I++)
            {
                var c = S[I-1];
                if ((c >= 32) && (c < 127) && ((TrickyChars[c >> 3] & (1 << (c & 7))) == 0))
                {
                    Result = Result + c;
                }
                else
                {
                    Result = Result + "_";
                };
            }
            return Result;
        }
        internal static void SaveJobRef(TMemIniFile Inifile, string JobRef)
        {
            int I;
            TStringList SL;
            SL = new TStringList();
            // CommaText splits on commas and spaces unless items are quoted, so one job reference
            // can become several lines.
            SL.CommaText = JobRef;
            // The item count sits in Main while the lines sit in JobRef, keyed JobRefLine1 onward.
            Inifile.WriteInteger("Main", "JobRefItems", SL.Count);
            for (I = 0; I <= SL.Count - 1; I++)
            {
                Inifile.WriteString("JobRef", "JobRefLine" + Elrevia.Vcl.Units.SysUtils.IntToStr(I + 1), SL.get_Strings(I));
            }
            // SL.Text rejoins items with line breaks, which become "_" here, keeping the value on
            // one INI line.
            Inifile.WriteString("Main", "JobRef", RemoveTrickyChars(SL.Text));
            SL.Free();
        }
        /// <summary>
        /// Folds multi-line text into one comma-quoted line so an INI value cannot break across
        /// lines.
        /// </summary>
        internal static string TextToCommaText(string S)
        {
            string Result;
            TStringList SL;
            SL = new TStringList();
            SL.Text = S;
            Result = SL.CommaText;
            SL.Free();
            return Result;
        }
        internal static void SaveOriginalText(TMemIniFile IniFile, DecodeResultTypes.TOriginalText O, int N)
        {
            string S;
            S = NumberedSectionName("OriginalText", N);
            IniFile.WriteString(S, "genCharacteristic", TextToCommaText(O.genCharacteristic));
            IniFile.WriteString(S, "advancedDetail", TextToCommaText(O.advancedDetail));
            IniFile.WriteString(S, "as9132Grade", TextToCommaText(O.as9132Grade));
            IniFile.WriteString(S, "dataDetail", TextToCommaText(O.dataDetail));
            IniFile.WriteString(S, "iso15415Grade", TextToCommaText(O.iso15415Grade));
            IniFile.WriteString(S, "iso16022Grade", TextToCommaText(O.iso16022Grade));
            IniFile.WriteString(S, "mil130FormatGrade", TextToCommaText(O.mil130FormatGrade));
            IniFile.WriteString(S, "mil130QualityGrade", TextToCommaText(O.mil130QualityGrade));
            IniFile.WriteString(S, "printQualityParam", TextToCommaText(O.printQualityParam));
        }
        /// <summary>
        /// The image is appended as raw text through GetStrings/SetStrings rather than WriteString,
        /// so the section header and BitMap lines are added after everything already in the file.
        /// Calling it twice with the same N adds a second section with the same name.
        /// </summary>
        internal static void SaveImage(TMemIniFile Inifile, TBitmap B, int N)
        {
            int I;
            TStringList SL;
            string[] Lines = null;

            if (B != null)
            {
                BitmapToBase64Array(ref Lines, B);
                SL = new TStringList();
                Inifile.GetStrings(SL);
                SL.Add(Elrevia.Vcl.Units.SysUtils.Format("[%s]", new object[] { NumberedSectionName("Image", N) }));
                // Height is the number of base64 lines, zero when none are produced.
                SL.Add(Elrevia.Vcl.Units.SysUtils.Format("Height=%d", new object[] { (Lines == null ? 0 : Lines.Length) - 1 + 1 }));
                SL.Add("BytesPerPixel=1");
                for (I = 0; I <= (Lines == null ? 0 : Lines.Length) - 1; I++)
                {
                    SL.Add(Elrevia.Vcl.Units.SysUtils.Format("BitMap%d=%s", new object[] { I, Lines[I] }));
                }
                Inifile.SetStrings(SL);
                SL.Free();
            }
        }
        /// <summary>
        /// N of 0 writes the primary result plus file-wide data (averaging count, reader, version,
        /// job, user, plugins); higher N add only numbered per-result keys.
        /// </summary>
        internal static void SaveDecodeResults(TMemIniFile IniFile, DecodeResultTypes.TParsedDecodeResults P, int N)
        {
            int I = 0;
            string PrevDecimalSeparator;
            TStringList SL;
            string HTML;
            // WriteFloat formats with the current DecimalSeparator; forcing "." keeps the file
            // readable regardless of locale. The saved value is restored at the end, but an
            // exception before that leaves "." in place.
            PrevDecimalSeparator = Elrevia.Vcl.Units.SysUtils.DecimalSeparator;
            Elrevia.Vcl.Units.SysUtils.DecimalSeparator = ".";
            if (N == 0)
            {
                IniFile.WriteInteger("Main", "NumberAveraged", P.NumberAveraged);
            }
            IniFile.WriteString("Main", NumberedSectionName("Code", N), P.Code);
            HTML = PluginUtils.Units.PluginUtils.HTMLEscape(DecodeResultTypes.Units.DecodeResultTypes.DecodeResultToASCII(P), true);
            IniFile.WriteString("Main", NumberedSectionName("CodeHTML", N), HTML);
            WriteGrade(IniFile, "Main", NumberedSectionName("Grade", N), P.Grade);
            IniFile.WriteInteger("Main", NumberedSectionName("Aperture", N), P.Aperture);
            // Each array stores its length in Main and its elements in a separate section keyed
            // "0", "1", ...; a null array stores a length of 0 and no section.
            IniFile.WriteInteger("Main", NumberedSectionName("Modulation", N), (P.Modulation == null ? 0 : P.Modulation.Length) - 1 + 1);
            for (I = 0; I <= (P.Modulation == null ? 0 : P.Modulation.Length) - 1; I++)
            {
                IniFile.WriteFloat(NumberedSectionName("Modulation", N), Elrevia.Vcl.Units.SysUtils.IntToStr(I), P.Modulation[I]);
            }
            IniFile.WriteBool("Main", NumberedSectionName("AS9132Grade", N), P.AS9132Grade);
            IniFile.WriteInteger("Main", NumberedSectionName("ASCIIValues", N), (P.ASCIIValues == null ? 0 : P.ASCIIValues.Length) - 1 + 1);
            for (I = 0; I <= (P.ASCIIValues == null ? 0 : P.ASCIIValues.Length) - 1; I++)
            {
                IniFile.WriteInteger(NumberedSectionName("ASCIIValues", N), Elrevia.Vcl.Units.SysUtils.IntToStr(I), P.ASCIIValues[I]);
            }
            IniFile.WriteInteger("Main", NumberedSectionName("CodeWords", N), (P.CodeWords == null ? 0 : P.CodeWords.Length) - 1 + 1);
            for (I = 0; I <= (P.CodeWords == null ? 0 : P.CodeWords.Length) - 1; I++)
            {
                IniFile.WriteInteger(NumberedSectionName("CodeWords", N), Elrevia.Vcl.Units.SysUtils.IntToStr(I), P.CodeWords[I]);
            }
            SaveGeneralCharacteristics(IniFile, P.GeneralCharacteristics, N);
            IniFile.WriteFloat("Main", NumberedSectionName("ISO16022Grade", N), P.ISO16022Grade);
            SaveISO16022Parameters(IniFile, P.ISO16022Parameters, N);
            // Shared fields are written only once, with the primary result.
            if (N == 0)
            {
                SaveReaderInfo(IniFile, P.ReaderInfo);
                SaveVersionInfo(IniFile, P.VersionInfo);
                IniFile.WriteString("Main", "When", P.When);
                SaveJobRef(IniFile, P.JobRef);
                IniFile.WriteString("Main", "UserName", P.UserName);
                IniFile.WriteString("Main", "CompName", P.CompName);
            }
            SaveImage(IniFile, P.Image, N);
            SaveOriginalText(IniFile, P.OriginalText, N);
            if (N == 0)
            {
                SL = new TStringList();
                // Plugin keys are prefixed by plugin Name, so two plugins with the same name
                // overwrite each other's Desc, Data, ExitCode, Details and Tags.
                for (I = 0; I <= (P.PluginResults == null ? 0 : P.PluginResults.Length) - 1; I++)
                {
                    IniFile.WriteString("Plugins", Elrevia.Vcl.Units.SysUtils.IntToStr(I), P.PluginResults[I].Name);
                    IniFile.WriteString("Plugins", P.PluginResults[I].Name + ".Desc", P.PluginResults[I].Desc);
                    IniFile.WriteString("Plugins", P.PluginResults[I].Name + ".Data", P.PluginResults[I].Data);
                    IniFile.WriteInteger("Plugins", P.PluginResults[I].Name + ".ExitCode", P.PluginResults[I].ExitCode);
                    // Details and Tags are multi-line text folded to comma text, as in
                    // TextToCommaText.
                    SL.Text = P.PluginResults[I].Details;
                    IniFile.WriteString("Plugins", P.PluginResults[I].Name + ".Details", SL.CommaText);
                    SL.Text = P.PluginResults[I].Tags;
                    IniFile.WriteString("Plugins", P.PluginResults[I].Name + ".Tags", SL.CommaText);
                }
                SL.Free();
            }
            Elrevia.Vcl.Units.SysUtils.DecimalSeparator = PrevDecimalSeparator;
        }
        public static void SaveResults(DecodeResultTypes.TParsedDecodeResults P, TMemIniFile PDRini)
        {
            SaveDecodeResults(PDRini, P, 0);
        }
    }
}
