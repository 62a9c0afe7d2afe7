/*
 * Class-reference objects for three types: a single post connection, the TPostConnections
 * collection and TSortedFormMdGroupList. Each static constructor stores its instance before
 * running the produced type's class constructor, and none of the constructors sets a parent link
 * here. A post connection is built from an app storage unit, an owning TPostConnections, a post
 * string and a checked state, and the collection reference offers three overloaded Create methods.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples.Spin;//implicit uses
using BaseAppStorageUnit;
using CommonTypesUnit;
using FinancialYearsManagerUnit;
using GraphRowAttIdUnit;
using InitialPageUnit;
using Cyvevia.CyveviaExchange.CyveviaExchangeDepartmentCommon;
using MvGraphicalAuditorUnit;
using MvModelUnit;
using System;
using DelphiHelper;
namespace PostConnectionUnit
{
	public partial class TPostConnection
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class PostConnectionFactory : ObjectClassRef
		{
			public PostConnectionFactory()
			{
				FInstanceTypeHandle = typeof(TPostConnection).TypeHandle;
			}
		    static PostConnectionFactory()
			{
				PostConnectionFactoryInstance = new PostConnectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPostConnection).TypeHandle);
			}
			/// <summary>
			/// The owning collection is passed in as given; this method does not create one.
			/// </summary>
			public virtual System.Object Create(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TPostConnections Owner, System.String Post, System.Boolean Checked)
			{
				return new TPostConnection(AppStorageUnit, Owner, Post, Checked);
			}
		}
	}
	public partial class TPostConnections : IPostConnections, System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class PostConnectionsFactory : ObjectClassRef
		{
			public PostConnectionsFactory()
			{
				FInstanceTypeHandle = typeof(TPostConnections).TypeHandle;
			}
		    static PostConnectionsFactory()
			{
				PostConnectionsFactoryInstance = new PostConnectionsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPostConnections).TypeHandle);
			}
			/// <summary>
			/// Overloads are chosen by argument types at compile time: a TStrMd picks this one, an
			/// app storage unit with a string picks the next, and no arguments picks the last.
			/// </summary>
			public virtual System.Object Create(TStrMd ConnectionModel)
			{
				return new TPostConnections(ConnectionModel);
			}
			/// <summary>
			/// ConnectionStr is passed on unchanged; this overload does no parsing itself.
			/// </summary>
			public virtual System.Object Create(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.In] System.String ConnectionStr)
			{
				return new TPostConnections(AppStorageUnit, ConnectionStr);
			}
			public virtual System.Object Create()
			{
				return new TPostConnections();
			}
		}
	}
	public partial class TSortedFormMdGroupList : ISortedFormMdGroupList, System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class SortedFormMdGroupListFactory : ObjectClassRef
		{
			public SortedFormMdGroupListFactory()
			{
				FInstanceTypeHandle = typeof(TSortedFormMdGroupList).TypeHandle;
			}
		    static SortedFormMdGroupListFactory()
			{
				SortedFormMdGroupListFactoryInstance = new SortedFormMdGroupListFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSortedFormMdGroupList).TypeHandle);
			}
			/// <summary>
			/// Takes no arguments, so the list starts however the parameterless constructor leaves
			/// it.
			/// </summary>
			public virtual System.Object Create()
			{
				return new TSortedFormMdGroupList();
			}
		}
	}
}
