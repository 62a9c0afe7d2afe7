/*
 * Wraps ADO.NET command creation, parameter setup and execution so one call path works across
 * providers with different capabilities, which are read as string connection properties. Each
 * Execute method first asks UseEmulatedProcedure whether to handle the command itself. If so, a
 * stored-procedure command whose connection has useStoredProcedures false is sent by reflection to
 * a same-named method on the shared FProcedureClass object, inside a transaction when that method
 * asks for one. Otherwise the command gets its procedure prefix and parameter markers rewritten,
 * then runs on the provider. Parameter helpers downgrade booleans and GUIDs when the connection
 * lacks them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.Delphi;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Configuration.Provider;
namespace Elrevia.Web
{
    [TUnitName("Elrevia.Web.Utilities")]
    public partial class CommandHelper
    {
        /// <summary>
        /// One instance shared by every caller; its public members stand in for stored procedures
        /// and are found by name at run time.
        /// </summary>
        internal static AdoProviderProcedureBase FProcedureClass;
        /// <summary>
        /// Cached runtime type of FProcedureClass, used for both GetMember lookups and InvokeMember
        /// calls.
        /// </summary>
        internal static Type FProcedureClassType;
        static CommandHelper()
        {
            // Runs the Utilities unit's type initializer before the procedure object is built.
            RuntimeHelpers.RunClassConstructor(typeof(Units.Utilities).TypeHandle);
            {
                FProcedureClass = new AdoProviderProcedures();
                FProcedureClassType = FProcedureClass.GetType();
            }
        }
        /// <summary>
        /// Active in every build: throws InvalidOperationException with Message whenever Condition
        /// is false.
        /// </summary>
        private static void Assert(bool Condition, String Message)
        {
            if (!Condition)
                throw new InvalidOperationException(Message);
        }
        /// <summary>
        /// Reduces a reader to the first column of its first row. A null reader, an empty reader or
        /// a row with no columns all give null, and a non-null reader is closed in every case, even
        /// when reading throws.
        /// </summary>
        protected internal static Object CompleteExecuteScalar(DbDataReader ResultReader)
        {
            Object Result = null;
            try
            {
                if (ResultReader != null)
                {
                    try
                    {
                        if (ResultReader.Read())
                            if (ResultReader.FieldCount > 0)
                                Result = ResultReader.GetValue(0);
                    }
                    finally
                    {
                        ResultReader.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return Result;
        }
        /// <summary>
        /// True only for StoredProcedure commands whose connection does not report
        /// useStoredProcedures as true. Convert.ToBoolean of a null string is false, so a missing
        /// property means the procedure is emulated.
        /// </summary>
        protected internal static bool UseEmulatedProcedure(DbCommand Command)
        {
            return (Command.CommandType == CommandType.StoredProcedure) && !Convert.ToBoolean(GetConnectionProperty(Command, "useStoredProcedures"));
        }
        /// <summary>
        /// Looks up a public member of the procedure class by its case-sensitive name, and succeeds
        /// only when exactly one member matches. When it does, RequiresTransaction reports whether
        /// that member carries RequiresDbTransactionAttribute.
        /// </summary>
        protected internal static bool FindProcedure(String ProcedureName, ref bool RequiresTransaction, ref IsolationLevel TransIsolation)
        {
            bool Result;
            MemberInfo[] SrcInfo;
            SrcInfo = FProcedureClassType.GetMember(ProcedureName);
            // Two overloads with the same name give a length of 2, so the lookup fails.
            Result = (SrcInfo != null ? SrcInfo.Length : 0) == 1;
            if (Result)
            {
                Object[] SrcAttrib;
                SrcAttrib = SrcInfo[0].GetCustomAttributes(typeof(RequiresDbTransactionAttribute), false);
                RequiresTransaction = (SrcAttrib != null ? SrcAttrib.Length : 0) == 1;
                // When the attribute is absent, TransIsolation keeps the value the caller passed
                // in.
                if (RequiresTransaction)
                    TransIsolation = ((RequiresDbTransactionAttribute)SrcAttrib[0]).Level;
            }
            return Result;
        }
        /// <summary>
        /// Runs the emulated procedure named by Command.CommandText, passing the command as its
        /// only argument, and returns its result through ProcedureResult. Throws ProviderException
        /// when FindProcedure finds no single match.
        /// </summary>
        protected internal static void InvokeEmulatedProcedure(DbCommand Command, CommandBehavior Behavior, ref Object ProcedureResult)
        {
            ProcedureResult = null;
            String ProcedureName = Command.CommandText;
            bool RequiresTransaction = default(bool);
            IsolationLevel TransIsolation = default(IsolationLevel);
            if (!FindProcedure(ProcedureName, ref RequiresTransaction, ref TransIsolation))
                throw new ProviderException("Internal Error, missing emulated procedure: " + ProcedureName);
            try
            {
                DbTransaction NewTrans = null;
                // Opens a transaction only when the procedure asks for one and the caller has not
                // attached its own. A caller's transaction is left for the caller to commit or
                // roll back.
                if (RequiresTransaction && ((Command.Transaction == null)))
                {
                    NewTrans = Command.Connection.BeginTransaction(TransIsolation);
                    Command.Transaction = NewTrans;
                }
                try
                {
                    ProcedureResult = FProcedureClassType.InvokeMember(ProcedureName, BindingFlags.InvokeMethod, null, FProcedureClass, new Object[] { Command });
                    // On the ExecuteScalar path a returned reader is reduced to its first value
                    // here, so the commit decision below sees the scalar and not the reader.
                    if ((Behavior == CommandBehavior.SingleResult) && ((ProcedureResult as DbDataReader) != null))
                    {
                        DbDataReader ScalarReader = (DbDataReader)ProcedureResult;
                        // Cleared before reading so that, if CompleteExecuteScalar throws, the
                        // finally block sees null and rolls back.
                        ProcedureResult = null;
                        ProcedureResult = CompleteExecuteScalar(ScalarReader);
                    }
                }
                finally
                {
                    if (NewTrans != null)
                    {
                        // Null or Int32 -1 rolls back, and any other result commits, including 0
                        // or a reader. An exception from the procedure leaves ProcedureResult
                        // null, so a transaction opened here is rolled back before the exception
                        // moves on.
                        if ((ProcedureResult == null) || ((ProcedureResult is Int32) && ((Int32)ProcedureResult == -1)))
                            NewTrans.Rollback();
                        else
                            NewTrans.Commit();
                        NewTrans.Dispose();
                        NewTrans = null;
                        // Detaching the disposed transaction lets the command be run again on its
                        // connection.
                        Command.Transaction = null;
                    }
                }
            }
            catch (TargetInvocationException E)
            {
                if (E.InnerException != null)
                    throw E.InnerException;
                else
                    throw;
            }
        }
        protected internal static void ReplaceParamMarkers(DbCommand Command)
        {
            String ParamMarker = GetConnectionProperty(Command, "ParameterMarkerFormat");
            if ((Command.CommandType == CommandType.Text) && ParamMarker != "{0}")
            {
                StringBuilder Request = new StringBuilder(Command.CommandText);
                if (ParamMarker == "?")
                    foreach (DbParameter it in (IEnumerable)Command.Parameters)
                    {
                        String ParamName = it.ParameterName;
                        // Plain substring replacement over the whole text, done in the order the
                        // parameters appear in the collection.
                        Request.Replace(ParamName, ParamMarker);
                    }
                else
                {
                    foreach (DbParameter it in (IEnumerable)Command.Parameters)
                    {
                        // Each name must be non-empty, because Substring(1) on an empty string
                        // throws.
                        it.ParameterName = it.ParameterName.Substring(1);
                    }
                    ParamMarker = ParamMarker.Substring(0, 1);
                    Request.Replace("@", ParamMarker);
                }
                Command.CommandText = Request.ToString();
            }
        }
        /// <summary>
        /// Puts storedProcedurePrefix in front of a stored-procedure name. The StartsWith check
        /// stops the prefix from stacking when the same command runs again: prefix "app_" turns
        /// "GetUser" into "app_GetUser" and then leaves it unchanged.
        /// </summary>
        protected internal static void FixupCommandText(DbCommand Command)
        {
            if (Command.CommandType == CommandType.StoredProcedure)
            {
                String PrefixStr = GetConnectionProperty(Command, "storedProcedurePrefix");
                if ((((PrefixStr != null) && PrefixStr.Length > 0)) && (!Command.CommandText.StartsWith(PrefixStr)))
                    Command.CommandText = PrefixStr + Command.CommandText;
            }
        }
        /// <summary>
        /// Converts a value to match the type chosen by FixupDbType. Without native support a bool
        /// becomes Int16 (1 or 0) and a Guid its string form. Values of other types, and other
        /// DbTypes, pass through unchanged.
        /// </summary>
        protected internal static Object FixupValue(DbCommand Command, Object Value, DbType ParamType)
        {
            Object Result;
            Result = Value;
            switch (ParamType)
            {
                case DbType.Boolean:
                    if (!SupportsBoolean(Command) && ((Value as bool?) != null))
                        Result = Convert.ToInt16(Value);
                    break;
                case DbType.Guid:
                    if (!SupportsGuids(Command) && ((Value as Guid?) != null))
                        Result = Value.ToString();
                    break;
                default:
                    break;
            }
            return Result;
        }
        /// <summary>
        /// Must stay in step with FixupValue: Boolean becomes Int16 and Guid becomes
        /// AnsiStringFixedLength when the connection lacks them.
        /// </summary>
        protected internal static DbType FixupDbType(DbCommand Command, DbType ParamType)
        {
            DbType Result;
            Result = ParamType;
            switch (ParamType)
            {
                case DbType.Boolean:
                    if (!SupportsBoolean(Command))
                        Result = DbType.Int16;
                    break;
                case DbType.Guid:
                    if (!SupportsGuids(Command))
                        Result = DbType.AnsiStringFixedLength;
                    break;
                default:
                    break;
            }
            return Result;
        }
        /// <summary>
        /// Turns bracket quoting into the connection's own quote characters, so with double-quote
        /// settings "[Users]" becomes "\"Users\"". Every bracket in the text is replaced, and a
        /// null prefix or suffix simply removes the brackets.
        /// </summary>
        protected internal static String FixupQuotes(DbCommand Command, String CommandText)
        {
            String Result = CommandText.Replace("[", GetConnectionProperty(Command, "QuotePrefix"));
            Result = Result.Replace("]", GetConnectionProperty(Command, "QuoteSuffix"));
            return Result;
        }
        /// <summary>
        /// Infers a DbType from a value's runtime type, and null gives DbType.Object. A Guid has
        /// TypeCode.Object, so it is singled out there, while strings and chars both map to
        /// StringFixedLength. DBNull.Value has TypeCode.DBNull, which reaches the default branch
        /// and throws through Assert.
        /// </summary>
        protected internal static DbType GetDbTypeFromValue(Object value)
        {
            DbType Result = DbType.Object;
            if (value != null)
            {
                Type T = value.GetType();
                switch (Type.GetTypeCode(T))
                {
                    case TypeCode.Object:
                        if ((value as Guid?) != null)
                            Result = DbType.Guid;
                        else
                            Result = DbType.Object;
                        break;
                    case TypeCode.Empty:
                        Assert(false, "Unsupported Field Type");
                        break;
                    case TypeCode.Boolean:
                        Result = DbType.Boolean;
                        break;
                    case TypeCode.Char:
                        Result = DbType.StringFixedLength;
                        break;
                    case TypeCode.SByte:
                        Result = DbType.SByte;
                        break;
                    case TypeCode.Byte:
                        Result = DbType.Byte;
                        break;
                    case TypeCode.Int16:
                        Result = DbType.Int16;
                        break;
                    case TypeCode.UInt16:
                        Result = DbType.UInt16;
                        break;
                    case TypeCode.Int32:
                        Result = DbType.Int32;
                        break;
                    case TypeCode.UInt32:
                        Result = DbType.UInt32;
                        break;
                    case TypeCode.Int64:
                        Result = DbType.Int64;
                        break;
                    case TypeCode.UInt64:
                        Result = DbType.UInt64;
                        break;
                    case TypeCode.Single:
                        Result = DbType.Single;
                        break;
                    case TypeCode.Double:
                        Result = DbType.Double;
                        break;
                    case TypeCode.Decimal:
                        Result = DbType.Decimal;
                        break;
                    case TypeCode.DateTime:
                        Result = DbType.DateTime;
                        break;
                    case TypeCode.String:
                        Result = DbType.StringFixedLength;
                        break;
                    default:
                        Assert(false, "Unsupported Field Type");
                        break;
                }
            }
            return Result;
        }
        /// <summary>
        /// Lower-cases a string parameter value in place using the current culture; values that are
        /// not strings are left alone. A null lookup fails through Assert.
        /// </summary>
        protected internal static void LowerCaseParamValue(DbCommand Command, String ParamName)
        {
            DbParameter Param = Command.Parameters[ParamName];
            if (Param == null)
                Assert(false, "Assertion failure");
            if (Param.Value is String)
                Param.Value = ((String)Param.Value).ToLower();
        }
        /// <summary>
        /// Only "True"/"False" (any case) or null are valid. Null means unsupported, and any other
        /// text makes Convert.ToBoolean throw FormatException.
        /// </summary>
        protected internal static bool SupportsGuids(DbCommand Command)
        {
            return Convert.ToBoolean(GetConnectionProperty(Command, "SupportsGuids"));
        }
        /// <summary>
        /// Same rules as SupportsGuids, but for the SupportsBool property.
        /// </summary>
        protected internal static bool SupportsBoolean(DbCommand Command)
        {
            return Convert.ToBoolean(GetConnectionProperty(Command, "SupportsBool"));
        }
        /// <summary>
        /// Builds a plain text command on Connection; a null Transaction leaves the command without
        /// one.
        /// </summary>
        public static DbCommand CreateCommand(String CommandText, DbConnection Connection, DbTransaction Transaction = null)
        {
            DbCommand Result = Connection.CreateCommand();
            Result.CommandText = CommandText;
            Result.CommandType = CommandType.Text;
            Result.Transaction = Transaction;
            return Result;
        }
        public static DbCommand CreateCommand(String CommandText, DbCommand Command)
        {
            DbCommand Result = CreateCommand(CommandText, Command.Connection, Command.Transaction);
            return Result;
        }
        /// <summary>
        /// Same as the overload above, but the text first goes through FixupQuotes to get the
        /// connection's quote characters.
        /// </summary>
        public static DbCommand CreateCommand(String CommandText, bool DoQuoteFixup, DbCommand Command)
        {
            DbCommand Result = CreateCommand(FixupQuotes(Command, CommandText), Command.Connection, Command.Transaction);
            return Result;
        }
        /// <summary>
        /// Builds a StoredProcedure command. Whether it is emulated or sent to the provider is
        /// decided later by the Execute methods.
        /// </summary>
        public static DbCommand CreateProcedure(String CommandText, DbConnection Connection, Int32 TimeOut = -1, DbTransaction Transaction = null)
        {
            DbCommand Result = CreateCommand(CommandText, Connection, null);
            Result.CommandType = CommandType.StoredProcedure;
            if (Transaction != null)
                Result.Transaction = Transaction;
            return Result;
        }
        public static DbCommand CreateProcedure(String CommandText, DbCommand Command, Int32 TimeOut = -1)
        {
            DbCommand Result = CreateProcedure(CommandText, Command.Connection, TimeOut, Command.Transaction);
            return Result;
        }
        /// <summary>
        /// On the emulated path the procedure's result is unboxed as Int32, so a procedure reached
        /// this way must return a boxed Int32. On the native path the prefix and marker rewriting
        /// change Command itself before it runs.
        /// </summary>
        public static Int32 ExecuteNonQuery(DbCommand Command)
        {
            Int32 Result;
            Object ProcedureResult = null;
            if (UseEmulatedProcedure(Command))
            {
                InvokeEmulatedProcedure(Command, CommandBehavior.Default, ref ProcedureResult);
                Result = (Int32)ProcedureResult;
            }
            else
            {
                FixupCommandText(Command);
                ReplaceParamMarkers(Command);
                Result = Command.ExecuteNonQuery();
            }
            return Result;
        }
        /// <summary>
        /// On the emulated path the procedure must return a DbDataReader or null. Otherwise the
        /// command goes through the same rewriting as ExecuteNonQuery before the provider runs it.
        /// </summary>
        [TMethod(TMethodAttribute.CallingConvention.Default)]
        public static DbDataReader ExecuteReader(MetaClass Self, DbCommand Command, CommandBehavior Behavior = CommandBehavior.Default)
        {
            DbDataReader Result;
            Object ProcedureResult = null;
            if (UseEmulatedProcedure(Command))
            {
                InvokeEmulatedProcedure(Command, Behavior, ref ProcedureResult);
                Result = (DbDataReader)ProcedureResult;
            }
            else
            {
                FixupCommandText(Command);
                ReplaceParamMarkers(Command);
                Result = Command.ExecuteReader(Behavior);
            }
            return Result;
        }
        /// <summary>
        /// SingleResult makes InvokeEmulatedProcedure reduce a returned reader to its first value,
        /// and a result that is not a reader comes back unchanged.
        /// </summary>
        public static Object ExecuteScalar(DbCommand Command)
        {
            Object Result = null;
            if (UseEmulatedProcedure(Command))
            {
                InvokeEmulatedProcedure(Command, CommandBehavior.SingleResult, ref Result);
            }
            else
            {
                FixupCommandText(Command);
                ReplaceParamMarkers(Command);
                Result = Command.ExecuteScalar();
            }
            return Result;
        }
        /// <summary>
        /// Wraps one integer in a one-row, one-column reader, so an emulated procedure can hand
        /// back a scalar as a reader: 5 gives a row with COLUMN1 = 5. EndInit runs in finally,
        /// after the reader has been created.
        /// </summary>
        public static DbDataReader MakeScalarResult(Int32 ScalarValue)
        {
            DataTable SrcTable = new DataTable();
            SrcTable.BeginInit();
            try
            {
                SrcTable.Columns.Add("COLUMN1", typeof(Int32));
                SrcTable.LoadDataRow(new Object[] { ScalarValue }, true);
                return SrcTable.CreateDataReader();
            }
            finally
            {
                SrcTable.EndInit();
            }
        }
        /// <summary>
        /// Infers the type from Value, so null gives DbType.Object and DBNull.Value throws inside
        /// GetDbTypeFromValue.
        /// </summary>
        public static DbParameter AddInputParam(DbCommand Command, String ParamName, Object Value)
        {
            DbParameter Result = AddInputParam(Command, ParamName, GetDbTypeFromValue(Value), Value);
            return Result;
        }
        /// <summary>
        /// A null value is stored as DBNull.Value and marks the parameter nullable. A non-null
        /// value goes through FixupValue, so it matches the DbType that CreateParameter may have
        /// changed.
        /// </summary>
        public static DbParameter AddInputParam(DbCommand Command, String ParamName, DbType ParamType, Object Value)
        {
            DbParameter Result;
            Result = CreateParameter(Command, ParamName, ParamType);
            Result.Direction = ParameterDirection.Input;
            if (Value == null)
            {
                Result.IsNullable = true;
                Result.Value = DBNull.Value;
            }
            else
                Result.Value = FixupValue(Command, Value, ParamType);
            Command.Parameters.Add(Result);
            return Result;
        }
        /// <summary>
        /// Adds an input parameter with no value, for the caller to fill in before execution.
        /// </summary>
        public static DbParameter AddInputParam(DbCommand Command, String ParamName, DbType ParamType)
        {
            DbParameter Result;
            Result = CreateParameter(Command, ParamName, ParamType);
            Result.Direction = ParameterDirection.Input;
            Command.Parameters.Add(Result);
            return Result;
        }
        /// <summary>
        /// Size is set after the parameter is already in the command's collection.
        /// </summary>
        public static DbParameter AddInputParam(DbCommand Command, String ParamName, DbType ParamType, Int32 Size)
        {
            DbParameter Result = AddInputParam(Command, ParamName, ParamType);
            Result.Size = Size;
            return Result;
        }
        public static DbParameter AddOutputParam(DbCommand Command, String ParamName, DbType ParamType)
        {
            DbParameter Result;
            Result = CreateParameter(Command, ParamName, ParamType);
            Result.Direction = ParameterDirection.Output;
            Command.Parameters.Add(Result);
            return Result;
        }
        [TMethod(TMethodAttribute.CallingConvention.Default)]
        public static DbParameter AddReturnParam(MetaClass Self, DbCommand Command)
        {
            DbParameter Result;
            Result = CreateParameter(Command, "@ReturnValue", DbType.Int32);
            Result.Direction = ParameterDirection.ReturnValue;
            Command.Parameters.Add(Result);
            return Result;
        }
        /// <summary>
        /// Every parameter made here gets its type through FixupDbType, which is why values must be
        /// converted with FixupValue.
        /// </summary>
        public static DbParameter CreateParameter(DbCommand Command, String ParamName, DbType ParamType)
        {
            DbParameter Result;
            Result = Command.CreateParameter();
            Result.ParameterName = ParamName;
            Result.DbType = FixupDbType(Command, ParamType);
            return Result;
        }
        /// <summary>
        /// Gives -1 when the value is null or DBNull, such as a return value the provider never
        /// set. Convert.ToInt32 throws for values that cannot be read as numbers.
        /// </summary>
        public static Int32 GetReturnValue(DbParameter Parameter)
        {
            Int32 Result;
            if ((Parameter.Value != null) && !Object.Equals(Parameter.Value, DBNull.Value))
                Result = Convert.ToInt32(Parameter.Value);
            else
                Result = -1;
            return Result;
        }
        /// <summary>
        /// Copies the named parameters into DestCommand as clones, lower-casing string values when
        /// asked. The names are read from a copy of the array. Each source parameter must implement
        /// ICloneable, since a failed as-cast yields null and the Clone call then throws.
        /// </summary>
        public static void CopyParams(DbCommand SrcCommand, DbCommand DestCommand, String[] ParamNames, bool MakeValuesLowerCase = false)
        {
            if (ParamNames != null)
                ParamNames = (String[])ParamNames.Clone();
            for (Int32 i = 0; i < (ParamNames != null ? ParamNames.Length : 0); i++)
            {
                DbParameter Param;
                String SrcParamName = ParamNames[i];
                DbParameter SrcParam = SrcCommand.Parameters[SrcParamName];
                Param = (DbParameter)(SrcParam as ICloneable).Clone();
                if (MakeValuesLowerCase && ((Param.Value as String) != null))
                    Param.Value = Param.Value.ToString().ToLower();
                DestCommand.Parameters.Add(Param);
            }
        }
        /// <summary>
        /// Copies every parameter of SrcCommand as a clone, with the same ICloneable requirement.
        /// </summary>
        public static void CopyParams(DbCommand SrcCommand, DbCommand DestCommand)
        {
            foreach (DbParameter it in (IEnumerable)SrcCommand.Parameters)
            {
                DbParameter SrcParam = it;
                DbParameter Param = (DbParameter)(SrcParam as ICloneable).Clone();
                DestCommand.Parameters.Add(Param);
            }
        }
        /// <summary>
        /// Every capability check in this class reads its setting through here, as a string looked
        /// up on the command's connection.
        /// </summary>
        public static String GetConnectionProperty(DbCommand Command, String PropName)
        {
            String Result = ConnectionHelper.GetPropertyValue(Command.Connection, PropName);
            return Result;
        }
    }
}
