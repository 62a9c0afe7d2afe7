/*
 * Holds a file path and a version string set in the constructor and exposed through getter-only
 * properties; neither value is checked or normalised.
 */
namespace TemplateGuideTypeUnit {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

#region Classes

// TFileObj
[TUnitName("TemplateGuideTypeUnit")]
public class TFileObj : System.Object {
  internal string FFilePath;
  internal string FVersion;
  public TFileObj([In] string FilePath, [In] string Version): base() {
    FFilePath = FilePath;
    FVersion = Version;
  }
  [Browsable(false)]
  public string FilePath {
    get {
      return FFilePath; 
    }
  }
  [Browsable(false)]
  public string Version {
    get {
      return FVersion; 
    }
  }
}


#endregion Classes
}
