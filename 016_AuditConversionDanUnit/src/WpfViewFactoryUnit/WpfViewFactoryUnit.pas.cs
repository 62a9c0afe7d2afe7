/*
 * Keeps a static, ordered registry of TCreator objects and picks one to build a view for a model.
 * AddFactory creates the shared list on first use and appends to it. RemoveFactory does nothing
 * until the list exists. CreateView asks the creators in the order they were registered, and the
 * first one that returns true supplies the view. When there is no list or no creators, it returns
 * null.
 */
namespace WpfViewFactoryUnit
{
	#region Using directives

	using System;
	using System.Drawing.Printing;
	using System.Reflection;
	using System.Windows.Forms;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	using DataModelTypes;
	using CyveviaRowFrameUnit;
	using AuditPrint;
	using ReportTypesUnit;
	using AccountsManagerUnit;
	using AuditAppUnit;
	using ImportControlModelUnit;
	using MvViewUnit;

	#endregion

	public partial class TWpfViewFactory
	{
		#region Static Declarations

		abstract public partial class TCreator
		{
			/// <summary>
			/// Return true to claim the request. NewView must be assigned in every case because it
			/// is an out parameter, and the factory returns whatever the last creator asked
			/// assigned.
			/// </summary>
			public abstract bool CreateView(IMEPModel Model, object Options, IMEPView CurrentView, out IMEPView NewView);
			#region TObject Manual Declarations

			public void Free()
			{
				TObjectHelper.Free(this);
			}

			public ObjectClassRef ClassType()
			{
				return TObjectHelper.ClassType(this);
			}

			public static string ClassName(CreatorMeta Self)
			{
				return TObjectHelper.ClassName(Self);
			}

			public static bool ClassNameIs(CreatorMeta Self, String Name)
			{
				return TObjectHelper.ClassNameIs(Self, Name);
			}

			public static ObjectClassRef ClassParent(CreatorMeta Self)
			{
				return TObjectHelper.ClassParent(Self);
			}

			public static Type ClassInfo(CreatorMeta Self)
			{
				return TObjectHelper.ClassInfo(Self);
			}

			public static bool InheritsFrom(CreatorMeta Self, ObjectClassRef AClass)
			{
				return TObjectHelper.InheritsFrom(Self, AClass);
			}

			public static MemberInfo MethodAddress(CreatorMeta Self, String AName)
			{
				return TObjectHelper.MethodAddress(Self, AName);
			}

			public static string MethodName(CreatorMeta Self, MemberInfo ACode)
			{
				return TObjectHelper.MethodName(Self, ACode);
			}

			public object FieldAddress(String AName)
			{
				return TObjectHelper.FieldAddress(this, AName);
			}

			public void Dispatch(ref object Message)
			{
				TObjectHelper.Dispatch(this, ref Message);
			}

			#endregion

			/// <summary>
			/// Forces the WpfViewFactoryUnit unit's type initializer to run before this type is
			/// first used.
			/// </summary>
			static TCreator()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (WpfViewFactoryUnit.Units.WpfViewFactoryUnit).TypeHandle);
			}
		} // TCreator

		/// <summary>
		/// Shared by all callers; it stays null until AddFactory first runs InitList.
		/// </summary>
		internal static TObjectList FList;
		/// <summary>
		/// Creates the list only once; later calls keep the existing creators.
		/// </summary>
		internal static void InitList()
		{
			if (FList == null) FList = new TObjectList();
		}

		#endregion

		#region Constructors and Destructors

		public static void AddFactory(TCreator aCreator)
		{
			InitList();
			// The list does not prevent duplicates, so a creator added twice is asked twice.
			FList.Add(aCreator);
		}

		public static void RemoveFactory(TCreator aCreator)
		{
			// Calling this before any AddFactory is a no-op rather than a null dereference.
			if (FList != null) FList.Remove(aCreator);
		}

		static TWpfViewFactory()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (WpfViewFactoryUnit.Units.WpfViewFactoryUnit).TypeHandle);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Iteration follows registration order, so an earlier creator takes precedence over a
		/// later one that could also handle the same model. When no creator returns true, the
		/// result is the NewView from the last creator asked.
		/// </summary>
		public static IMEPView CreateView(IMEPModel Model, object Options, IMEPView CurrentView)
		{
			int i, _to;
			IMEPView _result = null;
			if (FList != null)
			{
				_to = FList.Count - 1;
				i = 0;
				if (_to >= i)
				{
					_to++;
					do
					{
						// Stops at the first creator that accepts, leaving _result set to the view
						// it produced.
						if (((TCreator)(FList[i])).CreateView(Model, Options, CurrentView, out _result)) break;
						i++;
					}
					while (!(i == _to)); //end do-while
				} //end if
			} //end if
			return _result;
		}
		#endregion

		#region TObject Manual Declarations

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(WpfViewFactoryMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(WpfViewFactoryMeta Self, String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static ObjectClassRef ClassParent(WpfViewFactoryMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(WpfViewFactoryMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(WpfViewFactoryMeta Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(WpfViewFactoryMeta Self, String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(WpfViewFactoryMeta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		#endregion

	} // TWpfViewFactory

} // WpfViewFactoryUnit
