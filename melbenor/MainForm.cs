/*
 * Shows a grid of documents and, when the left panel is on, a left grid of groups whose current
 * row filters those documents through a data relation, plus a bottom panel that previews the
 * current document. LoadSettings must run after Context is assigned: it sets up both grids, hooks
 * their events, restores panel sizes, sort state and the chosen summation type from a ValueStore,
 * and binds the data. MainForm_FormClosed writes the same keys back. ChangeSumGroupData rebinds
 * the grids whenever the left panel or the summation type changes, and ShowDocumentsCollections
 * then reapplies the saved sort. Scrolling or showing the bottom panel restarts a 500 ms timer
 * whose tick fills the preview, so a quick run of row changes loads only the last row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using lcs3view;
using lcdgv;
using melbenor;

/// <summary>
/// Nearly every handler reads Context, so Context must be set before LoadSettings runs or any user
/// event fires.
/// </summary>
sealed class MainForm : Form
{

	/// <summary>
	/// Owns the ImageList and the Timer, which Dispose releases with it.
	/// </summary>
	IContainer components;

	GradientHeader LCTitleBar1;
	Panel Panel1;
	Panel Panel4;
	private ToolStrip ToolStrip2;
	private ToolStripLabel ToolStripLabel1;
	private Splitter Splitter1;
	private Panel Panel5;
	private LCGrid lcgMasterGrid;
	private Panel Panel9;
	private Panel Panel11;
	private ToolStrip ToolStrip3;
	private LCGrid lcgDetailGrid;
	private Splitter Splitter2;
	private ToolStripButton tbMasterDetailGrids;
	private ToolStripButton tbBindingNavigatorGrid;
	private ToolStripSeparator toolStripSeparator1;
	private ToolStripButton tbOpenDocument;
	private ToolStripButton tbOpenMarked;
	/// <summary>
	/// Holds SumGroupSelect values, one for each SummationType member.
	/// </summary>
	private ComboBox cbSumationGroup;
	private ImageList ilstImages;
	private ToolStripButton tbProperties;
	/// <summary>
	/// Bottom preview viewer, filled by Timer1_Tick for the master grid's current row.
	/// </summary>
	private FileViewer wDocProps;
	/// <summary>
	/// Delay timer: RefreshView restarts it and its tick turns it off again, so each restart gives
	/// a single preview load.
	/// </summary>
	private Timer Timer1;
	private ToolStripButton tbItemView;

	EmbeddedPageHost context;

	/// <summary>
	/// Sort direction of the left grid's Doc_name column, exposed as SortDirection and saved as
	/// DependentSortOrder.
	/// </summary>
	ListSortDirection	m_dependentSortOrder;
	/// <summary>
	/// Sort direction of the master grid, exposed as SecondSortDirection and saved as
	/// MainSortOrder.
	/// </summary>
	ListSortDirection	m_mainSortOrder;
	/// <summary>
	/// Sort column of the master grid, which defaults to doc_type_name when nothing is saved.
	/// </summary>
	string					m_mainSortColumn;

	/// <summary>
	/// Asks COM to unload DLLs that are no longer in use. It is called once the preview browser has
	/// been disposed at close.
	/// </summary>
	[DllImport("ole32.dll", EntryPoint = "CoFreeUnusedLibraries")]
	private static extern void CoFreeUnusedLibraries();

	public EmbeddedPageHost Context
	{
		get
		{
			return context;
		}
		set
		{
			context = value;
		}
	}

	public bool LeftPanelVisible
	{
		get{return tbMasterDetailGrids.Checked; }
		// Checked is set first because ChangeSumGroupData reads LeftPanelVisible, which reads
		// Checked, to choose between the master-detail binding and the master-only binding.
		set
		{
			this.tbMasterDetailGrids.Checked = value;
		
			Splitter1.Visible = tbMasterDetailGrids.Checked;
			Panel1.Visible = tbMasterDetailGrids.Checked;
			
			ChangeSumGroupData();
		
			// Both grids have just been given new data sources, so any open search box is closed.
			lcgDetailGrid.CloseSearchBox();
			lcgMasterGrid.CloseSearchBox();
			
			// The marked-row count can change with the new binding, so the status label is
			// refreshed.
			RefreshToolStripStatus();
		}
	}
	
	public bool BottomPanelVisible
	{
		get{return tbBindingNavigatorGrid.Checked; }
		// Only toggles the visibility of the panel and splitter; callers call RefreshView to
		// schedule a preview.
		set
		{
			this.tbBindingNavigatorGrid.Checked = value;
			Panel9.Visible =tbBindingNavigatorGrid.Checked; 
			Splitter2.Visible = tbBindingNavigatorGrid.Checked ;
		}
	}
	
	public ListSortDirection SortDirection
	{
		get{ return m_dependentSortOrder; }
		set{ m_dependentSortOrder = value; }
	}
	
	public ListSortDirection SecondSortDirection
	{
		get{ return m_mainSortOrder; }
		set{ m_mainSortOrder = value; }
	}
	
	public string SortColumn
	{
		get{ return m_mainSortColumn; }
		set{ m_mainSortColumn = value; }
	}

	public MainForm()
	{
		//
		// The InitializeComponent() call is required for Windows Forms designer support.
		//
		InitializeComponent();
	}

	/// <summary>
	/// Row-header cells (RowIndex of 0 or more, ColumnIndex -1) of the left grid all get image 1
	/// from ilstImages. Column headers and data cells keep the default painting.
	/// </summary>
	void DGWDependentCellPaint(object sender, DataGridViewCellPaintingEventArgs e)
	{
		if ((e.RowIndex > -1) && (e.ColumnIndex < 0))
		{
			e.PaintBackground(e.ClipBounds, false);
			e.Graphics.DrawImageUnscaled(ilstImages.Images[1], e.CellBounds);
			e.Handled = true;
		}
	}
	
	/// <summary>
	/// A row header's image index comes from a column of the bound row. An index of 0 or more
	/// selects from ilstImages. A negative index n selects from the session image list at -n-1, so
	/// -1 maps to 0 and -3 maps to 2. Rows not bound to a DataRowView are painted the default way.
	/// </summary>
	void dgwMain_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
	{
		if ((e.RowIndex > -1) && (e.ColumnIndex < 0))
		{
			DataRowView rw = lcgMasterGrid.dgwMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
			if (rw != null)
			{
				e.PaintBackground(e.ClipBounds, false);
				int ImageIndex = (int)rw[ResourceStrings.LoadString(-2115386477)];
				if (ImageIndex >= 0)
				{
					e.Graphics.DrawImageUnscaled(ilstImages.Images[ImageIndex], e.CellBounds);
				}
				else
				{
					ImageIndex = (ImageIndex*-1)-1;
					e.Graphics.DrawImageUnscaled(Context.Session.GetImageList().Images[ImageIndex], e.CellBounds);
				}
				e.Handled = true;
			}
		}
	}

	void dgwMain_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
	{
		// A double-click on the column header row (RowIndex -1) is ignored.
		if (e.RowIndex == -1)
			return;
		ProcessRowDelegated();
	}
	
	void dgwMain_KeyPress(object sender, KeyPressEventArgs e)
	{
		// Enter arrives as '\r' and does the same thing as a double-click.
		if (e.KeyChar == '\r')
		{
			ProcessRowDelegated();
		}
	}
	
	/// <summary>
	/// The configured double-click action picks which toolbar button to click, so each action runs
	/// through that button's own handler. An unrecognised value does nothing.
	/// </summary>
	void ProcessRowDelegated()
	{
		switch (Context.Info.Options.GetDoubleClickAction())
		{
			case ThemeKind.Current: tbOpenDocument.PerformClick(); break;
			case ThemeKind.Selected: tbOpenMarked.PerformClick(); break;
			case ThemeKind.Properties: tbProperties.PerformClick();break;
			case ThemeKind.Item: tbItemView.PerformClick();break;
			default: break;
		}
		return;
	}
	
	/// <summary>
	/// The order matters. Columns are added before RestoreColumns applies saved layout to them. The
	/// combo is filled and given a selection before LeftPanelVisible is set, because that setter
	/// calls ChangeSumGroupData, which unboxes SelectedItem. Panel9.Height is restored before the
	/// panel is shown.
	/// </summary>
	public void LoadSettings()
	{
		ValueStore ColsState = new ValueStore(Context.Info, this.Name);
		
		// The default of 0 is ListSortDirection.Ascending.
		SortDirection = (ListSortDirection)(int)ColsState.Load("DependentSortOrder", ValueKind.Integer, 0);
		lcgDetailGrid.InterlockingSignal = "ReadOnly";
		lcgDetailGrid.dgwMain.BackgroundColor = Color.White;
		lcgDetailGrid.dgwMain.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
		lcgDetailGrid.dgwMain.RowHeadersDefaultCellStyle = lcgDetailGrid.dgwMain.DefaultCellStyle;
		//рисование заголовков строк
		lcgDetailGrid.dgwMain.CellPainting +=new DataGridViewCellPaintingEventHandler(DGWDependentCellPaint);
		lcgDetailGrid.dgwMain.RowHeadersWidth = 16;
		lcgDetailGrid.dgwMain.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		lcgDetailGrid.dgwMain.CellBorderStyle = DataGridViewCellBorderStyle.None;
		
		lcgDetailGrid.VisibleSearchColumnCaption = false;
	
		lcgDetailGrid.FullText = true;
		lcgDetailGrid.VisibleFullTextButton = false;
		
		lcgDetailGrid.AddColumn("Doc_name","Наименование",true,200);
		
		lcgDetailGrid.ScrollDataChanged += new EventHandler(lcgDetailGrid_ScrollDataChanged);
		lcgDetailGrid.Sorted += new EventHandler(lcgDetailGrid_Sorted);
		
		//**********************************************************
		Panel1.Width = (int)ColsState.Load("mainPanel.Width", ValueKind.Integer, 300);
		SecondSortDirection = (ListSortDirection)(int)ColsState.Load("MainSortOrder", ValueKind.Integer, 0);
		SortColumn = (string)ColsState.Load("MainSortColumn", ValueKind.String, "doc_type_name");
		
		lcgMasterGrid.InterlockingSignal = "ReadOnly";
		lcgMasterGrid.dgwMain.BackgroundColor = Color.White;
		lcgMasterGrid.dgwMain.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
		lcgMasterGrid.dgwMain.RowHeadersDefaultCellStyle = lcgMasterGrid.dgwMain.DefaultCellStyle;
		//рисование заголовков строк
		lcgMasterGrid.dgwMain.CellPainting += new DataGridViewCellPaintingEventHandler(dgwMain_CellPainting);
		lcgMasterGrid.dgwMain.RowHeadersWidth = 16;
		lcgMasterGrid.dgwMain.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		lcgMasterGrid.dgwMain.CellBorderStyle = DataGridViewCellBorderStyle.None;
		
		lcgMasterGrid.AllowSelectRows = true;
		lcgMasterGrid.AllowRowHeaderClickForSelectRows = false;
		lcgMasterGrid.AllowInsertKeyForSelectRows = true;
		lcgMasterGrid.AllowSpaceBarKeyForSelectRows = true;
		lcgMasterGrid.CustomBackColorSelection = Color.FromArgb(164,200,240);
		lcgMasterGrid.dgwMain.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(dgwMain_CellMouseDoubleClick);
		lcgMasterGrid.dgwMain.KeyPress += new KeyPressEventHandler(dgwMain_KeyPress);
	
		lcgMasterGrid.FullText = true;
		lcgMasterGrid.VisibleFullTextButton = false;
		
		lcgMasterGrid.VisibleSearchColumnCaption = true;
		
		lcgMasterGrid.AddColumn("doc_type_name","Тип",true,300);
		lcgMasterGrid.AddColumn("Doc_num","Номер",true,300);
		lcgMasterGrid.AddColumn("Doc_date","Дата",true,300);
		lcgMasterGrid.AddColumn("Doc_kassaagent","Примечание",true,200);
		lcgMasterGrid.AddColumn("Calc_summ","Сумма",true,200);
		lcgMasterGrid.AddColumn("Last_user","кем",true,200);
		lcgMasterGrid.AddColumn("last_upd_date","last_upd_date",true,300);
		
		lcgMasterGrid.ScrollDataChanged += new EventHandler(lcgMasterGrid_ScrollDataChanged);
		lcgMasterGrid.Sorted += new EventHandler(lcgMasterGrid_Sorted);
		
		// On first run the saved state is the empty string.
		FolderScanner.RestoreColumns(lcgMasterGrid.dgwMain, (string)ColsState.Load("MasterGridState", ValueKind.String, string.Empty));
		cbSumationGroup.Items.Clear();
		
		foreach (SummationType SumType in Enum.GetValues(typeof(SummationType)))
		{
			SumGroupSelect Item = new SumGroupSelect();
			Item.Name = CriteriaFormatter.GetSummationType(SumType);
			Item.SumType = SumType;
			cbSumationGroup.Items.Add(Item);
		}
		
		cbSumationGroup.Sorted = true;
		cbSumationGroup.DisplayMember = "Name";
		cbSumationGroup.ValueMember = "SumType";
		
		// IndexOf matches a freshly built struct because the default struct Equals compares field
		// values, so an entry with the same Name and SumType is found. If the saved type matches
		// no entry, IndexOf returns -1 and the combo is left with no selection.
		SummationType curSumType = (SummationType)(int)ColsState.Load("SumType", ValueKind.Integer, 1);
		SumGroupSelect SumSelect = new SumGroupSelect();
		SumSelect.SumType = curSumType;
		SumSelect.Name = CriteriaFormatter.GetSummationType(curSumType);
		cbSumationGroup.SelectedIndex = cbSumationGroup.Items.IndexOf(SumSelect);
		
		LeftPanelVisible = (bool)ColsState.Load("paneldocs_Visible", ValueKind.Boolean, true);
		// With no saved value, the default is half the primary screen height, for example 1080
		// gives 540.
		Panel9.Height = (int)ColsState.Load("bottomPanel_Height", ValueKind.Integer, Screen.PrimaryScreen.Bounds.Height/2);
		BottomPanelVisible = (bool)ColsState.Load("bottomPanel_Visible", ValueKind.Boolean, false);
		
		if (LeftPanelVisible)
			lcgDetailGrid.Select();
		else
			lcgMasterGrid.Select();

		// Enables the toolbar buttons for the loaded rows and, if the bottom panel is visible,
		// schedules the first preview.
		RefreshView();
		ColsState.Close();
	}
	
	/// <summary>
	/// Records the user's sort so that FormClosed can save it and ShowDocumentsCollections can
	/// reapply it after a rebind.
	/// </summary>
	void lcgDetailGrid_Sorted(object sender, EventArgs e)
	{
		SortDirection = lcgDetailGrid.SortStyle;
	}
	
	void lcgMasterGrid_Sorted(object sender, EventArgs e)
	{
		SecondSortDirection = lcgMasterGrid.SortStyle;
		SortColumn = lcgMasterGrid.SortedColumnName;
	}
	
	/// <summary>
	/// With the left panel on, the table name is the enum name of the selected SummationType. Its
	/// doc_type_code column is related to ExpDocType's column "G" plus that name, so for a member
	/// named X the relation links table X to column GX. The relation is removed first because
	/// DataSet relation names must be unique. The master grid is bound through the relation and
	/// shows only ExpDocType rows for the left grid's current row. With the left panel off, the
	/// master grid shows the whole ExpDocType table.
	/// </summary>
	void ChangeSumGroupData()
	{
		if (LeftPanelVisible)
		{
			SumGroupSelect SumItem = (SumGroupSelect)cbSumationGroup.SelectedItem;
			string table = Enum.GetName(typeof(SummationType), SumItem.SumType);
			
			if (Context.Session.GetDataSet().Relations.Contains("FKeyDocTypeSum"))
				Context.Session.GetDataSet().Relations.Remove("FKeyDocTypeSum");
			DataRelation rel = new DataRelation("FKeyDocTypeSum",		 
			                                    Context.Session.GetDataSet().Tables[table].Columns["doc_type_code"],
			                                    Context.Session.GetDataSet().Tables["ExpDocType"].Columns["G" + table]);
			Context.Session.GetDataSet().Relations.Add(rel);
			
			BindingSource bsDocType = new BindingSource();
			bsDocType.DataSource = Context.Session.GetDataSet();
			bsDocType.DataMember = table;

			BindingSource bsFKeyDocTypeSum = new BindingSource();
			bsFKeyDocTypeSum.DataSource = bsDocType;				
			bsFKeyDocTypeSum.DataMember = "FKeyDocTypeSum";
			
			lcgDetailGrid.dgwMain.DataSource = bsDocType;
			lcgMasterGrid.dgwMain.DataSource = bsFKeyDocTypeSum;
			ShowDocumentsCollections(false);
			return;
		}

		BindingSource bsExpDocTypes = new BindingSource();
		bsExpDocTypes.DataSource = Context.Session.GetDataSet().Tables["ExpDocType"];
		lcgMasterGrid.dgwMain.DataSource = bsExpDocTypes;
		ShowDocumentsCollections(true);
	}

	/// <summary>
	/// primary is true when the master grid stands alone; in that case the left grid is neither
	/// sorted nor moved.
	/// </summary>
	void ShowDocumentsCollections(bool primary)
	{
		if (!primary)
		{
			lcgDetailGrid.SortColumn("Doc_name",SortDirection);
			((BindingSource)lcgDetailGrid.dgwMain.DataSource).MoveFirst();
		}

		lcgMasterGrid.SortColumn(SortColumn,SecondSortDirection);
		((BindingSource)lcgMasterGrid.dgwMain.DataSource).MoveFirst();			
	}

	private void lcgMasterGrid_ScrollDataChanged(object sender, EventArgs e)
	{
		RefreshView();
	}

	/// <summary>
	/// Setting the timer off and then on restarts the 500 ms count, so the preview loads half a
	/// second after the last change.
	/// </summary>
	void RefreshView()
	{
		RefreshToolButtons();
		if (BottomPanelVisible)
		{
			StopTimer();
			StartTimer();
		}
	}

	void StartTimer()
	{
		this.Timer1.Enabled = true;
	}

	void StopTimer()
	{
		this.Timer1.Enabled = false;
	}

	void lcgDetailGrid_ScrollDataChanged(object sender, EventArgs e)
	{
		RefreshView();
	}

	/// <summary>
	/// Buttons are enabled only when the master grid has rows. The open, process and item-view
	/// actions all read the current row through these buttons.
	/// </summary>
	void RefreshToolButtons()
	{
		bool type_object = lcgMasterGrid.dgwMain.RowCount > 0;
		
		tbOpenDocument.Enabled = type_object;
		tbOpenMarked.Enabled = type_object;
		tbProperties.Enabled = type_object;
		tbItemView.Enabled = type_object;
	}

	void tbOpenDocument_Click(object sender, EventArgs e)
	{
		OpenCurrentDocument();
	}

	/// <summary>
	/// Opens the row at the master grid's current position, whatever rows are marked.
	/// </summary>
	void OpenCurrentDocument()
	{
		RecordActions actions = new RecordActions(Context.Info);
		actions.Open(((DataRowView)((BindingSource)lcgMasterGrid.dgwMain.DataSource).Current).Row);
	}

	void cbSumationGroup_SelectionChangeCommitted(object sender, EventArgs e)
	{
		ChangeSumGroupData();
	}

	void tbMasterDetailGrids_Click(object sender, EventArgs e)
	{
		// CheckOnClick has already toggled Checked, and the setter applies that new state to the
		// layout.
		LeftPanelVisible = tbMasterDetailGrids.Checked;
	}

	void tbOpenMarked_Click(object sender, EventArgs e)
	{
		OpenSelectedDocuments();
	}

	/// <summary>
	/// Marked rows are used if there are any; otherwise the current row is wrapped in a one-element
	/// array so that the same Open overload handles both cases.
	/// </summary>
	void OpenSelectedDocuments()
	{
		RecordActions actions = new RecordActions(Context.Info);
		if (lcgMasterGrid.SelectedCount > 0)
		{
			actions.Open(lcgMasterGrid.SelectedRows);
			return;
		}
		DataRow[] rows = new DataRow[1];
		rows[0] = ((DataRowView)((BindingSource)lcgMasterGrid.dgwMain.DataSource).Current).Row;
		actions.Open(rows);
	}

	void tbBindingNavigatorGrid_Click(object sender, EventArgs e)
	{
		BottomPanelVisible = tbBindingNavigatorGrid.Checked;
		RefreshView();
	}

	void lcgMasterGrid_SelectionRowsChanged(object sender, EventArgs e)
	{
		RefreshToolStripStatus();
	}
			
	/// <summary>
	/// The marked count is put into a resource format string, and the label is hidden when nothing
	/// is marked.
	/// </summary>
	public void RefreshToolStripStatus()
	{
		String msg;
		
		if (lcgMasterGrid.SelectedCount > 0)
		{
			msg = string.Format(ResourceStrings.LoadString(-2115377851), lcgMasterGrid.SelectedCount.ToString());
			Context.StatusLabel.Text = msg;
			
			Context.StatusLabel.Visible = true;
		}
		else 
		{
			Context.StatusLabel.Visible = false;
		}
	}

	/// <summary>
	/// Saves the same keys that LoadSettings reads, using the same names and value kinds.
	/// </summary>
	void MainForm_FormClosed(object sender, FormClosedEventArgs e)
	{
		ValueStore ColsState = new ValueStore(Context.Info, this.Name);

		ColsState.Save("paneldocs_Visible", ValueKind.Boolean, LeftPanelVisible);
		ColsState.Save("bottomPanel_Visible", ValueKind.Boolean, BottomPanelVisible);
		// sumation type

		SumGroupSelect SumSel = (SumGroupSelect)cbSumationGroup.SelectedItem;
		
		ColsState.Save("SumType", ValueKind.Integer, (int)SumSel.SumType);
		ColsState.Save("DependentSortOrder", ValueKind.Integer, (int)SortDirection);
		ColsState.Save("MasterGridState", ValueKind.String, FolderScanner.SaveColumns(lcgMasterGrid.dgwMain));
		ColsState.Save("MainSortOrder", ValueKind.Integer, (int)SecondSortDirection);
		ColsState.Save("MainSortColumn", ValueKind.String, SortColumn);
		
		ColsState.Save("bottomPanel_Height", ValueKind.Integer, Panel9.Height);
		ColsState.Save("mainPanel.Width", ValueKind.Integer, Panel1.Width);
		ColsState.Close();
	
		// The browser is disposed and pending messages are processed before COM is asked to unload
		// libraries that are no longer used.
		if (wDocProps.Browser != null)
		{
			wDocProps.Browser.Dispose();
			System.Windows.Forms.Application.DoEvents();
			// ole32.dll exists only on Windows.
			try { CoFreeUnusedLibraries(); } catch (DllNotFoundException) { }
		}
	}

	void tbProperties_Click(object sender, EventArgs e)
	{
		ProcessSelectedDocuments();
	}

	/// <summary>
	/// Works like OpenSelectedDocuments but calls Process: marked rows if any, otherwise the
	/// current row.
	/// </summary>
	void ProcessSelectedDocuments()
	{
		RecordActions actions = new RecordActions(Context.Info);
		if (lcgMasterGrid.SelectedCount > 0)
		{
			actions.Process(lcgMasterGrid.SelectedRows);
			return;
		}
		DataRow[] rows = new DataRow[1];
		rows[0] = ((DataRowView)((BindingSource)lcgMasterGrid.dgwMain.DataSource).Current).Row;
		actions.Process(rows);
	}

	/// <summary>
	/// The timer is turned off first so that each restart gives one load. With no current row, the
	/// preview is reset to its default title and start page. Otherwise the kind column of the row
	/// picks the branch: text, then link, then a boolean flag column that shows a file path, and
	/// anything else falls through to Display(true).
	/// </summary>
	void Timer1_Tick(object sender, EventArgs e)
	{
		Timer1.Enabled = false;
		if (((BindingSource)lcgMasterGrid.dgwMain.DataSource).Current == null)
		{
			wDocProps.SetTitle(ResourceStrings.LoadString(-2115377772));
			wDocProps.Load(Context.Info, null);
			wDocProps.ShowStart();
			return;
		}

		// The preview is tied to whichever grid currently has keyboard focus.
		wDocProps.Load(Context.Info, lcgDetailGrid.dgwMain.Focused ? (Control)lcgDetailGrid : lcgMasterGrid);
		DataRow row = ((DataRowView)((BindingSource)lcgMasterGrid.dgwMain.DataSource).Current).Row;
		wDocProps.SetTitle(string.Format(ResourceStrings.LoadString(-2115377784), row["doc_type_name"].ToString()));

		if ((ItemKind)row[ResourceStrings.LoadString(-2115386545)] == ItemKind.Text)
		{
			wDocProps.SetText(row[ResourceStrings.LoadString(-2115386876)].ToString());
			wDocProps.Refresh();
			return;
		}
		if ((ItemKind)row[ResourceStrings.LoadString(-2115386545)] == ItemKind.Link)
		{
			wDocProps.SetUrl(row[ResourceStrings.LoadString(-2115386534)].ToString());
			wDocProps.Refresh();
			return;
		}
		if ((bool)row[ResourceStrings.LoadString(-2115386528)])
		{
			wDocProps.SetFilePath(row[ResourceStrings.LoadString(-2115386534)].ToString());
			wDocProps.Refresh();
			return;
		}
		wDocProps.Display(true);
	}

	/// <summary>
	/// For example, a panel width of 300 makes the Doc_name column 265 wide.
	/// </summary>
	void Panel1_Resize(object sender, EventArgs e)
	{
		// Mono scales the form while InitializeComponent runs, before LoadSettings adds the column.
		if (this.lcgDetailGrid.dgwMain.Columns.Contains("Doc_name"))
			this.lcgDetailGrid.dgwMain.Columns["Doc_name"].Width = Panel1.Width - 35;
	}

	void tbItemView_Click(object sender, EventArgs e)
	{
		ShowItemView();
	}

	/// <summary>
	/// An id of 0 brings up a warning and does not open the item viewer. Any other id opens the
	/// viewer with the current connection details, and the viewer's own message is shown if
	/// ShowObject fails.
	/// </summary>
	void ShowItemView()
	{
		int id = (int)((DataRowView)((BindingSource)lcgMasterGrid.dgwMain.DataSource).Current).Row[ResourceStrings.LoadString(-2115386443)];
		
		if (id == 0)
		{
			Context.Info.ShowWarning("Нет информации");
			return;
		}
		
		lcs3view.startup s3view = new lcs3view.startup(Context.Info.GetConnectionInfo().GetAuthCode(),
														Context.Info.GetConnectionInfo().GetConnectedDB(),
														id, Context.Info.GetConnectionInfo().GetISUP());
		
		s3view.InterlockingSignal = ResourceStrings.LoadString(-2115378127);
		
		if (s3view.ShowObject(lcs3view.S3ObjectType.oItem) == false)
		{
			Context.Info.ShowError(s3view.ErrorMessage);
		}
	}

	/// <summary>
	/// KeyPreview is on, so the form sees F5 before the focused grid does. F5 acts like the
	/// open-marked button.
	/// </summary>
	void MainForm_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.F5)
		{
			tbOpenMarked.PerformClick();
		}
		return;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Sets the 500 ms timer interval and turns on KeyPreview, which the handlers above rely on.
	/// Most control names and captions come from resource strings.
	/// </summary>
	void InitializeComponent()
	{
		this.components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
		this.Panel1 = new Panel();
		this.cbSumationGroup = new ComboBox();
		this.lcgDetailGrid = new LCGrid();
		this.Panel4 = new Panel();
		this.ToolStrip2 = new ToolStrip();
		this.ToolStripLabel1 = new ToolStripLabel();
		this.Splitter1 = new Splitter();
		this.Panel5 = new Panel();
		this.Splitter2 = new Splitter();
		this.lcgMasterGrid = new LCGrid();
		this.Panel9 = new Panel();
		this.wDocProps = new FileViewer();
		this.Panel11 = new Panel();
		this.ToolStrip3 = new ToolStrip();
		this.tbMasterDetailGrids = new ToolStripButton();
		this.tbBindingNavigatorGrid = new ToolStripButton();
		this.toolStripSeparator1 = new ToolStripSeparator();
		this.tbOpenDocument = new ToolStripButton();
		this.tbOpenMarked = new ToolStripButton();
		this.tbProperties = new ToolStripButton();
		this.tbItemView = new ToolStripButton();
		this.ilstImages = new ImageList(this.components);
		this.Timer1 = new Timer(this.components);
		this.LCTitleBar1 = new GradientHeader();
		this.Panel1.SuspendLayout();
		this.ToolStrip2.SuspendLayout();
		this.Panel5.SuspendLayout();
		this.Panel9.SuspendLayout();
		this.ToolStrip3.SuspendLayout();
		this.SuspendLayout();
		// 
		// Panel1
		// 
		this.Panel1.BackColor = Color.White;
		this.Panel1.Controls.Add(this.cbSumationGroup);
		this.Panel1.Controls.Add(this.lcgDetailGrid);
		this.Panel1.Controls.Add(this.Panel4);
		this.Panel1.Controls.Add(this.ToolStrip2);
		this.Panel1.Dock = DockStyle.Left;
		this.Panel1.Location = new Point(0, 10);
		this.Panel1.Name = ResourceStrings.LoadString(-2115378114);
		this.Panel1.Size = new Size(237, 322);
		this.Panel1.TabIndex = 1;
		this.Panel1.Resize += new EventHandler(this.Panel1_Resize);
		// 
		// cbSumationGroup
		// 
		this.cbSumationGroup.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cbSumationGroup.FormattingEnabled = true;
		this.cbSumationGroup.Location = new Point(89, 1);
		this.cbSumationGroup.Name = ResourceStrings.LoadString(-2115378096);
		this.cbSumationGroup.Size = new Size(142, 21);
		this.cbSumationGroup.TabIndex = 3;
		this.cbSumationGroup.SelectionChangeCommitted += new EventHandler(this.cbSumationGroup_SelectionChangeCommitted);
		// 
		// lcgDetailGrid
		// 
		this.lcgDetailGrid.AllowInsertKeyForSelectRows = false;
		this.lcgDetailGrid.AllowRowHeaderClickForSelectRows = true;
		this.lcgDetailGrid.AllowSearch = true;
		this.lcgDetailGrid.AllowSelectRows = false;
		this.lcgDetailGrid.AllowSortColumns = true;
		this.lcgDetailGrid.AllowSpaceBarKeyForSelectRows = false;
		this.lcgDetailGrid.CustomBackColorSelection = SystemColors.AppWorkspace;
		this.lcgDetailGrid.Dock = DockStyle.Fill;
		this.lcgDetailGrid.FullRowGridColor = Color.FromArgb(176, 196, 222);
		this.lcgDetailGrid.FullText = false;
		this.lcgDetailGrid.InterlockingSignal = null;
		this.lcgDetailGrid.Location = new Point(0, 30);
		this.lcgDetailGrid.Name = ResourceStrings.LoadString(-2115378104);
		this.lcgDetailGrid.PrimaryGUIDKeyName = "doc_type_code";
		this.lcgDetailGrid.SelectionGridColor = Color.FromArgb(0, 32, 96);
		this.lcgDetailGrid.Size = new Size(237, 292);
		this.lcgDetailGrid.TabIndex = 2;
		this.lcgDetailGrid.UseClasicDataGridViewMouseWheel = false;
		this.lcgDetailGrid.UseSimpleBackColor = false;
		this.lcgDetailGrid.VisibleFullTextButton = false;
		this.lcgDetailGrid.VisibleSearchColumnCaption = false;
		this.lcgDetailGrid.ZebraGridColor = Color.WhiteSmoke;
		// 
		// Panel4
		// 
		this.Panel4.Dock = DockStyle.Top;
		this.Panel4.Location = new Point(0, 25);
		this.Panel4.Name = ResourceStrings.LoadString(-2115378053);
		this.Panel4.Size = new Size(237, 5);
		this.Panel4.TabIndex = 1;
		// 
		// ToolStrip2
		// 
		this.ToolStrip2.GripStyle = ToolStripGripStyle.Hidden;
		this.ToolStrip2.Items.AddRange(new ToolStripItem[] {
			this.ToolStripLabel1});
		this.ToolStrip2.Location = new Point(0, 0);
		this.ToolStrip2.Name = ResourceStrings.LoadString(-2115378029);
		this.ToolStrip2.Size = new Size(237, 25);
		this.ToolStrip2.TabIndex = 0;
		this.ToolStrip2.Text = ResourceStrings.LoadString(-2115380070);
		// 
		// ToolStripLabel1
		// 
		this.ToolStripLabel1.Name = ResourceStrings.LoadString(-2115378046);
		this.ToolStripLabel1.Size = new Size(86, 22);
		this.ToolStripLabel1.Text = ResourceStrings.LoadString(-2115377992);
		// 
		// Splitter1
		// 
		this.Splitter1.Location = new Point(237, 10);
		this.Splitter1.MinExtra = 150;
		this.Splitter1.MinSize = 35;
		this.Splitter1.Name = ResourceStrings.LoadString(-2115378001);
		this.Splitter1.Size = new Size(3, 322);
		this.Splitter1.TabIndex = 2;
		this.Splitter1.TabStop = false;
		// 
		// Panel5
		// 
		this.Panel5.BackColor = Color.White;
		this.Panel5.Controls.Add(this.Splitter2);
		this.Panel5.Controls.Add(this.lcgMasterGrid);
		this.Panel5.Controls.Add(this.Panel9);
		this.Panel5.Controls.Add(this.Panel11);
		this.Panel5.Controls.Add(this.ToolStrip3);
		this.Panel5.Dock = DockStyle.Fill;
		this.Panel5.Location = new Point(240, 10);
		this.Panel5.Name = ResourceStrings.LoadString(-2115377979);
		this.Panel5.Size = new Size(426, 322);
		this.Panel5.TabIndex = 3;
		// 
		// Splitter2
		// 
		this.Splitter2.Dock = DockStyle.Bottom;
		this.Splitter2.Location = new Point(0, 219);
		this.Splitter2.MinExtra = 100;
		this.Splitter2.MinSize = 100;
		this.Splitter2.Name = ResourceStrings.LoadString(-2115377929);
		this.Splitter2.Size = new Size(426, 3);
		this.Splitter2.TabIndex = 5;
		this.Splitter2.TabStop = false;
		// 
		// lcgMasterGrid
		// 
		this.lcgMasterGrid.AllowInsertKeyForSelectRows = false;
		this.lcgMasterGrid.AllowRowHeaderClickForSelectRows = true;
		this.lcgMasterGrid.AllowSearch = true;
		this.lcgMasterGrid.AllowSelectRows = false;
		this.lcgMasterGrid.AllowSortColumns = true;
		this.lcgMasterGrid.AllowSpaceBarKeyForSelectRows = false;
		this.lcgMasterGrid.CustomBackColorSelection = SystemColors.AppWorkspace;
		this.lcgMasterGrid.Dock = DockStyle.Fill;
		this.lcgMasterGrid.FullRowGridColor = Color.FromArgb(176, 196, 222);
		this.lcgMasterGrid.FullText = false;
		this.lcgMasterGrid.InterlockingSignal = null;
		this.lcgMasterGrid.Location = new Point(0, 30);
		this.lcgMasterGrid.Name = ResourceStrings.LoadString(-2115377389);
		this.lcgMasterGrid.PrimaryGUIDKeyName = "doc_type_code";
		this.lcgMasterGrid.SelectionGridColor = Color.FromArgb(0, 32, 96);
		this.lcgMasterGrid.Size = new Size(426, 192);
		this.lcgMasterGrid.TabIndex = 4;
		this.lcgMasterGrid.UseClasicDataGridViewMouseWheel = false;
		this.lcgMasterGrid.UseSimpleBackColor = false;
		this.lcgMasterGrid.VisibleFullTextButton = false;
		this.lcgMasterGrid.VisibleSearchColumnCaption = false;
		this.lcgMasterGrid.ZebraGridColor = Color.WhiteSmoke;
		this.lcgMasterGrid.SelectionRowsChanged += new EventHandler(this.lcgMasterGrid_SelectionRowsChanged);
		// 
		// Panel9
		// 
		this.Panel9.BackColor = Color.Silver;
		this.Panel9.Controls.Add(this.wDocProps);
		this.Panel9.Dock = DockStyle.Bottom;
		this.Panel9.Location = new Point(0, 222);
		this.Panel9.Name = ResourceStrings.LoadString(-2115377406);
		this.Panel9.Size = new Size(426, 100);
		this.Panel9.TabIndex = 3;
		// 
		// wDocProps
		// 
		this.wDocProps.SetHost(null);
		this.wDocProps.Dock = DockStyle.Fill;
		this.wDocProps.SetFilePath(null);
		this.wDocProps.SetFocusControl(null);
		this.wDocProps.Location = new Point(0, 0);
		this.wDocProps.Name = ResourceStrings.LoadString(-2115377352);
		this.wDocProps.Size = new Size(426, 100);
		this.wDocProps.TabIndex = 0;
		this.wDocProps.SetText(null);
		this.wDocProps.SetTitle(ResourceStrings.LoadString(-2115377772));
		this.wDocProps.SetUrl(null);
		// 
		// Panel11
		// 
		this.Panel11.Dock = DockStyle.Top;
		this.Panel11.Location = new Point(0, 25);
		this.Panel11.Name = ResourceStrings.LoadString(-2115377361);
		this.Panel11.Size = new Size(426, 5);
		this.Panel11.TabIndex = 2;
		// 
		// ToolStrip3
		// 
		this.ToolStrip3.GripStyle = ToolStripGripStyle.Hidden;
		this.ToolStrip3.Items.AddRange(new ToolStripItem[] {
			this.tbMasterDetailGrids,
			this.tbBindingNavigatorGrid,
			this.toolStripSeparator1,
			this.tbOpenDocument,
			this.tbOpenMarked,
			this.tbProperties,
			this.tbItemView});
		this.ToolStrip3.Location = new Point(0, 0);
		this.ToolStrip3.Name = ResourceStrings.LoadString(-2115377337);
		this.ToolStrip3.Size = new Size(426, 25);
		this.ToolStrip3.TabIndex = 0;
		this.ToolStrip3.Text = ResourceStrings.LoadString(-2115380070);
		// 
		// tbMasterDetailGrids
		// 
		this.tbMasterDetailGrids.CheckOnClick = true;
		this.tbMasterDetailGrids.Image = (Image)resources.GetObject(ResourceStrings.LoadString(-2115377290));
		this.tbMasterDetailGrids.ImageTransparentColor = Color.Magenta;
		this.tbMasterDetailGrids.Name = ResourceStrings.LoadString(-2115377258);
		this.tbMasterDetailGrids.Size = new Size(87, 22);
		this.tbMasterDetailGrids.Text = ResourceStrings.LoadString(-2115377232);
		this.tbMasterDetailGrids.Click += new EventHandler(this.tbMasterDetailGrids_Click);
		// 
		// tbBindingNavigatorGrid
		// 
		this.tbBindingNavigatorGrid.CheckOnClick = true;
		this.tbBindingNavigatorGrid.Image = (Image)resources.GetObject(ResourceStrings.LoadString(-2115377245));
		this.tbBindingNavigatorGrid.ImageTransparentColor = Color.Magenta;
		this.tbBindingNavigatorGrid.Name = ResourceStrings.LoadString(-2115377209);
		this.tbBindingNavigatorGrid.Size = new Size(160, 22);
		this.tbBindingNavigatorGrid.Text = ResourceStrings.LoadString(-2115377179);
		this.tbBindingNavigatorGrid.Click += new EventHandler(this.tbBindingNavigatorGrid_Click);
		// 
		// toolStripSeparator1
		// 
		this.toolStripSeparator1.Name = ResourceStrings.LoadString(-2115377662);
		this.toolStripSeparator1.Size = new Size(6, 25);
		// 
		// tbOpenDocument
		// 
		this.tbOpenDocument.Image = (Image)resources.GetObject(ResourceStrings.LoadString(-2115377604));
		this.tbOpenDocument.ImageTransparentColor = Color.Magenta;
		this.tbOpenDocument.Name = ResourceStrings.LoadString(-2115377579);
		this.tbOpenDocument.Size = new Size(121, 22);
		this.tbOpenDocument.Text = ResourceStrings.LoadString(-2115377596);
		this.tbOpenDocument.Click += new EventHandler(this.tbOpenDocument_Click);
		// 
		// tbOpenMarked
		// 
		this.tbOpenMarked.Image = (Image)resources.GetObject(ResourceStrings.LoadString(-2115377555));
		this.tbOpenMarked.ImageTransparentColor = Color.Magenta;
		this.tbOpenMarked.Name = ResourceStrings.LoadString(-2115377534);
		this.tbOpenMarked.Size = new Size(95, 20);
		this.tbOpenMarked.Text = ResourceStrings.LoadString(-2115387211);
		this.tbOpenMarked.Click += new EventHandler(this.tbOpenMarked_Click);
		// 
		// tbProperties
		// 
		this.tbProperties.Image = (Image)resources.GetObject(ResourceStrings.LoadString(-2115377483));
		this.tbProperties.ImageTransparentColor = Color.Magenta;
		this.tbProperties.Name = ResourceStrings.LoadString(-2115377491);
		this.tbProperties.Size = new Size(118, 20);
		this.tbProperties.Text = ResourceStrings.LoadString(-2115377441);
		this.tbProperties.Click += new EventHandler(this.tbProperties_Click);
		// 
		// tbItemView
		// 
		this.tbItemView.Image = (Image)resources.GetObject(ResourceStrings.LoadString(-2115377432));
		this.tbItemView.ImageTransparentColor = Color.Magenta;
		this.tbItemView.Name = ResourceStrings.LoadString(-2115378941);
		this.tbItemView.Size = new Size(102, 20);
		this.tbItemView.Text = ResourceStrings.LoadString(-2115378892);
		this.tbItemView.Click += new EventHandler(this.tbItemView_Click);
		// 
		// ilstImages
		// 
		this.ilstImages.ImageStream = (ImageListStreamer)resources.GetObject(ResourceStrings.LoadString(-2115378901));
		this.ilstImages.TransparentColor = Color.Fuchsia;
		this.ilstImages.Images.SetKeyName(0, ResourceStrings.LoadString(-2115378873));
		this.ilstImages.Images.SetKeyName(1, ResourceStrings.LoadString(-2115378829));
		this.ilstImages.Images.SetKeyName(2, ResourceStrings.LoadString(-2115378817));
		this.ilstImages.Images.SetKeyName(3, ResourceStrings.LoadString(-2115378837));
		this.ilstImages.Images.SetKeyName(4, ResourceStrings.LoadString(-2115378793));
		this.ilstImages.Images.SetKeyName(5, ResourceStrings.LoadString(-2115378813));
		this.ilstImages.Images.SetKeyName(6, ResourceStrings.LoadString(-2115378801));
		this.ilstImages.Images.SetKeyName(7, ResourceStrings.LoadString(-2115378757));
		this.ilstImages.Images.SetKeyName(8, ResourceStrings.LoadString(-2115378777));
		this.ilstImages.Images.SetKeyName(9, ResourceStrings.LoadString(-2115378733));
		this.ilstImages.Images.SetKeyName(10, ResourceStrings.LoadString(-2115378721));
		this.ilstImages.Images.SetKeyName(11, ResourceStrings.LoadString(-2115378742));
		this.ilstImages.Images.SetKeyName(12, ResourceStrings.LoadString(-2115378695));
		this.ilstImages.Images.SetKeyName(13, ResourceStrings.LoadString(-2115378716));
		this.ilstImages.Images.SetKeyName(14, ResourceStrings.LoadString(-2115379181));
		this.ilstImages.Images.SetKeyName(15, ResourceStrings.LoadString(-2115379170));
		this.ilstImages.Images.SetKeyName(16, ResourceStrings.LoadString(-2115379187));
		this.ilstImages.Images.SetKeyName(17, ResourceStrings.LoadString(-2115379144));
		// 
		// Timer1
		// 
		this.Timer1.Interval = 500;
		this.Timer1.Tick += new EventHandler(this.Timer1_Tick);
		// 
		// LCTitleBar1
		// 
		this.LCTitleBar1.Dock = DockStyle.Top;
		this.LCTitleBar1.SetEndColor(Color.White);
		this.LCTitleBar1.SetGradientMode(LinearGradientMode.Vertical);
		this.LCTitleBar1.SetStartColor(Color.FromArgb(0, 128, 192));
		this.LCTitleBar1.Location = new Point(0, 0);
		this.LCTitleBar1.Name = ResourceStrings.LoadString(-2115379161);
		this.LCTitleBar1.Size = new Size(666, 10);
		this.LCTitleBar1.TabIndex = 0;
		// 
		// MainForm
		// 
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(666, 332);
		this.Controls.Add(this.Panel5);
		this.Controls.Add(this.Splitter1);
		this.Controls.Add(this.Panel1);
		this.Controls.Add(this.LCTitleBar1);
		this.Icon = (Icon)resources.GetObject(ResourceStrings.LoadString(-2115379623));
		this.KeyPreview = true;
		this.Name = ResourceStrings.LoadString(-2115379109);
		this.Text = ResourceStrings.LoadString(-2115379109);
		this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
		this.KeyDown += new KeyEventHandler(this.MainForm_KeyDown);
		this.Panel1.ResumeLayout(false);
		this.Panel1.PerformLayout();
		this.ToolStrip2.ResumeLayout(false);
		this.ToolStrip2.PerformLayout();
		this.Panel5.ResumeLayout(false);
		this.Panel5.PerformLayout();
		this.Panel9.ResumeLayout(false);
		this.ToolStrip3.ResumeLayout(false);
		this.ToolStrip3.PerformLayout();
		this.ResumeLayout(false);
	}

	/// <summary>
	/// A value type, so a new instance with the same Name and SumType compares equal to a combo
	/// entry. DisplayMember and ValueMember refer to these two properties.
	/// </summary>
	private struct SumGroupSelect
	{
		private string name;
		private SummationType sumType;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public SummationType SumType
		{
			get { return sumType; }
			set { sumType = value; }
		}
	}
}
