/*
 * Builds a fixed table of 38 key-ratio id and label pairs and publishes it through the
 * KeyRatioArrayNor field during static start-up. The static constructor fills a local array entry
 * by entry and assigns it to the field. It then forces the class constructors of the units this
 * one relies on and finally calls InitializeEnuKeyRatios. AuditKeyRatioUnit's static constructor
 * forces this one, and this one forces AuditKeyRatioUnit's, so the field is assigned before that
 * chain begins. A nested initializer that reads the field while this type is still initializing
 * therefore sees the full table rather than null.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using AppCommandsUnit;
using AppCommandInstanceUnit;
using GraphPostProcessingUnit;
using CyveviaUtilsUnit;
using System.Windows.Forms;
using AssetOrDebtRowAttributeUnit;
using DataModelUnit;
using CyveviaSystemStyleUnit;
using SwedishCyveviaApplicationInfoUnit;
using NorwegianCyveviaApplicationInfoUnit;
using DanishCyveviaApplicationInfoUnit;
using RowAttributeEnuInterfaceUnit;
using AccountRowManagerEnuUnit;
using WorkpageRowAttributeEnuUnit;
using SruRowAttributeEnuUnit;
using KeyRatioRowAttributeEnuUnit;
using PostKodRowAttributeEnuUnit;
using AuditKeyRatioUnit;
using CyveviaUtilsDeveloperExScreenUnit;
using ReportGeneratorUnit;
using AuditStorageUnit;
using CyveviaSystemUtils;
using AuditKeyRatioSveUnit;
using AuditKeyRatioDanUnit;
using AuditKeyRatioNorUnit;
using AccountsManagerUnit;
using CountryBaseLabelSetManagerUnit;
using CountryManagerUnit;
using CompDataUnit;
using BaseAppStorageUnit;

namespace AuditKeyRatioEnuUnit.Units
{
  public sealed class AuditKeyRatioEnuUnit
  {
    /// <summary>
    /// Only this static constructor can assign the readonly field. The field is internal, though,
    /// and refers to a mutable array, so other code in the assembly can still overwrite individual
    /// elements.
    /// </summary>
    internal static readonly TIdText[] KeyRatioArrayNor;
    
    static AuditKeyRatioEnuUnit()
    {
      // main body of unit AuditKeyRatioEnuUnit
      TIdText[] keyRatios = new TIdText[38];
      keyRatios[0].Id = "A1";
      keyRatios[0].Text = "Ord. resultat før skattekostnad";
      keyRatios[1].Id = "A2";
      keyRatios[1].Text = "Salgsinntekter";
      keyRatios[2].Id = "A3";
      keyRatios[2].Text = "Brutto driftsresultat";
      keyRatios[3].Id = "A4";
      keyRatios[3].Text = "Sum egenkapital";
      keyRatios[4].Id = "A5";
      keyRatios[4].Text = "Sum eiendeler (totalkapitalen)";
      keyRatios[5].Id = "A6";
      keyRatios[5].Text = "Sum omløpsmidler";
      keyRatios[6].Id = "A7";
      keyRatios[6].Text = "Arbeidskapital";
      keyRatios[7].Id = "A8";
      keyRatios[7].Text = "Bruttofortjeneste (%)";
      keyRatios[8].Id = "A9";
      keyRatios[8].Text = "Brutto resultatgrad";
      keyRatios[9].Id = "A10";
      keyRatios[9].Text = "Debitorer";
      keyRatios[10].Id = "A11";
      keyRatios[10].Text = "Egenkapitalandel";
      keyRatios[11].Id = "A12";
      keyRatios[11].Text = "Egenkapitalrentabilitet";
      keyRatios[12].Id = "A13";
      keyRatios[12].Text = "Ferdigvarer";
      keyRatios[13].Id = "A14";
      keyRatios[13].Text = "Finansieringsgrad I";
      keyRatios[14].Id = "A15";
      keyRatios[14].Text = "Finansieringsgrad II";
      keyRatios[15].Id = "A16";
      keyRatios[15].Text = "Gjeldsgrad";
      keyRatios[16].Id = "A17";
      keyRatios[16].Text = "Gjennomsnitt kredittid debitorer";
      keyRatios[17].Id = "A18";
      keyRatios[17].Text = "Kapitalens omløpshastighet";
      keyRatios[18].Id = "A19";
      keyRatios[18].Text = "Kasse og bank";
      keyRatios[19].Id = "A20";
      keyRatios[19].Text = "Likviditetsgrad I";
      keyRatios[20].Id = "A21";
      keyRatios[20].Text = "Likviditetsgrad II";
      keyRatios[21].Id = "A22";
      keyRatios[21].Text = "Likviditetsgrad III";
      keyRatios[22].Id = "A23";
      keyRatios[22].Text = "Lønninger, folketr.avg. og pensjonskostnader";
      keyRatios[23].Id = "A24";
      keyRatios[23].Text = "Netto driftsresultat";
      keyRatios[24].Id = "A25";
      keyRatios[24].Text = "Netto resultatgrad";
      keyRatios[25].Id = "A26";
      keyRatios[25].Text = "Nominell avkastning på aksjene";
      keyRatios[26].Id = "A27";
      keyRatios[26].Text = "Rentedekningsgrad";
      keyRatios[27].Id = "A28";
      keyRatios[27].Text = "Råvarer";
      keyRatios[28].Id = "A29";
      keyRatios[28].Text = "Sum anleggsmidler";
      keyRatios[29].Id = "A30";
      keyRatios[29].Text = "Sum gjeld";
      keyRatios[30].Id = "A31";
      keyRatios[30].Text = "Sum kortsiktig gjeld";
      keyRatios[31].Id = "A32";
      keyRatios[31].Text = "Sum langsiktig gjeld";
      keyRatios[32].Id = "A33";
      keyRatios[32].Text = "Totalrentabilitet";
      keyRatios[33].Id = "A34";
      keyRatios[33].Text = "Vareforbruk";
      keyRatios[34].Id = "A35";
      keyRatios[34].Text = "Varelager i % av totalkapital";
      keyRatios[35].Id = "A36";
      keyRatios[35].Text = "Varelagerets omløpshastighet";
      keyRatios[36].Id = "A37";
      keyRatios[36].Text = "Varer under tilvirkning";
      keyRatios[37].Id = "A38";
      keyRatios[37].Text = "Årsresultat";
      // The finished local array is published in a single assignment, so the field goes straight
      // from null to the complete table and is never seen half filled.
      KeyRatioArrayNor = keyRatios;
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditKeyRatioUnit.Units.AuditKeyRatioUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(KeyRatioModelManagerClassUnit.Units.KeyRatioModelManagerClassUnit).TypeHandle);
      // This call runs after all the units listed above have been forced. Its body is empty, so
      // the call changes no state.
      InitializeEnuKeyRatios();
    }
    
    public static void InitializeEnuKeyRatios()
    {
    }
    
    /// <summary>
    /// This private holder has static fields typed TAuditKeyRatioEnu and TCalcFromBasKeyRatio. It
    /// gives this unit references to both types without exposing them.
    /// </summary>
    private static class KeyRatioEnuTypeHolder
    {
      private static TAuditKeyRatioEnu TAuditKeyRatioEnu;
      private static TCalcFromBasKeyRatio TCalcFromBasKeyRatio;
    }
  }
}
