/*
 * Updates stored audit form data by changing three kinds of stored models in one pass. It first
 * adds a string model to the fundamental data model found under the first years node. It then
 * walks a long fixed list of form keys, calling AddUnsetBoolModelsOnForm with a list of model
 * names for each form and, for some of those keys, SyncBoolModelValues with a pair of names.
 * Finally it looks up the follow-up check list form in the navigation tree and, when found, adds
 * three splitter positions and an edit column sized to match the caption column. Every step works
 * through the storage object behind AppStorageUnit, and the method has no return value.
 */
using System;
using Mv = MvModelUnit;

namespace AuditConversionNorUnit
	{
		/// <summary>
		///  Conversion NOR Library
		/// </summary>
	public partial class TAuditConversionNor : AuditConversionUnit.TAuditConversion
	{
		/// <summary>
		/// Takes no arguments and passes this instance to every helper call, so all helpers reach
		/// the same storage. Where a form key is used by both helpers, the AddUnsetBoolModelsOnForm
		/// call comes first in each case. The name lists given to the two helpers on the same key
		/// never share an entry.
		/// </summary>
		internal void Cnv2018_1_TO_2018_2()
		{
			// Holds the navigation tree entry for the follow-up check list form. It is assigned
			// only by that lookup and read only inside the null check that follows it.
			MvNavigationTreeUnit.TMvFormItemMd LFormItemId;
			// Reused for two unrelated models: first the fundamental data model, later the
			// follow-up check list model. After the check list lookup it no longer refers to the
			// fundamental model.
			MvModelUnit.ModelNode LModel;

            // This is a direct cast, so if AppStorageUnit holds any other type the method throws
            // InvalidCastException before any model is changed. The AuditManager on this storage
            // is also needed later for the tree lookup.
            AuditStorageUnit.TAuditStorageUnit LAppStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

            //  Slagning av standardformulär
            LModel = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, LAppStorage, "/root/years[1]/");

            // When no fundamental model is found under the first years node, the
            // importform-of-acc-data string is not added and the rest of the conversion still
            // runs. AddModel gets an empty string value and true as its second argument, the same
            // flag that every AddModel call in this method passes.
            if (LModel != null)
                LModel.AddModel(new Mv.TStrMd("importform-of-acc-data", ""), true);

            //	Revisorsinformation 1-11
            AddUnsetBoolModelsOnForm(this, "{A4C6D2E6-E26F-443B-A22B-F9BB801AF840}", new string[] { "add-note-to-modified", "add-description-to-modified" });

            //	Revisorsinformation 6
            AddUnsetBoolModelsOnForm(this, "{69AF2BA9-F6DD-408F-85A4-E263D430262B}", new string[] { "add-to-modified" });

            //	Revisorsinformation 9
            AddUnsetBoolModelsOnForm(this, "{331D0140-0110-432F-9140-B44B06D00EAC}", new string[] { "add-to-modified", "add-to-modified2" });

            //	Revisorsinformation 10
            AddUnsetBoolModelsOnForm(this, "{40BD757D-4BAF-418D-AC65-8F3FBCFE8D67}", new string[] { "add-to-modified" });

            //	Revisorsinformation 11
            AddUnsetBoolModelsOnForm(this, "{F7B9D5FA-213C-4AD6-8854-ACAD5C177AE0}", new string[] { "add-to-modified", "add-to-modified2" });

            //	Revisorsinformation 12
            AddUnsetBoolModelsOnForm(this, "{08924B40-C25F-4175-A0D5-FBD70D6F56C3}", new string[] { "add-to-modified" });

            //	Revisorsinformation 13
            AddUnsetBoolModelsOnForm(this, "{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", new string[] { "add-to-modified-description" });

            //	Revisorsinformation 15
            AddUnsetBoolModelsOnForm(this, "{E2B6750B-6AE6-4E18-A3B2-09C08BD51874}", new string[] { "add-to-modified-description", "add-to-modified-business", "add-to-modified-management" });

            //	Revisorsinformation 15
            SyncBoolModelValues(this, "{E2B6750B-6AE6-4E18-A3B2-09C08BD51874}", new string[] { "add-to-pm-business", "add-to-letter-business" });

            //	Revisorsinformation 16
            AddUnsetBoolModelsOnForm(this, "{B7D49726-9E32-4E57-8D99-6C31BE291DD8}", new string[] { "add-to-modified-countermeasure", "add-to-modified-note" });

            //	Revisionsplanering 1
            AddUnsetBoolModelsOnForm(this, "{D0DEFB63-C192-4046-9D14-A0E8EFCD52B2}", new string[] { "add-to-modified-description" });
            //	Revisionsplanering 2
            AddUnsetBoolModelsOnForm(this, "{B8248FBE-3DD4-40D9-8277-5BF87DD1BF54}", new string[] { "add-to-modified-description" });
            //	Revisionsplanering 3
            AddUnsetBoolModelsOnForm(this, "{B2EE1A9A-EA1E-4A3C-BBBF-9D6156FFB686}", new string[] { "add-to-modified-description" });
            //	Revisionsplanering 4
            AddUnsetBoolModelsOnForm(this, "{F1620EAA-41F0-4104-B7B2-E17E9BB7D579}", new string[] { "add-to-modified-description" });
			//	Revisionsplanering 5
			AddUnsetBoolModelsOnForm(this, "{BA123B90-C99A-48D7-A54B-886337D37BEB}", new string[] { "add-to-modified-description" });
			//	Revisionsplanering 6
			AddUnsetBoolModelsOnForm(this, "{5E07BE01-426E-4C2C-8C72-B5F29E7FA7D2}", new string[] { "add-to-modified-description" });
			//	Revisionsplanering 7
			AddUnsetBoolModelsOnForm(this, "{C3E71462-3E42-4D7C-9956-BA6CF2FDB5A3}", new string[] { "add-to-modified-description" });
			//	Revisionsplanering 8
			AddUnsetBoolModelsOnForm(this, "{2DE28E44-330E-4DEC-AA03-2F7F83C2DFC2}", new string[] { "add-to-modified-description" });
            //	Revisionsplanering 9
            AddUnsetBoolModelsOnForm(this, "{5A235D53-152F-4734-AE3B-BB2D75B1EB4B}", new string[] { "add-to-modified-description" });
            //	Revisionsplanering 10
            AddUnsetBoolModelsOnForm(this, "{866C4A59-4100-4D28-9C48-AE2FC03CBE5F}", new string[] { "add-to-modified-description" });
            //	Revisionsplanering 11
            AddUnsetBoolModelsOnForm(this, "{EBD8CE22-E8D0-43CB-B6EB-B378F28EDF78}", new string[] { "add-to-modified-description" });
			//	Revisionsplanering 12
			AddUnsetBoolModelsOnForm(this, "{64A78D24-0532-4A49-B482-06493364EC94}", new string[] { "add-to-modified-description" });

            //	Årsredovisningrevision
            AddUnsetBoolModelsOnForm(this, "{4B69C0E4-8799-4A16-9C77-BC56FDD51DE0}", new string[] { "add-to-modified-accounting-and-valuation-principles", "add-to-modified-special-legal-requirements", "add-to-modified-accounting-issues", "add-to-modified-related-parties", "add-to-modified-accounting-estimates", "add-to-modified-unusual-transactions", "add-to-modified-tax-issues", "add-to-modified-charge-issues", "add-to-modified-audit-related-challenges", "add-to-modified-conclusion" });
            // A second form under the Årsredovisningrevision heading. Unlike the form above it, it
            // receives only the conclusion entry rather than the ten topic entries.
            AddUnsetBoolModelsOnForm(this, "{87A46439-2DE1-4F76-A7DD-438A9B53A601}", new string[] { "add-to-modified-conclusion" });

			//	Asset or debt automatizations 2
			AddUnsetBoolModelsOnForm(this, "{A2A51557-A2F4-4EE3-A8BE-C07131576598}", new string[] { "add-to-modified-description" });

            //	Audit Judgement 2
            AddUnsetBoolModelsOnForm(this, "{934C029C-EF26-4523-877C-C7BA5C6F0678}", new string[] { "add-to-modified-other", "add-to-modified-conclusion" });
            //	Audit Judgement 3
            AddUnsetBoolModelsOnForm(this, "{29AB966B-F27A-4FE0-8FDD-62912AE772A1}", new string[] { "add-to-modified-conclusion" });
            //	Audit Judgement 4
            AddUnsetBoolModelsOnForm(this, "{D6A63F78-17D6-4E17-8442-11E36AFD1960}", new string[] { "add-to-modified-conclusion" });
            //	Audit Judgement 5
            AddUnsetBoolModelsOnForm(this, "{F246568A-C8F4-4662-B8A2-058A6333EEBC}", new string[] { "add-to-modified-conclusion", "add-to-modified-concl" });
            //	Audit Judgement 6
            AddUnsetBoolModelsOnForm(this, "{B6D95957-1371-4A6E-8EF5-833ADCE33FC9}", new string[] { "add-to-modified-conclusion" });
            //	Audit Judgement 6
            SyncBoolModelValues(this, "{B6D95957-1371-4A6E-8EF5-833ADCE33FC9}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion" });
            //	Audit Judgement 7
            AddUnsetBoolModelsOnForm(this, "{ACE7BD0C-A098-43BF-AAD9-453706349263}", new string[] { "add-to-modified-conclusion" });
            //	Audit Judgement 7
            SyncBoolModelValues(this, "{ACE7BD0C-A098-43BF-AAD9-453706349263}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion" });
            //	Audit Judgement 8
            AddUnsetBoolModelsOnForm(this, "{BBFC27C6-7C3E-4AD0-A122-E31A8F46E19B}", new string[] { "add-to-modified-conclusion" });
            //	Audit Judgement 8
            SyncBoolModelValues(this, "{BBFC27C6-7C3E-4AD0-A122-E31A8F46E19B}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion" });
            //	Audit Judgement 9
            AddUnsetBoolModelsOnForm(this, "{72A5C5C8-4D98-461C-8309-68E74E373FC5}", new string[] { "add-to-modified-conclusion" });
            //	Audit Judgement 9
            SyncBoolModelValues(this, "{72A5C5C8-4D98-461C-8309-68E74E373FC5}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion" });
            //	Audit Judgement 10
            AddUnsetBoolModelsOnForm(this, "{137232C8-A4FF-431A-81B1-7A25F56015E2}", new string[] { "add-to-modified-conclusion" });
            //	Audit Judgement 10
            SyncBoolModelValues(this, "{137232C8-A4FF-431A-81B1-7A25F56015E2}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion" });
            //	Audit Judgement 11
            AddUnsetBoolModelsOnForm(this, "{C6AA6E19-E639-490D-B8A4-B64568FAFE9C}", new string[] { "add-to-modified-conclusion" });
            //	Audit Judgement 11
            SyncBoolModelValues(this, "{C6AA6E19-E639-490D-B8A4-B64568FAFE9C}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion" });
            //	Audit Judgement 12
            AddUnsetBoolModelsOnForm(this, "{97588A67-7A27-4482-BC74-EEBDE72066C9}", new string[] { "add-to-modified-conclusion" });
            //	Audit Judgement 12
            SyncBoolModelValues(this, "{97588A67-7A27-4482-BC74-EEBDE72066C9}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion" });
            //	Audit Judgement 13
            AddUnsetBoolModelsOnForm(this, "{B06352EC-82C4-46BB-B079-2904C5A9C494}", new string[] { "add-to-modified-conclusion" });
            //	Audit Judgement 13
            SyncBoolModelValues(this, "{B06352EC-82C4-46BB-B079-2904C5A9C494}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion" });

            //	Deviations 1
            AddUnsetBoolModelsOnForm(this, "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", new string[] { "add-to-modified-description" });
            //	Deviations 2
            AddUnsetBoolModelsOnForm(this, "{45E60381-CFD3-4249-8609-CBBF0206627A}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });

            //	Analytical reviews, account 1510, 3110, 5420, 6540-6550, 6570.
            AddUnsetBoolModelsOnForm(this, "{F0C97491-FFDA-48F3-A63E-5E94478C7511}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            // Each form in this run receives the same summary and conclusion pair. Adding one more
            // form of this kind needs only its key together with that same two-name array.
            AddUnsetBoolModelsOnForm(this, "{7B978510-D736-4618-B477-4683CE11D7F8}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{E3F42AE7-7B6D-4596-851C-11A9A286ECE2}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{7621ADB5-BF5B-4D04-B552-6875BDAB2963}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{BE92263A-10C6-416A-8676-5C038722DE05}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{81C635D5-93C2-49D3-B9B2-13624126DC6D}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{B56890A9-BCC8-483C-94BB-F36A30DA7FCC}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{1379A66B-5679-48E6-8EA2-44A40F02F054}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{52B49025-3469-4EE1-808B-C9C6869CFE9B}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{3A391B32-982F-4431-81CD-11D2BB959526}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{23E4C8BE-B929-443B-ABA8-67CE61262195}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            // 1930 - 2659
            AddUnsetBoolModelsOnForm(this, "{17300101-DCAC-4094-B619-DA7192971DA9}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            // 2681 - 3113
            AddUnsetBoolModelsOnForm(this, "{2EC6E1A7-8F62-4017-BA74-46BB263E7846}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            // The keys continue the same run without separate headings and still take the summary
            // and conclusion pair.
            AddUnsetBoolModelsOnForm(this, "{90A7F203-B039-414A-8D89-20025FC1E1EE}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{D7B744BD-8956-4C61-807A-1A25A85741B0}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{B70E3740-3105-4580-BF3C-441CAF45C25A}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{0D9EE16B-A3FE-4072-8453-540C159A53A4}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{E9471CA8-449B-4606-8857-FF789FC9EDD8}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{A08C2166-B210-489F-A9EE-375DDAADCEE9}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{3FA04529-79E6-4A83-A232-92C37A207927}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{6C1B2EA8-B37C-4036-A1B5-5B779432094F}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{E544DE21-B0A6-445E-97F4-ECD79E72E746}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{5BBAAE95-9847-42C9-B181-C9A3325EAA79}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{178391A6-DEB9-4420-B9BC-373A5672BFBB}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{10B5C1EE-C08F-4578-AE92-C84AFB519A45}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{32D77F1E-D1E6-4B5C-A874-FE80A8CB4AB3}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{C5946C7A-964F-4CF5-A72A-9A46AA39EDF2}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{8171B65C-69DE-4FF8-98C5-75822184A7DA}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{3ACFF48D-9B69-458F-BFBF-3672CD5347D8}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{9DEC4790-69CE-4456-8D24-E2092606183C}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{EC5A2F06-3EF5-4798-8834-4BDAA5D45F24}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{5B791F19-A637-4140-BA78-9E6F24896DE1}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{2FE523F5-5398-4D58-A73C-DD0B2201D995}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{574947CB-2887-416D-87BE-0BD99408368D}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{D422C875-5AFE-4ED2-AA93-CCC7CFA71B23}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{B12A83FA-7604-4919-854B-A82BE74E67B9}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{C6295EF2-03CC-46AB-AB44-7814F4F50322}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            // Analytical review task 99
            AddUnsetBoolModelsOnForm(this, "{1000E3A4-73F9-4495-A08C-17C121FDD1B7}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            // The keys after task 99 keep the same two names as the rest of the run.
            AddUnsetBoolModelsOnForm(this, "{2702562F-A386-4110-ADAE-3912E221D0B0}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            AddUnsetBoolModelsOnForm(this, "{54812F32-FAFC-4C57-AD36-B632DB9E4DEE}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
            // This is the last key of the run. The blocks below return to forms with
            // conclusion-only or description-only entries, some of them paired with
            // SyncBoolModelValues.
            AddUnsetBoolModelsOnForm(this, "{23C2C504-64C5-4C98-A09F-2A2469BDD244}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
       
            //	Asset or debt automatizations 2
            AddUnsetBoolModelsOnForm(this, "{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", new string[] { "add-to-modified-conclusion" });
            //	Asset or debt automatizations 2
            SyncBoolModelValues(this, "{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion" });
            //	Asset or debt automatizations 3  
            AddUnsetBoolModelsOnForm(this, "{66AB0C7A-1BFA-4F5F-B883-5E86CCB28E53}", new string[] { "add-to-modified-conclusion" });
            //	Asset or debt automatizations 3  
            SyncBoolModelValues(this, "{66AB0C7A-1BFA-4F5F-B883-5E86CCB28E53}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion" });
            //	Asset or debt automatizations 4
            AddUnsetBoolModelsOnForm(this, "{DBD41EE1-AAF6-4123-BC41-88AEF6C465EE}", new string[] { "add-to-modified-description" });

            // !	AUDIT WAY REVIEW OVERVIEW
            AddUnsetBoolModelsOnForm(this, "{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", new string[] { "add-to-modified-summary", "add-to-pm-conclusion2", "add-to-letter-conclusion2", "add-to-modified-conclusion2" });
            // Runs after the AddUnsetBoolModelsOnForm call on the same key above. The
            // conclusion-side pm and letter names go to that call, and the summary-side pm and
            // letter pair goes to this one, so the two lists on this key do not overlap.
            SyncBoolModelValues(this, "{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", new string[] { "add-to-pm-summary", "add-to-letter-summary" });

            // Documentation of Security Assessment of IT Environment
            AddUnsetBoolModelsOnForm(this, "{445C7733-B13B-49FC-B6DA-447E7C66E8C3}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion", "add-to-modified-conclusion" });

            // Manuell liquidity against bankagreement
            AddUnsetBoolModelsOnForm(this, "{A1A2CC75-44C2-47DE-8668-25AE1AA1E3D9}", new string[] { "add-to-modified-conclusion" });

            // Follow up check list
            LFormItemId = LAppStorage.AuditManager.FindTreeItemMd(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
            // The tree lookup pairs the check list factory with the form id that the factory
            // itself supplies. When no such item exists in this audit, the whole splitter and grid
            // block is skipped without raising an error.
            if (LFormItemId != null)
            {
                // The model is fetched through the tree item found above, so it belongs to that
                // same form entry.
                LModel = MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.GetFollowUpCheckListModel(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, LFormItemId);
                // A null result here, even when a tree item was found, skips all splitter and grid
                // changes.
                if (LModel != null)
                {
                    // Adds three splitter positions, each with 250 as its integer value. These are
                    // the only integer models this method adds.
                    LModel.AddModel(new Mv.TIntMd("splitter1-pos", 250), true);
                    LModel.AddModel(new Mv.TIntMd("splitter2-pos", 250), true);
                    LModel.AddModel(new Mv.TIntMd("splitter3-pos", 250), true);

                    // The grid, column and counter locals are scoped to this block, since only the
                    // check list form uses them.
                    Mv.TGridMd LGridMd;
                    // Used for two different columns: first the caption column, then the edit
                    // column. After the inner lookup it no longer points at caption.
                    Mv.TColMd LColMd;
                    // Ends up holding the last index of the caption column and serves as the
                    // inclusive upper bound of the loop below.
                    int I;
                    //	Followup Endless Management
                    LGridMd = (Mv.TGridMd)LModel.GetModelWithAddress("followup-endless-managment");
                    // The cast passes a null lookup through as null, but a node of another type
                    // under this address would throw InvalidCastException. If no grid is found, no
                    // edit column is added.
                    if (LGridMd != null)
                    {
                        // Adds a column named col-edit, built with an empty string model as its
                        // second argument.
                        LGridMd.AddModel(new Mv.TColMd("col-edit", new Mv.TStrMd("", "")), true);
                        // The number of child models in the caption column decides how many cells
                        // the edit column receives.
                        LColMd = (Mv.TColMd)LGridMd.GetModelWithAddress("caption");
                        if (LColMd != null)
                        {
                            // Example: a caption column with 4 child models gives I = 3, so the
                            // loop runs for i = 0, 1, 2, 3 and adds 4 cells. An empty caption
                            // column gives I = -1, and the loop does not run.
                            I = LColMd.ModelCount() - 1;
                            // Looked up by address instead of reusing the object built above. The
                            // loop therefore fills whatever column the grid holds under col-edit
                            // after AddModel returned.
                            LColMd = (Mv.TColMd)LGridMd.GetModelWithAddress("col-edit");
                            if (LColMd != null)
                                for (int i = 0, i_due = I; i <= i_due; i++)
                                {
                                    LColMd.AddModel(new Mv.TStrMd("", ""), true);
                                }
                        }
                    }
                }
            }

            // Internal Memo Revision 17
            AddUnsetBoolModelsOnForm(this, "{B676FE9A-B6BA-405B-AE30-208532140E1E}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            // Each form in this memo run, starting with the call above, takes the same three note
            // names for pm, letter and modified.
            AddUnsetBoolModelsOnForm(this, "{1C181141-0CB8-4353-AC32-A0C12C1D445D}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            AddUnsetBoolModelsOnForm(this, "{9EE18505-25D9-4A46-97FF-C3BEDAFB84DA}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            AddUnsetBoolModelsOnForm(this, "{65F3F1EF-9993-45A9-A14A-71516A83D9D2}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            AddUnsetBoolModelsOnForm(this, "{2584CBFB-0729-415C-895F-66D5A01D16AB}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            AddUnsetBoolModelsOnForm(this, "{BB1ADF6A-966D-4D4D-B69D-6BCEFD7F73B4}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            AddUnsetBoolModelsOnForm(this, "{FCC36502-C53E-4803-9DBE-66D441892874}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            AddUnsetBoolModelsOnForm(this, "{87E96DB7-A8D1-4B19-8821-027AA4A481BC}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            AddUnsetBoolModelsOnForm(this, "{4D3D1AEB-FFE6-4B0B-BDDE-0783E4ED8504}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            AddUnsetBoolModelsOnForm(this, "{27E11E41-4685-43A2-9F18-421870EE882B}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            AddUnsetBoolModelsOnForm(this, "{2AEF1150-8E0B-43DE-BA53-7E99141242DD}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            AddUnsetBoolModelsOnForm(this, "{597CFCA2-3C8C-469B-BE24-29CC16952328}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{439CFDA2-BE9B-4734-BBC3-C550FAC88A70}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{1AC9A944-EE41-42A5-A42E-F52F0248ACD4}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{7C79DB26-3639-4379-960C-B079E13F0D17}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{81A8E968-957D-4368-B346-D4514FCE79E7}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{BDF32ABE-249C-4F91-9408-7025FE970B72}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{93CF30F4-960D-4C21-B60E-F4877AA9F4D6}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{D9C40206-619A-459A-97BF-635E64591352}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{6B9F2B13-078A-4BB2-B65A-D0CD7DA2F70B}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{8F0ABDA4-E686-4E65-AA0D-DC06C61052D7}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{FF23174C-3F32-4281-A72A-E76EC705FF5A}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			AddUnsetBoolModelsOnForm(this, "{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
			// This is the last key of the memo run. The call after it reuses the key of the manual
			// liquidity form from earlier in this method, this time with the three note names
			// instead of the conclusion entry.
			AddUnsetBoolModelsOnForm(this, "{B026C677-30F3-4C20-BF12-20F65BB69932}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
            // Dihsue register som ej använts
            AddUnsetBoolModelsOnForm(this, "{A1A2CC75-44C2-47DE-8668-25AE1AA1E3D9}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
        }
    }
}
