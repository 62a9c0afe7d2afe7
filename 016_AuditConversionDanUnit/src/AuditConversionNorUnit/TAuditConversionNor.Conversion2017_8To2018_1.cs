/*
 * Adds new entries to stored Norwegian audit data models as two conversion steps on the same
 * partial class, one named for 2017_8 and one for 2018_1. Both steps cast the inherited
 * AppStorageUnit to TAuditStorageUnit and use that storage for every lookup: the fundamental-data
 * model, the follow-up checklist tree item and model, the forms named by GUID constants, and the
 * navigation items found by GUID. Each addition is wrapped in its own null check, so a model or
 * item that the lookup does not return is skipped without error and the remaining additions still
 * run. New content is built in place from BoolMd, DateMd, StrMd, ColMd and GridMd nodes, or from
 * new TItemMd tree entries, and handed to AddModel or InsertModel on the looked-up node.
 */
using System;
using BoolMd = MvModelUnit.TBoolMd;
using ColMd = MvModelUnit.TColMd;
using DateMd = MvModelUnit.TDateMd;
using FldMd = MvModelUnit.TFldMd;
using GridMd = MvModelUnit.TGridMd;
using StrMd = MvModelUnit.TStrMd;

namespace AuditConversionNorUnit
{
    using Elrevia.Delphi;
    using ErrorLogUnit;
    using MvLocalizationUnit;
    using MvModelUnit;

    public partial class TAuditConversionNor : AuditConversionUnit.TAuditConversion
    {
        /// <summary>
        /// Adds one boolean node, "small-companys", to the NOR audit report model. The model is
        /// fetched through GetAuditReportModel using the report group sg.cag, the storage, the
        /// years string from MakeYearsStr(1) and the group's HardCodedFormId, so exactly one report
        /// model is touched per call.
        /// </summary>
        internal void ConvertAuditNorTo2018_1()
        {
            //Convert Report NOR
            AuditReportNorDocumentUnit.TMvAuditReportNorModel MvAuditReportNorModel;
            AuditStorageUnit.TAuditStorageUnit Storage;

            // An explicit reference cast: if AppStorageUnit is some other type, an
            // InvalidCastException stops the step before anything is added, while a null value
            // passes the cast and reaches the lookup below.
            Storage = (AuditStorageUnit.TAuditStorageUnit)this.AppStorageUnit;
            MvAuditReportNorModel = AuditReportNorDocumentUnit.TMvAuditReportNorModel.GetAuditReportModel(AuditReportNorDocumentUnit.TMvAuditReportNorModel.sg.cag
                , Storage, CompDataUnit.TCompData.MakeYearsStr(1), AuditReportNorDocumentUnit.TMvAuditReportNorModel.sg.cag.HardCodedFormId());
            // When no report model comes back for these arguments, the method ends without changes
            // and without reporting it.
            if (MvAuditReportNorModel != null)
            {
                // The second argument here is true, whereas the "add-to-modified-conclusion" flags
                // in ConvertAuditNorTo2017_8 pass false; both use the same false, true constructor
                // arguments for the BoolMd itself.
                MvAuditReportNorModel.AddModel(new BoolMd("small-companys", false, true), true);
            }
        }

