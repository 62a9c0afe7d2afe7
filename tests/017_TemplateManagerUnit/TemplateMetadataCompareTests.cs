using Elrevia.Vcl;
using TemplateMetadataUnit;
using TemplateXml;
using Xunit;

public class TemplateMetadataCompareTests
{
    static TTemplateMetadata Md(TTemplateState State, string Description)
    {
        return new TTemplateMetadata { State = State, Description = Description };
    }

    [Fact]
    public void SortPutsSystemTemplatesFirstThenDescriptionIgnoringCase()
    {
        var List = new TList();
        List.Add(Md(TTemplateState.tsUser, "beta"));
        List.Add(Md(TTemplateState.tsSystem, "Zulu"));
        List.Add(Md(TTemplateState.tsUser, "Alpha"));
        List.Add(Md(TTemplateState.tsSystem, "alpha"));

        List.Sort(TemplateManagerUnit.Units.TemplateManagerUnit.TemplateMetadataCompare);

        string Order = "";
        for (int I = 0; I < List.Count; I++)
        {
            var M = (TTemplateMetadata)List.get_Items(I);
            Order += (M.State == TTemplateState.tsSystem ? "S:" : "U:") + M.Description + " ";
        }
        Assert.Equal("S:alpha S:Zulu U:Alpha U:beta ", Order);
    }

    [Fact]
    public void GroupTemplateBindingReadsMetadataAndTemplates()
    {
        var Doc = new TXMLDocument(null);
        Doc.LoadFromXML("<group-template><metadata file-version=\"1\"><name>Mall</name><state>system</state>"
            + "<law-of-template>ABL</law-of-template></metadata><languages><language lang=\"sv\" text=\"Svenska\"><templates>"
            + "<template><file>a.xml</file><name>Letter</name><purewp>true</purewp></template></templates></language></languages></group-template>");
        var Group = (IXMLGroupTemplateType)Doc.GetDocBinding("group-template", typeof(TXMLGrouptemplateType));

        Assert.Equal("Mall", Group.Metadata.Name);
        Assert.Equal(TTemplateState.tsSystem, Group.Metadata.State);
        Assert.Equal("1", Group.Metadata.FileVersion);
        Assert.Equal(1, Group.Languages.GetCount());
        IXMLTemplateType Template = Group.Languages[0].FindTemplate("letter");
        Assert.Equal("a.xml", Template.Filename);
        Assert.True(Template.PureWP);
    }
}
