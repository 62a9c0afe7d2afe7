/*
 * Saves and loads a set of selection queries and a list of post connections as XML. The document
 * has a "test-document" root that holds a "metadata" node with a file version, a "queries" node
 * and a "post-connections" node. TAptaSelectionQueriesHandler owns both collections. Its file
 * methods open a stream and pass it to the stream methods, which build or parse the whole document
 * in one pass. Each "post-connection" element becomes a TPostConnection. TStepConnection
 * separately writes and reads one "step" element: a step GUID plus a list of "id" children.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using XmlUnit;
using BaseAppStorageUnit;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using ReAptaSelectionTypeUnit.Units;
using System.Runtime.CompilerServices;

namespace ReAptaSelectionTypeUnit
{
	[global::Elrevia.Delphi.TUnitName("ReAptaSelectionTypeUnit")]
	public partial class TStepConnection : System.IDisposable
	{
		/// <summary>
		/// Stays an empty string after the parameterless constructor until it is set by the other
		/// constructor, the StepGuid property or LoadFromXml.
		/// </summary>
		internal string FStepGuid;
		/// <summary>
		/// Created in the constructor and freed in Dispose. The Queries property hands out this
		/// same list, so callers add ids to it directly.
		/// </summary>
		internal Elrevia.Vcl.TStringList FQueries;
		/// <summary>
		/// Set after the first Dispose so that later calls do not free the list a second time.
		/// </summary>
		protected internal bool Disposed_;
		public TStepConnection() : base()
		{
			this.FStepGuid = "";
			this.FQueries = new TStringList();
		}
		/// <summary>
		/// Chains to the parameterless constructor so the id list exists before the GUID is stored.
		/// </summary>
		public TStepConnection(string StepGuid) : this()
		{
			this.FStepGuid = StepGuid;
		}
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				(FQueries).Free();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Appends one "step" element under StepsNode. For example, GUID "g" with ids "a" and "b"
		/// gives step/step-guid "g" and step/queries/id "a", id "b". An empty list still writes an
		/// empty "queries" element.
		/// </summary>
		public void SaveToXml(Elrevia.Vcl.IXMLNode StepsNode)
		{
			int I;
			int J;
			Elrevia.Vcl.IXMLNode StepNode = StepsNode.AddChild("step", -1);
			global::XmlUnit.TXml.AddStringChild(StepNode, "step-guid", this.FStepGuid);
			Elrevia.Vcl.IXMLNode QueriesNode = StepNode.AddChild("queries", -1);
			// J starts as the last index. With no ids J is -1 and the loop is skipped. Otherwise J
			// is raised to Count, so with Count 3 the loop runs for I = 0, 1 and 2 and then stops.
			J = (this.FQueries.Count - 1);
			I = 0;
			if (I <= J)
			{
				J = (J + 1);
				do
				{
					global::XmlUnit.TXml.AddStringChild(QueriesNode, "id", this.FQueries.get_Strings(I));
					I = (I + 1);
				}
				while (I != J);
			}
		}
		/// <summary>
		/// Ids read here are appended to any ids already in the list, which is not cleared first. A
		/// missing "step-guid" child gives an empty GUID, and a missing "queries" node adds no ids.
		/// </summary>
		public void LoadFromXml(Elrevia.Vcl.IXMLNode StepNode)
		{
			this.FStepGuid = global::XmlUnit.TXml.ChildTextValue(StepNode, "step-guid", "");
			Elrevia.Vcl.IXMLNode QueriesChildNode;
			Elrevia.Vcl.IXMLNode QueriesNode = StepNode.GetChildNodes().FindNode("queries");
			if (QueriesNode != null)
			{		
				QueriesChildNode = QueriesNode.GetChildNodes().First();
				if (QueriesChildNode != null) do
				{
					// Only children whose local name is "id" (compared ignoring case) are taken,
					// and other elements are skipped. Each id is stored as the child's text.
					if (global::Elrevia.Delphi.Units.System.CompareText(QueriesChildNode.GetLocalName(), "id") == 0) this.FQueries.Add(QueriesChildNode.GetText());
					QueriesChildNode = QueriesChildNode.NextSibling();
				}
				while (QueriesChildNode != null);
			}
		}
		[Browsable(false)]
		public string StepGuid
		{
			get
			{
				string Result;
				Result = this.FStepGuid;
				return Result;
			}
			set
			{
				this.FStepGuid = value;
			}
		}
		[Browsable(false)]
		public Elrevia.Vcl.TStringList Queries
		{
			get
			{
				Elrevia.Vcl.TStringList Result;
				Result = this.FQueries;
				return Result;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ObjectClassRef))]
		public global::Elrevia.Delphi.ObjectClassRef ClassType()
		{
			global::Elrevia.Delphi.ObjectClassRef Result;
			Result = TObjectHelper.ClassType(this);
			return Result;
		}
		/// <summary>
		/// These static class-level members take a class-reference Self and forward it to
		/// TObjectHelper.
		/// </summary>
		[TMethod(0x04)]
		public static string ClassName(TStepConnectionClassType Self)
		{
			string Result;
			Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static bool ClassNameIs(TStepConnectionClassType Self, [In] string Name)
		{
			bool Result;
			Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ObjectClassRef))]
		[TMethod(0x04)]
		public static global::Elrevia.Delphi.ObjectClassRef ClassParent(TStepConnectionClassType Self)
		{
			global::Elrevia.Delphi.ObjectClassRef Result;
			Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static System.Type ClassInfo(TStepConnectionClassType Self)
		{
			System.Type Result;
			Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static bool InheritsFrom(TStepConnectionClassType Self, global::Elrevia.Delphi.ObjectClassRef AClass)
		{
			bool Result;
			Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		[TMethod(0x04)]
		public static System.Reflection.MemberInfo MethodAddress(TStepConnectionClassType Self, [In] string AName)
		{
			System.Reflection.MemberInfo Result;
			Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		[TMethod(0x04)]
		public static string MethodName(TStepConnectionClassType Self, System.Reflection.MemberInfo ACode)
		{
			string Result;
			Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		public object FieldAddress([In] string AName)
		{
			object Result;
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TStepConnection()
		{
			// Forces the unit class's static constructor to run before this type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(global::ReAptaSelectionTypeUnit.Units.ReAptaSelectionTypeUnit).TypeHandle);
		}
	}
	[global::Elrevia.Delphi.TUnitName("ReAptaSelectionTypeUnit")]
	public partial class TAptaSelectionQueriesHandler : System.IDisposable
	{
		/// <summary>
		/// Constructed with the argument true in the constructor and freed in Dispose. The Queries
		/// property exposes this instance.
		/// </summary>
		internal AptaSelectionTypesUnit.TAptaSelectionQueries FQueries;
		/// <summary>
		/// Items are cast to TPostConnection by SaveToStream and FindPostConnection, so the list
		/// must hold only TPostConnection objects.
		/// </summary>
		internal Elrevia.Vcl.TObjectList FPostConnections;
		protected internal bool Disposed_;
		public TAptaSelectionQueriesHandler() : base()
		{
			this.FQueries = new AptaSelectionTypesUnit.TAptaSelectionQueries(true);
			this.FPostConnections = new TObjectList();
		}
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				(FQueries).Free();
				(FPostConnections).Free();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// If the file does not exist, nothing is read and the current queries and post connections
		/// stay as they are. The stream is freed in finally even when parsing throws.
		/// </summary>
		public void LoadFromFile(string FileName)
		{
			if (global::Elrevia.Vcl.Units.SysUtils.FileExists(FileName))
			{
				TFileStream ReadStream = new TFileStream(FileName, 0);
				try
				{
					this.LoadFromStream(ReadStream);
				}
				finally
				{
					(ReadStream).Free();
				}
			}
		}
		/// <summary>
		/// Both collections are cleared before parsing. If reading throws later, the handler keeps
		/// only what was read up to that point.
		/// </summary>
		public void LoadFromStream(Elrevia.Vcl.TStream Stream)
		{
			this.FQueries.Clear();
			(this.FPostConnections).Clear();
			int J;
			int I;
			TPostConnection PostConnection;
			Elrevia.Vcl.IXMLNode RootNode;
			Elrevia.Vcl.IXMLNode MetadataNode;
			Elrevia.Vcl.IXMLNode PostConnectionsNode;
			Elrevia.Vcl.IXMLNode PostConnectionNode;
			// Whitespace preservation is set on both the document options and the underlying DOM,
			// so spaces in text values survive parsing.
			Elrevia.Vcl.IXMLDocument Document = new TXMLDocument(null);
			(Document).SetOptions(default(Elrevia.Vcl.TXMLDocOptions));
			(Document).SetActive(true);
			(Document).SetParseOptions((Document).GetParseOptions() | Elrevia.Vcl.TParseOptions.poPreserveWhiteSpace);
			((Elrevia.Vcl.IDOMParseOptions)(object)Document.GetDOMDocument()).preserveWhiteSpace = true;
			(Document).LoadFromStream(Stream, Elrevia.Vcl.TXMLEncodingType.xetUnknown);
			// The metadata and queries lookups below assume the document has a root element.
			RootNode = Document.GetDocumentElement();
			MetadataNode = RootNode.GetChildNodes().FindNode("metadata");
			global::System.String FileVersion = global::XmlUnit.TXml.ChildTextValue(MetadataNode, "file-version", "");
			// Queries are read from the "queries" child of the root.
			this.FQueries.LoadFromXml(RootNode, "queries");
			J = (this.FQueries.Count - 1);
			I = 0;
			if (I <= J)
			{
				J = (J + 1);
				do
				{
					// Removes the "when-ref" attribute from every loaded query, so callers never
					// see a value for it taken from the file. The loop uses the same index pattern
					// as the other loops in this file.
					this.FQueries.get_Items(I).Attributes.Delete("when-ref");
					I = (I + 1);
				}
				while (I != J);
			}
			// The "post-connections" node is optional. Without it the post-connection list stays
			// empty after the clear above.
			PostConnectionsNode = RootNode.GetChildNodes().FindNode("post-connections");
			if (PostConnectionsNode != null)
			{		
				PostConnectionNode = PostConnectionsNode.GetChildNodes().First();
				if (PostConnectionNode != null) do
				{
					// Only children named "post-connection" (compared ignoring case) create a
					// TPostConnection, and other elements are ignored. Each new object is filled
					// from its node before it is added.
					if (global::Elrevia.Delphi.Units.System.CompareText(PostConnectionNode.GetLocalName(), "post-connection") == 0)
					{
						PostConnection = new TPostConnection();
						PostConnection.LoadFromXml(PostConnectionNode);
						(this.FPostConnections).Add(PostConnection);
					}
					PostConnectionNode = PostConnectionNode.NextSibling();
				}
				while (PostConnectionNode != null);
			}
		}
		/// <summary>
		/// The stream is freed in finally, so the file handle is released even if serialising
		/// throws.
		/// </summary>
		public void SaveToFile(string FileName)
		{
			TFileStream WriteStream = new TFileStream(FileName, 65535);
			try
			{
				this.SaveToStream(WriteStream);
			}
			finally
			{
				(WriteStream).Free();
			}
		}
		/// <summary>
		/// Builds a new document every time, with ISO-8859-1 encoding and root "test-document". It
		/// writes metadata with file-version "1.0", then the queries, then "post-connections". The
		/// last element is written even when the list is empty. LoadFromStream finds these sections
		/// by name, so it reads back what is written here.
		/// </summary>
		public void SaveToStream(Elrevia.Vcl.TStream Stream)
		{
			int I;
			int J;
			Elrevia.Vcl.IXMLDocument Document = new TXMLDocument(null);
			(Document).SetOptions(default(Elrevia.Vcl.TXMLDocOptions));
			(Document).SetActive(true);
			(Document).SetParseOptions((Document).GetParseOptions() | Elrevia.Vcl.TParseOptions.poPreserveWhiteSpace);
			((Elrevia.Vcl.IDOMParseOptions)(object)Document.GetDOMDocument()).preserveWhiteSpace = true;
			(Document).SetEncoding("ISO-8859-1");
			Document.SetDocumentElement(Document.CreateElement("test-document", ""));
			Elrevia.Vcl.IXMLNode MetadataNode = Document.GetDocumentElement().AddChild("metadata", -1);
			global::XmlUnit.TXml.AddStringChild(MetadataNode, "file-version", "1.0");
			this.FQueries.SaveToXml(Document.GetDocumentElement(), "queries");
			Elrevia.Vcl.IXMLNode PostConnectionsNode = Document.GetDocumentElement().AddChild("post-connections", -1);
			J = ((this.FPostConnections).Count - 1);
			I = 0;
			if (I <= J)
			{
				J = (J + 1);
				do
				{
					((TPostConnection)(this.FPostConnections).get_Items(I)).SaveToXml(PostConnectionsNode);
					I = (I + 1);
				}
				while (I != J);
			}
			Document.SaveToStream(Stream);
		}
		/// <summary>
		/// Does a linear scan and compares Post ignoring case, so "Main" finds an entry whose Post
		/// is "MAIN". It returns the first match, or null when the list is empty or nothing
		/// matches.
		/// </summary>
		public TPostConnection FindPostConnection(string Post)
		{
			TPostConnection Result;
			int I;
			int J;
			TPostConnection CurrPostConnection;
			Result = null;
			J = ((this.FPostConnections).Count - 1);
			I = 0;
			if (I <= J)
			{
				J = (J + 1);
				do
				{
					CurrPostConnection = (TPostConnection)(this.FPostConnections).get_Items(I);
					if (global::Elrevia.Delphi.Units.System.CompareText(CurrPostConnection.Post, Post) == 0)
					{
						Result = CurrPostConnection;
						break;
					}
					I = (I + 1);
				}
				while (I != J);
			}
			return Result;
		}
		[Browsable(false)]
		public AptaSelectionTypesUnit.TAptaSelectionQueries Queries
		{
			get
			{
				AptaSelectionTypesUnit.TAptaSelectionQueries Result;
				Result = this.FQueries;
				return Result;
			}
		}
		[Browsable(false)]
		public Elrevia.Vcl.TObjectList PostConnections
		{
			get
			{
				Elrevia.Vcl.TObjectList Result;
				Result = this.FPostConnections;
				return Result;
			}
		}
		/// <summary>
		/// The returned caption is taken from Query.Caption.
		/// </summary>
		[TMethod(0x04)]
		public static string GetSelectionQueryCaption(CaptionStyle Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AptaSelectionTypesUnit.TAptaSelectionQuery Query)
		{
			string Result;
			Result = Query.Caption;
			return Result;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ObjectClassRef))]
		public global::Elrevia.Delphi.ObjectClassRef ClassType()
		{
			global::Elrevia.Delphi.ObjectClassRef Result;
			Result = TObjectHelper.ClassType(this);
			return Result;
		}
		[TMethod(0x04)]
		public static string ClassName(CaptionStyle Self)
		{
			string Result;
			Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static bool ClassNameIs(CaptionStyle Self, [In] string Name)
		{
			bool Result;
			Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ObjectClassRef))]
		[TMethod(0x04)]
		public static global::Elrevia.Delphi.ObjectClassRef ClassParent(CaptionStyle Self)
		{
			global::Elrevia.Delphi.ObjectClassRef Result;
			Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static System.Type ClassInfo(CaptionStyle Self)
		{
			System.Type Result;
			Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static bool InheritsFrom(CaptionStyle Self, global::Elrevia.Delphi.ObjectClassRef AClass)
		{
			bool Result;
			Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		[TMethod(0x04)]
		public static System.Reflection.MemberInfo MethodAddress(CaptionStyle Self, [In] string AName)
		{
			System.Reflection.MemberInfo Result;
			Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		[TMethod(0x04)]
		public static string MethodName(CaptionStyle Self, System.Reflection.MemberInfo ACode)
		{
			string Result;
			Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		public object FieldAddress([In] string AName)
		{
			object Result;
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TAptaSelectionQueriesHandler()
		{
			// Forces the unit class's static constructor to run before this type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(global::ReAptaSelectionTypeUnit.Units.ReAptaSelectionTypeUnit).TypeHandle);
		}
	}
}
