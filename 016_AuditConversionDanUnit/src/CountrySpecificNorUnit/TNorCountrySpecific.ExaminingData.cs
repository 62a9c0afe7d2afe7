/*
 * Builds a fixed tree of examination nodes under the tree item the caller passes in: seven
 * top-level sections in turn, two of them with subgroups. Each node is created with new, then
 * passed to SetAmountOfDocumentation together with this object's meta data and a set of
 * documentation-scope flags. The result of that call goes to AddModel on the parent node. The
 * method keeps the current section in Item and the current subgroup in SubItem, so each later
 * AddModel call attaches to whichever node those locals last held. The balance and result sections
 * hold workpaper entries keyed by short codes, and the remaining sections hold check-list form
 * entries.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

using CountrySpecificBaseUnit;
using MvNavigationTreeUnit;
using MvModelUnit;
using ReTypes;
using ExportExcelUnit;
using GenericCheckListDocumentUnit;
using MvOtherInformationTopUnit;
using System.Windows.Forms;

namespace CountrySpecificNorUnit
{
    public partial class TNorCountrySpecific : TBaseCountrySpecific
    {
        /// <summary>
        /// Overrides the base class hook and returns nothing; its whole effect is the nodes it adds
        /// below TreeItem and their descendants. It expects a non-null TreeItem, since the first
        /// statement already calls AddModel on it. Every node is created here with new and given a
        /// literal GUID string. Calling the method twice on the same TreeItem therefore makes a
        /// second full round of AddModel calls with the same GUID literals, and what AddModel does
        /// with those repeats is decided outside this method. Every AddModel call here passes true
        /// as its second argument.
        /// </summary>
        public override void CreateExameningData(TItemMd TreeItem)
        {
            // Item holds the current top-level section and is reassigned from each
            // TreeItem.AddModel call. Every Item.AddModel call attaches beneath whichever section
            // was assigned most recently, so the statements cannot be moved freely: placing a
            // section's children after the next reassignment moves them into the next section.
            TItemMd Item;

            // The first top-level node is a check-list form entry whose model class name comes
            // from ModelNode.ClassName on the generic check-list model instance. Its flag
            // arguments differ from the section heads further down: false, true and itmQuestions
            // here, against true, false and itmQuestionsTop on the heads. The `as
            // DocumentationScope` conversion yields null instead of throwing when the meta object
            // is of another type, and every entry in the method relies on that same expression.
            // The explicit cast to TItemMd throws InvalidCastException if AddModel returns an
            // object of another type.
            Item = (TItemMd)TreeItem.AddModel
                      (
                        SetAmountOfDocumentation
                        (
                          (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                          new TMvFormItemMd
                          (
                            ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),
                            "Incomming balance",
                            "Gjennomgang av inngående balanse",
                            1345,
                            "{1C181141-0CB8-4353-AC32-A0C12C1D445D}",
                            false,
                            true,
                            TItemType.itmQuestions,
                            true,
                            TVisible.vsSigned
                          ),
                          TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc
                        ),
                        true
                      );
            //Balanse
            Item = (TItemMd)TreeItem.AddModel
                      (
                        SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope), new TItemMd("Balanse","{5163AF39-4E2B-4AF2-B5FB-C39530B9BEE1}",true,false,false,TVisible.vsSigned), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                        true
                      );
            // SubItem holds the current subgroup inside a section, which is why this AddModel
            // result is cast and kept: the following workpaper calls use it as their parent. Here
            // it becomes the Anleggsmidler group under the Balanse node, and the next ten
            // workpapers, 10A through 13E, attach to it until SubItem is reassigned at
            // Omløpsmidler. A workpaper for this group written after that reassignment would land
            // in the next group instead.
            TItemMd SubItem = (TItemMd)Item.AddModel
                                (
                                  SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope), new TItemMd("Anleggsmidler","{C83351E8-03D9-4809-BB60-B80803644A98}",true,false,false,TVisible.vsSigned), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                  true
                                );
            //Add all workpapers for Anleggsmidler
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("10A",TMvWorkPaperKind.mvWPKFixed,-1,"{45E60381-CFD3-4249-8609-CBBF0206627A}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // All workpaper entries share one constructor pattern: the code string, the kind, -1,
            // the GUID literal, false, itmQuestions and true. Only the code, the kind and the GUID
            // change from entry to entry. Every balance workpaper passes mvWPKFixed, while every
            // result workpaper, from 30A on, passes mvWPKVariable. The return value of these calls
            // is discarded because no workpaper gets children.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("10B",TMvWorkPaperKind.mvWPKFixed,-1,"{F0C97491-FFDA-48F3-A63E-5E94478C7511}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Langfristede fordringer
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("11",TMvWorkPaperKind.mvWPKFixed,-1,"{7B978510-D736-4618-B477-4683CE11D7F8}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Varige driftsmidler
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("12A",TMvWorkPaperKind.mvWPKFixed,-1,"{E3F42AE7-7B6D-4596-851C-11A9A286ECE2}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // 12B is the second entry below the Varige driftsmidler comment. Such comments only
            // group entries in the source; these calls all pass the same SubItem parent, the
            // Anleggsmidler node, so the tree has no separate level for them.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("12B",TMvWorkPaperKind.mvWPKFixed,-1,"{7621ADB5-BF5B-4D04-B552-6875BDAB2963}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Finansielle anleggsmidler
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("13A",TMvWorkPaperKind.mvWPKFixed,-1,"{BE92263A-10C6-416A-8676-5C038722DE05}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // 13A to 13E form a run of five consecutive entries under the Finansielle
            // anleggsmidler comment, each with a different GUID literal. A block copied to add
            // another entry keeps the old GUID and code until both are edited.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("13B",TMvWorkPaperKind.mvWPKFixed,-1,"{81C635D5-93C2-49D3-B9B2-13624126DC6D}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // Statements run strictly in source order, so 13C is added after 13B and before 13D.
            // Whatever child order AddModel keeps follows that sequence, and moving a statement
            // changes it.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("13C",TMvWorkPaperKind.mvWPKFixed,-1,"{B56890A9-BCC8-483C-94BB-F36A30DA7FCC}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // Like every workpaper in the balance and result sections, 13D passes the same seven
            // scope flags as its parent group. In these two sections a child's flag set is
            // therefore never narrower than its parent's, unlike the check-list sections further
            // down.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("13D",TMvWorkPaperKind.mvWPKFixed,-1,"{1379A66B-5679-48E6-8EA2-44A40F02F054}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // 13E is the last child of Anleggsmidler. The next statement reassigns SubItem, so
            // anything that belongs in this group has to be added above it.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("13E",TMvWorkPaperKind.mvWPKFixed,-1,"{52B49025-3469-4EE1-808B-C9C6869CFE9B}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Omløpsmidler
            SubItem = (TItemMd)Item
                                .AddModel
                                (
                                  SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                                           new TItemMd("Omløpsmidler","{A44FFE38-192F-4B74-B779-380571C73445}",true,false,false,TVisible.vsSigned),
                                                           TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                  true
                                );
            //Add all workpapers for omløpsmidler
            //Lager og pågående arbeid
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("14A",TMvWorkPaperKind.mvWPKFixed,-1,"{3A391B32-982F-4431-81CD-11D2BB959526}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // 14B is the second entry under Omløpsmidler. SubItem now refers to the Omløpsmidler
            // node, which was added to Item (the Balanse node) and not to TreeItem, so this entry
            // sits three levels down: TreeItem, Balanse, Omløpsmidler, then 14B.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("14B",TMvWorkPaperKind.mvWPKFixed,-1,"{23E4C8BE-B929-443B-ABA8-67CE61262195}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Derivater
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("15",TMvWorkPaperKind.mvWPKFixed,-1,"{17300101-DCAC-4094-B619-DA7192971DA9}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Kortsiktige kundefordringer
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("16",TMvWorkPaperKind.mvWPKFixed,-1,"{2EC6E1A7-8F62-4017-BA74-46BB263E7846}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Andre kortsiktige fordringer
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("18A",TMvWorkPaperKind.mvWPKFixed,-1,"{90A7F203-B039-414A-8D89-20025FC1E1EE}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // 18B follows 18A, and no 17 entry is added, so the codes jump from 16 to 18A. Codes
            // are plain string literals: nothing here checks their order, gaps or duplicates, and
            // the position in the tree comes only from the order of the calls.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("18B",TMvWorkPaperKind.mvWPKFixed,-1,"{D7B744BD-8956-4C61-807A-1A25A85741B0}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Betalingsmidler
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("19",TMvWorkPaperKind.mvWPKFixed,-1,"{B70E3740-3105-4580-BF3C-441CAF45C25A}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Egenkapital
            SubItem = (TItemMd)Item.AddModel
                                      (
                                        SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                                                 new TItemMd("Egenkapital","{9EAE06F8-6BB6-48EA-B50D-C6B900049B64}",true,false,false,TVisible.vsSigned),
                                                                 TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                        true
                                      );
            //Add all workpapers for innskutt kapital
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("20",TMvWorkPaperKind.mvWPKFixed,-1,"{0D9EE16B-A3FE-4072-8453-540C159A53A4}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );

            //Langsiktig gjeld
            SubItem = (TItemMd)Item.AddModel
                                   (
                                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                                              new TItemMd("Langsiktig gjeld","{7F728A28-2932-4ECA-9660-F71CFFA3A29E}",true,false,false,TVisible.vsSigned),
                                                              TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                     true
                                   );
            //Pensjonsforpliktelser
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("22A",TMvWorkPaperKind.mvWPKFixed,-1,"{E9471CA8-449B-4606-8857-FF789FC9EDD8}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // 22B is the second of five workpapers under Langsiktig gjeld (22A, 22B, 22C, 23A,
            // 23B). The Gjeld til kreditinstitusjoner comments appear both here and under
            // Kortsiktig gjeld, but the entries differ in code (23A and 23B here, 24A and 24B
            // there) and in the SubItem parent in force when they are added.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("22B",TMvWorkPaperKind.mvWPKFixed,-1,"{A08C2166-B210-489F-A9EE-375DDAADCEE9}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Annen langsiktig gjeld
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("22C",TMvWorkPaperKind.mvWPKFixed,-1,"{3FA04529-79E6-4A83-A232-92C37A207927}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Gjeld til kreditinstitusjoner
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("23A",TMvWorkPaperKind.mvWPKFixed,-1,"{6C1B2EA8-B37C-4036-A1B5-5B779432094F}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Gjeld til kreditinstitusjoner (serielån)
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("23B",TMvWorkPaperKind.mvWPKFixed,-1,"{E544DE21-B0A6-445E-97F4-ECD79E72E746}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Kortsiktig gjeld
            SubItem = (TItemMd)Item.AddModel
                                   (
                                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                                              new TItemMd("Kortsiktig gjeld","{4704DFF7-6B71-402F-939B-75BAA886EF20}",true,false,false,TVisible.vsSigned),
                                                              TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                     true
                                   );
            //Gjeld til kreditinstitusjoner
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("24A",TMvWorkPaperKind.mvWPKFixed,-1,"{5BBAAE95-9847-42C9-B181-C9A3325EAA79}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Gjeld til kreditinstitusjoner (serielån)
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("24B",TMvWorkPaperKind.mvWPKFixed,-1,"{178391A6-DEB9-4420-B9BC-373A5672BFBB}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Leverandørgjeld
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("25A",TMvWorkPaperKind.mvWPKFixed,-1,"{10B5C1EE-C08F-4578-AE92-C84AFB519A45}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Laupanalyse
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("25B",TMvWorkPaperKind.mvWPKFixed,-1,"{32D77F1E-D1E6-4B5C-A874-FE80A8CB4AB3}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Betalbare skatter og offentlige avgifter
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("27A",TMvWorkPaperKind.mvWPKFixed,-1,"{C5946C7A-964F-4CF5-A72A-9A46AA39EDF2}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Pensjonsinnskudd
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("27B",TMvWorkPaperKind.mvWPKFixed,-1,"{8171B65C-69DE-4FF8-98C5-75822184A7DA}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Annen kortsiktig gjeld
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("28",TMvWorkPaperKind.mvWPKFixed,-1,"{3ACFF48D-9B69-458F-BFBF-3672CD5347D8}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Resultatregnskap
            Item = (TItemMd)TreeItem.AddModel
                                    (
                                      SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope), new TItemMd("Resultatregnskap","{1D5A7612-612A-4FFF-BAD7-EDF456CDB240}",true,false,false,TVisible.vsSigned), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                      true
                                   );
            //Inntekter
            SubItem = (TItemMd)Item.AddModel
                                  (
                                    SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope), new TItemMd("Inntekter","{9A89005E-F117-4BAE-88F1-ED0AF7F1B484}",true,false,false,TVisible.vsSigned), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                    true
                                  );
            //Salgsinntekt
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("30A",TMvWorkPaperKind.mvWPKVariable,-1,"{9DEC4790-69CE-4456-8D24-E2092606183C}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Annen driftsinntekt
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("30B",TMvWorkPaperKind.mvWPKVariable,-1,"{EC5A2F06-3EF5-4798-8834-4BDAA5D45F24}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Kostnader
            SubItem = (TItemMd)Item.AddModel
                                   (
                                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                                              new TItemMd("Kostnader","{98CEEAE5-BA02-475E-A448-11B20D772FB2}",true,false,false,TVisible.vsSigned),
                                                              TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                     true
                                   );
            //Add all costs related workpapers i.e. 40A-70
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("40A",TMvWorkPaperKind.mvWPKVariable,-1,"{5B791F19-A637-4140-BA78-9E6F24896DE1}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // 40B is the second of the five cost workpapers named by the comment above: 40A, 40B,
            // 50, 60A and 70, all passing mvWPKVariable. SubItem was reassigned to Kostnader just
            // before them, so they go under Kostnader inside Resultatregnskap and not under
            // Inntekter.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("40B",TMvWorkPaperKind.mvWPKVariable,-1,"{2FE523F5-5398-4D58-A73C-DD0B2201D995}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // The codes do not form a counting sequence: 40B is followed by 50 and then 60A. A
            // code cannot be computed from a position or counter and has to be written out for
            // each entry.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("50",TMvWorkPaperKind.mvWPKVariable,-1,"{574947CB-2887-416D-87BE-0BD99408368D}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // 60A is the fourth cost workpaper, and its parent is still the Kostnader node held in
            // SubItem, because nothing between the cost entries reassigns it.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("60A",TMvWorkPaperKind.mvWPKVariable,-1,"{D422C875-5AFE-4ED2-AA93-CCC7CFA71B23}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // 70 is the last cost workpaper. SubItem is reassigned to Finansposter right after
            // this call, so a further cost entry must go above that statement.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("70",TMvWorkPaperKind.mvWPKVariable,-1,"{B12A83FA-7604-4919-854B-A82BE74E67B9}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Finansposter
            SubItem = (TItemMd)Item.AddModel
                                   (
                                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                                              new TItemMd("Finansposter","{3F86D237-FA1E-4A17-8380-71DE018E12AA}",true,false,false,TVisible.vsSigned),
                                                              TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                     true
                                   );
            // 80 is the only workpaper under Finansposter. Its group node above was added to Item,
            // which at this point holds Resultatregnskap, because Item was reassigned when that
            // section began; before that reassignment Item held Balanse.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("80",TMvWorkPaperKind.mvWPKVariable,-1,"{C6295EF2-03CC-46AB-AB44-7814F4F50322}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Skattekostnad ordinært resultat
            SubItem = (TItemMd)Item.AddModel
                                   (
                                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                                              new TItemMd("Skattekostnad ordinært resultat","{12CEC183-60E5-428E-BA00-56689AF0EF92}",true,false,false,TVisible.vsSigned),
                                                              TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                     true
                                   );
            // 81 is the only workpaper under the tax-cost group. Each result subgroup follows the
            // same steps: a TItemMd group node is added to Item, stored in SubItem, and then given
            // its workpapers.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("81",TMvWorkPaperKind.mvWPKVariable,-1,"{1000E3A4-73F9-4495-A08C-17C121FDD1B7}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Ekstraordinære poster
            SubItem = (TItemMd)Item.AddModel
                                   (
                                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                                              new TItemMd("Ekstraordinære poster","{3DDF1725-B7D6-4597-8F5F-404C61FA6CD1}",true,false,false,TVisible.vsSigned),
                                                              TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                     true
                                   );
            // 82A and the next entry, 82B, both attach to the Ekstraordinære poster node held in
            // SubItem, with the same variable kind and the same seven scope flags as the other
            // result workpapers.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("82A",TMvWorkPaperKind.mvWPKVariable,-1,"{2702562F-A386-4110-ADAE-3912E221D0B0}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            // 82B is the second of the pair; the next statement moves SubItem on to the Årets
            // resultat group.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("82B",TMvWorkPaperKind.mvWPKVariable,-1,"{54812F32-FAFC-4C57-AD36-B632DB9E4DEE}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Årets resultat
            SubItem = (TItemMd)Item.AddModel
                                   (
                                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                                              new TItemMd("Årets resultat","{62D17BF8-2098-4AE6-86B4-0A2629E8E626}",true,false,false,TVisible.vsSigned),
                                                              TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                                     true
                                   );
            // 90 is the last workpaper and the only one under Årets resultat. After this call Item
            // is reassigned to a new top-level form node and SubItem is not assigned again in the
            // method, so every remaining entry attaches directly to Item and the check-list
            // sections are only two levels deep.
            SubItem.AddModel
                   (
                     SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                              new TWorkpaperItemMd("90",TMvWorkPaperKind.mvWPKVariable,-1,"{23C2C504-64C5-4C98-A09F-2A2469BDD244}",false,TItemType.itmQuestions,true),
                                              TAmountOfDocumentationSet.amMinimal|TAmountOfDocumentationSet.amLimited|TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc),
                     true
                   );
            //Assesment set workpapers
            Item = (TItemMd)TreeItem.AddModel
                                    (
                                      SetAmountOfDocumentation
                                      (
                                        (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                        new TMvFormItemMd
                                          (
                                            ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),
                                            "head",
                                            "Generelle revisjonshandlinger",
                                            1342,
                                            "{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}",
                                            true,
                                            false,
                                            TItemType.itmQuestionsTop,
                                            true,
                                            TVisible.vsSigned
                                          ),
                                        TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc
                                      ),
                                      true
                                    );

            // Unlike its siblings, this child is a plain TItemMd that uses the group-node argument
            // pattern (label, GUID, true, false, false, vsSigned) instead of a check-list form
            // entry, and its scope is amFull alone. The parent head lists seven flags, so the
            // child's set is a strict subset. For example, amLimited appears in the head's set but
            // not in this entry's.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TItemMd("Fullstendighetserklæring","{BDBCCD50-7954-4878-A88F-69C27EDBAD40}",true,false,false,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);

            // Each check-list child of the general head takes the generic check-list class name, a
            // key string, a label, 0, a GUID literal, and then false, false, itmQuestions, true
            // and vsSigned. Keys here are lowercase and hyphenated, while the accounts entry later
            // uses Accounts with a capital, so this method does not normalise keys.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"directors-compliance-with-the-formalities","Forvaltning og overholdelse av lover og forskrifter",0,"{65F3F1EF-9993-45A9-A14A-71516A83D9D2}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // Like every child of this head, bookkeeping-act has amFull as its only scope flag.
            // The amFull_Acc flag that the head carries is therefore not in its set.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"bookkeeping-act","Bokføringsregler",0,"{2584CBFB-0729-415C-895F-66D5A01D16AB}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // The key and label of money-laundering are passed to the constructor unchanged. This
            // method does not look them up or check them against anything.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"money-laundering","Hvitvaskingsforskriften",0,"{BB1ADF6A-966D-4D4D-B69D-6BCEFD7F73B4}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // This entry is added to Item, which still refers to the general head created above.
            // Reassigning Item anywhere before this point would move this entry and the ones after
            // it into another section.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"evaluation-of-irregularity-and-errors","Vurdering av misligheter og feil",0,"{FCC36502-C53E-4803-9DBE-66D441892874}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // The 0 passed here matches every child form entry in the method. Nonzero numbers
            // appear only on the first form entry and on three of the section heads.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"communication","Kommunikasjon om revisjonsmessige forhold",0,"{87E96DB7-A8D1-4B19-8821-027AA4A481BC}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // The class-name argument is recomputed for each entry by calling ModelNode.ClassName
            // again on the same generic check-list instance, so each line can be read, moved or
            // deleted on its own.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"related-party","Nærstående parter",0,"{4D3D1AEB-FFE6-4B0B-BDDE-0783E4ED8504}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // service-organization keeps the shared argument pattern; only the key, the label and
            // the GUID literal change from one line to the next.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"service-organization","Serviceorganisasjonen",0,"{27E11E41-4685-43A2-9F18-421870EE882B}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // using-other-experts-work follows in source order, so with AddModel keeping call
            // order it comes after service-organization and before the balance-sheet-date entry.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"using-other-experts-work","Bruk av andres arbeid",0,"{2AEF1150-8E0B-43DE-BA53-7E99141242DD}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // The hyphenated key event-after-the-balance-sheet-date is an ordinary string literal.
            // Its length or wording has no effect on this method, which only passes it on.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"event-after-the-balance-sheet-date","Hendelser etter balansedagen",0,"{597CFCA2-3C8C-469B-BE24-29CC16952328}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // The key going-on-concern is used exactly as written; no spelling check or mapping
            // happens here, so any change to the literal changes what the constructor receives.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"going-on-concern","Fortsatt drift",0,"{439CFDA2-BE9B-4734-BBC3-C550FAC88A70}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // The panthers-securities-and-contingent-liabilities entry has amFull as its only
            // scope flag, like the rest of this group.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"panthers-securities-and-contingent-liabilities","Pantstillelse og sikkerhetsstillelse",0,"{1AC9A944-EE41-42A5-A42E-F52F0248ACD4}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // This is the last child of the general head. Item is reassigned right after it, so a
            // new general entry has to go above the next TreeItem.AddModel statement.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"written-statement-from-the-board-of-directors","Uttalelser fra ledelsen",0,"{7C79DB26-3639-4379-960C-B079E13F0D17}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);

            //annual-report
            //Start annual-report tree
            Item = (TItemMd)TreeItem.AddModel
                                    (
                                      SetAmountOfDocumentation
                                      (
                                        (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                        new TMvFormItemMd
                                          (
                                            ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),
                                            "assesm-head",
                                            "Gjennomgang av årsregnskap",
                                            0,
                                            "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}",
                                            true,
                                            false,
                                            TItemType.itmQuestionsTop,
                                            true,
                                            TVisible.vsSigned
                                          ),
                                        TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc
                                      ),
                                      true
                                    );

            // This is the first child under the annual-report head (assesm-head). The head lists
            // seven flags, and this child lists amLimited, amFull and amFull_Acc. Worked case:
            // amLimited is carried by the head and by the four children from fscp to note, but not
            // by cashflow and koncern; amFull_Acc is carried by all six children.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"fscp","Regnskapsavslutning (FSCP)",0,"{BDF32ABE-249C-4F91-9408-7025FE970B72}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Acc),true);

            // The key assesm is a prefix of the head key assesm-head, but the two are distinct
            // strings. They are also separate nodes: the head is built with itmQuestionsTop and
            // this child with itmQuestions.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"assesm","Årsberetning",0,"{93CF30F4-960D-4C21-B60E-F4877AA9F4D6}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Acc),true);
            // accounting-note has the same three-flag scope as fscp and assesm, so it shares their
            // presence at the amLimited level.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"accounting-note","Regnskapsoppstilling",0,"{D9C40206-619A-459A-97BF-635E64591352}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Acc),true);
            // The Note entry has the same three levels as the FSCP entry.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"note","Note",0,"{6B9F2B13-078A-4BB2-B65A-D0CD7DA2F70B}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Acc),true);
            // cashflow narrows the scope to amFull and amFull_Acc, dropping amLimited, which the
            // four entries above it carry.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"cashflow","Kontantstrøm oppstilling",0,"{8F0ABDA4-E686-4E65-AA0D-DC06C61052D7}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Acc),true);
            // koncern is the last annual-report child and uses the same two flags as cashflow.
            // Item is reassigned right after it, to the accounts head.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"koncern","Konsernregnskap",0,"{FF23174C-3F32-4281-A72A-E76EC705FF5A}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Acc),true);

            //Start of accounts tree
            Item = (TItemMd)TreeItem.AddModel
                                    (
                                      SetAmountOfDocumentation
                                      (
                                        (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                        new TMvFormItemMd
                                          (
                                            ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),
                                            "accounts-head",
                                            "Gjennomgang av likningspapirene",
                                            1350,
                                            "{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}",
                                            true,
                                            false,
                                            TItemType.itmQuestionsTop,
                                            true,
                                            TVisible.vsSigned
                                          ),
                                        TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc
                                      ),
                                      true
                                    );

            // This is the only child of the accounts head, with scope amFull and amFull_Acc, while
            // the head itself lists all seven flags. Its key, Accounts, starts with a capital
            // letter, unlike the lowercase hyphenated keys elsewhere.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"Accounts","Detaljert gjennomgang av likningspapirer",0,"{B026C677-30F3-4C20-BF12-20F65BB69932}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Acc),true);

            //Other audit tasks and attestations
            Item = (TItemMd)TreeItem.AddModel
                                    (
                                      SetAmountOfDocumentation
                                      (
                                        (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),
                                        new TMvFormItemMd
                                          (
                                            ModelNode.ClassName(TMvOtherInformationTopModel.OtherInformationTopModelKeys.OtherInformationTopGroupKeys),
                                            "top",
                                            "Andre revisjonsoppgaver og attestasjoner",
                                            1503,
                                            "{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}",
                                            true,
                                            false,
                                            TItemType.itmQuestionsTop,
                                            true,
                                            TVisible.vsSigned
                                          ),
                                        TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim | TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Add | TAmountOfDocumentationSet.amFull_Acc
                                      ),
                                      true
                                    );
            // This is the first child of the other-tasks head. That head, unlike every other form
            // entry in this method, takes its class name from the group keys of
            // TMvOtherInformationTopModel instead of the generic check-list model. Its scope is
            // also the only one here that adds amFull_Add. The children still use the generic
            // check-list class and have amFull as their only flag, so none of them carries
            // amFull_Add.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"other-requirements","Andre revisjonsoppgaver",0,"{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // All sixteen children of this head share Item as their parent; moving one among them
            // changes only its place among the siblings, not its parent.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"founding-of-corporation","Stiftelse av aksjeselskap",0,"{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // changes-capital keeps the shared child pattern, with 0 as the number and amFull as
            // the only scope flag.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"changes-capital","Kapitalendringer",0,"{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // transactions is a one-word key. Like the others, it is passed through as given, and
            // the method does not relate it to any workpaper code in the balance or result
            // sections.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"transactions","Transaksjoner mellom selskapet og aksjeeiere",0,"{81A8E968-957D-4368-B346-D4514FCE79E7}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // own-checklist uses the same generic check-list class and the same flag arguments as
            // the fixed lists; nothing in its constructor arguments sets it apart from its
            // siblings.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"own-checklist","Annen egentilpasset sjekkliste",0,"{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // budget adds one more flat child; no subgroup level is created in this section
            // because SubItem is not used here.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"budget","Budsjett",0,"{D56D1090-F162-465F-B98A-3A142AB6BCFA}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // lawyer is added after budget and before real-estate-agents, following the source
            // order of the calls.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"lawyer","Advokater",0,"{30E38920-2071-4BF3-A740-676E26506379}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // real-estate-agents has the same scope as its siblings, so each child in this section
            // appears in exactly the same set of documentation levels.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"real-estate-agents","Eiendomsmeglere",0,"{F62D5322-6623-448C-9641-3EFBE1D07394}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // accountants keeps the shared argument pattern; only the key, the label and the GUID
            // literal differ.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"accountants","Regnskapsførere",0,"{51BE8918-E554-4CFC-B528-BACEAF9DFFBB}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // tax-funds is a plain key literal passed through unchanged, like the other keys in
            // this section.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"tax-funds","Skattefunn",0,"{68F75104-A0C4-41FB-833D-8CA9B7E17D0E}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // foundations is another flat child of the other-tasks head with the same flags and
            // number as its siblings.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"foundations","Stiftelser",0,"{5F6AB4A6-761F-4B6B-8558-D99077EBB70E}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // The three att- keys are grouped only by their key text; they share the same parent
            // and flags as every other child here, and the tree has no separate node for them.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"att-grant","Attestasjon tilskudd",0,"{23DD230E-DD17-4086-A6B2-C2BE088CD3C1}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // att-alcohol-turnover is the second of the att- entries and repeats the shared
            // constructor pattern.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"att-alcohol-turnover","Attestasjon alkoholomsetning",0,"{F235BD2B-795C-4F36-BF98-2E5FCBE8A9A3}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // att-turnover-rent is the last of the att- entries; the entries after it return to
            // keys without that prefix.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"att-turnover-rent","Attestasjon omsetningsbasert husleie",0,"{47CD0A14-F8FE-4A9C-8967-47664E196C43}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // The key group is a short literal. Nothing in this method checks that it differs from
            // the keys of other sections, so its uniqueness rests on the literals written here.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"group","Konsernbidrag",0,"{031DA7C7-920B-4A43-A0B9-E690823F2DB5}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
            // This is the last statement of the method. The label contains a comma inside a single
            // string literal, so the comma is part of the label and does not separate arguments.
            // After this call TreeItem holds the seven top-level nodes added in this method.
            Item.AddModel(SetAmountOfDocumentation((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DocumentationScope),new TMvFormItemMd(ModelNode.ClassName(TGenericCheckListModel.ModelClassRef.Instance),"covid19comp","Tilskudd foretak med stort omsetningsfall, Korona-tilskudd",0,"{DC2DB2C1-7414-4C91-B00A-C7FDB9E41FFF}",false,false,TItemType.itmQuestions,true,TVisible.vsSigned),TAmountOfDocumentationSet.amFull),true);
        }
    }
}
