// The Mv model-view framework unit MvModelUnit (not in the tree): a tree of model nodes holding typed values,
// grids of rows, indexed lists, the model manager that owns a tree, observers told of each change, and the
// model tree written to and read from XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace MvModelUnit
{
	/// <summary>What happened to a model, as told to the observers.</summary>
	public enum TObserverEvent { oeChanged, oeValueChanged, oePosChanged, oeContentChanged, oeAfterAddModel, oeBeforeDeleteModel, oeAfterDeleteModel, mvUpdate }

	public interface IObserverMessage
	{
		TObserverEvent GetEvent();
		TAddress GetAddress();
		string GetWhat();
	}

	/// <summary>Told of every change in the model tree of the manager it is added to.</summary>
	public interface IObserver
	{
		void Changed(IObserverMessage Msg);
		string GetObserverName();
	}

	public partial class TObserverMessage : IObserverMessage
	{
		internal TObserverEvent FEvent;
		internal TAddress FAddress;
		internal string FWhat;

		public TObserverMessage(TObserverEvent Event, TAddress Address, [In] string What)
		{
			FEvent = Event;
			FAddress = Address;
			FWhat = What;
		}

		public TObserverEvent GetEvent() { return FEvent; }
		public TAddress GetAddress() { return FAddress; }
		public string GetWhat() { return FWhat; }
	}

	/// <summary>
	/// The address of a model: the ids from the root, "/root/years[1]/fundamentaldata"; "list[n]" is the
	/// n-th (from 1) child of the indexed model "list" (an indexed list, a grid column).
	/// </summary>
	public partial class TAddress
	{
		public enum AddressFlags { apmNone, apmAtEnd, asINS }

		internal string FAddress;

		public TAddress() { FAddress = ""; }

		public TAddress([In] string Address) { FAddress = Address ?? ""; }

		/// <summary>The address Address under BaseAddress (an absolute Address stands alone).</summary>
		public TAddress([In] string BaseAddress, [In] string Address, AddressFlags Flags)
		{
			FAddress = Combine(BaseAddress, Address);
		}

		public static string Combine(string BaseAddress, string Address)
		{
			BaseAddress = BaseAddress ?? "";
			Address = Address ?? "";
			if (Address.StartsWith("/") || BaseAddress == "") return Address;
			if (Address == "") return BaseAddress;
			return BaseAddress.TrimEnd('/') + "/" + Address;
		}

		public string GetAsString() { return FAddress; }
		public void SetPath([In] string Path) { SetAsString(Path); }

		/// <summary>The parts of the address ("root", "years[1]", ...), empty parts left out.</summary>
		internal string[] Parts() { return FAddress.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries); }
		public int PathIndexCount() { return Parts().Length; }
		public string GetAddressPathIndex(int Index) { return Parts()[Index]; }
		public void Free() { }
		public void SetAsString([In] string Value) { FAddress = Value ?? ""; }
		public string AsString { get { return FAddress; } set { SetAsString(value); } }

		/// <summary>The row (from 0) of a cell address: the index of its last part, -1 if it has none.</summary>
		public int GetRow()
		{
			string S = FAddress.TrimEnd('/');
			int P = S.LastIndexOf('/');
			string Last = S.Substring(P + 1);
			int B = Last.IndexOf('[');
			int N;
			if (B < 0 || !Last.EndsWith("]") || !int.TryParse(Last.Substring(B + 1, Last.Length - B - 2), out N)) return -1;
			return N - 1;
		}

		public override string ToString() { return FAddress; }
	}

	/// <summary>Settings of one write of the model as XML.</summary>
	public partial class TWriteXmlParam
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class WriteXmlParamClassRef : ClassReference
		{
			public static WriteXmlParamClassRef Instance;
			public WriteXmlParamClassRef() { FInstanceTypeHandle = typeof(TWriteXmlParam).TypeHandle; }
			static WriteXmlParamClassRef() { Instance = new WriteXmlParamClassRef(); }
		}

		/// <summary>Models whose values are virtual (given by events) are written with their values when set.</summary>
		public bool WriteVirtualData;
	}

	public delegate string TGetStrValueEvent(TStrMd Md);
	public delegate void TSetStrValueEvent(TStrMd Md, [In] string Value);
	public delegate bool TGetBoolValueEvent(TBoolMd Md);
	public delegate void TSetBoolValueEvent(TBoolMd Md, bool Value, TCheckBoxState State);
	public delegate TDateTime TGetDateValueEvent(TDateMd Md);
	public delegate void TSetDateValueEvent(TDateMd Md, TDateTime Value);
	public delegate double TGetFloatValueEvent(TFloatMd Md);
	public delegate void TSetFloatValueEvent(TFloatMd Md, double Value);
	public delegate int TGetIntValueEvent(TIntMd Md);
	public delegate void TSetIntValueEvent(TIntMd Md, int Value);
	public delegate void TModelManagerEvent(TModelManager Manager);
	public delegate void TModelManagerLoadedEvent(TModelManager sender, [In] string AppVersion, [In] string FileAppVersion);

	/// <summary>
	/// A node of the model tree: an id, a caption, the child models, the owner. The value models, lists and
	/// grids derive from it. Written as XML it is an "md" element: "cs" its class, "id", "cp" its caption,
	/// then its value and its children, each an "md" element.
	/// </summary>
	[TUnitName("MvModelUnit")]
	public partial class ModelNode : IDisposable
	{
		public enum OptionalModelFlag { cpNone, mCopyFull, ptXML, ImEmpty, False }

		/// <summary>The class reference of the model classes: makes a model of its class from XML.</summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ModelClassRef : ClassReference
		{
			public static ModelClassRef Instance;

			public ModelClassRef() { FInstanceTypeHandle = typeof(ModelNode).TypeHandle; }

			static ModelClassRef() { Instance = new ModelClassRef(); }

			public override object Create()
			{
				return Activator.CreateInstance(InstanceType, true);
			}

			/// <summary>A model of this class read from its "md" element.</summary>
			public virtual object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag))
			{
				return ModelNode.CreateOfType(InstanceType, ModelElement, FileVersion, Flag);
			}
		}

		internal string FId;
		internal string FCaption;
		internal ModelNode FOwner;
		internal List<ModelNode> FModels = new List<ModelNode>();
		internal TModelManager FManager;
		internal bool FChanged;
		internal bool FVisible = true;
		protected internal bool Disposed_;

		public ModelNode() : this("") { }

		public ModelNode([In] string Id)
		{
			FId = Id ?? "";
			FCaption = "";
		}

		public ModelNode([In] string Id, [In] string Caption) : this(Id)
		{
			FCaption = Caption ?? "";
		}

		/// <summary>Reads the model from its "md" element: id, caption and the child models.</summary>
		[TIdentifier("CreateXml")]
		public ModelNode(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : this("")
		{
			FId = ChildText(ModelElement, "id");
			FCaption = ChildText(ModelElement, "cp");
			IXMLNodeList Nodes = ModelElement.GetChildNodes();
			for (int I = 0; I < Nodes.GetCount(); I++)
			{
				IXMLNode N = Nodes.Get(I);
				if (N.GetNodeName() == "md") ReadChildModel(N, FileVersion, Flag);
			}
		}

		/// <summary>Adds the child read from its element; grids and columns keep theirs in their own order.</summary>
		protected internal virtual void ReadChildModel(IXMLNode ChildElement, string FileVersion, OptionalModelFlag Flag)
		{
			ModelNode Child = CreateFromElement(ChildElement, FileVersion, Flag);
			Child.FOwner = this;
			FModels.Add(Child);
		}

		public virtual void Dispose()
		{
			if (Disposed_) return;
			Disposed_ = true;
			foreach (ModelNode M in FModels) M.Dispose();
			FModels.Clear();
		}

		public void Free() { TObjectHelper.Free(this); }
		public virtual void Destroy() { Dispose(); }

		// ---- identity and place in the tree

		public string Id { get { return FId; } set { FId = value ?? ""; } }
		public string Caption { get { return FCaption; } set { FCaption = value ?? ""; } }
		public ModelNode Owner { get { return FOwner; } }
		public ModelNode GetOwner() { return FOwner; }

		public ModelNode Root
		{
			get
			{
				ModelNode M = this;
				while (M.FOwner != null) M = M.FOwner;
				return M;
			}
		}

		/// <summary>The manager of the tree this model stands in (null for a model in no managed tree).</summary>
		public TModelManager ModelManager { get { return Root.FManager; } }

		public virtual bool GetVisible() { return FVisible; }
		public virtual void SetVisible(bool Value) { FVisible = Value; }
		public bool Visible { get { return GetVisible(); } set { SetVisible(value); } }

		/// <summary>True when the model has changed; a change marks its manager changed.</summary>
		public bool Changed
		{
			get { return FChanged; }
			set
			{
				FChanged = value;
				if (value)
				{
					TModelManager M = ModelManager;
					if (M != null) M.Changed = true;
				}
			}
		}

		/// <summary>Models whose children are reached by index in an address ("list[n]").</summary>
		protected internal virtual bool IsIndexed { get { return false; } }

		public TAddress GetAddress() { return new TAddress(GetAddressString()); }

		public string GetAddressString()
		{
			if (FOwner == null) return "/" + FId;
			if (FOwner.IsIndexed) return FOwner.GetAddressString() + "[" + (FOwner.FModels.IndexOf(this) + 1).ToString() + "]";
			return FOwner.GetAddressString() + "/" + FId;
		}

		// ---- children

		public int ModelCount() { return FModels.Count; }
		public int ModelsCount { get { return FModels.Count; } }

		public ModelNode GetModel(int Index) { return FModels[Index]; }
		public ModelNode get_Models(int Index) { return FModels[Index]; }

		public int IndexOf(ModelNode Model) { return FModels.IndexOf(Model); }

		/// <summary>The index of the child with this id, -1 if there is none.</summary>
		public int FindIndex([In] string Id)
		{
			for (int I = 0; I < FModels.Count; I++)
				if (FModels[I].FId == Id) return I;
			return -1;
		}

		/// <summary>The child with this id, else one whose id differs only in case (a form page's id is its form id in
		/// lower case: the work paper "14c" finds its post "14C"), searched through the whole subtree when Recursive; or null.</summary>
		public ModelNode FindModel([In] string Id, bool Recursive = false)
		{
			foreach (ModelNode M in FModels)
				if (M.FId == Id) return M;
			foreach (ModelNode M in FModels)
				if (string.Equals(M.FId, Id, StringComparison.OrdinalIgnoreCase)) return M;
			if (Recursive)
				foreach (ModelNode M in FModels)
				{
					ModelNode R = M.FindModel(Id, true);
					if (R != null) return R;
				}
			return null;
		}

		public bool FindModel([In] string Id, ref ModelNode Model, bool Recursive = false)
		{
			Model = FindModel(Id, Recursive);
			return Model != null;
		}

		/// <summary>
		/// Adds Model as the last child and returns it; when SkipIfExists and Model itself is already a child, it
		/// stays where it is. Children of one id may stand side by side (lists): a caller that wants one looks first.
		/// </summary>
		public T AddModel<T>(T Model, bool SkipIfExists = false) where T : ModelNode
		{
			if (SkipIfExists && FModels.Contains(Model)) return Model;
			return InsertModel(FModels.Count, Model, true);
		}

		/// <summary>Inserts Model as child number Index; the observers are told when Notify.</summary>
		public T InsertModel<T>(int Index, T Model, bool Notify = true) where T : ModelNode
		{
			if (Model.FOwner != null) Model.FOwner.FModels.Remove(Model);
			Model.FOwner = this;
			FModels.Insert(Index, Model);
			Changed = true;
			if (Notify) NotifyObservers(new TObserverMessage(TObserverEvent.oeAfterAddModel, Model.GetAddress(), ""));
			return Model;
		}

		/// <summary>Takes the child out of the tree without destroying it.</summary>
		public void RemoveModel(ModelNode Model)
		{
			int I = FModels.IndexOf(Model);
			if (I < 0) return;
			TAddress A = Model.GetAddress();
			FModels.RemoveAt(I);
			Model.FOwner = null;
			Changed = true;
			NotifyObservers(new TObserverMessage(TObserverEvent.oeAfterDeleteModel, A, ""));
		}

		/// <summary>Deletes child number Index, destroying it when FreeModel.</summary>
		public void DeleteModel(int Index, bool FreeModel = true)
		{
			ModelNode M = FModels[Index];
			RemoveModel(M);
			if (FreeModel) M.Dispose();
		}

		public void DeleteModel([In] string Id)
		{
			int I = FindIndex(Id);
			if (I >= 0) DeleteModel(I, true);
		}

		/// <summary>Deletes the child with this id (searched through the subtree when Recursive) if there is one.</summary>
		public bool DeleteModelIfExists([In] string Id, bool Recursive = false)
		{
			ModelNode M = FindModel(Id, Recursive);
			if (M == null) return false;
			M.FOwner.DeleteModel(M.FOwner.FModels.IndexOf(M), true);
			return true;
		}

		/// <summary>Takes the child out of the tree and gives it to the caller (it is not destroyed).</summary>
		public ModelNode ExtractModel(ModelNode Model)
		{
			RemoveModel(Model);
			return Model;
		}

		/// <summary>Takes all children out (destroying them when FreeModels).</summary>
		public void RemoveModels(bool FreeModels)
		{
			for (int I = FModels.Count - 1; I >= 0; I--) DeleteModel(I, FreeModels);
		}

		public void DeleteAllModels()
		{
			for (int I = FModels.Count - 1; I >= 0; I--) DeleteModel(I, true);
		}

		/// <summary>Moves child number FromIndex to ToIndex; the observers are told when Notify.</summary>
		public void Move(int FromIndex, int ToIndex, bool Notify = true)
		{
			if (FromIndex == ToIndex || FromIndex < 0 || ToIndex < 0 || FromIndex >= FModels.Count || ToIndex >= FModels.Count) return;
			ModelNode M = FModels[FromIndex];
			FModels.RemoveAt(FromIndex);
			FModels.Insert(ToIndex, M);
			Changed = true;
			if (Notify) NotifyObservers(new TObserverMessage(TObserverEvent.oePosChanged, GetAddress(), ""));
		}

		/// <summary>Gives the child OldId the id NewId (nothing when there is no such child).</summary>
		public void RenameChildModelId([In] string OldId, [In] string NewId)
		{
			ModelNode M = FindModel(OldId, false);
			if (M != null)
			{
				M.FId = NewId;
				Changed = true;
			}
		}

		/// <summary>
		/// The model at Address: absolute ("/root/...") from the root of this tree, else relative to this model.
		/// Null when a part of the address names no model.
		/// </summary>
		public ModelNode GetModelWithAddress([In] string Address)
		{
			if (Address == null) return null;
			ModelNode M = this;
			string[] Parts = Address.Split('/');
			int First = 0;
			if (Address.StartsWith("/"))
			{
				M = Root;
				First = 1;
				while (First < Parts.Length && Parts[First] == "") First++;
				if (First >= Parts.Length) return M;
				ModelNode R = M.Step(Parts[First], true);
				if (R == null) return null;
				M = R;
				First++;
			}
			for (int I = First; I < Parts.Length && M != null; I++)
				if (Parts[I] != "") M = M.Step(Parts[I], false);
			return M;
		}

		public ModelNode GetModelWithAddress(TAddress Address)
		{
			return Address == null ? null : GetModelWithAddress(Address.GetAsString());
		}

		/// <summary>One part of an address: "id" or "id[n]"; IsSelf: the part names this model itself.</summary>
		internal ModelNode Step(string Part, bool IsSelf)
		{
			string Id = Part;
			int N = 0;
			int B = Part.IndexOf('[');
			if (B >= 0 && Part.EndsWith("]"))
			{
				Id = Part.Substring(0, B);
				if (!int.TryParse(Part.Substring(B + 1, Part.Length - B - 2), out N)) return null;
			}
			// Addresses match ids ignoring case (the tree's code names "/fundamentaldata/AssignmentEntry/" for the form
			// stored as "assignmententry").
			ModelNode M = IsSelf ? (string.Equals(FId, Id, StringComparison.OrdinalIgnoreCase) ? this : null)
				: FindModel(Id, false) ?? FModels.Find(C => string.Equals(C.FId, Id, StringComparison.OrdinalIgnoreCase));
			if (M == null || N == 0) return M;
			return N >= 1 && N <= M.FModels.Count ? M.FModels[N - 1] : null;
		}

		// ---- values (the value models override these)

		public virtual string ValueAsString() { return ""; }
		public virtual double ValueAsFloat() { return 0; }
		public virtual bool ValueAsBoolean() { return ValueAsFloat() != 0; }
		public virtual int ValueAsInteger() { return (int)Math.Round(ValueAsFloat()); }
		public virtual TDateTime ValueAsDateTime() { return new TDateTime(ValueAsFloat()); }

		/// <summary>The class reference of the model's class (Delphi's ClassType).</summary>
		public ObjectClassRef ClassType() { return TObjectHelper.MetaOf(GetType()); }

		// ---- observers

		/// <summary>Tells the observers of the manager of this tree of the change.</summary>
		public void NotifyObservers(IObserverMessage Msg)
		{
			TModelManager M = ModelManager;
			if (M != null) M.NotifyObservers(Msg);
		}

		// ---- XML

		/// <summary>Writes the model as an "md" element under ParentElement and returns that element.</summary>
		public virtual IXMLNode ToXmlElement(IXMLNode ParentElement, TWriteXmlParam Param = null)
		{
			IXMLNode Result = ParentElement.AddChild("md");
			Result.AddChild("cs").SetText(TObjectHelper.ClassName(this));
			Result.AddChild("id").SetText(FId);
			if (FCaption != "") Result.AddChild("cp").SetText(FCaption);
			WriteValueXml(Result, Param);
			WriteChildrenXml(Result, Param);
			return Result;
		}

		/// <summary>Writes the value of a value model (nothing for a plain node).</summary>
		protected internal virtual void WriteValueXml(IXMLNode Element, TWriteXmlParam Param) { }

		protected internal virtual void WriteChildrenXml(IXMLNode Element, TWriteXmlParam Param)
		{
			foreach (ModelNode M in FModels) M.ToXmlElement(Element, Param);
		}

		[TMethod(4)]
		public static void AppendTextNode(ModelClassRef Self, IXMLNode Parent, [In] string Name, [In] string Value)
		{
			Parent.AddChild(Name).SetText(Value ?? "");
		}

		/// <summary>The text of the child element Name of Element ("" when it has none).</summary>
		[TMethod(4)]
		public static string ChildTextValue(ModelClassRef Self, IXMLNode Element, [In] string Name)
		{
			return ChildText(Element, Name);
		}

		internal static string ChildText(IXMLNode Element, string Name)
		{
			if (Element == null) return "";
			IXMLNode N = Element.GetChildNodes().FindNode(Name);
			return N == null ? "" : N.GetText();
		}

		[TMethod(4)]
		public static string ClassName(ModelClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		/// <summary>Puts the children of NewModel in the place of those of OldModel (the two swap their lists).</summary>
		[TMethod(4)]
		public static void SwapModelList(ModelClassRef Self, ModelNode OldModel, ModelNode NewModel)
		{
			List<ModelNode> L = OldModel.FModels;
			OldModel.FModels = NewModel.FModels;
			NewModel.FModels = L;
			foreach (ModelNode M in OldModel.FModels) M.FOwner = OldModel;
			foreach (ModelNode M in NewModel.FModels) M.FOwner = NewModel;
			OldModel.Changed = true;
		}

		/// <summary>The model an "md" element holds, of the class its "cs" names.</summary>
		public static ModelNode CreateFromElement(IXMLNode ModelElement, string FileVersion, OptionalModelFlag Flag = default(OptionalModelFlag))
		{
			string ClassName = ChildText(ModelElement, "cs");
			ModelClassRef Ref = TRegisteredModels.GetInstance(null).FindRegisterdModel(ClassName);
			if (Ref == null) throw new InvalidOperationException("Unknown model class \"" + ClassName + "\" in the model XML");
			return (ModelNode)Ref.CreateFromXml(ModelElement, FileVersion, Flag);
		}

		internal static ModelNode CreateOfType(Type T, IXMLNode ModelElement, string FileVersion, OptionalModelFlag Flag)
		{
			// The XML constructor: (IXMLNode, string, flag), the flag an OptionalModelFlag or TMd.LoadMode.
			foreach (ConstructorInfo C in T.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				ParameterInfo[] P = C.GetParameters();
				if (P.Length != 3 || P[0].ParameterType != typeof(IXMLNode) || P[1].ParameterType != typeof(string) || !P[2].ParameterType.IsEnum) continue;
				try { return (ModelNode)C.Invoke(new object[] { ModelElement, FileVersion, Enum.ToObject(P[2].ParameterType, (int)Flag) }); }
				catch (TargetInvocationException E) { throw E.InnerException; }
			}
			throw new InvalidOperationException("The model class " + T.Name + " has no XML constructor");
		}

		/// <summary>A copy of this model and its subtree, made by writing it as XML and reading it back.</summary>
		public ModelNode DuplicateByStreaming()
		{
			IXMLDocument Doc = new TXMLDocument(null);
			Doc.SetActive(true);
			Doc.SetDocumentElement(Doc.CreateElement("copy", ""));
			IXMLNode E = ToXmlElement(Doc.GetDocumentElement(), null);
			return CreateFromElement(E, "", OptionalModelFlag.mCopyFull);
		}

		public override string ToString() { return GetAddressString(); }
	}

	/// <summary>The model node under its other name (TMd); the value models, lists and grids derive from it.</summary>
	[TUnitName("MvModelUnit")]
	public partial class TMd : ModelNode
	{
		/// <summary>The load flag of the model classes derived from TMd (OptionalModelFlag under TMd's name).</summary>
		public enum LoadMode { cpNone, mCopyFull, ptXML, ImEmpty, False }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MdClassBase : ModelClassRef
		{
			public static new MdClassBase Instance;
			public MdClassBase() { FInstanceTypeHandle = typeof(TMd).TypeHandle; FClassParent = ModelClassRef.Instance; }
			static MdClassBase() { Instance = new MdClassBase(); }
		}

		public TMd() : base() { }
		public TMd([In] string Id) : base(Id) { }
		public TMd([In] string Id, [In] string Caption) : base(Id, Caption) { }
		[TIdentifier("CreateXml")]
		public TMd(IXMLNode ModelElement, string FileVersion, [In] LoadMode Mode = default(LoadMode)) : base(ModelElement, FileVersion, (OptionalModelFlag)Mode) { }
	}

	/// <summary>An indexed list: its children are reached by index ("list[n]"), moved and counted.</summary>
	[TUnitName("MvModelUnit")]
	public partial class TIndLstMd : TMd
	{
		public TIndLstMd() : base() { }
		public TIndLstMd([In] string Id) : base(Id) { }
		public TIndLstMd([In] string Id, [In] string Caption) : base(Id, Caption) { }
		[TIdentifier("CreateXml")]
		public TIndLstMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, (LoadMode)Flag) { }

		protected internal override bool IsIndexed { get { return true; } }
	}

	/// <summary>
	/// A field: a model holding one value. The value can be virtual, given and taken by events of the owner
	/// (OnVirtualGetData/OnVirtualSetData) instead of being held. Written as XML its value is the "v" element.
	/// </summary>
	[TUnitName("MvModelUnit")]
	public abstract partial class TFldMd : TMd
	{
		internal object FVirtualData;

		protected TFldMd() : base() { }
		protected TFldMd([In] string Id) : base(Id) { }
		protected TFldMd([In] string Id, [In] string Caption) : base(Id, Caption) { }
		[TIdentifier("CreateXml")]
		protected TFldMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, (LoadMode)Flag)
		{
			SetXmlValue(ModelElement);
		}

		/// <summary>Data the owner keeps with a virtual field (for its get/set events).</summary>
		public object VirtualData { get { return FVirtualData; } set { FVirtualData = value; } }

		/// <summary>A new field of the same class whose value (and default) is this one's value.</summary>
		public abstract TFldMd Duplicate();

		/// <summary>Reads the value from the "v" element of the model's element.</summary>
		public virtual void SetXmlValue(IXMLNode ModelElement)
		{
			SetValueFromXmlText(ChildText(ModelElement, "v"));
		}

		protected internal abstract void SetValueFromXmlText(string S);
		protected internal abstract string GetValueXmlText();

		protected internal override void WriteValueXml(IXMLNode Element, TWriteXmlParam Param)
		{
			Element.AddChild("v").SetText(GetValueXmlText());
		}

		/// <summary>Tells the tree that the value changed.</summary>
		protected void ValueChanged()
		{
			Changed = true;
			NotifyObservers(new TObserverMessage(TObserverEvent.oeValueChanged, GetAddress(), ""));
		}

		public override string ToString() { return ValueAsString(); }
	}

	[TUnitName("MvModelUnit")]
	public partial class TStrMd : TFldMd
	{
		internal string FValue = "";
		internal string FDefaultValue = "";
		internal bool FMultiLine;
		public TGetStrValueEvent OnVirtualGetData;
		public TSetStrValueEvent OnVirtualSetData;

		public TStrMd() : base() { }
		public TStrMd([In] string Id) : base(Id) { }
		public TStrMd(string Id, string DefaultValue) : base(Id) { FValue = FDefaultValue = DefaultValue ?? ""; }
		public TStrMd(string Id, [In] string Caption, string DefaultValue) : base(Id, Caption) { FValue = FDefaultValue = DefaultValue ?? ""; }
		/// <summary>A text model; MultiLine: the text may hold line breaks.</summary>
		public TStrMd(string Id, [In] string Caption, bool MultiLine) : base(Id, Caption) { FMultiLine = MultiLine; }
		[TIdentifier("CreateXml")]
		public TStrMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }

		public string DefaultValue { get { return FDefaultValue; } }

		public string Value
		{
			get { return OnVirtualGetData != null ? OnVirtualGetData(this) : FValue; }
			[param: In]
			set
			{
				if (OnVirtualSetData != null) { OnVirtualSetData(this, value); return; }
				if (string.CompareOrdinal(FValue, value ?? "") != 0)
				{
					FValue = value ?? "";
					ValueChanged();
				}
			}
		}

		public override TFldMd Duplicate()
		{
			TStrMd R = new TStrMd(Id, Caption, FValue);
			R.FMultiLine = FMultiLine;
			R.OnVirtualGetData = OnVirtualGetData;
			R.OnVirtualSetData = OnVirtualSetData;
			return R;
		}

		public override string ValueAsString() { return Value; }
		public override double ValueAsFloat() { double D; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out D) ? D : 0; }
		protected internal override void SetValueFromXmlText(string S) { FValue = S; }
		protected internal override string GetValueXmlText() { return FValue; }
	}

	[TUnitName("MvModelUnit")]
	public partial class TBoolMd : TFldMd
	{
		internal bool FValue;
		internal bool FDefaultValue;
		internal bool FNotify = true;
		public TGetBoolValueEvent OnVirtualGetData;
		public TSetBoolValueEvent OnVirtualSetData;

		public TBoolMd() : base() { }
		public TBoolMd([In] string Id) : base(Id) { }
		public TBoolMd([In] string Id, bool DefaultValue) : base(Id) { FValue = FDefaultValue = DefaultValue; }
		/// <summary>A yes/no model; Notify: a change of value is told to the observers.</summary>
		public TBoolMd([In] string Id, bool DefaultValue, bool Notify) : base(Id) { FValue = FDefaultValue = DefaultValue; FNotify = Notify; }
		public TBoolMd([In] string Id, [In] string Caption, bool DefaultValue) : base(Id, Caption) { FValue = FDefaultValue = DefaultValue; }
		[TIdentifier("CreateXml")]
		public TBoolMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }

		public bool DefaultValue { get { return FDefaultValue; } }

		public bool Value
		{
			get { return OnVirtualGetData != null ? OnVirtualGetData(this) : FValue; }
			set
			{
				if (OnVirtualSetData != null) { OnVirtualSetData(this, value, value ? TCheckBoxState.cbChecked : TCheckBoxState.cbUnchecked); return; }
				if (FValue != value)
				{
					FValue = value;
					if (FNotify) ValueChanged(); else Changed = true;
				}
			}
		}

		public override TFldMd Duplicate()
		{
			TBoolMd R = new TBoolMd(Id, FValue, FNotify);
			R.FCaption = Caption;
			R.OnVirtualGetData = OnVirtualGetData;
			R.OnVirtualSetData = OnVirtualSetData;
			return R;
		}

		public override string ValueAsString() { return Value ? "1" : "0"; }
		public override double ValueAsFloat() { return Value ? 1 : 0; }
		protected internal override void SetValueFromXmlText(string S) { FValue = S == "1" || string.Equals(S, "true", StringComparison.OrdinalIgnoreCase); }
		protected internal override string GetValueXmlText() { return FValue ? "1" : "0"; }
	}

	[TUnitName("MvModelUnit")]
	public partial class TIntMd : TFldMd
	{
		internal int FValue;
		internal int FDefaultValue;
		public TGetIntValueEvent OnVirtualGetData;
		public TSetIntValueEvent OnVirtualSetData;

		public TIntMd() : base() { }
		public TIntMd([In] string Id) : base(Id) { }
		public TIntMd([In] string Id, int DefaultValue) : base(Id) { FValue = FDefaultValue = DefaultValue; }
		public TIntMd([In] string Id, [In] string Caption, int DefaultValue) : base(Id, Caption) { FValue = FDefaultValue = DefaultValue; }
		[TIdentifier("CreateXml")]
		public TIntMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }

		public int DefaultValue { get { return FDefaultValue; } }

		public int Value
		{
			get { return OnVirtualGetData != null ? OnVirtualGetData(this) : FValue; }
			set
			{
				if (OnVirtualSetData != null) { OnVirtualSetData(this, value); return; }
				if (FValue != value) { FValue = value; ValueChanged(); }
			}
		}

		public override TFldMd Duplicate()
		{
			TIntMd R = new TIntMd(Id, Caption, FValue);
			R.OnVirtualGetData = OnVirtualGetData;
			R.OnVirtualSetData = OnVirtualSetData;
			return R;
		}

		public override string ValueAsString() { return Value.ToString(CultureInfo.InvariantCulture); }
		public override double ValueAsFloat() { return Value; }
		protected internal override void SetValueFromXmlText(string S) { int I; FValue = int.TryParse(S, NumberStyles.Integer, CultureInfo.InvariantCulture, out I) ? I : 0; }
		protected internal override string GetValueXmlText() { return FValue.ToString(CultureInfo.InvariantCulture); }
	}

	[TUnitName("MvModelUnit")]
	public partial class TFloatMd : TFldMd
	{
		internal double FValue;
		internal double FDefaultValue;
		public TGetFloatValueEvent OnVirtualGetData;
		public TSetFloatValueEvent OnVirtualSetData;

		public TFloatMd() : base() { }
		public TFloatMd([In] string Id) : base(Id) { }
		public TFloatMd([In] string Id, double DefaultValue) : base(Id) { FValue = FDefaultValue = DefaultValue; }
		/// <summary>A number model with a caption ("" when the caller gives none).</summary>
		public TFloatMd([In] string Id, [In] string Caption) : base(Id, Caption) { }
		public TFloatMd([In] string Id, [In] string Caption, double DefaultValue) : base(Id, Caption) { FValue = FDefaultValue = DefaultValue; }
		[TIdentifier("CreateXml")]
		public TFloatMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }

		public double DefaultValue { get { return FDefaultValue; } }

		public double Value
		{
			get { return OnVirtualGetData != null ? OnVirtualGetData(this) : FValue; }
			set
			{
				if (OnVirtualSetData != null) { OnVirtualSetData(this, value); return; }
				if (FValue != value) { FValue = value; ValueChanged(); }
			}
		}

		public override TFldMd Duplicate()
		{
			TFloatMd R = new TFloatMd(Id, Caption, FValue);
			R.OnVirtualGetData = OnVirtualGetData;
			R.OnVirtualSetData = OnVirtualSetData;
			return R;
		}

		public override string ValueAsString() { return Value.ToString("R", CultureInfo.InvariantCulture); }
		public override double ValueAsFloat() { return Value; }
		protected internal override void SetValueFromXmlText(string S) { double D; FValue = double.TryParse(S, NumberStyles.Float, CultureInfo.InvariantCulture, out D) ? D : 0; }
		protected internal override string GetValueXmlText() { return FValue.ToString("R", CultureInfo.InvariantCulture); }
	}

	[TUnitName("MvModelUnit")]
	public partial class TDateMd : TFldMd
	{
		internal TDateTime FValue;
		internal TDateTime FDefaultValue;
		public TGetDateValueEvent OnVirtualGetData;
		public TSetDateValueEvent OnVirtualSetData;

		public TDateMd() : base() { }
		public TDateMd([In] string Id) : base(Id) { }
		public TDateMd([In] string Id, TDateTime DefaultValue) : base(Id) { FValue = FDefaultValue = DefaultValue; }
		public TDateMd([In] string Id, [In] string Caption, TDateTime DefaultValue) : base(Id, Caption) { FValue = FDefaultValue = DefaultValue; }
		[TIdentifier("CreateXml")]
		public TDateMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }

		public TDateTime DefaultValue { get { return FDefaultValue; } }

		public TDateTime Value
		{
			get { return OnVirtualGetData != null ? OnVirtualGetData(this) : FValue; }
			set
			{
				if (OnVirtualSetData != null) { OnVirtualSetData(this, value); return; }
				if ((double)FValue != (double)value) { FValue = value; ValueChanged(); }
			}
		}

		public override TFldMd Duplicate()
		{
			TDateMd R = new TDateMd(Id, Caption, FValue);
			R.OnVirtualGetData = OnVirtualGetData;
			R.OnVirtualSetData = OnVirtualSetData;
			return R;
		}

		/// <summary>The date as yyyy-mm-dd ("" for no date).</summary>
		public override string ValueAsString()
		{
			double D = (double)Value;
			return D == 0 ? "" : DateTime.FromOADate(D).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}
		public override double ValueAsFloat() { return (double)Value; }
		protected internal override void SetValueFromXmlText(string S) { double D; FValue = (TDateTime)(double.TryParse(S, NumberStyles.Float, CultureInfo.InvariantCulture, out D) ? D : 0); }
		protected internal override string GetValueXmlText() { return ((double)FValue).ToString("R", CultureInfo.InvariantCulture); }
	}

	/// <summary>
	/// A grid column: its children are its cells, one per row (reached as "column[n]"); DefaultValue is the
	/// field each new row's cell is made from. Written as XML the default value is the "dv" element.
	/// </summary>
	[TUnitName("MvModelUnit")]
	public partial class TColMd : TMd
	{
		internal TFldMd FDefaultValue;

		public TColMd() : base() { }
		public TColMd([In] string Id) : base(Id) { }
		public TColMd([In] string Id, [In] string Caption) : base(Id, Caption) { }
		public TColMd(string Id, TFldMd DefaultValue) : base(Id) { FDefaultValue = DefaultValue; }
		public TColMd(string Id, [In] string Caption, TFldMd DefaultValue) : base(Id, Caption) { FDefaultValue = DefaultValue; }
		[TIdentifier("CreateXml")]
		public TColMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, (LoadMode)Flag)
		{
			IXMLNode D = ModelElement.GetChildNodes().FindNode("dv");
			if (D != null)
			{
				IXMLNode E = D.GetChildNodes().FindNode("md");
				if (E != null) FDefaultValue = (TFldMd)CreateFromElement(E, FileVersion, Flag);
			}
		}

		protected internal override bool IsIndexed { get { return true; } }

		public TFldMd DefaultValue { get { return FDefaultValue; } set { FDefaultValue = value; } }

		/// <summary>The cell of row Row (from 0).</summary>
		public TFldMd get_Value(int Row) { return (TFldMd)FModels[Row]; }
		/// <summary>The number of rows: one cell per row.</summary>
		public int RowCount() { return FModels.Count; }
		/// <summary>No cell holds anything: every text is empty and every check box unchecked (the printouts skip such a column).</summary>
		public bool IsEmptyColumn()
		{
			for (int Row = 0; Row < RowCount(); Row++)
			{
				TFldMd Cell = get_Value(Row);
				if (Cell is TBoolMd ? ((TBoolMd)Cell).Value : Cell.ValueAsString() != "")
					return false;
			}
			return true;
		}

		/// <summary>The row (from 0) of the first cell whose text is Value, -1 when there is none.</summary>
		public int FindStrValueIndex([In] string Value)
		{
			for (int I = 0; I < FModels.Count; I++)
				if (FModels[I].ValueAsString() == Value) return I;
			return -1;
		}

		/// <summary>A new cell made from the default value.</summary>
		public TFldMd NewCell()
		{
			return FDefaultValue != null ? FDefaultValue.Duplicate() : new TStrMd(Id, "");
		}

		protected internal override void WriteValueXml(IXMLNode Element, TWriteXmlParam Param)
		{
			if (FDefaultValue != null) FDefaultValue.ToXmlElement(Element.AddChild("dv"), Param);
		}

		public override void Dispose()
		{
			if (FDefaultValue != null) FDefaultValue.Dispose();
			base.Dispose();
		}
	}

	/// <summary>A grid: its children are its columns (TColMd); a row is the cell of each column at one index.</summary>
	[TUnitName("MvModelUnit")]
	public partial class TCustomGridMd : TMd
	{
		public TCustomGridMd() : base() { }
		public TCustomGridMd([In] string Id) : base(Id) { }
		public TCustomGridMd([In] string Id, [In] string Caption) : base(Id, Caption) { }
		[TIdentifier("CreateXml")]
		public TCustomGridMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, (LoadMode)Flag) { }

		public TColMd GetColumn(int Index) { return (TColMd)FModels[Index]; }

		public int ColCount() { return FModels.Count; }

		/// <summary>The number of rows: the cells of the first column.</summary>
		public int RowCount() { return FModels.Count == 0 ? 0 : FModels[0].ModelCount(); }

		/// <summary>The cell of column Col at row Row (both from 0).</summary>
		public TFldMd GetCell(int Col, int Row) { return GetColumn(Col).get_Value(Row); }

		/// <summary>
		/// Inserts a column; a grid that has rows gives it a cell for each of them. A column added as a plain child
		/// (AddModel) starts with no cells: the callers that add one that way fill it themselves.
		/// </summary>
		public TColMd InsertColumn(int Index, TColMd Column)
		{
			InsertModel(Index, Column, false);
			int Rows = FModels.Count < 2 ? 0 : (Index == 0 ? FModels[1] : FModels[0]).ModelCount();
			while (Column.ModelCount() < Rows)
			{
				TFldMd C = Column.NewCell();
				C.FOwner = Column;
				Column.FModels.Add(C);
			}
			NotifyObservers(new TObserverMessage(TObserverEvent.oeAfterAddModel, Column.GetAddress(), ""));
			return Column;
		}

		/// <summary>Adds a row at the end and returns its index.</summary>
		public int AddRow()
		{
			int Row = RowCount();
			InsertRow(Row);
			return Row;
		}

		/// <summary>Inserts a row of new cells (made from each column's default value) at Row.</summary>
		public void InsertRow(int Row)
		{
			foreach (ModelNode M in FModels)
			{
				TColMd Col = (TColMd)M;
				TFldMd C = Col.NewCell();
				C.FOwner = Col;
				Col.FModels.Insert(Row, C);
			}
			Changed = true;
			NotifyObservers(new TObserverMessage(TObserverEvent.oeAfterAddModel, GetAddress(), ""));
		}

		public void DeleteRow(int Row)
		{
			foreach (ModelNode M in FModels)
			{
				ModelNode C = M.FModels[Row];
				M.FModels.RemoveAt(Row);
				C.Dispose();
			}
			Changed = true;
			NotifyObservers(new TObserverMessage(TObserverEvent.oeAfterDeleteModel, GetAddress(), ""));
		}

		/// <summary>True when every cell of row Row (from 0) holds the empty value.</summary>
		public bool EmptyRow(int Row)
		{
			foreach (ModelNode M in FModels)
			{
				string S = M.FModels[Row].ValueAsString();
				if (S != "" && S != "0") return false;
			}
			return true;
		}

		/// <summary>Inserts a new column (cells made from DefaultValue for the rows there are) at Index.</summary>
		public TColMd InsertColInExistingGrid(int Index, [In] string Id, TFldMd DefaultValue)
		{
			return InsertColumn(Index, new TColMd(Id, DefaultValue));
		}

		public void DeleteAllRows()
		{
			for (int Row = RowCount() - 1; Row >= 0; Row--) DeleteRow(Row);
		}

		/// <summary>Moves row FromRow to ToRow in every column; the observers are told when Notify.</summary>
		public new void Move(int FromRow, int ToRow, bool Notify = true)
		{
			int Rows = RowCount();
			if (FromRow == ToRow || FromRow < 0 || ToRow < 0 || FromRow >= Rows || ToRow >= Rows) return;
			foreach (ModelNode M in FModels)
			{
				ModelNode C = M.FModels[FromRow];
				M.FModels.RemoveAt(FromRow);
				M.FModels.Insert(ToRow, C);
			}
			Changed = true;
			if (Notify) NotifyObservers(new TObserverMessage(TObserverEvent.oePosChanged, GetAddress(), ""));
		}
	}

	[TUnitName("MvModelUnit")]
	public partial class TGridMd : TCustomGridMd
	{
		public TGridMd() : base() { }
		public TGridMd([In] string Id) : base(Id) { }
		public TGridMd([In] string Id, [In] string Caption) : base(Id, Caption) { }
		[TIdentifier("CreateXml")]
		public TGridMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
	}

	/// <summary>The model classes known by name, for reading models from XML.</summary>
	[TUnitName("MvModelUnit")]
	public partial class TRegisteredModels
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaTRegisteredModels : ClassReference
		{
			public static MetaTRegisteredModels Instance;
			public MetaTRegisteredModels() { FInstanceTypeHandle = typeof(TRegisteredModels).TypeHandle; }
			static MetaTRegisteredModels() { Instance = new MetaTRegisteredModels(); }
		}

		static TRegisteredModels FInstance;
		readonly Dictionary<string, ModelNode.ModelClassRef> FModels = new Dictionary<string, ModelNode.ModelClassRef>(StringComparer.OrdinalIgnoreCase);
		readonly HashSet<Assembly> FScanned = new HashSet<Assembly>();

		[TMethod(4)]
		public static TRegisteredModels GetInstance(MetaTRegisteredModels Self)
		{
			if (FInstance == null) FInstance = new TRegisteredModels();
			return FInstance;
		}

		public void RegisterModel(ModelNode.ModelClassRef ModelClass)
		{
			lock (FModels) FModels[TObjectHelper.ClassName(ModelClass)] = ModelClass;
		}

		/// <summary>
		/// The class reference of the model class of that name: one registered, else a model class found in
		/// the loaded assemblies (its own class reference, or one made for it). Null for no such class.
		/// </summary>
		public ModelNode.ModelClassRef FindRegisterdModel([In] string ClassName)
		{
			lock (FModels)
			{
				ModelNode.ModelClassRef R;
				if (FModels.TryGetValue(ClassName ?? "", out R) && !(R is TypeRef)) return R;
				foreach (Assembly A in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (A.IsDynamic || FScanned.Contains(A)) continue;
					FScanned.Add(A);
					Type[] Types;
					try { Types = A.GetTypes(); }
					catch (ReflectionTypeLoadException E) { Types = E.Types; }
					foreach (Type T in Types)
					{
						// a type whose base cannot be loaded here (a WPF class under Mono) is no model class either
						try { if (T == null || T.IsAbstract || !typeof(ModelNode).IsAssignableFrom(T) || FModels.ContainsKey(T.Name)) continue; }
						catch (TypeLoadException) { continue; }
						FModels[T.Name] = new TypeRef(T);
					}
				}
				if (!FModels.TryGetValue(ClassName ?? "", out R)) return null;
				if (R is TypeRef)
				{
					ModelNode.ModelClassRef Own = TObjectHelper.MetaOf(((TypeRef)R).InstanceType) as ModelNode.ModelClassRef;
					if (Own != null && Own.InstanceType == R.InstanceType) FModels[ClassName] = R = Own;
				}
				return R;
			}
		}

		/// <summary>The class reference made for a model class that declares none of its own.</summary>
		internal sealed class TypeRef : ModelNode.ModelClassRef
		{
			public TypeRef(Type T) { FInstanceTypeHandle = T.TypeHandle; }
		}
	}

	/// <summary>
	/// The manager of one model tree (Model, its root): told of every change it marks itself Changed and calls
	/// OnChanged, and passes each observer message to its observers.
	/// </summary>
	[TUnitName("MvModelUnit")]
	public partial class TModelManager : TComponent
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ModelManagerClassBase : ClassReference
		{
			public static ModelManagerClassBase Instance;
			public ModelManagerClassBase() { FInstanceTypeHandle = typeof(TModelManager).TypeHandle; }
			static ModelManagerClassBase() { Instance = new DuplicatedModel(); }
		}

		/// <summary>The manager's class reference under its other name.</summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DuplicatedModel : ModelManagerClassBase { }

		internal ModelNode FModel;
		internal bool FChanged;
		internal List<IObserver> FObservers = new List<IObserver>();
		internal int FStopCount;
		public TModelManagerEvent OnChanged;
		public TModelManagerLoadedEvent OnManagerLoaded;

		public TModelManager(Component AOwner) : base(AOwner) { }

		/// <summary>The root of the tree; a new root is not a change (Changed is cleared).</summary>
		public ModelNode Model
		{
			get { return FModel; }
			set
			{
				if (FModel != null && FModel != value) FModel.FManager = null;
				FModel = value;
				if (FModel != null) FModel.FManager = this;
				FChanged = false;
			}
		}

		public bool Changed
		{
			get { return FChanged; }
			set
			{
				FChanged = value;
				if (value && OnChanged != null) OnChanged(this);
			}
		}

		/// <summary>The model at Address, read from the root ("a/b" as "/a/b").</summary>
		public ModelNode GetModelWithAddress([In] string Address)
		{
			return FModel == null || Address == null ? null : FModel.GetModelWithAddress(Address.StartsWith("/") ? Address : "/" + Address);
		}

		public ModelNode GetModelWithAddress(TAddress Address)
		{
			return FModel == null ? null : FModel.GetModelWithAddress(Address);
		}

		/// <summary>Adds Model under Parent (under the root when Parent is null) and returns it.</summary>
		public T AddModel<T>(ModelNode Parent, T Model) where T : ModelNode
		{
			(Parent ?? FModel).AddModel(Model, false);
			return Model;
		}

		public void AddObserver(IObserver Observer)
		{
			if (!FObservers.Contains(Observer)) FObservers.Add(Observer);
		}

		public void RemoveObserver(IObserver Observer) { FObservers.Remove(Observer); }

		/// <summary>Stops telling the observers (until as many StartObservers).</summary>
		public void StopObservers() { FStopCount++; }
		public void StartObservers() { if (FStopCount > 0) FStopCount--; }

		public void NotifyObservers(IObserverMessage Msg)
		{
			if (FStopCount > 0) return;
			foreach (IObserver O in FObservers.ToArray()) O.Changed(Msg);
		}

		/// <summary>Gives the tree to the caller: the manager no longer holds it.</summary>
		public ModelNode GetAndRemoveModel()
		{
			ModelNode M = FModel;
			if (M != null) M.FManager = null;
			FModel = null;
			return M;
		}

		/// <summary>The version of the stream format SaveToStream writes (the file version of the models read back).</summary>
		public const string cFileVersion = "1.01";

		/// <summary>
		/// Writes the tree to Stream as an XML document: a "metadata" element (the application's version and the
		/// file version), then the root model's "md" element.
		/// </summary>
		public void SaveToStream([In] string AppVersion, Stream Stream, TWriteXmlParam Param)
		{
			IXMLDocument Doc = new TXMLDocument(null);
			Doc.SetActive(true);
			Doc.SetEncoding("UTF-8");
			Doc.SetDocumentElement(Doc.CreateElement("mv-model", ""));
			IXMLNode Meta = Doc.GetDocumentElement().AddChild("metadata");
			Meta.AddChild("app-version").SetText(AppVersion ?? "");
			Meta.AddChild("file-version").SetText(cFileVersion);
			if (FModel != null) FModel.ToXmlElement(Doc.GetDocumentElement(), Param);
			Doc.SaveToStream(Stream);
		}

		/// <summary>
		/// Reads a tree written by SaveToStream (from the stream's position) and returns it; FileAppVersion is the
		/// application version the stream was written with. The manager's model is not changed.
		/// </summary>
		public ModelNode LoadModel([In] string AppVersion, Stream Stream, ref string FileAppVersion)
		{
			IXMLDocument Doc = new TXMLDocument(null);
			Doc.LoadFromStream(Stream, TXMLEncodingType.xetUnknown);
			Doc.SetActive(true);
			IXMLNode Root = Doc.GetDocumentElement();
			IXMLNode Meta = Root.GetChildNodes().FindNode("metadata");
			FileAppVersion = ModelNode.ChildText(Meta, "app-version");
			string FileVersion = ModelNode.ChildText(Meta, "file-version");
			IXMLNode E = Root.GetChildNodes().FindNode("md");
			if (E == null) throw new InvalidOperationException("The stream holds no model");
			return ModelNode.CreateFromElement(E, FileVersion, default(ModelNode.OptionalModelFlag));
		}

		/// <summary>Reads a tree written by SaveToStream and makes it the manager's model; then OnManagerLoaded.</summary>
		public void LoadFromStream([In] string AppVersion, Stream Stream)
		{
			string FileAppVersion = "";
			Model = LoadModel(AppVersion, Stream, ref FileAppVersion);
			if (OnManagerLoaded != null) OnManagerLoaded(this, AppVersion, FileAppVersion);
		}

		/// <summary>Deletes the model at Address (nothing when there is none; the root stays).</summary>
		public void DeleteModel(TAddress Address)
		{
			ModelNode M = GetModelWithAddress(Address);
			if (M != null && M.FOwner != null) M.FOwner.DeleteModel(M.FOwner.FModels.IndexOf(M), true);
		}

		/// <summary>A copy of Model (through its XML), its id NewId when one is given.</summary>
		[TMethod(4)]
		public static ModelNode DuplicateByStreaming(ModelManagerClassBase Self, ModelNode Model, [In] string NewId)
		{
			ModelNode R = Model.DuplicateByStreaming();
			if (!string.IsNullOrEmpty(NewId)) R.Id = NewId;
			return R;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && FModel != null)
			{
				FModel.FManager = null;
				FModel.Dispose();
				FModel = null;
			}
			base.Dispose(disposing);
		}
	}
}
