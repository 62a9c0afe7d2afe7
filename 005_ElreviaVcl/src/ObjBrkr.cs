/*
 * Defines the broker's exception type and a collection of server entries that picks a computer
 * name, either at random among usable entries or as the first usable one. An entry is usable only
 * while it is enabled and not marked as failed. When no entry is usable, both pickers throw
 * EBrokerException. The exception class passes its Delphi-style factories and class queries on to
 * ExceptionHelper and TObjectHelper, handing over either the metaclass Self or the instance. Each
 * type's static constructor calls ObjBrkr.__initializer, so using any of them first runs the unit
 * initializers listed in ObjBrkr's static constructor.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl {

[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ObjBrkr")]
public partial class EBrokerException : System.Exception
{
/// <summary>
/// Class-level factory: Self is the metaclass of the exception to build, and ExceptionHelper
/// formats Msg with Args. The other Create* members forward the same way, adding help contexts or
/// resource strings.
/// </summary>
[Elrevia.Delphi.TMethod(4)]
public static Exception CreateFmt(MetaEBrokerException Self, String Msg, params Object[] Args)
{
    return Elrevia.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
}

[Elrevia.Delphi.TMethod(4)]
public static Exception CreateHelp(MetaEBrokerException Self, String Msg, Int32 AHelpContext)
{
    return Elrevia.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
}

[Elrevia.Delphi.TMethod(4)]
public static Exception CreateFmtHelp(MetaEBrokerException Self, String Msg, Object[] Args, Int32 AHelpContext)
{
    return Elrevia.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
}

[Elrevia.Delphi.TMethod(4)]
public static Exception CreateRes(MetaEBrokerException Self, String Msg)
{
    return Elrevia.Vcl.ExceptionHelper.CreateRes(Self, Msg);
}

[Elrevia.Delphi.TMethod(4)]
public static Exception CreateResFmt(MetaEBrokerException Self, String Msg, params Object[] Args)
{
    return Elrevia.Vcl.ExceptionHelper.CreateResFmt(Self, Msg, Args);
}

public void Free()
{
	TObjectHelper.Free(this);
}

[return: TAliasType(typeof(ObjectClassRef))]
public ObjectClassRef ClassType()
{
    return TObjectHelper.ClassType(this);
}

[Elrevia.Delphi.TMethod(4)]
public static String ClassName(MetaEBrokerException Self)
{
    return TObjectHelper.ClassName(Self);
}

[Elrevia.Delphi.TMethod(4)]
public static Boolean ClassNameIs(MetaEBrokerException Self, String Name)
{
    return TObjectHelper.ClassNameIs(Self, Name);
}

[Elrevia.Delphi.TMethod(4)]
[return: TAliasType(typeof(ObjectClassRef))]
public static ObjectClassRef ClassParent(MetaEBrokerException Self)
{
    return TObjectHelper.ClassParent(Self);
}

[Elrevia.Delphi.TMethod(4)]
public static Type ClassInfo(MetaEBrokerException Self)
{
    return TObjectHelper.ClassInfo(Self);
}

[Elrevia.Delphi.TMethod(4)]
public static Boolean InheritsFrom(MetaEBrokerException Self, ObjectClassRef AClass)
{
    return TObjectHelper.InheritsFrom(Self, AClass);
}

[Elrevia.Delphi.TMethod(4)]
public static System.Reflection.MemberInfo MethodAddress(MetaEBrokerException Self, String AName)
{
    return TObjectHelper.MethodAddress(Self, AName);
}

[Elrevia.Delphi.TMethod(4)]
public static String MethodName(MetaEBrokerException Self, System.Reflection.MemberInfo ACode)
{
    return TObjectHelper.MethodName(Self, ACode);
}

public object FieldAddress(String AName)
{
    return TObjectHelper.FieldAddress(this, AName);
}

public void Dispatch(ref Object Message)
{
    TObjectHelper.Dispatch(this, ref Message);
}

/// <summary>
/// Using the exception type first runs the ObjBrkr unit initializer and, through it, the
/// initializers of its dependency units.
/// </summary>
static EBrokerException()
{
    Elrevia.Vcl.Units.ObjBrkr.__initializer();
}

public EBrokerException() : base()
{
}

public EBrokerException(String message) : base(message)
{
}

public EBrokerException(String message, System.Exception innerException) : base(message, innerException)
{
}

} // EBrokerException

[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ObjBrkr")]
public class TServerItem : TCollectionItem
{
internal Boolean FEnabled;
internal String FComputerName;
internal Boolean FHasFailed;
internal Int32 FPort;

/// <summary>
/// Falls back to the base collection-item name when ComputerName is null or empty, so an entry
/// without a name still shows a name.
/// </summary>
protected internal override String GetDisplayName()
{
    String Result;
    Result = ComputerName;
    if (String.IsNullOrEmpty(Result))
        Result = base.GetDisplayName();
    return Result;
}

public TServerItem(TCollection AOwner) : base(AOwner)
{
    // A new entry starts on port 211, enabled and not failed. The 211 matches the DefaultValue on
    // Port, so the designer treats an untouched port as unchanged.
    FPort = 211;
    FHasFailed = false;
    FEnabled = true;
}

/// <summary>
/// Hidden from the property browser and set at run time. While true, it keeps the entry out of both
/// GetBalancedName and GetNextName.
/// </summary>
[System.ComponentModel.Browsable(false)]
public Boolean HasFailed
{
    get
    {
        Boolean Result;
        Result = FHasFailed;
        return Result;
    }
    set
    {
        FHasFailed = value;
    }
}

[System.ComponentModel.Browsable(true)]
public String ComputerName
{
    get
    {
        String Result;
        Result = FComputerName;
        return Result;
    }
    set
    {
        FComputerName = value;
    }
}

[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(211)]
public Int32 Port
{
    get
    {
        Int32 Result;
        Result = FPort;
        return Result;
    }
    set
    {
        FPort = value;
    }
}

[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
public Boolean Enabled
{
    get
    {
        Boolean Result;
        Result = FEnabled;
        return Result;
    }
    set
    {
        FEnabled = value;
    }
}

static TServerItem()
{
    Elrevia.Vcl.Units.ObjBrkr.__initializer();
}

} // TServerItem

[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ObjBrkr")]
public class TServerCollection : TOwnedCollection
{
internal TServerItem GetItem(int Index)
{
    TServerItem Result;
    // The as cast yields null instead of throwing when the stored item is not a TServerItem.
    Result = base.GetItem(Index) as TServerItem;
    return Result;
}

internal void SetItem(Int32 Index, TServerItem Value)
{
    base.SetItem(Index, Value);
}

/// <summary>
/// Items created by this collection are TServerItem instances owned by AOwner.
/// </summary>
public TServerCollection(System.ComponentModel.Component AOwner) : base(AOwner, typeof(TServerItem))
{
}

/// <summary>
/// Copies each usable entry into the front of ServerArray, then returns the ComputerName of a
/// random one. Example: with three entries where the second has failed, Count ends at 2. Random(2)
/// then gives index 0 or 1 of the packed array, which is the first or the third entry.
/// </summary>
public String GetBalancedName()
{
    Int32 I, Count;
    String Result;
    TServerItem[] ServerArray;
    Count = 0;
    // The array is sized for the whole collection, but only the first Count slots are filled.
    ServerArray = new TServerItem[base.Count];
    for (I = 0; I <= base.Count - 1; I++)
    {
        if (!(this[I].HasFailed || !this[I].Enabled))
        {
            ServerArray[Count] = this[I];
            Count++;
        }
    }
    if (Count == 0)
        throw new EBrokerException(MidConst.SNoServers);
    // Randomize reseeds the generator on every call, just before the pick.
    Elrevia.Delphi.Units.System.Randomize();
    Result = ServerArray[Elrevia.Delphi.Units.System.Random(Count)].ComputerName;
    return Result;
}

/// <summary>
/// Returns the name of the first usable entry in collection order. A usable entry with a null or
/// empty ComputerName still stops the loop and leaves Result empty, so the exception is raised even
/// if later entries are usable.
/// </summary>
public String GetNextName()
{
    Int32 I;
    String Result;
    Result = "";
    for (I = 0; I <= base.Count - 1; I++)
    {
        if (!(this[I].HasFailed || !this[I].Enabled))
        {
            Result = this[I].ComputerName;
            break;
        }
    }
    if (String.IsNullOrEmpty(Result))
        throw new EBrokerException(MidConst.SNoServers);
    return Result;
}

/// <summary>
/// Ordinal, case-sensitive match that treats null as empty, so a null or empty search finds the
/// first entry without a name. Returns null when nothing matches.
/// </summary>
public TServerItem FindServer(String ComputerName)
{
    Int32 I;
    TServerItem Result;
    Result = null;
    for (I = 0; I <= base.Count - 1; I++)
    {
        if (String.CompareOrdinal(this[I].ComputerName ?? "", ComputerName ?? "") == 0)
        {
            Result = this[I];
            break;
        }
    }
    return Result;
}

/// <summary>
/// Published under the name Items for other .NET languages. Reads go through GetItem, so a slot
/// that does not hold a TServerItem reads as null.
/// </summary>
[System.Runtime.CompilerServices.IndexerName("Items")]
[System.ComponentModel.Browsable(false)]
public TServerItem this[int Index]
{
    get
    {
        TServerItem Result;
        Result = GetItem(Index);
        return Result;
    }
    set
    {
        SetItem(Index, value);
    }
}

static TServerCollection()
{
    Elrevia.Vcl.Units.ObjBrkr.__initializer();
}

} // TServerCollection

} // Elrevia.Vcl

namespace Elrevia.Vcl.Units {

public sealed class ObjBrkr
{
/// <summary>
/// Runs the initializers of this unit's dependencies in order. Calling an empty __initializer is
/// enough, because any static member call first runs that class's static constructor.
/// </summary>
static ObjBrkr()
{
    Elrevia.Delphi.Units.System.__initializer();
    Classes.__initializer();
    Variants.__initializer();
    SysUtils.__initializer();
    MConnect.__initializer();
    MidConst.__initializer();

    ObjBrkr.__initializer();
}

public static void __initializer()
{
}

private class UnitTypes
{
private EBrokerException EBrokerException;
private TServerItem TServerItem;
private TServerCollection TServerCollection;
} // UnitTypes

} // ObjBrkr

} // Elrevia.Vcl.Units
