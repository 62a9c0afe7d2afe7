using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Xunit;

namespace IdFTP.Tests
{
	public class ClassReferenceTests
	{
		static IEnumerable<ObjectClassRef> ClassReferences(Type ABase)
		{
			foreach (Type T in typeof(TIdFTP).Assembly.GetTypes())
				if (ABase.IsAssignableFrom(T) && T.IsNested)
					foreach (FieldInfo F in T.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
						if (F.FieldType == T) yield return (ObjectClassRef)F.GetValue(null);
		}

		[Fact]
		public void EveryExceptionIsCreatedThroughItsClassReference()
		{
			int Count = 0;
			foreach (IdException.EIdException.MetaEIdException C in ClassReferences(typeof(IdException.EIdException.MetaEIdException)))
			{
				var E = (Exception)C.Create("raised");
				Assert.Equal(C.InstanceType, E.GetType());
				Assert.Equal("raised", E.Message);
				Assert.Equal(C.InstanceType, C.Create().GetType());
				Count++;
			}
			Assert.Equal(49, Count);
		}

		[Fact]
		public void EveryComponentIsCreatedThroughItsClassReferenceWithItsOwner()
		{
			var Owner = new IdSMTPRelay.TIdSMTPRelay();
			int Count = 0;
			foreach (IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent C in ClassReferences(typeof(IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent)))
			{
				object O = C.Create(Owner);
				if (C.InstanceType.IsAbstract)
				{
					Assert.Null(O);
					continue;
				}
				Assert.Equal(C.InstanceType, O.GetType());
				Assert.Same(Owner, TComponentHelper.get_Owner((Component)O));
				Count++;
			}
			Assert.Equal(Count, TComponentHelper.get_ComponentCount(Owner));
			Assert.True(Count > 40);
		}

		[Fact]
		public void ClassReferencesLinkToTheParentsThatExist()
		{
			Assert.Same(IdExplicitTLSClientServerBase.TIdExplicitTLSClient.MetaTIdExplicitTLSClient.Instance, TIdFTP.MetaTIdFTP.Instance.FClassParent);
			Assert.Same(IdMessageClient.TIdMessageClient.MetaTIdMessageClient.Instance, IdSMTPBase.TIdSMTPBase.Meta.Instance.FClassParent);
			Assert.Same(IdExplicitTLSClientServerBase.TIdExplicitTLSServer.MetaTIdExplicitTLSServer.Instance, IdSMTPServer.TIdSMTPServer.Meta.Instance.FClassParent);
			Assert.Equal("TIdExplicitTLSClient", TObjectHelper.ClassName(TObjectHelper.ClassParent(TIdFTP.MetaTIdFTP.Instance)));
		}

		[Fact]
		public void AbstractClassReferenceCreatesNothing()
		{
			Assert.Null(IdSMTPBase.TIdSMTPBase.Meta.Instance.Create());
		}
	}

	public class ReplyEndMarkerTests
	{
		[Theory]
		[InlineData("226 Transfer complete", true)]
		[InlineData("226", true)]
		[InlineData("22", true)]
		[InlineData("226-Ready for more", false)]
		[InlineData("2x6 Transfer complete", false)]
		[InlineData("abc", false)]
		[InlineData("", false)]
		[InlineData(null, false)]
		public void FTPReplyEndsOnCodeAndSpace(string ALine, bool AEnd)
		{
			IdReply.TIdReply.MetaTIdReply C = IdReplyFTP.TIdReplyFTP.MetaTIdReplyFTP.Instance;
			Assert.Equal(AEnd, C.IsEndMarker(ALine));
		}

		[Theory]
		[InlineData("+OK 2 messages", true)]
		[InlineData("+OK", true)]
		[InlineData("-ERR no such message", true)]
		[InlineData("-ERR", true)]
		[InlineData("+OK-more follows", false)]
		[InlineData("hello", false)]
		[InlineData("", false)]
		public void POP3ReplyEndsUnlessTheCodeIsFollowedByADash(string ALine, bool AEnd)
		{
			IdReply.TIdReply.MetaTIdReply C = IdReplyPOP3.TIdReplyPOP3.MetaTIdReplyPOP3.Instance;
			Assert.Equal(AEnd, C.IsEndMarker(ALine));
		}
	}

	public class SASLTests
	{
		static string Name(IdSASL.TIdSASL.MetaTIdSASL C)
		{
			byte[] Data = C.ServiceName().Data;
			Assert.Equal(21, Data.Length);
			return Encoding.ASCII.GetString(Data, 1, Data[0]);
		}

		[Fact]
		public void MechanismsReportTheirServiceNames()
		{
			Assert.Equal("CRAM-MD5", Name(IdSASL_CRAM_MD5.TIdSASLCRAMMD5.Meta.Instance));
			Assert.Equal("PLAIN", Name(IdSASLPlain.TIdSASLPlain.Meta.Instance));
			Assert.Equal("SKEY", Name(IdSASLSKey.TIdSASLSKey.Meta.Instance));
		}
	}

	public class SessionListTests
	{
		[Fact]
		public void KeepsItsTimeoutAndRaisesItsStartAndEndEvents()
		{
			var List = Assert.IsType<IdCustomHTTPServer.TIdHTTPCustomSessionList>(IdCustomHTTPServer.TIdHTTPCustomSessionList.MetaTIdHTTPCustomSessionList.Instance.Create(null));
			var Session = new IdCustomHTTPServer.TIdHTTPSession();
			object Started = null, Ended = null;
			List.SessionTimeout = 600000;
			List.OnSessionStart += S => Started = S;
			List.OnSessionEnd += S => Ended = S;

			List.get_OnSessionStart()(Session);
			List.get_OnSessionEnd()(Session);

			Assert.Equal(600000, List.SessionTimeout);
			Assert.Same(Session, Started);
			Assert.Same(Session, Ended);
		}

		[Fact]
		public void RemovingAnotherHandlerKeepsTheStoredOne()
		{
			var List = new IdCustomHTTPServer.TIdHTTPCustomSessionList();
			IdCustomHTTPServer.TOnSessionEndEvent Stored = S => { }, Other = S => { };
			List.OnSessionEnd += Stored;
			List.OnSessionEnd -= Other;
			Assert.Same(Stored, List.get_OnSessionEnd());
			List.OnSessionEnd -= Stored;
			Assert.Null(List.get_OnSessionEnd());
		}
	}
}
