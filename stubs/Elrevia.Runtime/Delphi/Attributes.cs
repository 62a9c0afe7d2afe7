// Replacement of the Delphi-for-.NET runtime attributes (Borland.Delphi.System): unit names, method kinds, alias types.
using System;

namespace Elrevia.Delphi
{
	/// <summary>Delphi unit a type was declared in.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TUnitNameAttribute : Attribute
	{
		public readonly string UnitName;
		public TUnitNameAttribute(string UnitName) { this.UnitName = UnitName; }
	}

	public enum TMethodImplOptions : uint { Static = 4 }

	/// <summary>Delphi method kind (class/static method...).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TMethodAttribute : Attribute
	{
		public readonly uint Kind;
		public TMethodAttribute(uint Kind) { this.Kind = Kind; }
		public TMethodAttribute(TMethodImplOptions Kind) { this.Kind = (uint)Kind; }
	}

	/// <summary>The Delphi type a CLR type stands for (class references...).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TAliasTypeAttribute : Attribute
	{
		public readonly Type AliasType;
		public TAliasTypeAttribute(Type AliasType) { this.AliasType = AliasType; }
	}

	/// <summary>The Delphi identifier of a renamed member.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TIdentifierAttribute : Attribute
	{
		public readonly string Identifier;
		public TIdentifierAttribute(string Identifier) { this.Identifier = Identifier; }
	}

	/// <summary>Marks a resourcestring key.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TResourceKeyStringAttribute : Attribute { }

	/// <summary>Element type of a Delphi set stored as flags.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TSetElementTypeAttribute : Attribute
	{
		public readonly Type ElementType;
		public TSetElementTypeAttribute(Type ElementType) { this.ElementType = ElementType; }
	}

	/// <summary>Delphi message method (message WM_xxx).</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public partial class MessageMethodAttribute : Attribute
	{
		public readonly int Message;
		public MessageMethodAttribute(int Message) { this.Message = Message; }
	}

	/// <summary>Base of the marker classes that make a Delphi "type X = type Y" unique.</summary>
	public partial class TUniqueTypeModifier { }

	/// <summary>A unit's finalization section.</summary>
	public delegate void _FinalizeHandler();
}
