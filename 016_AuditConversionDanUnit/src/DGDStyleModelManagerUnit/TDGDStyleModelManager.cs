// The document generator's style manager of unit DGDStyleModelManagerUnit (not in the tree): where style templates
// are searched (Setting.SearchPath: quoted folders separated by ";") and saved (Setting.SaveFilePath), and the style
// template loaded (State has dssTemplateLoaded once one is).
using System;
using System.IO;
using Elrevia.Delphi;
using CYVEVIAModelManagerUnit;

namespace DGDStyleModelManagerUnit
{
	[Flags]
	public enum TDGDStyleState
	{
		dssTemplateLoaded = 1
	}

	[TUnitName("DGDStyleModelManagerUnit")]
	public partial class TDGDStyleSetting
	{
		public string SaveFilePath = "";
		public string SearchPath = "";
	}

	[TUnitName("DGDStyleModelManagerUnit")]
	public partial class TDGDStyleModelManager : TMEPModelManager
	{
		readonly TDGDStyleSetting FSetting = new TDGDStyleSetting();
		byte[] FTemplate;

		public TDGDStyleSetting Setting { get { return FSetting; } }
		public TDGDStyleState State { get; private set; }
		public string TemplateFileName { get; private set; }

		/// <summary>The class name InsertModelManager(string) finds the manager by.</summary>
		public static string ClassName() { return typeof(TDGDStyleModelManager).Name; }

		/// <summary>Loads the style template FileName from the first search folder that holds it.</summary>
		public void LoadTemplate(string FileName)
		{
			string Found = null;
			if (Path.IsPathRooted(FileName))
				Found = File.Exists(FileName) ? FileName : null;
			else
				foreach (string Folder in (Setting.SearchPath ?? "").Split(';'))
				{
					string Dir = Folder.Trim().Trim('"');
					if (Dir.Length > 0 && File.Exists(Path.Combine(Dir, FileName)))
					{
						Found = Path.Combine(Dir, FileName);
						break;
					}
				}
			if (Found == null)
				throw new FileNotFoundException("Style template \"" + FileName + "\" not found in " + Setting.SearchPath, FileName);
			FTemplate = File.ReadAllBytes(Found);
			TemplateFileName = Found;
			State |= TDGDStyleState.dssTemplateLoaded;
		}
	}
}
