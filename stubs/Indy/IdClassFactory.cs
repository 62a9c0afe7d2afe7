// Replacement of the Delphi for .NET virtual constructor call through an Indy class reference.
using System;
using System.Reflection;
using Elrevia.Delphi;

namespace IdBaseComponent
{
	/// <summary>
	/// The constructors the Indy class references declare: a class reference creates the class it stands
	/// for (its InstanceType), so a reference held under a parent's type still creates its own class.
	/// </summary>
	internal static partial class IdClassFactory
	{
		internal static object Create(ObjectClassRef AClass, params object[] AArgs)
		{
			try
			{
				return Activator.CreateInstance(AClass.InstanceType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, AArgs, null);
			}
			catch (TargetInvocationException E)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(E.InnerException).Throw();
				throw;
			}
		}
	}
}
