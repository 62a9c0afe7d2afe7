/*
 * Lets the user attach selection queries to one post and its audit steps, or, in template mode,
 * maintain the shared list of template queries. Init stores the storage unit, post and mode, then
 * builds the tree (post root, the post-level query node and each step from the post's step list,
 * each with its connected queries) and sizes the owner-drawn list of all queries. Init must run
 * before any handler, because Queries() and the tree builders read the stored storage unit. Tree
 * selection or list clicks set FActiveQuery, which UpdateQueryGridWithActiveQuery spreads over the
 * eight-column detail grid, while an idle hook keeps button states current through UpdateVisual.
 * After a template-mode session, Done writes the connections back, restores normal mode and saves
 * the queries to the templates file.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using CYVEVIAMessagesUnit;
using Elrevia.Vcl.Units;
using AuditAppRes.Properties;
using CSharpApplicationEventsUnit;
using BaseAppStorageUnit;
using MvModelUnit;
using AuditStorageUnit;
using MvAuditStepModelsUnit;
using AptaSelectionTypesUnit;
using TaStatementUnit;
using ColorStyleUnit;
using ReAptaSelectionTypeUnit;
using AptaSelectionQueryFormUnit;
using CompDataUnit;
using CyveviaFormattingUnit;
using AmountExpressionUnit;
using TaExpressionUnit;
namespace AuditStepSelectionQueriesFrameUnit
{

  [TUnitNameAttribute("AuditStepSelectionQueriesFrameUnit")]
  public partial class TAuditStepSelectionQueriesFrame : TFrame
  {
    public TPanel TopPanel;
    public TPanel Panel1;
    public TTreeView AuditStepTreeView;
    public TPanel Panel3;
    public TPanel Panel4;
    public TSpeedButton AddToTreeSpeedButton;
    public TSplitter Splitter1;
    public TPanel BottomPanel;
    public TPageControl BottomPageControl;
    public TTabSheet AuditStepTabSheet;
    public TLabel AuditStepCaptionLabel;
    public TMemo AuditStepDescriptionMemo;
    public TTabSheet QueryTabSheet;
    public TStringGrid QueryStringGrid;
    public TLabel LabelAuditStepTreeLabel;
    public TLabel AllSelectionQueriesLabel;
    public TDrawGrid AllSelectionQueriesDrawGrid;
    public TButton EditQueryButton;
    public TSpeedButton NewUserQuerySpeedButton;
    public TSpeedButton NewTemplateQuerySpeedButton;
    public TSpeedButton DeleteTemplateQuerySpeedButton;
    public TSpeedButton DeleteUserQuerySpeedButton;
    public TImageList TreeImageList;
    public TSpeedButton AddAllQueriesToItsDefaultStepsSpeedButton;
    /// <summary>
    /// Created without an owner in the constructor and freed in Destroy; its OnIdle handler calls
    /// UpdateVisual, so button enabling is recomputed whenever the application goes idle.
    /// </summary>
    CSharpApplicationEventsUnit.TCSharpApplicationEvents ApplicationEvents;
    /// <summary>
    /// Pixel margins shared by the measuring code (DrawLocalRect,
    /// UpdateRowCountAndHeightsOfQueryList) and the drawing code
    /// (AllSelectionQueriesDrawGridDrawCell), so measured and painted text wrap to the same width.
    /// </summary>
    const byte cVertMargin = 8;
    const byte cVertOffsetCaptionDescription = 4;
    const byte cBottomMargin = 8;
    const byte cLeftMargin = 8;
    const byte cRightMargin = 8;
    // DT_WORDBREAK or DT_EXTERNALLEADING or DT_NOPREFIX
    const uint cDrawTextFormat = 2576;
    // cDrawTextFormat or DT_RIGHT
    const uint cDrawTextRightFormat = 2578;
    // cDrawTextFormat or DT_CALCRECT
    const uint cCalcTextFormat = 3600;
    /// <summary>
    /// Set by Init; every cast to TAuditStorageUnit in this class assumes the storage passed to
    /// Init is of that type.
    /// </summary>
    BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
    /// <summary>
    /// Post identifier passed to the handler calls that find the post model, its visual name and
    /// its template connections.
    /// </summary>
    string FPost;
    /// <summary>
    /// Switches the frame between editing the shared template queries (true) and attaching copies
    /// to one post's steps (false).
    /// </summary>
    bool FTemplateMode = false;
    /// <summary>
    /// Query shown in the bottom detail grid and opened by the edit button; null when a step, post
    /// or nothing is selected.
    /// </summary>
    TAptaSelectionQuery FActiveQuery;
    /// <summary>
    /// Reads AuditStepTreeView.Selected rather than Node. Step nodes show header and text, post
    /// nodes hide both, query nodes show the query tab; each clears or sets FActiveQuery.
    /// </summary>
    public void AuditStepTreeViewChange(object Sender, TTreeNode Node)
    {
      object Data;
      Data = AuditStepTreeView.Selected.Data;
      // The root node carries null Data, so selecting it leaves FActiveQuery, the active page and
      // the detail grid unchanged.
      if (Data != null)
      {
        if (Data is TStepMd)
        {
          FActiveQuery = null;
          BottomPageControl.ActivePage = AuditStepTabSheet;
          AuditStepCaptionLabel.Caption = (Data as TStepMd).Header;
          AuditStepDescriptionMemo.Text = (Data as TStepMd).Text;
          AuditStepCaptionLabel.Visible = true;
          AuditStepDescriptionMemo.Visible = true;
        }
        else if (Data is TPostMd)
        {
          FActiveQuery = null;
          BottomPageControl.ActivePage = AuditStepTabSheet;
          AuditStepCaptionLabel.Visible = false;
          AuditStepDescriptionMemo.Visible = false;
        }
        else if (Data as TAptaSelectionQuery != null)
        {
          FActiveQuery = Data as TAptaSelectionQuery;
          BottomPageControl.ActivePage = QueryTabSheet;
        }
        // Refreshes the detail grid for whatever FActiveQuery now is; with null it clears row 1.
        UpdateQueryGridWithActiveQuery();
      };
      UpdateVisual();
    }

    /// <summary>
    /// Only switches to the query tab; FActiveQuery is not changed here.
    /// </summary>
    public void AllSelectionQueriesListBoxClick(object Sender)
    {
      BottomPageControl.ActivePage = QueryTabSheet;
    }

    /// <summary>
    /// Owner-draws one row of the query list: bold caption over a plain description, inside
    /// margins, on an active, odd or even row colour.
    /// </summary>
    public void AllSelectionQueriesDrawGridDrawCell(object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State)
    {
      TControlCanvas Canvas;
      int H;
      string s;
      string SelectionQueryCaption;

      Canvas = new TControlCanvas();
      Canvas.Control = AllSelectionQueriesDrawGrid;
      // Shading example: ARow 2 gives (2-1)%2 = 1, odd colour; ARow 1 gives 0, even colour; ARow 0
      // gives -1 in C#, also even. The current row overrides both.
      if (AllSelectionQueriesDrawGrid.Row == ARow) 
        Canvas.Brush.Color = TColorStyle.GetEndlessActiveRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme); 
      else if ((ARow - 1) % 2 == 1) 
        Canvas.Brush.Color = TColorStyle.GetEndlessOddRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme); 
      else 
        Canvas.Brush.Color = TColorStyle.GetEndlessEvenRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
      Canvas.FillRect(Rect);
      // The drawing rectangle is narrowed to the first column minus both margins, the same width
      // DrawLocalRect measures with, so the measured heights match the wrapped text.
      Rect.Right = Rect.Left + AllSelectionQueriesDrawGrid.get_ColWidths(0);
      Rect.Left = Rect.Left + cLeftMargin;
      Rect.Right = Rect.Right - cRightMargin;
      Rect.Top = Rect.Top + cVertMargin;
      Canvas.Font.Style = TFontStyles.fsBold;
      // The grid keeps at least one row even with an empty list, so row indices beyond the list
      // are filled but get no text.
      if (ARow < Queries().Count)
      {
        SelectionQueryCaption = TAptaSelectionQueriesHandler.GetSelectionQueryCaption(TAptaSelectionQueriesHandler.CaptionStyle.Instance, FAppStorageUnit, Queries().get_Items(ARow));
        // The caption is measured in bold so the description starts below it plus the
        // caption/description offset.
        H = DrawLocalRect(Canvas, SelectionQueryCaption, true) + cVertOffsetCaptionDescription;
        DrawRect(Canvas, Rect, SelectionQueryCaption);
        Rect.Top = Rect.Top + H;
        Canvas.Font.Style =  new TFontStyles();
        // Recomputes the full row height with the formula of UpdateRowCountAndHeightsOfQueryList;
        // e.g. caption 16 and description 32 give 8+16+4+32+8 = 68. When this exceeds the set row
        // height a debug message is written and the text is still drawn, possibly clipped.
        H = cVertMargin + H + DrawLocalRect(Canvas, Queries().get_Items(ARow).Description, false) + cVertMargin;
        if (H > AllSelectionQueriesDrawGrid.get_RowHeights(ARow) )
        {
          s = SysUtils.IntToStr(H) + " <> " + SysUtils.IntToStr(AllSelectionQueriesDrawGrid.get_RowHeights(ARow));
          Windows.OutputDebugString(s);
        }
        DrawRect(Canvas, Rect, Queries().get_Items(ARow).Description);
      };
      // Each call creates and frees its own canvas bound to the grid.
      Canvas.Free();

    }

    public void AllSelectionQueriesDrawGridSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect)
    {
    }

    /// <summary>
    /// Only template mode takes the clicked list row as active query; in normal mode active queries
    /// come only from tree nodes.
    /// </summary>
    public void AllSelectionQueriesDrawGridClick(object Sender)
    {
      if (FTemplateMode && AllSelectionQueriesDrawGrid.Row < Queries().Count)
      {
        FActiveQuery = Queries().get_Items(AllSelectionQueriesDrawGrid.Row);
        BottomPageControl.ActivePage = QueryTabSheet;
        UpdateQueryGridWithActiveQuery();
      };
      UpdateVisual();
    }

    /// <summary>
    /// Row 0 is a bold header; in data rows column 0 shows the active query caption in bold above
    /// the cell text, other cells show their text.
    /// </summary>
    public void QueryStringGridDrawCell(object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State)
    {
      TControlCanvas Canvas;

      Canvas = new TControlCanvas();
      Canvas.Control = QueryStringGrid;
      if (ARow == 0)
      {
        Canvas.Font.Style = TFontStyles.fsBold;
        Canvas.Brush.Color = TColorStyle.GetEndlessFixedColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
      }
      else if (QueryStringGrid.Row == ARow) 
        Canvas.Brush.Color = TColorStyle.GetEndlessActiveRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme); 
      else if ((ARow - 1) % 2 == 1) 
        Canvas.Brush.Color = TColorStyle.GetEndlessOddRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme); 
      else 
        Canvas.Brush.Color = TColorStyle.GetEndlessEvenRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
      Canvas.FillRect(Rect);
      Rect.Left = Rect.Left + 2;
      // The caption's measured height moves the top down so the description from the cell is drawn
      // under it.
      if (ACol == 0 && ARow > 0)
      {
        Canvas.Font.Style = TFontStyles.fsBold;
        int H;
        string Caption;

        if (FActiveQuery != null) Caption = FActiveQuery.Caption; else Caption = "";
        H = DrawCellLocalRect(Canvas, ACol, Caption);
        DrawCellRect(Canvas, ACol, ARow, Rect, Caption);
        Rect.Top = Rect.Top + H;
        Canvas.Font.Style =  new TFontStyles();
        DrawCellRect(Canvas, ACol, ARow, Rect, QueryStringGrid.get_Cells(ACol, ARow));
      }
      else DrawCellRect(Canvas, ACol, ARow, Rect, QueryStringGrid.get_Cells(ACol, ARow));
      Canvas.Free();

    }

    /// <summary>
    /// Attaches the query at the list's current row to the selected post or step node. Because the
    /// else belongs to the inner if, the step branch also needs a non-null selection with non-null
    /// Data.
    /// </summary>
    public void AddToTreeSpeedButtonClick(object Sender)
    {
      if (AuditStepTreeView.Selected != null && AuditStepTreeView.Selected.Data != null) if (AuditStepTreeView.Selected.Data is TPostMd)
      {
        TPostMd PostMd;

        PostMd = AuditStepTreeView.Selected.Data as TPostMd;
        // Template mode links the very same query instance, so later edits show in every step
        // using it; normal mode stores a copy from Duplicate(true).
        if (FTemplateMode) PostMd.SelectionQueries.Add(Queries().get_Items(AllSelectionQueriesDrawGrid.Row)); else PostMd.SelectionQueries.Add(Queries().get_Items(AllSelectionQueriesDrawGrid.Row).Duplicate(true));
        // Children are rebuilt from the model list rather than appended, keeping node order equal
        // to list order, which DeleteUserQuerySpeedButtonClick relies on.
        AuditStepTreeView.Selected.DeleteChildren();
        AddPostConnectedQueries(AuditStepTreeView.Selected, PostMd);
        AuditStepTreeView.Selected.Expand(true);
      }
      else if (AuditStepTreeView.Selected.Data is TStepMd)
      {
        TStepMd StepMd;

        StepMd = AuditStepTreeView.Selected.Data as TStepMd;
        if (FTemplateMode) StepMd.SelectionQueries.Add(Queries().get_Items(AllSelectionQueriesDrawGrid.Row)); else StepMd.SelectionQueries.Add(Queries().get_Items(AllSelectionQueriesDrawGrid.Row).Duplicate(true));
        AuditStepTreeView.Selected.DeleteChildren();
        AddAuditStepConnectedQueries(AuditStepTreeView.Selected, StepMd);
        AuditStepTreeView.Selected.Expand(true);
      };

    }

    /// <summary>
    /// Adds a blank query to the selected step or post in normal mode only. The else binds to the
    /// inner if, so the post branch also requires normal mode and a selection with Data.
    /// </summary>
    public void NewUserQuerySpeedButtonClick(object Sender)
    {
      if (!FTemplateMode && AuditStepTreeView.Selected != null && AuditStepTreeView.Selected.Data != null) if (AuditStepTreeView.Selected.Data is TStepMd)
      {
        TStepMd StepMd;

        StepMd = AuditStepTreeView.Selected.Data as TStepMd;
        AuditStepTreeView.Selected.DeleteChildren();
        StepMd.SelectionQueries.Add(new TAptaSelectionQuery());
        AddAuditStepConnectedQueries(AuditStepTreeView.Selected, StepMd);
        AuditStepTreeView.Selected.Expand(true);
        // Selecting the new last child makes the fresh query the selected node, so its details
        // appear in the grid.
        AuditStepTreeView.Selected = AuditStepTreeView.Selected.GetLastChild();
      }
      else if (AuditStepTreeView.Selected.Data is TPostMd)
      {
        TPostMd PostMd;

        PostMd = AuditStepTreeView.Selected.Data as TPostMd;
        AuditStepTreeView.Selected.DeleteChildren();
        PostMd.SelectionQueries.Add(new TAptaSelectionQuery());
        AddPostConnectedQueries(AuditStepTreeView.Selected, PostMd);
        AuditStepTreeView.Selected.Expand(true);
      };

    }

    /// <summary>
    /// Opens the query dialog for FActiveQuery and, when it returns true, refreshes every view that
    /// shows that query.
    /// </summary>
    public void EditQueryButtonClick(object Sender)
    {
      bool NewChartOfAccountsTypeActive;

      NewChartOfAccountsTypeActive = ((TAuditStorageUnit)(FAppStorageUnit)).TaQueryManager.NewChartOfAccountsTypeActive();
      if (FActiveQuery != null)
      {
        if (TAptaSelectionQueryForm.ShowDlg(((TAuditStorageUnit)(FAppStorageUnit)).TaQueryManager, FActiveQuery, NewChartOfAccountsTypeActive, FTemplateMode))
        {
          // Template queries may appear in several tree nodes and in the list, so list row heights
          // and all matching node captions are recomputed; in normal mode the active query came
          // from the selected node, so only that node is relabelled.
          if (FTemplateMode)
          {
            UpdateRowCountAndHeightsOfQueryList();
            UpdateAllTreeItemsConnectedToQuery(FActiveQuery);
          }
          else AuditStepTreeView.Selected.Text = TAptaSelectionQueriesHandler.GetSelectionQueryCaption(TAptaSelectionQueriesHandler.CaptionStyle.Instance, FAppStorageUnit, FActiveQuery);
          UpdateQueryGridWithActiveQuery();
        };
        QueryStringGrid.Invalidate();
      };

    }

    /// <summary>
    /// Removes the selected query node and its entry in the parent post or step list.
    /// </summary>
    public void DeleteUserQuerySpeedButtonClick(object Sender)
    {
      if (AuditStepTreeView.Selected != null && AuditStepTreeView.Selected.Data != null && AuditStepTreeView.Selected.Data is TAptaSelectionQuery)
      {
        object Step;

        Step = AuditStepTreeView.Selected.Parent.Data;
        // The node's Index is used as list index; this holds because query children are built in
        // list order and are the parent's only children.
        if (Step is TPostMd) (Step as TPostMd).SelectionQueries.Delete(AuditStepTreeView.Selected.Index); else if (Step is TStepMd) (Step as TStepMd).SelectionQueries.Delete(AuditStepTreeView.Selected.Index);
        AuditStepTreeView.Selected.Data = null;
        AuditStepTreeView.Selected.Delete();
      };

    }

    /// <summary>
    /// Template mode only: appends a blank query, selects its list row and opens the editor on it
    /// at once.
    /// </summary>
    public void NewTemplateQuerySpeedButtonClick(object Sender)
    {
      if (FTemplateMode)
      {
        FActiveQuery = new TAptaSelectionQuery();
        Queries().Add(FActiveQuery);
        UpdateRowCountAndHeightsOfQueryList();
        AllSelectionQueriesDrawGrid.Row =  Queries().Count - 1;
        UpdateQueryGridWithActiveQuery();
        EditQueryButtonClick(null);
      };

    }

    /// <summary>
    /// Template mode only: after confirmation removes the query from the steps through
    /// RemoveSelectionQuery and from the list, then selects a neighbour.
    /// </summary>
    public void DeleteTemplateQuerySpeedButtonClick(object Sender)
    {
      TAptaSelectionQuery DeleteQuery;
      int Index;

      if (FTemplateMode)
      {
        Index = AllSelectionQueriesDrawGrid.Row;
        if (Index >= 0 && Queries().Count > 0)
        {
          DeleteQuery = Queries().get_Items(Index);
          if (TMEPMessages.AskMsg(8000, Resources.AuditStepSelectionQueriesFrame_AskRemoveSelectionQueryFromTemplate, TAskMsgBtn.aqmYesNo) == TAskMsgResult.aqmyes)
          {
            FActiveQuery = null;
            TAuditStepHandler.RemoveSelectionQuery(FAppStorageUnit, DeleteQuery);
            // Row count shrinks by one before the list entry is deleted.
            AllSelectionQueriesDrawGrid.RowCount = AllSelectionQueriesDrawGrid.RowCount - 1;
            Queries().Delete(Index);
            // Keeps the selection in range: with 3 queries and index 2 deleted, 2 remain and the
            // index becomes 1; deleting the last remaining query gives -1, so no query is made
            // active.
            if (Index >= Queries().Count) Index =  Queries().Count - 1;
            if (Index >= 0)
            {
              FActiveQuery = Queries().get_Items(Index);
              AllSelectionQueriesDrawGrid.Row = Index;
            };
            // Tree and list are rebuilt fully, since the removed query may have been attached to
            // several steps.
            InitTreeNodes();
            InitQueryList();
            UpdateQueryGridWithActiveQuery();
            AllSelectionQueriesDrawGrid.Invalidate();
          }
        }
      };

    }

    /// <summary>
    /// Shared query list of the storage unit; usable only after Init has set FAppStorageUnit.
    /// </summary>
    public TAptaSelectionQueries Queries()
    {
      return ((TAuditStorageUnit)(FAppStorageUnit)).AptaSelectionQueriesHandler.Queries;
    }

    /// <summary>
    /// Called on each application idle, so button states follow selection and list changes without
    /// each handler updating them.
    /// </summary>
    public void ApplicationEvents1Idle(object Sender, ref bool Done)
    {
      UpdateVisual();
    }

    public void AllSelectionQueriesDrawGridRowMoved(object Sender, int FromIndex, int ToIndex)
    {
      string DebugOutput;

      DebugOutput = "moved";
      Windows.OutputDebugString(DebugOutput);
    }

    public void AllSelectionQueriesDrawGridTopLeftChanged(object Sender)
    {
      string DebugOutput;

      DebugOutput = "top changed";
      Windows.OutputDebugString(DebugOutput);
    }

    public void QueryStringGridClick(object Sender)
    {
      UpdateVisual();
    }

    public void BottomPageControlChange(object Sender)
    {
      UpdateVisual();
    }

    /// <summary>
    /// Normal mode with a list row: inserts the template connections for this post through the
    /// handler.
    /// </summary>
    public void AddQueryToItsDefaultStepsSpeedButtonClick(object Sender)
    {
      // only if not templatemode and a querylist item is selected
      if (!FTemplateMode && AllSelectionQueriesDrawGrid.Row >= 0)
      {
        TAuditStepHandler.InsertTemplateConnections(FAppStorageUnit, FPost, FTemplateMode);
        Queries().get_Items(AllSelectionQueriesDrawGrid.Row).Duplicate(true);
      }
    }

    /// <summary>
    /// Inserts template connections for this post and rebuilds the tree so the newly connected
    /// queries appear.
    /// </summary>
    public void AddAllQueriesToItsDefaultStepsSpeedButtonClick(object Sender)
    {
      // only if not templatemode
      if (!FTemplateMode)
      {
        TAuditStepHandler.InsertTemplateConnections(FAppStorageUnit, FPost, FTemplateMode);
        InitTreeNodes();
      };

    }

    /// <summary>
    /// Builds the whole tree from scratch: a root for the post, one child for the post model with
    /// its queries, then one child per step with its queries, and expands all.
    /// </summary>
    void InitTreeNodes()
    {
      AuditStepTreeView.Items.Clear();
      TTreeNode StepNode;
      TTreeNode PostNode;
      TStepMd StepMd;
      TPostMd PostMd;
      ModelNode StepListMd;
      int i, N_;

      // The root gets no Data, so handlers treat it as neither step, post nor query.
      PostNode = AuditStepTreeView.Items.AddObjectFirst(null, TAccountConnections.GetVisualPostAndName(FAppStorageUnit, FPost), null);
      PostNode.ImageIndex = 6;
      PostNode.SelectedIndex = PostNode.ImageIndex;
      PostMd = TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FPost, 1);
      // The post model becomes a child node carrying its Id in the caption so post-level queries
      // can be attached, edited and deleted like step queries.
      StepNode = AuditStepTreeView.Items.AddChildObject(PostNode, String.Format(Resources.ReAptaSelectionType_QueryTreesPostConnectionString, PostMd.Id ), PostMd);
      StepNode.ImageIndex = 6;
      StepNode.SelectedIndex = StepNode.ImageIndex;
      AddPostConnectedQueries(StepNode, PostMd);
      // Steps come from the post model's step list; each model is cast to TStepMd.
      StepListMd = PostMd.FindStepListMd();
      N_ = StepListMd.ModelCount() - 1;
      for (i = 0; i <= N_; i++)
      {
        StepMd = (TStepMd)(StepListMd.GetModel(i));
        StepNode = AuditStepTreeView.Items.AddChildObject(PostNode, StepMd.Header, StepMd);
        StepNode.ImageIndex = GetImageIndex(StepMd);
        StepNode.SelectedIndex = StepNode.ImageIndex;
        AddAuditStepConnectedQueries(StepNode, StepMd);
      };
      AuditStepTreeView.FullExpand();

    }

    void InitQueryList()
    {
      UpdateRowCountAndHeightsOfQueryList();
    }

    /// <summary>
    /// Adds one child per query of the post, captioned by the handler and carrying the query as
    /// Data; an empty list adds nothing.
    /// </summary>
    void AddPostConnectedQueries(TTreeNode PostNode, TPostMd PostMd)
    {
      int i, Index_;
      TTreeNode TreeNode;
      TAptaSelectionQuery Query;
      string SelectionQueryCaption;

      i = PostMd.SelectionQueries.Count - 1;
      for (Index_ = 0; Index_ <= i; Index_++)
      {
        Query = PostMd.SelectionQueries.get_Items(Index_);
        SelectionQueryCaption = TAptaSelectionQueriesHandler.GetSelectionQueryCaption(TAptaSelectionQueriesHandler.CaptionStyle.Instance, FAppStorageUnit, Query);
        TreeNode = AuditStepTreeView.Items.AddChildObject(PostNode, SelectionQueryCaption, Query);
        TreeNode.ImageIndex = 5;
        TreeNode.SelectedIndex = TreeNode.ImageIndex;
      };
    }

    /// <summary>
    /// Same as AddPostConnectedQueries but for a step's query list.
    /// </summary>
    void AddAuditStepConnectedQueries(TTreeNode StepNode, TStepMd StepMd)
    {
      int i, Index_;
      TTreeNode TreeNode;
      TAptaSelectionQuery Query;
      string SelectionQueryCaption;

      i = StepMd.SelectionQueries.Count - 1;
      for (Index_ = 0; Index_ <= i; Index_++)
      {
        Query = StepMd.SelectionQueries.get_Items(Index_);
        SelectionQueryCaption = TAptaSelectionQueriesHandler.GetSelectionQueryCaption(TAptaSelectionQueriesHandler.CaptionStyle.Instance, FAppStorageUnit, Query);
        TreeNode = AuditStepTreeView.Items.AddChildObject(StepNode, SelectionQueryCaption, Query);
        TreeNode.ImageIndex = 5;
        TreeNode.SelectedIndex = TreeNode.ImageIndex;
      };
    }

    /// <summary>
    /// Sets one grid row per query (at least one) and sizes each from its bold caption and plain
    /// description; extra empty rows get the default height.
    /// </summary>
    void UpdateRowCountAndHeightsOfQueryList()
    {
      TControlCanvas Canvas;
      int Index_;

      // Math.Max keeps one row when the list is empty.
      AllSelectionQueriesDrawGrid.RowCount = System.Math.Max(1, Queries().Count);
      Canvas = new TControlCanvas();
      Canvas.Control = AllSelectionQueriesDrawGrid;
      for (Index_ = 0; Index_ <=  AllSelectionQueriesDrawGrid.RowCount - 1; Index_++)
      {
        if (Index_ < Queries().Count)
        {
          String SelectionQueryCaption;

          SelectionQueryCaption = TAptaSelectionQueriesHandler.GetSelectionQueryCaption(TAptaSelectionQueriesHandler.CaptionStyle.Instance, FAppStorageUnit, Queries().get_Items(Index_));
          // Height = margin + caption + offset + description + margin, the layout drawn by
          // AllSelectionQueriesDrawGridDrawCell; column 0 width must already be set, as Init does
          // before this runs.
          AllSelectionQueriesDrawGrid.set_RowHeights(Index_, cVertMargin + DrawLocalRect(Canvas, SelectionQueryCaption, true) + cVertOffsetCaptionDescription + DrawLocalRect(Canvas, Queries().get_Items(Index_).Description, false) + cVertMargin ); 
        }
        else AllSelectionQueriesDrawGrid.set_RowHeights(Index_, AllSelectionQueriesDrawGrid.DefaultRowHeight);
      };
      Canvas.Free();
      AllSelectionQueriesDrawGrid.Invalidate();

    }

    /// <summary>
    /// Sizes each detail-grid row to its tallest cell, starting from a minimum of 18.
    /// </summary>
    void UpdateQueryGridRowHeights()
    {
      int Row, Col, H;
      TControlCanvas Canvas;

      Canvas = new TControlCanvas();
      Canvas.Control = QueryStringGrid;
      for (Row = 0; Row <=  QueryStringGrid.RowCount - 1; Row++)
      {
        H = 18;
        for (Col = 0; Col <=  QueryStringGrid.ColCount - 1; Col++)
        {
          // Header cells are measured bold; in data rows column 0 adds the bold caption height to
          // the text height; with no active query the row height is fixed at 24.
          if (Row == 0) H = System.Math.Max(H, DrawColLocalRect(Canvas, Col, QueryStringGrid.get_Cells(Col, Row), true)); 
          else if (FActiveQuery != null)
            if (Col == 0) H = System.Math.Max(H, DrawColLocalRect(Canvas, Col, FActiveQuery.Caption, true) + DrawColLocalRect(Canvas, Col, QueryStringGrid.get_Cells(Col, Row), false)); 
            else H = System.Math.Max(H, DrawColLocalRect(Canvas, Col, QueryStringGrid.get_Cells(Col, Row), false)); 
          else H = 24;
        };
        QueryStringGrid.set_RowHeights(Row, H);
      };
      Canvas.Free();

    }

    /// <summary>
    /// Fills row 1 with the active query's eight columns, matching the column count set by
    /// InitSelectionQueryGridCaptions, or clears row 1 when there is none; row heights are
    /// recomputed either way.
    /// </summary>
    void UpdateQueryGridWithActiveQuery()
    {
      int Col;

      if (FActiveQuery != null)
      {
        ITaNotifyApp TaNotifyApp;

        TaNotifyApp = ((TAuditStorageUnit)(FAppStorageUnit)).TaQueryManager;
        QueryStringGrid.set_Cells(0, 1, FActiveQuery.Description);
        QueryStringGrid.set_Cells(1, 1, FActiveQuery.JournalIdExpression.AsShortText(false, TaNotifyApp));
        QueryStringGrid.set_Cells(2, 1, FActiveQuery.JournalEntryIdExpression.AsShortText(false, TaNotifyApp));
        QueryStringGrid.set_Cells(3, 1, GetDateColumnStr(null, TaNotifyApp, FActiveQuery));
        QueryStringGrid.set_Cells(4, 1, GetTextColumnStr(null, TaNotifyApp, FActiveQuery));
        QueryStringGrid.set_Cells(5, 1, GetAccountsColumnStr());
        QueryStringGrid.set_Cells(6, 1, GetAmountColumnStr(null, TaNotifyApp, FActiveQuery.LedgerEntryAmountExpression));
        QueryStringGrid.set_Cells(7, 1, GetMusColumnStr(TaNotifyApp));
      }
      else
      {
        // The empty case also resets the grid to header plus one row before clearing each cell.
        QueryStringGrid.RowCount = 2;
        for (Col = 0; Col <=  QueryStringGrid.ColCount - 1; Col++)
        {
          QueryStringGrid.set_Cells(Col, 1, "");
        };
      };
      UpdateQueryGridRowHeights();

    }

    /// <summary>
    /// Relabels every tree node whose Data matches Query, starting a recursive pass from each node
    /// in Items.
    /// </summary>
    void UpdateAllTreeItemsConnectedToQuery(TAptaSelectionQuery Query)
    {
      int i, Index_;

      i = AuditStepTreeView.Items.Count - 1;
      for (Index_ = 0; Index_ <= i; Index_++)
      {
        UpdateTreeItemForQueryChange(Query, AuditStepTreeView.Items[Index_]);
      };
    }

    /// <summary>
    /// Derives button states from mode, tree selection, list row and FActiveQuery; template buttons
    /// are only enabled when visible.
    /// </summary>
    void UpdateVisual()
    {
      NewUserQuerySpeedButton.Enabled = !FTemplateMode && AuditStepTreeView.Selected != null && AuditStepTreeView.Selected.Data != null && ((AuditStepTreeView.Selected.Data is TStepMd) || (AuditStepTreeView.Selected.Data is TPostMd));
      DeleteUserQuerySpeedButton.Enabled = AuditStepTreeView.Selected != null && AuditStepTreeView.Selected.Data != null && AuditStepTreeView.Selected.Data is TAptaSelectionQuery;
      if (NewTemplateQuerySpeedButton.Visible) NewTemplateQuerySpeedButton.Enabled = true;
      if (DeleteTemplateQuerySpeedButton.Visible) DeleteTemplateQuerySpeedButton.Enabled = AllSelectionQueriesDrawGrid.Row >= 0 && Queries().Count > 0;
      AddToTreeSpeedButton.Enabled = AllSelectionQueriesDrawGrid.Row >= 0 && Queries().Count > 0 && AuditStepTreeView.Selected != null && AuditStepTreeView.Selected.Data != null && ((AuditStepTreeView.Selected.Data is TStepMd) || (AuditStepTreeView.Selected.Data is TPostMd));
      EditQueryButton.Enabled = FActiveQuery != null;
      AddAllQueriesToItsDefaultStepsSpeedButton.Visible = !FTemplateMode;

    }

    /// <summary>
    /// TemplateMode true first switches the queries to template mode and inserts template
    /// connections for all posts, so the tree built below reflects them.
    /// </summary>
    public void Init(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool TemplateMode)
    {
      if (TemplateMode)
      {
        TAuditStepHandler.ActivateTemplateModeOnSelectionQueries(AppStorageUnit);
        TAuditStepHandler.InsertTemplateConnectionsForAllPosts(AppStorageUnit, TemplateMode);
      };
      // Fields are set before InitTreeNodes and InitQueryList, which read FAppStorageUnit, FPost
      // and FTemplateMode.
      FActiveQuery = null;
      FAppStorageUnit = AppStorageUnit;
      FPost = Post;
      FTemplateMode = TemplateMode;
      BottomPageControl.ActivePage = AuditStepTabSheet;
      // Both tabs are hidden, so the page changes only by code in the selection handlers.
      AuditStepTabSheet.TabVisible = false;
      QueryTabSheet.TabVisible = false;
      InitSelectionQueryGridCaptions(null, QueryStringGrid);
      // Column 0 width is set before InitQueryList because row heights are measured against it.
      AllSelectionQueriesDrawGrid.set_ColWidths(0, AllSelectionQueriesDrawGrid.ClientWidth - Windows.GetSystemMetrics(2));
      InitTreeNodes();
      InitQueryList();
      NewUserQuerySpeedButton.Visible = !FTemplateMode;
      DeleteUserQuerySpeedButton.Visible = true;
      NewTemplateQuerySpeedButton.Visible = FTemplateMode;
      DeleteTemplateQuerySpeedButton.Visible = FTemplateMode;
      // Centres the add button vertically beside the tree and places the add-all button right
      // below it.
      AddToTreeSpeedButton.Top = AuditStepTreeView.Top + (AuditStepTreeView.Height - AddToTreeSpeedButton.Height) / 2;
      AddAllQueriesToItsDefaultStepsSpeedButton.Top = AddToTreeSpeedButton.Top + AddToTreeSpeedButton.Height;
      UpdateVisual();
    }

    /// <summary>
    /// Hooks the idle event used to refresh button states.
    /// </summary>
    public TAuditStepSelectionQueriesFrame(System.ComponentModel.Component AOwner) : base(AOwner)
    {

      ApplicationEvents = new CSharpApplicationEventsUnit.TCSharpApplicationEvents(null);
      ApplicationEvents.OnIdle = ApplicationEvents1Idle;
    }

    /// <summary>
    /// Disposed_ guards against running the teardown twice.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        // Detaching OnChange keeps page changes during teardown from calling UpdateVisual.
        BottomPageControl.OnChange = null;
        // FreeAndNil takes an object by ref, so the field goes through a temporary and is then
        // assigned back, ending as null.
        object ApplicationEvents__ = ApplicationEvents;
        SysUtils.FreeAndNil(ref ApplicationEvents__);
        ApplicationEvents = ApplicationEvents__ as CSharpApplicationEventsUnit.TCSharpApplicationEvents;
        base.Destroy();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Counterpart of Init in template mode: writes connections back to all posts, returns the
    /// queries to normal mode and saves them as SelectionQueries.xml in the templates path. Does
    /// nothing in normal mode.
    /// </summary>
    public void Done()
    {
      if (FTemplateMode)
      {
        TAuditStepHandler.UpdateTemplateConnectionsForAllPosts(FAppStorageUnit);
        TAuditStepHandler.ActivateNormalModeOnSelectionQueries(FAppStorageUnit);
        ((TAuditStorageUnit)FAppStorageUnit).AptaSelectionQueriesHandler.SaveToFile(RePaths.Units.RePaths.GetTemplatesPath(true) + "SelectionQueries.xml");
      };

    }

    /// <summary>
    /// Shapes a grid as one header row plus one data row in eight columns, with captions and fixed
    /// widths.
    /// </summary>
    [TMethodAttribute(4u)]
    public static void InitSelectionQueryGridCaptions(FrameContext Self, TStringGrid Grid)
    {
      Grid.RowCount = 2;
      Grid.ColCount = 8;
      Grid.set_Cells(0, 0, Resources.AuditStepSelectionQueriesFrame_QueryColumnCaption);
      Grid.set_Cells(1, 0, Resources.AuditStepSelectionQueriesFrame_JournalIdColumnCaption);
      Grid.set_Cells(2, 0, Resources.AuditStepSelectionQueriesFrame_JournalEntryIdColumnCaption);
      Grid.set_Cells(3, 0, Resources.AuditStepSelectionQueriesFrame_DateColumnCaption);
      Grid.set_Cells(4, 0, Resources.AuditStepSelectionQueriesFrame_TextColumnCaption);
      Grid.set_Cells(5, 0, Resources.AuditStepSelectionQueriesFrame_AccountsColumnCaption);
      Grid.set_Cells(6, 0, Resources.AuditStepSelectionQueriesFrame_AmountColumnCaption);
      Grid.set_Cells(7, 0, Resources.AuditStepSelectionQueriesFrame_MusColumnCaption);
      Grid.set_ColWidths(0, 200);
      Grid.set_ColWidths(1, 40);
      Grid.set_ColWidths(2, 60);
      Grid.set_ColWidths(3, 160);
      Grid.set_ColWidths(4, 100);
      Grid.set_ColWidths(5, 100);
      Grid.set_ColWidths(6, 60);
      Grid.set_ColWidths(7, 60);
    }

    /// <summary>
    /// Returns two lines joined by CRLF, journal-entry date then ledger-entry date expression, each
    /// put into its resource pattern; the multi-line text is why row heights are measured.
    /// </summary>
    [TMethodAttribute(4u)]
    public static string GetDateColumnStr(FrameContext Self, ITaNotifyApp TaNotifyApp, TAptaSelectionQuery Query)
    {
      string result = default(string);
      result = String.Format(Resources.AuditStepSelectionQueriesFrame_JournalEntryEntryDateString, Query.JournalEntryDateExpression.AsShortText(false, TaNotifyApp)) + "\r\n" + String.Format(Resources.AuditStepSelectionQueriesFrame_LedgerEntryDateString, Query.LedgerEntryDateExpression.AsShortText(false, TaNotifyApp));
      return result;
    }

    [TMethodAttribute(4u)]
    public static string GetTextColumnStr(FrameContext Self, ITaNotifyApp TaNotifyApp, TAptaSelectionQuery Query)
    {
      string result = default(string);
      result = String.Format(Resources.AuditStepSelectionQueriesFrame_JournalEntryEntryDateString, Query.JournalEntryTextExpression.AsShortText(false, TaNotifyApp)) + "\r\n" + String.Format(Resources.AuditStepSelectionQueriesFrame_LedgerEntryDateString, Query.LedgerEntryTextExpression.AsShortText(false, TaNotifyApp));
      return result;
    }

    /// <summary>
    /// Returns an empty string when the expression contains nothing; otherwise picks a pattern by
    /// debit/credit choice and fills it with the formatted amount and, when Amount1 is a field, its
    /// caption.
    /// </summary>
    [TMethodAttribute(4u)]
    public static string GetAmountColumnStr(FrameContext Self, ITaNotifyApp TaNotifyApp, TLedgerEntryAmountExpression Expression)
    {
    double Amount;
    string sAmount;
      string result = default(string);
      result = "";
      if (Expression.ContainsSomething())
      {
        string AmountVouchers;

        // For a non-field amount the second pattern argument is an empty string.
        if (Expression.Amount1.IsField()) AmountVouchers = Expression.Amount1.AmmountAddress.Caption; else AmountVouchers = "";
        switch (Expression.AmountDebitCreditChoice) {
          case TAmountDebitCreditChoice.DontCares:
            result = Resources.AuditStepSelectionQueriesFrame_BothAmountString;
            break;
          case TAmountDebitCreditChoice.DebitAmount:
            result = Resources.AuditStepSelectionQueriesFrame_DebitAmountString;
            break;
          case TAmountDebitCreditChoice.CreditAmount:
            result = Resources.AuditStepSelectionQueriesFrame_CreditAmountString;
            break;
        }
        // The amount is resolved through the data provider, then converted to double for
        // formatting.
        Amount = (double)Expression.Amount1.AmmountToUseInQuestion(TaNotifyApp.GetDataProvider());
        sAmount = TCyveviaFormatting.FormatNumber(Amount, !Expression.Amount1.IsNothing, 0, 2, true, false);
        result = String.Format(result, sAmount, AmountVouchers);
      };
      return result;
    }

    /// <summary>
    /// Chooses the tree image for a step: 3 when data is missing; otherwise by Active: off or any
    /// other value 0, forced 4, template 2 or 1 depending on the post's KeepAuditStepFilter.
    /// </summary>
    int GetImageIndex(TStepMd Step)
    {
      int result;

      if (Step.HasAllDataThatAreNeeded())
        switch (Step.Active)
        {
          case TActiveStages.asOff:
            result = 0;
            break;
          case TActiveStages.asTemplate:
            if (TAuditStepHandler.FindAuditPostModel(FAppStorageUnit, FPost, 1).KeepAuditStepFilter(Step)) result = 2; else result = 1;
            break;
          case TActiveStages.asForcedToWorkpaper:
            result = 4;
            break;
          default:
            result = 0;
            break;
        }
      else result = 3;
      return result;
    }

    /// <summary>
    /// Draws S in R with word wrapping; columns 6 and 7 of data rows are right aligned.
    /// </summary>
    void DrawCellRect(TControlCanvas Canvas, int ACol, int ARow, TRect R, string S)
    {
      uint Format;

      // amount columns are right aligned below the caption row
      if (ACol >= 6 && ACol < 8 && ARow != 0) Format = cDrawTextRightFormat; else Format = cDrawTextFormat;
      Windows.DrawText(Canvas.Handle, S, -1, ref R, Format);
    }

    /// <summary>
    /// Returns the wrapped text height for one detail-grid column width, using the calculate-only
    /// format so nothing is painted.
    /// </summary>
    int DrawCellLocalRect(TControlCanvas Canvas, int ACol, string S)
    {
      TRect R;

      R = Types.Rect(0, 0, QueryStringGrid.get_ColWidths(ACol), 0);
      return Windows.DrawText(Canvas.Handle, S, -1, ref R, cCalcTextFormat);
    }

    /// <summary>
    /// Paints S wrapped within R on the list canvas.
    /// </summary>
    void DrawRect(TControlCanvas Canvas, TRect R, string S)
    {
      Windows.DrawText(Canvas.Handle, S, -1, ref R, cDrawTextFormat);
    }

    /// <summary>
    /// Measures S at the list's text width (column 0 minus both margins), temporarily in bold if
    /// asked, and restores the previous style.
    /// </summary>
    int DrawLocalRect(TControlCanvas Canvas, string S, bool UseBold)
    {
      TFontStyles OldStyle = new TFontStyles();
      TRect R;
      int H;

      if (UseBold)
      {
        OldStyle = Canvas.Font.Style;
        Canvas.Font.Style = TFontStyles.fsBold;
      }
      R = Types.Rect(0, 0, AllSelectionQueriesDrawGrid.get_ColWidths(0) - cLeftMargin - cRightMargin, 0);
      H = Windows.DrawText(Canvas.Handle, S, -1, ref R, cCalcTextFormat);
      if (UseBold) Canvas.Font.Style = OldStyle;
      return H;
    }

    /// <summary>
    /// Measures S at a detail-grid column width; with UseBold the style is set to bold and
    /// afterwards to plain.
    /// </summary>
    int DrawColLocalRect(TControlCanvas Canvas, int Col, string S, bool UseBold)
    {
      TRect R;
      int H;

      if (UseBold) Canvas.Font.Style = TFontStyles.fsBold;
      R = Types.Rect(0, 0, QueryStringGrid.get_ColWidths(Col), 0);
      H = Windows.DrawText(Canvas.Handle, S, -1, ref R, cCalcTextFormat);
      if (UseBold) Canvas.Font.Style = new TFontStyles();
      return H;
    }

    /// <summary>
    /// Recursive: relabels this node if its Data equals Query, then visits each child.
    /// </summary>
    void UpdateTreeItemForQueryChange(TAptaSelectionQuery Query, TTreeNode TreeNode)
    {
      int Index_;

      if (TreeNode.Data is TAptaSelectionQuery)
      {
        TAptaSelectionQuery NodeQuery;

        NodeQuery = TreeNode.Data as TAptaSelectionQuery;
        if (object.Equals(NodeQuery, Query)) TreeNode.Text = TAptaSelectionQueriesHandler.GetSelectionQueryCaption(TAptaSelectionQueriesHandler.CaptionStyle.Instance, FAppStorageUnit, NodeQuery);
      };
      for (Index_ = 0; Index_ <= TreeNode.Count - 1; Index_++)
      {
        UpdateTreeItemForQueryChange(Query, TreeNode[Index_]);
      };
    }

    /// <summary>
    /// Requires a non-null FActiveQuery. Shows nothing unless the amount is a field or positive; a
    /// field adds a line break and its caption in brackets after the formatted number.
    /// </summary>
    string GetMusColumnStr(ITaNotifyApp TaNotifyApp)
    {
      double Amount;
      string result = "";

      if (FActiveQuery.MusAmount.IsField() || FActiveQuery.MusAmount.Amount > (Currency)0)
      {
        if (FActiveQuery.MusAmount.IsField()) result = "\r\n[" + FActiveQuery.MusAmount.AmmountAddress.Caption + "]";
        Amount = (double)FActiveQuery.MusAmount.AmmountToUseInQuestion(TaNotifyApp.GetDataProvider());
        result = TCyveviaFormatting.FormatNumber(Amount, !FActiveQuery.MusAmount.IsNothing, 0, 2, true, false) + result;
      };
      return result;
    }

    /// <summary>
    /// Shows the account ids of the new or old chart of accounts, whichever the query manager
    /// reports as active.
    /// </summary>
    string GetAccountsColumnStr()
    {
      if (((TAuditStorageUnit)(FAppStorageUnit)).TaQueryManager.NewChartOfAccountsTypeActive()) return FActiveQuery.AccountsNewCOAT.AccountIds; else return FActiveQuery.AccountsOldCOAT.AccountIds;
    }
  }
}
