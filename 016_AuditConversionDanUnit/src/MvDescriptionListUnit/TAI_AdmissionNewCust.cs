/*
 * Defines a page model that, when its page is built, adds a fixed series of yes/no grid lists,
 * each carrying one statement text. PageFactory gets the audit storage unit from the form item,
 * runs the inherited page setup, and then calls YNGridListFactory fourteen times in a set order.
 * The first thirteen calls use the "toplist-endless" section key and the last uses
 * "bottomlist-endless". The static constructor makes the unit's own class constructor run before
 * this type is used. Instances are built either from form item metadata or from an XML element.
 */
namespace MvDescriptionListUnit
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using AuditStorageUnit;
    using BaseAppStorageUnit;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using MvUtilsUnit;

    /// <summary>
    ///     Compiled from MvDescriptionListUnit.pas
    /// </summary>
    [Elrevia.Delphi.TUnitName("MvDescriptionListUnit")]
    public class TAI_AdmissionNewCust : TMvDescriptionListModel
    {
        /// <summary>
        /// Gets the storage unit before the base call, but passes it to the list factories only
        /// after the base setup has returned. Because the calls run one after another, their order
        /// here is the order in which the lists are created.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
        {
            TAuditStorageUnit AppStorageUnit;
            // An explicit C# cast, so this throws InvalidCastException if the model's storage unit
            // is not a TAuditStorageUnit. A null result passes through unchanged.
            AppStorageUnit = (TAuditStorageUnit)TMvUtil.GetAppStorageUnitFromModel(ItemMd);
            // The inherited page setup runs to completion before any yes/no list is added.
            base.PageFactory(ItemMd, FormCaption);
            // Each call takes the same storage unit, this model, a section key, the statement text
            // and false. Only the section key and the text change between calls.
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Vi har modtaget tilfredsstillende svar på vores henvendelse til tidligere revisor om dennes fratræden, og er ikke blevet gjort bekendt med forhold som betyder, at klienten ikke kan accepteres (Ny opgave)",
                              false);
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Der er ikke konstateret forhold vedrørende vores vurdering av vores habilitet, som betyder at klienten ikke kan accepteres",
                              false);
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Samarbejdet med virksomhedens ejere/ledelse vurderes at kunne foregå på en gensidig tillidsfuld og tilfredsstillende måde. Der er ikke forhold som tyder på, at ejernes/ledelsens etiskeholdninger og integritet er mangelsfuld, eller omstændigheder som kan påvirke vurderingen av vores samarbejde",
                              false);
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Betjeningen av klienten vurderes ikke at kunne skade vores omdømme", false);
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Betjeningen av klienten vurderes ikke at skabe problemer i forhold til andre av vores klienter og/eller forretningsforbindelser",
                              false);
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "De forventede tidsfrister fra klientens side er realistiske og medfører ikke utilbørlig pres",
                              false);
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Der er ingen indikationer på, at klienten ikke har evne/vilje til betale det forventede honorar",
                              false);
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Revisjonsvirksomheden besidder de nødvendige kompetancer og har kapacitet til at kunne udfører opgaven",
                              false);
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Der er ikke indikationer på, at virksomheden ikke vil kunne fortsætte driften (going concern)",
                              false);
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Ligitimationskrav i henhold til lov om hvid-/sortvaskning er opfyldt", false);
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Der er ikke konstateret andre væsentlige forhold som kan påvirke vores bedømmelse av klienten og opgaven. Kendskabet til klienten er vurderet tilstrækkelig til at vi har kunnet vurdere klientforholdet og opgaven",
                              false);
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Den professionelle risiko er vurderet til lav eller moderat (Høj professionel risiko kræves yderligere forklaring på, hvilke overvejelser der skal foretages, for at reducere revisjonsrisikoen til et acceptabelt niveau)",
                              false);
            // This is the thirteenth and last "toplist-endless" entry. Adding another top entry
            // after this line would place it at the end of the top section.
            YNGridListFactory(AppStorageUnit, this, "toplist-endless",
                              "Kundeforholdet og opgaven kan accepteres", false);
            // This is the only entry under "bottomlist-endless", and it is added after every top
            // entry.
            YNGridListFactory(AppStorageUnit, this, "bottomlist-endless",
                              "Dette påvirker ikke vurdering av revisors uavhengighet?", false);
        }

        /// <summary>
        /// Forces the class constructor of the MvDescriptionListUnit unit type to run first, so
        /// unit-level initialisation is done before this class's members are used.
        /// </summary>
        static TAI_AdmissionNewCust()
        {
            
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(MvDescriptionListUnit.Units.MvDescriptionListUnit).TypeHandle);
        }

        /// <summary>
        /// Builds the model from form item metadata and leaves all setup to the base constructor.
        /// </summary>
        public TAI_AdmissionNewCust(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>
        /// Builds the model from a stored XML element and a file version. The load mode defaults to
        /// the enum's default value when it is not given.
        /// </summary>
        [Elrevia.Delphi.TIdentifier("CreateXml")]
        public TAI_AdmissionNewCust(IXMLNode ModelElement, string FileVersion,
                                    [In] [DefaultParameterValue(default(TMd.LoadMode))]
                                    TMd.LoadMode zeroProperties1) : base(ModelElement, FileVersion, zeroProperties1)
        {
        }
    }
}
