/*
 * Fills two menu items with standard sentences taken from the shared sentence handler, grouping
 * them under Stage and then Category submenus. Each sentence item's Tag is its 1-based position in
 * its list, made negative for the vendor list and positive for the user list, and its click goes
 * to SentenceItemClick. ReplaceMenuItem rebuilds both menus. When the user list can be edited, it
 * adds a separator and an entry that opens the sentence edit dialog. The dialog starts with the
 * text currently selected in the active edit control.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using SentenceHandlerUnit;
using SentenceEditFormUnit;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using SentenceMenuBuilderUnit.Units;

namespace SentenceMenuBuilderUnit
{
	[global::Elrevia.Delphi.TUnitName("SentenceMenuBuilderUnit")]
	public partial class TSentenceMenuBuilder
	{
		/// <summary>
		/// The seed text is the selection in the active control when that control is a TCustomEdit,
		/// and empty otherwise.
		/// </summary>
		internal void AddSentencesItemClick(object Sender)
		{
			global::System.String SelText;
			if ((Elrevia.Vcl.Units.Forms.Screen.ActiveControl != null) && (Elrevia.Vcl.Units.Forms.Screen.ActiveControl is Elrevia.Vcl.TCustomEdit))
			{
				SelText = (Elrevia.Vcl.Units.Forms.Screen.ActiveControl as Elrevia.Vcl.TCustomEdit).SelText;
			}
			else
			{
				SelText = "";
			}
			// A negative Tag opens the vendor list and anything else opens the user list. The
			// entry added by ReplaceMenuItem has Tag 1, so it always opens the user list.
			if (global::System.Convert.ToInt32((Sender as Elrevia.Vcl.TMenuItem).Tag) < 0)
			{
				TSentenceEditForm.ShowDlg(TSentenceEditForm.TSentenceEditFormClassType.Instance, TSentenceHandler.GetInstance(TSentenceHandler.SentenceHandlerKind.Instance).VendorsList, SelText);
			}
			else
			{
				TSentenceEditForm.ShowDlg(TSentenceEditForm.TSentenceEditFormClassType.Instance, TSentenceHandler.GetInstance(TSentenceHandler.SentenceHandlerKind.Instance).UserList, SelText);
			}
		}
		/// <summary>
		/// Rebuilds MenuItem from scratch. A null or empty list leaves the menu empty and disabled.
		/// Sentences with an empty Stage fit neither branch and are skipped. A Stage with no
		/// Category puts the item straight under the stage item. A Stage with a Category puts it
		/// under a stage, then category, submenu.
		/// </summary>
		internal void InsertItems(TSentenceList SentenceList, Elrevia.Vcl.TMenuItem MenuItem, bool ChgSignOnTag)
		{
			MenuItem.Clear();
			TSentence Sentence;
			Elrevia.Vcl.TMenuItem SubMenuItem = null;
			Elrevia.Vcl.TMenuItem Item;
			int I;
			Elrevia.Vcl.TMenuItem StageMenuItem;
			if ((SentenceList != null) && (SentenceList.Count > 0))
			{
				MenuItem.Enabled = true;
				for (I = 0; I <= (SentenceList.Count - 1); I++)
				{
					Sentence = SentenceList[I];
					bool Handled = false;
					// The emptiness checks use the untrimmed Stage and Category, but the captions
					// are trimmed. So a Stage made only of spaces passes this check and gives a
					// stage item with an empty caption.
					if (!Handled && !Elrevia.Delphi.Units.System.CompareText(Sentence.Stage, "").Equals(0) && Elrevia.Delphi.Units.System.CompareText(Sentence.Category, "").Equals(0))
					{
						// The search is recursive and starts at MenuItem itself. A stage name that
						// matches, ignoring case, the root's caption or any deeper caption
						// therefore reuses that item instead of adding a new one.
						StageMenuItem = InternalFindMenuItem(MenuItem, SysUtils.Trim(Sentence.Stage));
						if (StageMenuItem == null)
						{
							StageMenuItem = new Elrevia.Vcl.TMenuItem(null);
							StageMenuItem.Caption = SysUtils.Trim(Sentence.Stage);
							MenuItem.Add(StageMenuItem);
						}
						Item = new Elrevia.Vcl.TMenuItem(null);
						Item.Caption = Sentence.Description;
						Item.OnClick = new Elrevia.Vcl.TNotifyEvent(this.SentenceItemClick);
						// Adding 1 keeps index 0 away from Tag 0, where the sign could not tell
						// the lists apart. For example, the third sentence (I = 2) gets Tag -3 in
						// the vendor menu and 3 in the user menu.
						Item.Tag = Elrevia.Vcl.Units.Math.IfThen(ChgSignOnTag, -(I + 1), I + 1);
						StageMenuItem.Add(Item);
						Handled = true;
					}
					if (!Handled && !Elrevia.Delphi.Units.System.CompareText(Sentence.Stage, "").Equals(0) && !Elrevia.Delphi.Units.System.CompareText(Sentence.Category, "").Equals(0))
					{
						StageMenuItem = InternalFindMenuItem(MenuItem, SysUtils.Trim(Sentence.Stage));
						if (StageMenuItem == null)
						{
							StageMenuItem = new Elrevia.Vcl.TMenuItem(null);
							StageMenuItem.Caption = SysUtils.Trim(Sentence.Stage);
							MenuItem.Add(StageMenuItem);
						}
						// Only the stage item's direct children are searched, so a category is
						// unique within its stage but may repeat under other stages.
						SubMenuItem = InternalFindSubMenuItem(StageMenuItem, SysUtils.Trim(Sentence.Category));
						if (SubMenuItem == null)
						{
							SubMenuItem = new Elrevia.Vcl.TMenuItem(null);
							SubMenuItem.Caption = SysUtils.Trim(Sentence.Category);
							StageMenuItem.Add(SubMenuItem);
						}
						Item = new Elrevia.Vcl.TMenuItem(null);
						Item.Caption = Sentence.Description;
						Item.OnClick = new Elrevia.Vcl.TNotifyEvent(this.SentenceItemClick);
						Item.Tag = Elrevia.Vcl.Units.Math.IfThen(ChgSignOnTag, -(I + 1), I + 1);
						SubMenuItem.Add(Item);
						Handled = true;
					}
				}
			}
			else
			{
				MenuItem.Enabled = false;
			}
		}
		/// <summary>
		/// Vendor items get negative tags and user items positive ones. When the user list can be
		/// edited, the user menu is re-enabled even if InsertItems disabled it for being empty. A
		/// separator is added only when sentence items are already there.
		/// </summary>
		public void ReplaceMenuItem(Elrevia.Vcl.TMenuItem VendorMenuItem, Elrevia.Vcl.TMenuItem UserMenuItem)
		{
			InsertItems(TSentenceHandler.GetInstance(TSentenceHandler.SentenceHandlerKind.Instance).VendorsList, VendorMenuItem, true);
			this.InsertItems(TSentenceHandler.GetInstance(TSentenceHandler.SentenceHandlerKind.Instance).UserList, UserMenuItem, false);
			if (TSentenceHandler.GetInstance(TSentenceHandler.SentenceHandlerKind.Instance).UserList.CanBeChanged)
			{
				UserMenuItem.Enabled = true;
				if (UserMenuItem.Count > 0)
				{
					Elrevia.Vcl.TMenuItem SepMenuItem = new Elrevia.Vcl.TMenuItem(null);
					SepMenuItem.Caption = "-";
					UserMenuItem.Add(SepMenuItem);
				}
				Elrevia.Vcl.TMenuItem AddMenuItem = new Elrevia.Vcl.TMenuItem(null);
				AddMenuItem.Caption = AuditAppRes.Properties.Resources.SentenceMenuBuilder_CreateAndChangeStandardTexts;
				AddMenuItem.Tag = 1;
				AddMenuItem.OnClick = new Elrevia.Vcl.TNotifyEvent(this.AddSentencesItemClick);
				UserMenuItem.Add(AddMenuItem);
			}
		}
		/// <summary>
		/// Creates the shared builder on the first call and returns that same object on every later
		/// call.
		/// </summary>
		[TMethod(0x04)]
		public static TSentenceMenuBuilder GetInstance(TSentenceMenuBuilderClassType Self)
		{
			if (Units.SentenceMenuBuilderUnit.SentenceMenuBuilder == null) Units.SentenceMenuBuilderUnit.SentenceMenuBuilder = new TSentenceMenuBuilder();
			return Units.SentenceMenuBuilderUnit.SentenceMenuBuilder;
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
		public static string ClassName(TSentenceMenuBuilderClassType Self)
		{
			string Result;
			Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static bool ClassNameIs(TSentenceMenuBuilderClassType Self, [In] string Name)
		{
			bool Result;
			Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		[return: global::Elrevia.Delphi.TAliasType(typeof(global::Elrevia.Delphi.ObjectClassRef))]
		[TMethod(0x04)]
		public static global::Elrevia.Delphi.ObjectClassRef ClassParent(TSentenceMenuBuilderClassType Self)
		{
			global::Elrevia.Delphi.ObjectClassRef Result;
			Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static System.Type ClassInfo(TSentenceMenuBuilderClassType Self)
		{
			System.Type Result;
			Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		[TMethod(0x04)]
		public static bool InheritsFrom(TSentenceMenuBuilderClassType Self, global::Elrevia.Delphi.ObjectClassRef AClass)
		{
			bool Result;
			Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		[TMethod(0x04)]
		public static System.Reflection.MemberInfo MethodAddress(TSentenceMenuBuilderClassType Self, [In] string AName)
		{
			System.Reflection.MemberInfo Result;
			Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		[TMethod(0x04)]
		public static string MethodName(TSentenceMenuBuilderClassType Self, System.Reflection.MemberInfo ACode)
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
		static TSentenceMenuBuilder()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::SentenceMenuBuilderUnit.Units.SentenceMenuBuilderUnit).TypeHandle);
		}
		/// <summary>
		/// Searches depth-first, checking StartItem before its children in order, and compares
		/// captions ignoring case. It returns the first match, or null when StartItem is null or
		/// nothing matches.
		/// </summary>
		private static Elrevia.Vcl.TMenuItem InternalFindMenuItem(Elrevia.Vcl.TMenuItem StartItem, string Text)
		{
			Elrevia.Vcl.TMenuItem Result = null;
			int J;
			int I;
			Elrevia.Vcl.TMenuItem Item;
			if (StartItem != null)
			{
				if (Elrevia.Delphi.Units.System.CompareText(StartItem.Caption, Text).Equals(0))
				{
					Result = StartItem;
				}
				else
				{
					J = (StartItem.Count - 1);
					I = 0;
					if (I <= J)
					{
						J = (J + 1);
						do
						{
							Item = InternalFindMenuItem(StartItem.get_Items(I), Text);
							if (Item != null)
							{
								Result = Item;
								break;
							}
							I = (I + 1);
						}
						while (I != J);
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Checks only the direct children of StartItem and returns the first caption equal to Text
		/// ignoring case, or null. StartItem must not be null, because its Count is read straight
		/// away.
		/// </summary>
		private static Elrevia.Vcl.TMenuItem InternalFindSubMenuItem(Elrevia.Vcl.TMenuItem StartItem, string Text)
		{
			Elrevia.Vcl.TMenuItem Result;
			int J;
			int I;
			global::System.String ItemText;
			Result = null;
			J = (StartItem.Count - 1);
			I = 0;
			if (I <= J)
			{
				J = (J + 1);
				do
				{
					ItemText = StartItem.get_Items(I).Caption;
					if (Elrevia.Delphi.Units.System.CompareText(ItemText, Text).Equals(0))
					{
						Result = StartItem.get_Items(I);
						break;
					}
					I = (I + 1);
				}
				while (I != J);
			}
			return Result;
		}
	}
}
