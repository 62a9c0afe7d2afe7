// The program's help (HelpSystemUnit.THelpSystem): opens a help topic in the help file beside the program.
using System;
using System.IO;
using System.Windows.Forms;

namespace HelpSystemUnit
{
	public static partial class THelpSystem
	{
		/// <summary>The help file; by default the .chm named after the program, in the program's folder.</summary>
		public static string HelpFileName = Path.ChangeExtension(Application.ExecutablePath, ".chm");

		/// <summary>Opens the topic in the help file; nothing happens without a topic or a help file.</summary>
		public static void ShowHelp(string ATopicId)
		{
			if (string.IsNullOrEmpty(ATopicId) || !File.Exists(HelpFileName))
				return;
			Help.ShowHelp(null, HelpFileName, HelpNavigator.Topic, ATopicId + ".htm");
		}
	}
}
