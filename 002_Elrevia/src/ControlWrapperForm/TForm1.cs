/*
 * Hosts a scanning wrapper inside a VCL form. FormCreate builds the shared WebscanWrapper around
 * this form's window handle and starts a parser thread. The button handlers pass requests to that
 * wrapper and show its results in ListBox1 and Image1. A first command-line parameter puts the
 * form in a hidden mode: it is moved above the screen at creation, and the application window is
 * hidden on show. When the thread terminates, its callback closes the form; a close request
 * detaches that callback before terminating the thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Elrevia.Vcl;
using Dalsa.WebScan.WebscanSchema;
using Dalsa.WebScan.Wrapper;	

namespace ControlWrapperForm
{
   public partial class TForm1 : Elrevia.Vcl.TForm
   {
      public TButton ShowForm;
      public TButton GetScan;
      public TButton DecodeResults;
      public TListBox ListBox1;
      public TButton ShowGrid;
      public TButton Quit;
      public TImage Image1;
      public TButton Button1;
      public TSaveDialog SaveDialog1;
      public TButton BSave;
      public TButton BDebugInfo;
      public TButton BPixelMil;

#region Interface Section
      internal TParserThread ParserThread;
#endregion

      public TForm1(System.ComponentModel.Component AOwner) : base(AOwner)
      {
      }

#region Implementation Section

      public void FormCreate(object Sender)
      {
         // With no first parameter, the form sits at the screen's top-left corner. Otherwise Top =
         // -Height puts it fully above the visible area; for example, a 300-pixel-high form gets
         // Top = -300.
         if (Elrevia.Delphi.Units.System.ParamStr(1) == "")
         {
            this.Top = 0;
            this.Left = 0;
         }
         else
            this.Top = -this.Height;

         // The wrapper has to exist before any click, key or scan message arrives, since every
         // handler below calls it directly.
         ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper = new TorbeRo.TWebscanWrapper(ControlWrapperForm.Units.ControlWrapperForm.Form1, this.Handle); // WndProc wrapping
         ParserThread = new TParserThread(false);
         ParserThread.Priority = TThreadPriority.tpHigher; // (slightly)
         // Ending the parser thread closes the form through OnParserThreadTerminate.
         ParserThread.OnTerminate = OnParserThreadTerminate;		
      }

      public void FormCloseQuery(System.Object Sender, ref bool CanClose)
      {
         if (ParserThread != null)
         {
               // OnTerminate is cleared first so the thread's termination does not call Close
               // again while this close is already under way.
               ParserThread.OnTerminate = null;
               ParserThread.Terminate();
         }
         CanClose = true;
      }

      public void ShowFormClick(System.Object Sender)
      {
         ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper.ShowForm();
      }

      public void GetScanClick(System.Object Sender)
      {
         ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper.GetScan();
      }

	  public void DecodeResultsClick(System.Object Sender)
      {
         // Assigning Items.Text replaces the whole list with one item per line of the returned
         // text.
         ListBox1.Items.Text = ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper.GetDecodeResults();
         Image1.Picture.Bitmap = ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper.GetBitMap();
      }

      public void FormShow(System.Object Sender)
      {
          if (Elrevia.Delphi.Units.System.ParamStr(1) != "")
			Elrevia.Vcl.Units.Windows.ShowWindow(Elrevia.Vcl.Units.Forms.Application.Handle, Elrevia.Vcl.Units.Windows.SW_HIDE);

      }


      public void FormKeyDown(System.Object Sender, ref ushort Key, Elrevia.Vcl.TShiftState Shift)
      {
         ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper.PassOnKeyDown(Key, Shift);
         Key = 0; // so we don't get the original handler executing
      }

      public void ShowGridClick(System.Object Sender)
      {
         ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper.ShowGrid(true, 1);
      }

      public void QuitClick(System.Object Sender)
      {
         Close();
      }

      public void Button1Click(System.Object Sender)
      {
	     TBitmap LBitmap;

	     LBitmap = new TBitmap();
         // Converts the shown bitmap into a fresh temporary one, assigns the temporary back to the
         // image, then frees it.
         PersistDecodeResults.Units.PersistDecodeResults.BitmapToBitmap(ref LBitmap, Image1.Picture.Bitmap);
	     Image1.Picture.Bitmap.Assign(LBitmap);
	     LBitmap.Free();

      }

	  public void BSaveClick(System.Object Sender)
      {
	     if (SaveDialog1.Execute())
         {
		    ListBox1.Items.SaveToFile(SaveDialog1.FileName);
         }
      }

      public void BDebugInfoClick(System.Object Sender)
      {
	     ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper.SaveDebugInfo();
      }

      public void BPixelMilClick(System.Object Sender)
      {
	     int LPixelMil, LMilFactor;
	     string LMessage;

      	 LPixelMil = ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper.GetPixelMil();
	     LMilFactor = ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper.GetMilFactor();
	     // The two %d placeholders are filled in array order; for example, 12 and 3 give "PixelMil
	     // = 12, MilFactor = 3".
	     LMessage = "PixelMil = %d, MilFactor = %d";

	     Elrevia.Vcl.Units.Dialogs.ShowMessageFmt(LMessage, new object[] { LPixelMil, LMilFactor });
		 
      }

#endregion

      internal void OnParserThreadTerminate(System.Object Sender)
      {
	     // Cleared before Close so that this handler runs at most once for the thread.
	     ParserThread.OnTerminate = null;
         Close();
      }

	  /// <summary>
	  /// Messages with ID 1024 sent to the form go straight to the wrapper, passed by reference so
	  /// it can change Msg.
	  /// </summary>
	  [Elrevia.Delphi.MessageMethodAttribute(1024)]
	  public virtual void OnScanMessage (ref TMessage Msg)
	  {
		  ControlWrapperForm.Units.ControlWrapperForm.WebscanWrapper.OnScanMessage(ref Msg);
	  }	
   }
}
