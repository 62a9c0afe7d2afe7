/*
 * Abstract base for work items that are placed on a command queue and run later through Execute.
 * Each subclass provides Execute and holds whatever state that call needs. The other members
 * forward to TObjectHelper, giving instance and class-reference queries such as class name, parent
 * class and method lookup. The static class constructor makes the unit's class constructor run
 * before the type is first used.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;

namespace CommandQueueUnit
{
	/// <summary>Interface for the commands to be used in the queue</summary>
	[TUnitNameAttribute("CommandQueueUnit")]
	public abstract partial class TQueueCommand
	{
		/// <summary>
		/// Runs the queued work; subclasses carry all their inputs as fields because no arguments
		/// are passed.
		/// </summary>
		public abstract void Execute();
		/// <summary>
		/// Releasing goes through TObjectHelper rather than a Dispose pattern, so queue owners call
		/// Free when finished with a command.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public ObjectClassRef ClassType()
		{
			return (ObjectClassRef)TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level queries take the meta object as an explicit Self parameter in place of an
		/// instance, then hand it to TObjectHelper.
		/// </summary>
		public static string ClassName(TQueueCommand.QueueCommandMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TQueueCommand.QueueCommandMeta Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static ObjectClassRef ClassParent(TQueueCommand.QueueCommandMeta Self)
		{
			return (ObjectClassRef)TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TQueueCommand.QueueCommandMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TQueueCommand.QueueCommandMeta Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TQueueCommand.QueueCommandMeta Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TQueueCommand.QueueCommandMeta Self, System.Reflection.MemberInfo ACode)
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

		/// <summary>
		/// Forces the CommandQueueUnit unit class constructor to run first, so unit-level
		/// initialization is done before any command is built.
		/// </summary>
		static TQueueCommand()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (CommandQueueUnit.Units.CommandQueueUnit).TypeHandle);
		}

		public TQueueCommand()
		{}
	}
}
