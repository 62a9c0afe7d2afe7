using System.Drawing;
using Elrevia.Vcl;

namespace ControlWrapperForm
{
   /// <summary>
   /// The controls of the form (there is no form resource): created, placed and wired to the
   /// handlers here. Keys reach FormKeyDown before any control.
   /// </summary>
   public partial class TForm1
   {
      protected override void CreateComponents()
      {
         Text = "Form1";
         ClientSize = new Size(640, 330);
         KeyPreview = true;

         ShowForm = NewButton("ShowForm", 0, ShowFormClick);
         GetScan = NewButton("GetScan", 1, GetScanClick);
         DecodeResults = NewButton("DecodeResults", 2, DecodeResultsClick);
         ShowGrid = NewButton("ShowGrid", 3, ShowGridClick);
         Button1 = NewButton("Button1", 4, Button1Click);
         BSave = NewButton("Save", 5, BSaveClick);
         BDebugInfo = NewButton("Debug Info", 6, BDebugInfoClick);
         BPixelMil = NewButton("Pixel Mil", 7, BPixelMilClick);
         Quit = NewButton("Quit", 8, QuitClick);

         ListBox1 = new TListBox(this) { Location = new Point(120, 8), Size = new Size(300, 312), HorizontalScrollbar = true };
         Image1 = new TImage(this) { Location = new Point(428, 8), Size = new Size(204, 204) };
         SaveDialog1 = new TSaveDialog(this) { DefaultExt = "txt", Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*" };
         Controls.Add(ListBox1);
         Controls.Add(Image1);

         OnCreate = FormCreate;
         OnShow = FormShow;
         OnCloseQuery = FormCloseQuery;
         OnKeyDown = FormKeyDown;
      }

      private TButton NewButton(string Caption, int Row, TNotifyEvent Click)
      {
         TButton Button = new TButton(this) { Caption = Caption, Location = new Point(8, 8 + Row * 35), Size = new Size(104, 28) };
         Button.OnClick = Click;
         Controls.Add(Button);
         return Button;
      }
   }
}
