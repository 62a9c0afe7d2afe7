using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

public class StringListTests
{
    [Fact]
    public void SortedListKeepsOrderAndIgnoresDuplicates()
    {
        var L = new TStringList();
        L.Sorted = true;
        L.Duplicates = TDuplicates.dupIgnore;
        L.Add("pear"); L.Add("Apple"); L.Add("banana"); L.Add("apple");
        Assert.Equal("Apple,banana,pear", L.CommaText);
        Assert.Equal(1, L.IndexOf("BANANA"));
    }

    [Fact]
    public void CommaTextQuotesAndSplitsLikeDelphi()
    {
        var L = new TStringList();
        L.CommaText = "a,\"b c\",\"d\"\"e\", f";
        Assert.Equal(4, L.Count);
        Assert.Equal("b c", L.get_Strings(1));
        Assert.Equal("d\"e", L.get_Strings(2));
        Assert.Equal("f", L.get_Strings(3));
        Assert.Equal("a,\"b c\",\"d\"\"e\",f", L.CommaText);
    }

    [Fact]
    public void ValuesByName()
    {
        var L = new TStringList();
        L.set_Values("Width", "10");
        L.set_Values("Height", "20");
        L.set_Values("Width", "");
        Assert.Equal("Height=20\r\n", L.Text);
        Assert.Equal("20", L.get_Values("height"));
    }
}

public class FormatTests
{
    [Fact]
    public void FormatsDelphiSpecifiers()
    {
        Assert.Equal("[  42] 007 FF x", Elrevia.Vcl.Units.SysUtils.Format("[%4d] %.3d %x %s", new object[] { 42, 7, 255, "x" }));
        Assert.Equal("b a", Elrevia.Vcl.Units.SysUtils.Format("%1:s %0:s", new object[] { "a", "b" }));
    }

    [Fact]
    public void IntegerSpecifierRejectsText()
    {
        Assert.Throws<System.FormatException>(() => Elrevia.Vcl.Units.SysUtils.Format("%d", new object[] { "1" }));
    }
}

public class SystemUnitTests
{
    [Fact]
    public void CopyAndPosAreOneBasedAndClipped()
    {
        Assert.Equal(3, Elrevia.Delphi.Units.System.Pos("c", "abcd"));
        Assert.Equal("cd", Elrevia.Delphi.Units.System.Copy("abcd", 3, 100));
        Assert.Equal("", Elrevia.Delphi.Units.System.Copy("abcd", 5, 1));
    }
}

public class FormatDateTimeTests
{
    [Fact]
    public void MinutesAfterHoursAndMonthsElsewhere()
    {
        var D = new TDateTime(new System.DateTime(2024, 3, 7, 14, 5, 9));
        var F = Elrevia.Vcl.Units.SysUtils.CurrentFormatSettings();
        F.DateSeparator = "-"; F.TimeSeparator = ":";
        Assert.Equal("2024-03-07 14:05:09 \"m\"", Elrevia.Vcl.Units.SysUtils.FormatDateTime("yyyy/mm/dd hh:nn:ss '\"m\"'", D, F));
        Assert.Equal("14:05", Elrevia.Vcl.Units.SysUtils.FormatDateTime("hh:mm", D, F));
    }
}
