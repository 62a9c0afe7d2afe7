namespace tiTigerConnectionUnit
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Dialogs;
	using Elrevia.Vcl.Forms;
	using static Elrevia.Delphi.DelphiHelpers;
	using static System.Math;
	using static Elrevia.Delphi.System.InternalHelpers;
	using static Elrevia.Delphi.SysFunc;
	using static Elrevia.Vcl.Controls.ControlHelpers;
	using static Elrevia.Vcl.Forms.FormHelpers;
	using static Elrevia.Vcl.Graphics.GraphicsHelpers;

	/// <summary>
	/// Backed by byte with implicit ordinals, so ssNoConnection is 0 and ssKlient is 4; inserting
	/// or reordering members changes every stored or compared value.
	/// </summary>
	[TUnitNameAttribute("tiTigerConnectionUnit")]
	public enum TServerState : byte
	{
		ssNoConnection,
		ssNetwork,
		ssLocal,
		ssBureau,
		ssKlient
	}
}
