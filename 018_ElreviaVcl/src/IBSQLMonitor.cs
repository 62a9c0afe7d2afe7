using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	///<summary>
	///<para>
	///  Description
	///</para>
	/// <para>
	///  When an event of this type is assigned to <see cref="Elrevia.Vcl.TIBCustomSQLMonitor.OnSQL"/>, the method <br/> associated with that event handles the <see cref="Elrevia.Vcl.TIBCustomSQLMonitor.OnSQL"/> event of a TIBCustomSQLMonitor object.
	///</para>
	/// <para>
	///  Usage
	///</para>
	/// <para>
	///  TSQLEvent is the data type for the <see cref="Elrevia.Vcl.TIBCustomSQLMonitor.OnSQL"/> event that encapsulates the SQL statements <br/> submitted by a client dataset for execution.
	///</para>
	///</summary>
	/// <param name="EventText">
	///  Attribute Value SQL statement text
	/// </param>
	/// <param name="EventTime">
	///  Attribute Value Time the SQL statement was executed
	/// </param>
	[TUnitName("Elrevia.Vcl.IBSQLMonitor")]
	public delegate void TSQLEvent(string EventText, TDateTime EventTime);
}
