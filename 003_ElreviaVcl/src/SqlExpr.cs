/*
 * Supports SQL datasets with four helper types: a chained transaction record, a field descriptor
 * record, a parameter list that reads SQL text, and a loader for index metadata.
 * IdentifierParams.Parse first lets the base TParams rewrite the SQL. It then picks a select,
 * delete, insert or update parser from the statement's first six letters. Each parser either hands
 * the work to a callback on the owning TCustomSQLDataSet or runs Platform_NextSQLToken itself. The
 * result is the table name, plus an ordered list of column names with one entry per "?"
 * placeholder. IndexInfoLoader must have Open called first to fill its column list;
 * HasAllFieldNames and GetFieldNames then only read that list.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Data;
namespace Elrevia.Vcl
{
  [TUnitNameAttribute("Elrevia.Vcl.SqlExpr")]
  public partial class TTransactionItem
  {
    /// <summary>
    /// Holds one transaction with its descriptor; FNext refers to another item, so items can be
    /// chained into a singly linked list.
    /// </summary>
    public TDBXTransaction FTransaction;
    public TTransactionDesc FTransactionDesc;
    public TTransactionItem FNext;
    
    #region class TTransactionItem Method Forwards

    /// <summary>
    /// Every method in this region forwards to TObjectHelper. Free, ClassType, FieldAddress and
    /// Dispatch act on this instance, while the static forms take a class reference as Self.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(TransactionItemClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TransactionItemClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TransactionItemClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(TransactionItemClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TransactionItemClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TransactionItemClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(TransactionItemClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    #endregion
  }
}

namespace Elrevia.Vcl
{
  [TUnitNameAttribute("Elrevia.Vcl.SqlExpr")]
  public partial class TFLDDesc
  {
    /// <summary>
    /// Public backing fields for the like-named properties below, so callers can reach each value
    /// directly or through its property.
    /// </summary>
    public System.UInt16 FFldNum;
    public string FName;
    public System.UInt16 FFldType;
    public System.UInt16 FSubType;
    public System.Int16 FUnits1;
    public System.Int16 FUnits2;
    public System.UInt16 FOffset;
    public System.UInt32 FLen;
    public System.UInt16 FNullOffset;
    public FLDVchk FFLDVchk;
    public FLDRights FFLDRights;
    public WordBool FCalcField;
    
    #region class TFLDDesc Property Forwards

    /// <summary>
    /// Each property is marked Browsable(false), so property grids that honour
    /// System.ComponentModel hide it. Its getter and setter read and write the backing field with
    /// no checks or conversion.
    /// </summary>
    [Browsable(false)]
    public System.UInt16 iFldNum
    {
      get { return this.FFldNum; }
      set { this.FFldNum = value; }
    }

    [Browsable(false)]
    public string szName
    {
      get { return this.FName; }
      set { this.FName = value; }
    }

    [Browsable(false)]
    public System.UInt16 iFldType
    {
      get { return this.FFldType; }
      set { this.FFldType = value; }
    }

    [Browsable(false)]
    public System.UInt16 iSubType
    {
      get { return this.FSubType; }
      set { this.FSubType = value; }
    }

    [Browsable(false)]
    public System.Int16 iUnits1
    {
      get { return this.FUnits1; }
      set { this.FUnits1 = value; }
    }

    [Browsable(false)]
    public System.Int16 iUnits2
    {
      get { return this.FUnits2; }
      set { this.FUnits2 = value; }
    }

    [Browsable(false)]
    public System.UInt16 iOffset
    {
      get { return this.FOffset; }
      set { this.FOffset = value; }
    }

    [Browsable(false)]
    public System.UInt32 iLen
    {
      get { return this.FLen; }
      set { this.FLen = value; }
    }

    [Browsable(false)]
    public System.UInt16 iNullOffset
    {
      get { return this.FNullOffset; }
      set { this.FNullOffset = value; }
    }

    [Browsable(false)]
    public FLDVchk FldVchk
    {
      get { return this.FFLDVchk; }
      set { this.FFLDVchk = value; }
    }

    [Browsable(false)]
    public FLDRights efldrRights
    {
      get { return this.FFLDRights; }
      set { this.FFLDRights = value; }
    }

    [Browsable(false)]
    public WordBool bCalcField
    {
      get { return this.FCalcField; }
      set { this.FCalcField = value; }
    }

    #endregion

    #region class TFLDDesc Method Forwards

    /// <summary>
    /// Same instance and class-reference forwards to TObjectHelper as in TTransactionItem, typed
    /// here with FLDDescFactory.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(FLDDescFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(FLDDescFactory Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(FLDDescFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(FLDDescFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(FLDDescFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(FLDDescFactory Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(FLDDescFactory Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    #endregion
  }
}

namespace Elrevia.Vcl
{
  /// <summary>
  /// A parameter list that also records, for each "?" placeholder, the column it is compared with
  /// or assigned to, and reports the statement's table name.
  /// </summary>
  internal class IdentifierParams : TParams
  {
    /// <summary>
    /// Column names are appended in the order the parsers find them, so position k here belongs to
    /// the k-th placeholder returned by GetFieldName.
    /// </summary>
    internal TStrings FFieldName;
    /// <summary>
    /// Set to true only by ParseInsert, either directly or through the owner's insert callback.
    /// </summary>
    internal bool FBindAllFields;
    /// <summary>
    /// Passed to every Platform_NextSQLToken call and to the table-name fallback, so all parsing
    /// uses the same identifier option.
    /// </summary>
    internal IDENTIFIEROption FIdOption;
    
    #region class IdentifierParams Property Forwards

    [Browsable(false)]
    public bool BindAllFields
    {
      get { return this.FBindAllFields; }
    }

    #endregion

    #region class IdentifierParams Methods

    /// <summary>
    /// Handles both select and delete statements and returns the table name, or an empty string
    /// when a nested select is found.
    /// </summary>
    internal string ParseSelect(string SQL, bool bDeleteQuery)
    {
      string temp = null;
      string FldName;
      TSQLToken LastToken;
      TSQLToken NextToken;
      TSQLToken LastSepToken;
      bool HasMinus;
      
      string TableName= string.Empty;
      bool ASTFilled;
      ASTFilled = false;
      // An owner callback for the statement kind fills FFieldName and TableName by itself and
      // skips the built-in tokenizer entirely.
      if ((this.Owner() != null) && (this.Owner() is TCustomSQLDataSet))
      {
        if (!bDeleteQuery && (this.Owner() as TCustomSQLDataSet).FParseSelectSql != null)
          {
            (this.Owner() as TCustomSQLDataSet).FParseSelectSql(ref this.FFieldName, SQL, ref TableName);
            ASTFilled = true;
          }
        else if (bDeleteQuery && (this.Owner() as TCustomSQLDataSet).FParseDeleteSql != null)
          {
            (this.Owner() as TCustomSQLDataSet).FParseDeleteSql(ref this.FFieldName, SQL, ref TableName);
            ASTFilled = true;
          }
      }
      if (!ASTFilled)
      {
        if (!bDeleteQuery)
        {
          // The search starts at position 9, so the leading "select" keyword is not matched. A
          // second " select " anywhere later means a subquery, and parsing stops with an empty
          // table name.
          if (StrUtils.PosEx(" select ", SysUtils.WideLowerCase(SQL), 9) > 1)
          {
            return TableName;
          }
        }
        else 
        {
          if (Elrevia.Delphi.Units.System.Pos(" select ", SysUtils.WideLowerCase(SQL)) > 1)
          {
            return TableName;
          }
          // Turns the delete into a select so the same token loop can read it. For example,
          // "delete from T where a = ?" loses its first seven characters and becomes " select *
          // from T where a = ?".
          SQL = " select * " + Elrevia.Delphi.Units.System.Copy(SQL, 8, SQL.Length - 7);
        }
        int i = 1;
        LastToken = TSQLToken.stUnknown;
        LastSepToken = TSQLToken.stUnknown;
        HasMinus = false;
        int FldNum;
        FldNum = 0;
        // Reads one token per pass, with i advancing through SQL as a 1-based position.
        for (; ; )
        {
          NextToken = SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, LastToken, FIdOption);
          // From the where clause onward HasMinus stays true. After that, each field name is
          // followed by a scan to the token holding its compared value.
          if (NextToken == TSQLToken.stWhere)
          {
            HasMinus= true;
            LastSepToken = TSQLToken.stWhere;
          }
          else if (NextToken == TSQLToken.stTableName)
          {
            // SQL[i-1] is the character at 1-based position i. A dot there means a qualified name,
            // so the following token replaces FldName as the table name.
            if ((i <= SQL.Length) && (SQL[i-1] == '.'))
            {
              SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, LastToken, FIdOption);
            }
            TableName = FldName;
          }
          else if ((NextToken == TSQLToken.stValue) && (LastSepToken == TSQLToken.stWhere))
          {
            // A value token after where is treated as a field name, so it enters the lookahead
            // below.
            NextToken = TSQLToken.stFieldName;
          }
          // Only tokens in the range stSelect up to, but not including, stEnd update LastToken,
          // which is passed back to the tokenizer as context.
          if ((NextToken >= TSQLToken.stSelect) && (NextToken < TSQLToken.stEnd))
          {
            LastToken = NextToken;
          }
          // Tokens other than field names and the end marker are skipped without touching the
          // counters.
          if ((NextToken != TSQLToken.stFieldName) && (NextToken != TSQLToken.stEnd))
          {
            continue;
          }
          if (HasMinus && (NextToken == TSQLToken.stFieldName))
          {
            // Scans forward until the next field name, the end marker, or a token from stValue up
            // to, but not including, stLike; that token's text lands in temp.
            do
            {
              NextToken = SqlExpr.Platform_NextSQLToken(SQL, ref i, out temp, LastToken, FIdOption);
              if ((NextToken >= TSQLToken.stSelect) && (NextToken < TSQLToken.stEnd))
              {
                LastToken = NextToken;
              }
            }
            while ((NextToken != TSQLToken.stFieldName) && (NextToken != TSQLToken.stEnd)
              && ((NextToken < TSQLToken.stValue) || (NextToken >= TSQLToken.stLike)));
          }
          // A column is recorded only when the scanned value text is exactly "?". In "where a =
          // ?", for instance, "a" is added and FldNum rises to 1.
          if (temp == "?")
          {
            this.FFieldName.Add(FldName);
            FldNum++;
          }

          // Parsing stops once the recorded names match this.Count, the number of parameters in
          // the list, or once the SQL is used up.
          if (((FldNum == this.Count) || (NextToken == TSQLToken.stEnd)))
          {
            break;
          }
        }
        // When the token loop found no table name, a second parser in DBCommon is asked instead.
        if (string.IsNullOrEmpty(TableName))
        {
          TableName = DBCommon.GetTableNameFromSQLEx(SQL, FIdOption);
        }
      }

      return TableName;
    }

    /// <summary>
    /// Reads "update T set ..." statements and returns the table name. Statements containing "
    /// select " after the first character get no built-in parsing and return "".
    /// </summary>
    internal string ParseUpdate(string SQL)
    {
      string temp = null;
      string FldName;
      TSQLToken NextToken;
      TSQLToken LastToken;
      int i;
      
      string TableName="";
      if ((this.Owner() != null) && (this.Owner() is TCustomSQLDataSet) && ((this.Owner() as TCustomSQLDataSet).FParseUpdateSql != null))
      {
        (this.Owner() as TCustomSQLDataSet).FParseUpdateSql(ref this.FFieldName, SQL, ref TableName);
      }
      else if (Elrevia.Delphi.Units.System.Pos(" select ", SysUtils.LowerCase(SQL)) <= 1)
      {
        i = 1;
        LastToken = TSQLToken.stUnknown;

        // The first two tokens are read and discarded, which for "update T set" leaves the table
        // name in FldName.
        SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, LastToken, FIdOption);
        SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, LastToken, FIdOption);
        if ((i <= SQL.Length) && (SQL[i-1] == '.'))
        {
          SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, LastToken, FIdOption);
        }
        TableName= FldName;
        // Reads past one more token, the one after the table name, before the assignment list
        // begins.
        SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, LastToken, FIdOption);
        int FldNum = 0;
        // Presetting stSelect gives the tokenizer select-style context for the assignment list.
        LastToken = TSQLToken.stSelect;
        while (true)
        {
          NextToken = SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, LastToken, FIdOption);
          if ((NextToken >= TSQLToken.stSelect) && (NextToken < TSQLToken.stEnd))
          {
            LastToken = NextToken;
          }
          if ((NextToken != TSQLToken.stFieldName) && (NextToken != TSQLToken.stEnd))
          {
            continue;
          }
          // Pos is given FldName as the substring, so a name is skipped when its lowercase text
          // occurs inside "values(" or "values (".
          if (((Elrevia.Delphi.Units.System.Pos(SysUtils.LowerCase(FldName), "values(") <= 0) && (Elrevia.Delphi.Units.System.Pos(SysUtils.LowerCase(FldName), "values (") <= 0)))
          {
            if (NextToken == TSQLToken.stFieldName)
            {
              do
              {
                NextToken = SqlExpr.Platform_NextSQLToken(SQL, ref i, out temp, LastToken, FIdOption);
                if ((NextToken >= TSQLToken.stSelect) && (NextToken < TSQLToken.stEnd))
                {
                  LastToken = NextToken;
                }
              }
              while ((NextToken != TSQLToken.stFieldName) && (NextToken != TSQLToken.stEnd)
                && ((NextToken < TSQLToken.stValue) || (NextToken >= TSQLToken.stLike)));
            }
            if (temp == "?")
            {
              this.FFieldName.Add(FldName);
              FldNum++;
            }
          }
          if (((FldNum == this.Count) || (NextToken == TSQLToken.stEnd)))
          {
            break;
          }
        }
      }

      return TableName;
    }

    /// <summary>
    /// For "insert into T ..." this returns T, and it sets FBindAllFields when no column list
    /// follows the table name.
    /// </summary>
    internal string ParseInsert(string SQL)
    {
      TSQLToken TOKEN;
      string FldName;
      string tableName="";
      if ((this.Owner() != null) && (this.Owner() is TCustomSQLDataSet) && ((this.Owner() as TCustomSQLDataSet).FParseInsertSql != null))
      {
        (this.Owner() as TCustomSQLDataSet).FParseInsertSql(ref this.FFieldName, SQL, ref this.FBindAllFields, ref tableName);
      }
      else if (Elrevia.Delphi.Units.System.Pos(" select ", SysUtils.LowerCase(SQL)) <= 1)
      {
        int i = 1;
        TOKEN = TSQLToken.stUnknown;
        
        // Three tokens are read; for "insert into T" the third one leaves the table name in
        // FldName.
        SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, TOKEN, FIdOption);
        SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, TOKEN, FIdOption);
        SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, TOKEN, FIdOption);
        if (i <= SQL.Length && SQL[i-1] == '.')
        {
          SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, TOKEN, FIdOption);
        }
        tableName= FldName;
        SqlExpr.Platform_NextSQLToken(SQL, ref i, out FldName, TOKEN, FIdOption);
        // If the token after the table name is "values", as in "insert into T values (?, ?)",
        // every field is bound. Otherwise FBindAllFields keeps its current value.
        if (SysUtils.LowerCase(FldName) == "values")
        {
          this.FBindAllFields = true;
        }
      }
      return tableName;
    }

    #endregion

    #region class IdentifierParams Method Forwards

    /// <summary>
    /// Starts with FBindAllFields false and an empty name list that this object owns and frees in
    /// Destroy.
    /// </summary>
    public IdentifierParams(System.MarshalByRefObject Owner, IDENTIFIEROption IdOption) : base(Owner)
    {
      this.FBindAllFields = false;
      this.FFieldName = new TStringList();
      this.FIdOption = IdOption;
    }

    /// <summary>
    /// The Disposed_ guard makes repeated calls harmless. The name list is freed after the base
    /// cleanup, and the field is left holding whatever FreeAndNil set.
    /// </summary>
    public override void Destroy()
    {
      if (!base.Disposed_)
      {
        base.Destroy();
        object fieldNameObj = this.FFieldName;
        SysUtils.FreeAndNil(ref fieldNameObj);
        this.FFieldName = fieldNameObj as TStrings;
        base.Disposed_ = true;
      }
    }

    /// <summary>
    /// Returns the column recorded for the placeholder at index, counting from zero in parse order;
    /// range checks are left to TStrings.
    /// </summary>
    public string GetFieldName(int index)
    {
      string result;
      result = this.FFieldName[index];
      return result;
    }

    /// <summary>
    /// The base ParseSQL runs first and its result replaces the caller's SQL through ref, so the
    /// later steps and the caller both see the rewritten text.
    /// </summary>
    public string Parse(ref string SQL, bool DoCreate)
    {
      string tableName=string.Empty;
      SQL = base.ParseSQL(SQL, DoCreate);
      string temp;
      // Only the first six characters, lowercased, choose the parser. Leading spaces or any other
      // verb give an empty table name and no recorded columns.
      temp = SysUtils.WideLowerCase(Elrevia.Delphi.Units.System.Copy(SQL, 1, 6));
      if (temp == "select")
      {
        tableName = this.ParseSelect(SQL, false);
      }
      else if (temp == "delete")
      {
        tableName = this.ParseSelect(SQL, true);
      }
      else if (temp == "insert")
      {
        tableName = this.ParseInsert(SQL);
      }
      else if (temp == "update")
      {
        tableName = this.ParseUpdate(SQL);
      }
      else
      {
        tableName = "";
      }

      return tableName;
    }

    #endregion
  }
}

namespace Elrevia.Vcl
{
  internal partial class IndexInfoLoader : System.IDisposable
  {
    /// <summary>
    /// Metadata command text; Open keeps everything after its first ten characters.
    /// </summary>
    internal string FGetIndexesText;
    internal TSQLConnection FSqlConnection;
    internal TObjectList FColumns;
    protected internal bool Disposed_;
    
    #region class IndexInfoLoader Methods

    /// <summary>
    /// Runs a metadata query and appends one IndexColumn per returned row to FColumns. Rows are
    /// added to whatever the list already holds.
    /// </summary>
    internal void Open()
    {
      TDBXCommand Command;
      TDBXReader CommandReader;
      int Len;
      TSQLConnection SQLConn;
      CommandReader = null;
      Command = null;
      // The connection for the statement may be a clone, which is freed in the finally block.
      SQLConn = this.FSqlConnection.GetConnectionForStatement();
      Command = SQLConn.FDBXConnection.CreateCommand();
      try
      {
        Len = 10;
        // Replaces the first ten characters with "GetIndexColumns". For example, "GetIndexes T"
        // becomes "GetIndexColumns T".
        Command.Text = "GetIndexColumns" + Elrevia.Delphi.Units.System.Copy(this.FGetIndexesText, Len + 1, this.FGetIndexesText.Length - Len);
        Command.CommandType = "Dbx.MetaData";
        CommandReader = Command.ExecuteQuery();
        while (CommandReader.Next())
        {
          IndexColumn c = new IndexColumn();
          c.FIndexName = CommandReader.get_Value("IndexName").GetWideString();
          c.FColumnName = CommandReader.get_Value("ColumnName").GetWideString();
          c.FOrdinal = CommandReader.get_Value("Ordinal").GetInt32();
          c.FAscending = CommandReader.get_Value("IsAscending").GetBoolean();
          this.FColumns.Add(c);
        }
      }
      finally
      {
        // The cleanup steps run even when the query throws: a cloned connection is freed, and then
        // the command and the reader, each set through FreeAndNil.
        if ((SQLConn != null) && (SQLConn.FIsCloned))
        {
          SQLConn.Free();
        }
        object commandObj = Command;
        SysUtils.FreeAndNil(ref commandObj);
        Command = commandObj as TDBXCommand;
        object readerObj = CommandReader;
        SysUtils.FreeAndNil(ref readerObj);
        CommandReader = readerObj as TDBXReader;
      }
    }

    /// <summary>
    /// Checks that every column of the named index exists in DataSet. When it does, this returns
    /// true along with the columns joined by ";" and the sort direction of the first column.
    /// </summary>
    internal bool HasAllFieldNames(string IndexName, TCustomSQLDataSet DataSet, ref string FieldNames, ref bool FirstColumnAscending)
    {
      int I = -1;
      int I2 = 0;
      IndexColumn C;
      int J;

      int Last = FColumns.Count - 1;
      for (J = 0; J <= Last; J++)
      {
        C = this.FColumns[J] as IndexColumn;
        if (C.FIndexName == IndexName)
        {
          // A missing field returns false at once and leaves FieldNames and FirstColumnAscending
          // unchanged.
          if (DataSet.FindField(C.FColumnName) == null)
          {
            return false;
          }
          if (I == -1)
          {
            I = J;
          }
          I2 = J;
        }
      }

      // Reset before the match check, so an index with no rows returns false with "" and true.
      FieldNames = "";
      FirstColumnAscending = true;
      if (I < 0)
      {
        return false;
      }
      // Joins every row from the first match to the last one. For rows (IX,A) and (IX,B) the
      // result is "A;B", and the direction comes from row A.
      for (J = I; J <= I2; J++)
      {
        C = this.FColumns[J] as IndexColumn;
        if (J == I)
        {
          FirstColumnAscending = C.FAscending;
          FieldNames = C.FColumnName;
        }
        else
        {
          FieldNames = FieldNames + ";" + C.FColumnName;
        }
      }

      return true;
    }

    /// <summary>
    /// Joins the column names of every row whose index name matches, in list order and separated by
    /// ";". It returns "" when no row matches.
    /// </summary>
    internal string GetFieldNames(string IndexName)
    {
      IndexColumn C;
      int J;
      string result;
      
      result = "";
      
      int I2 = this.FColumns.Count - 1;
      for (J = 0; J <= I2; J++)
      {
        C = this.FColumns[J] as IndexColumn;
        if (C.FIndexName == IndexName)
        {
          if (string.IsNullOrEmpty(result))
          {
            result = C.FColumnName;
          }
          else
          {
            result = result + ";" + C.FColumnName;
          }
        }
      }
      return result;
    }

    #endregion

    #region class IndexInfoLoader Method Forwards

    /// <summary>
    /// The list owns its items, so freeing the list also frees each IndexColumn.
    /// </summary>
    public IndexInfoLoader()
    {
      this.FColumns = new TObjectList();
      this.FColumns.OwnsObjects = true;
    }

    /// <summary>
    /// Frees the column list, and through ownership every IndexColumn in it; the Disposed_ flag
    /// makes a second call do nothing.
    /// </summary>
    public virtual void Dispose()
    {
      if (!this.Disposed_)
      {
        object columnsObj = this.FColumns;
        SysUtils.FreeAndNil(ref columnsObj);
        this.FColumns = columnsObj as TObjectList;
        this.Disposed_ = true;
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(IndexInfoLoaderClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(IndexInfoLoaderClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(IndexInfoLoaderClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(IndexInfoLoaderClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(IndexInfoLoaderClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(IndexInfoLoaderClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(IndexInfoLoaderClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    #endregion
  }
}

namespace Elrevia.Vcl
{
  internal partial class IndexColumn
  {
    /// <summary>
    /// One row of index metadata as Open reads it: the index name, the column name, the ordinal and
    /// whether the column sorts ascending.
    /// </summary>
    public string FIndexName;
    public string FColumnName;
    public int FOrdinal;
    public bool FAscending;
    
    #region class IndexColumn Method Forwards

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(IndexColumnClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(IndexColumnClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(IndexColumnClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(IndexColumnClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(IndexColumnClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(IndexColumnClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(IndexColumnClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    #endregion
  }
}
