using System.IO;
using Elrevia.Vcl;
using TemplateManagerUnit;
using TemplateMetadataUnit;
using TemplateXml;
using Xunit;

public class TemplateManagerTests
{
    static string Folder()
    {
        string Dir = Path.Combine(Path.GetTempPath(), "tmpl_" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Dir);
        Write(Dir, "user.arm", "Mine", "own", "Bravo", "AccountRowManager", "ChartOfAccounts=BAS96,CompanyType=AB");
        Write(Dir, "sys2.arm", "Std2", "system", "zulu", "AccountRowManager", "ChartOfAccounts=BAS96,CompanyType=HB");
        Write(Dir, "sys1.arm", "Std1", "system", "Alpha", "AccountRowManager", "ChartOfAccounts=BAS96,CompanyType=AB");
        Write(Dir, "other.arm", "Other", "system", "Aaa", "AccountRowManager", "ChartOfAccounts=BAS20XX,CompanyType=AB");
        Write(Dir, "step.arm", "Step", "system", "Aab", "AuditStepTemplate", "ChartOfAccounts=BAS96,CompanyType=AB");
        return Dir;
    }

    static void Write(string Dir, string File, string Name, string State, string Description, string Type, string Law)
    {
        System.IO.File.WriteAllText(Path.Combine(Dir, File), "<account-row-manager><metadata file-version=\"1\"><name>" + Name
            + "</name><description>" + Description + "</description><state>" + State + "</state><template-type>" + Type
            + "</template-type><law-of-template>" + Law + "</law-of-template></metadata><rows/></account-row-manager>");
    }

    [Fact]
    public void ListsTemplatesOfTypeAndLawSystemFirstThenByDescription()
    {
        string Dir = Folder();
        var List = new TObjectList();
        TTemplateManager.GetTemplateList(Dir, "*.arm", "AccountRowManager", "ChartOfAccounts=BAS96,CompanyType=*", TTemplateKind.tkRM, List, "");

        string Order = "";
        for (int I = 0; I < List.Count; I++)
        {
            var M = (TTemplateMetadata)List.get_Items(I);
            Order += (M.State == TTemplateState.tsSystem ? "S:" : "U:") + M.Description + " ";
        }
        Assert.Equal("S:Alpha S:zulu U:Bravo ", Order);
        Assert.Equal(Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Dir) + "sys1.arm", ((TTemplateMetadata)List.get_Items(0)).Filename);
        Directory.Delete(Dir, true);
    }

    [Fact]
    public void FindsTemplateByNameAndReportsAMissingName()
    {
        string Dir = Folder();
        TTemplateMetadata Found = null;

        Assert.True(TTemplateManager.GetTemplateByName(Dir, "*.arm", "AccountRowManager", "std2", TTemplateKind.tkFile, ref Found));
        Assert.Equal(Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Dir) + "sys2.arm", Found.Filename);
        Assert.Equal("ChartOfAccounts=BAS96,CompanyType=HB", Found.LawOfTemplate);
        Assert.False(TTemplateManager.GetTemplateByName(Dir, "*.arm", "AccountRowManager", "Step", TTemplateKind.tkFile, ref Found));
        Directory.Delete(Dir, true);
    }
}