        /// <summary>
        /// This step runs in four independent parts: new base-data fields, two tracking grids on
        /// the follow-up checklist, the "add-to-modified-conclusion" flag on each listed
        /// checklist form, and two new navigation tree items. Each part checks its own lookup for
        /// null, so one missing part does not block the others.
        /// </summary>
        internal void ConvertAuditNorTo2017_8()
        {
            //Convert NOR NO follow up checkist
            MvModelUnit.ModelNode MvOldFollowUpCheckListModel;
            MvModelUnit.ModelNode MvFundamentalDataModel;
            // Each of these 32 GUID constants is looked up exactly once in the run of
            // FindTreeNodeAndFormMd calls below, in the same order as declared; to cover another
            // form, add a constant here and a matching lookup-and-add block below.
            const string FollowUpChecklistNOR = "{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}";
            const string stemaregnearsoppgjor = "{B676FE9A-B6BA-405B-AE30-208532140E1E}";
            const string stemaregnskapssystemer = "{1C181141-0CB8-4353-AC32-A0C12C1D445D}";
            const string stemaregnskapsretningslinjer = "{A26B0DE0-8A4C-4311-9C36-260A2276C2B1}";
            const string stemaUtbetalinger = "{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}";
            const string stemaEierne = "{65F3F1EF-9993-45A9-A14A-71516A83D9D2}";
            const string stemaforetaksloven = "{2584CBFB-0729-415C-895F-66D5A01D16AB}";
            const string stemaKravtilselskapet = "{BB1ADF6A-966D-4D4D-B69D-6BCEFD7F73B4}";
            const string stemaKontrollvirksomhet = "{FCC36502-C53E-4803-9DBE-66D441892874}";
            const string stemaSannsynlighetsvurdering = "{87E96DB7-A8D1-4B19-8821-027AA4A481BC}";
            const string stemasubstans = "{4D3D1AEB-FFE6-4B0B-BDDE-0783E4ED8504}";
            const string stemaTvilomfortsettelse = "{27E11E41-4685-43A2-9F18-421870EE882B}";
            const string stemaTvilfinansierings = "{2AEF1150-8E0B-43DE-BA53-7E99141242DD}";
            const string stemaKonserntilleggskrav = "{597CFCA2-3C8C-469B-BE24-29CC16952328}";
            const string stemaTapergjeldstall = "{439CFDA2-BE9B-4734-BBC3-C550FAC88A70}";
            const string stemaKommunikasjon = "{1AC9A944-EE41-42A5-A42E-F52F0248ACD4}";
            const string stemaKonsekvenser = "{7C79DB26-3639-4379-960C-B079E13F0D17}";
            const string stemaRapporteringerutilknyttetrevisjonen = "{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}";
            const string stemaInnenforbehandlingen = "{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}";
            const string stemaTransaksjoneriugyldigeiallehovedsaker = "{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}";
            const string stemaRapporteringsfristkonklusjon = "{81A8E968-957D-4368-B346-D4514FCE79E7}";
            const string stemaNullogskattekoblinger = "{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}";
            const string stemaRegnskapsmanipulasjon = "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}";
            const string stemaOppgavedriftogkompetanse = "{BDF32ABE-249C-4F91-9408-7025FE970B72}";
            const string stemaAvskrkalkylominstallationer = "{93CF30F4-960D-4C21-B60E-F4877AA9F4D6}";
            const string stemaFradragsbeskriverenprognose = "{D9C40206-619A-459A-97BF-635E64591352}";
            const string stemaPlanlagtituniperioden = "{6B9F2B13-078A-4BB2-B65A-D0CD7DA2F70B}";
            const string stemaDySannsynlighet = "{8F0ABDA4-E686-4E65-AA0D-DC06C61052D7}";
            const string stemaDySannsynlighetog = "{FF23174C-3F32-4281-A72A-E76EC705FF5A}";
            const string stemaNivaaunderlig = "{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}";
            const string stemaGjennomsnittmomenttest = "{B026C677-30F3-4C20-BF12-20F65BB69932}";
            const string stemaMuligmanipulasjon = "{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}";
            AuditStorageUnit.TAuditStorageUnit Storage;
            MvModelUnit.TGridMd MvEndlessGridMd;
            MvModelUnit.ModelNode MvFollowUpCheckListModel;
            MvNavigationTreeUnit.TMvFormItemMd MvNorFollowUpCheckList;
            MvNavigationTreeUnit.TItemMd SelectedItemMd, FormItemMd;

            // Same cast as in ConvertAuditNorTo2018_1; every later lookup in this method uses this
            // Storage value.
            Storage = (AuditStorageUnit.TAuditStorageUnit)this.AppStorageUnit;
            // The fundamental-data model is addressed by the literal path "/root/years[1]/",
            // unlike the report step, which builds its years argument with MakeYearsStr(1).
            MvFundamentalDataModel = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, Storage, "/root/years[1]/");
            if (MvFundamentalDataModel != null)
            {
                // The boolean is built with false, true like the other BoolMd nodes in this class,
                // and is added without the second AddModel argument used elsewhere.
                MvFundamentalDataModel.AddModel(new BoolMd("closing-acc_rowmanager-file-import-executedbybk", false, true));
                // Three separate date nodes, one per import-date key, followed by one string node
                // that starts as an empty string.
                MvFundamentalDataModel.AddModel(new DateMd("closing-acc-rowmanager-date-of-file-import-dateedit"));
                MvFundamentalDataModel.AddModel(new DateMd("closing-acc-accmanager-date-of-file-import-dateedit"));
                MvFundamentalDataModel.AddModel(new DateMd("closing-acc-fundamentaldata-date-of-file-import-dateedit"));
                MvFundamentalDataModel.AddModel(new StrMd("closing-acc-file-name-edit", string.Empty));
            }
            // The tree item is found first, by the factory instance and the form id that same
            // factory hard-codes; the checklist model is then fetched from that item, so no model
            // is requested when the item is missing.
            MvNorFollowUpCheckList = Storage.AuditManager.FindTreeItemMd(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance,
                    MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
            if (MvNorFollowUpCheckList != null)
            {
                // The factory instance is passed again together with the found tree item, which
                // ties the model to that specific navigation entry.
                MvFollowUpCheckListModel = MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.GetFollowUpCheckListModel(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance,
                   MvNorFollowUpCheckList);
                // Both grids are added only when the model lookup succeeds; a found tree item
                // without a model gets neither grid.
                if (MvFollowUpCheckListModel != null)
                {
                    // Builds the first grid with six columns; the first two columns name their
                    // inner StrMd after themselves, while the other four pass empty strings for
                    // both StrMd arguments.
                    MvEndlessGridMd = new GridMd("followup-endless-managment");
                    MvEndlessGridMd.AddModel(new ColMd("caption", new StrMd("caption", "")));
                    MvEndlessGridMd.AddModel(new ColMd("col-note", new StrMd("col-note", "")));
                    MvEndlessGridMd.AddModel(new ColMd("col-letter", new StrMd("", "")));
                    MvEndlessGridMd.AddModel(new ColMd("col-ref", new StrMd("", "")));
                    MvEndlessGridMd.AddModel(new ColMd("col-status", new StrMd("", "")));
                    MvEndlessGridMd.AddModel(new ColMd("col-clear", new StrMd("", "")));
                    // The first grid must be added before the local is reassigned at the next
                    // line; swapping the two lines would hand the second grid to AddModel twice
                    // and never add the first.
                    MvFollowUpCheckListModel.AddModel(MvEndlessGridMd);
                    // The second grid repeats the first one's columns except "col-letter", leaving
                    // five columns; when a column changes in one grid, check whether the other
                    // needs the same change.
                    MvEndlessGridMd = new GridMd("followup-endless-modified");
                    MvEndlessGridMd.AddModel(new ColMd("caption", new StrMd("caption", "")));
                    MvEndlessGridMd.AddModel(new ColMd("col-note", new StrMd("col-note", "")));
                    MvEndlessGridMd.AddModel(new ColMd("col-ref", new StrMd("", "")));
                    MvEndlessGridMd.AddModel(new ColMd("col-status", new StrMd("", "")));
                    MvEndlessGridMd.AddModel(new ColMd("col-clear", new StrMd("", "")));
                    MvFollowUpCheckListModel.AddModel(MvEndlessGridMd);
                }
            }
            // Since FindTreeNodeAndFormMd returns through out parameters, which C# requires the
            // callee to assign, each call overwrites MvOldFollowUpCheckListModel, and the null
            // check that follows tests only this call's result, never one left over from an
            // earlier form.
            this.FindTreeNodeAndFormMd(FollowUpChecklistNOR, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                // Every one of the 32 blocks adds the same BoolMd, "add-to-modified-conclusion"
                // with false, true, and passes false as the second AddModel argument; only the
                // GUID changes from block to block.
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            // From here the remaining 31 constants follow the same pattern, so a form whose lookup
            // returns null is skipped and the run continues with the next GUID.
            this.FindTreeNodeAndFormMd(stemaregnearsoppgjor, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaregnskapssystemer, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaregnskapsretningslinjer, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaUtbetalinger, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaEierne, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaforetaksloven, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaKravtilselskapet, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaKontrollvirksomhet, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaSannsynlighetsvurdering, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemasubstans, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaTvilomfortsettelse, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaTvilfinansierings, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaKonserntilleggskrav, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaTapergjeldstall, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaKommunikasjon, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaKonsekvenser, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaRapporteringerutilknyttetrevisjonen, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaInnenforbehandlingen, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaTransaksjoneriugyldigeiallehovedsaker, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaRapporteringsfristkonklusjon, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaNullogskattekoblinger, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaRegnskapsmanipulasjon, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaOppgavedriftogkompetanse, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaAvskrkalkylominstallationer, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaFradragsbeskriverenprognose, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaPlanlagtituniperioden, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaDySannsynlighet, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaDySannsynlighetog, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            this.FindTreeNodeAndFormMd(stemaNivaaunderlig, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }

            // The blank line above has no effect; these last two blocks run exactly like the ones
            // before them.
            this.FindTreeNodeAndFormMd(stemaGjennomsnittmomenttest, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }
            // Last flag block; after it the method turns from form models to the navigation tree.
            this.FindTreeNodeAndFormMd(stemaMuligmanipulasjon, out FormItemMd, out MvOldFollowUpCheckListModel);
            if (MvOldFollowUpCheckListModel != null)
            {
                MvOldFollowUpCheckListModel.AddModel(new BoolMd("add-to-modified-conclusion", false, true), false);
            }

            // This GUID literal is the same text as the FollowUpChecklistNOR constant but is
            // written out again instead of using the constant, so changing one leaves the other as
            // it was.
            SelectedItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(
                 "{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", Storage);
            // A missing parent item means the new child is not inserted; the other insert below is
            // attempted regardless.
            if (SelectedItemMd != null)
            {
                // The new TItemMd is first passed through SetAmountOfDocumentation together with
                // the SmallDocumentation handle and the seven documentation flags combined with
                // bitwise OR, and InsertModel receives the item that call returns. The position
                // argument 6 is passed as a fixed number, with no check here against what the
                // parent already holds.
                SelectedItemMd.InsertModel(6, CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,
                  new MvNavigationTreeUnit.TItemMd("Sjekliste for årets revisjon", "{CFEC821A-DBD6-4C34-B03E-A2AA31D7C32A}", true, false, false, MvNavigationTreeUnit.TVisible.vsAlways),   
                    MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull
                    | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full
                    | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc), true);
            }
            // A second parent item, looked up by a different GUID literal, receives its own new
            // child.
            SelectedItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(
                "{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", Storage);
            if (SelectedItemMd != null)
            {
                // Same construction as the insert above, with the same seven flags, vsAlways
                // visibility and the same three boolean constructor arguments, but with position
                // argument 15 and a different display text and GUID for the new item.
                SelectedItemMd.InsertModel(15, CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,
              new MvNavigationTreeUnit.TItemMd("Nærstående parter", "{720883EA-6AE3-4DB6-B5D0-9FDA30E74AC1}", true, false, false, MvNavigationTreeUnit.TVisible.vsAlways),   
                MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full
                | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc), true);
            }
        }
    }
}
