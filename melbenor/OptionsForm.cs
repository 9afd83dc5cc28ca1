using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

internal sealed partial class OptionsForm : Form
{
	private const uint SPI_SETFOREGROUNDLOCKTIMEOUT = 0x2001;
	private const uint SPIF_UPDATEINIFILE_SENDCHANGE = 3;
	private const int SW_SHOWNORMAL = 1;
	private const int RESULTS_FOLDER_SHARE_TYPE = 2;

	// PInvoke declaration to Winapi.
	[DllImport("user32.dll")]
	public static extern bool SystemParametersInfo(uint uiAction, uint uiParam, uint pvParam, uint fWinIni);
	[DllImport("user32.dll")]
	public static extern bool SetForegroundWindow(IntPtr hWnd);
	
	[DllImport("User32.dll")]
	private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

	public Preferences GetModel()
	{
		return _dialogContent;
	}
	
	public void SetModel(Preferences value)
	{
		_dialogContent = value;
	}
	
	private Preferences _dialogContent;

	public OptionsForm()
	{
		InitializeComponent();
	}
	
	void Form1Load(object sender, EventArgs e)
	{
		setControls();
	}
	
	void setControls()
	{
		chkOrderNo.Checked = this.GetModel().Option01;
		chkApproved.Checked = this.GetModel().Option02;
		chkUnit.Checked = this.GetModel().Option03;
		chkQuantity.Checked = this.GetModel().Option04;
		chkFilterDates.Checked = this.GetModel().Option05;
		dateTimePicker2.Value = this.GetModel().FirstDate;
		dateTimePicker1.Value = this.GetModel().SecondDate;
		chkSplitResults.Checked = this.GetModel().Option06;
		chkGroupByProject.Checked = this.GetModel().Option07;
		chkGroupByCustomer.Checked = this.GetModel().Option08;
		chkExpdate.Checked = this.GetModel().Option09;
		chkExpenseCurrency.Checked = this.GetModel().Option10;
		chkExpenseDescription.Checked = this.GetModel().Option11;
		chkExptypecost.Checked = this.GetModel().Option12;
		chkPrice.Checked = this.GetModel().Option13;
		chkExpenseBillable.Checked = this.GetModel().Option14;
		chkCustomerBillable.Checked = this.GetModel().Option15;
		chkExptype.Checked = this.GetModel().Option16;
		chkUnitCost.Checked = this.GetModel().Option17;
		chkCurrency.Checked = this.GetModel().Option18;
		chkInvoiceNo.Checked = this.GetModel().Option19;
		chkItemSeq.Checked = this.GetModel().Option20;
		chkProjectID.Checked = this.GetModel().Option21;
		chkCustomerID.Checked = this.GetModel().Option22;
		chkExportVendorID.Checked = this.GetModel().Option23;
		chkUserID.Checked = this.GetModel().Option24;
	}

	// Checks that every selected field is available in the data source and stores the choices.
	private bool FormOptionsValid()
	{
		AppInfo info = this.GetModel().Info;
		string messageFormat = ResourceStrings.LoadString(-2115373658);
		bool extendedLayout = info.UsesExtendedLayout(info.Settings().DataSource());
		
		if (chkOrderNo.Checked && info.FieldMap().OrderNoColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386077)));
			return false;
		}
		if (chkApproved.Checked && info.FieldMap().ApprovedColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386021)));
			return false;
		}
		if (chkPrice.Checked) {
			if (extendedLayout ? info.FieldMap().PriceColumn() == 0 : info.FieldMap().PriceColumnLegacy() == 0) {
				info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115385878)));
				return false;
			}
		}
		if (chkUserID.Checked && info.FieldMap().UserIdColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115385537)));
			return false;
		}
		if (chkExpdate.Checked) {
			if (extendedLayout ? info.FieldMap().ExpenseDateColumn() == 0 : info.FieldMap().ExpenseDateColumnLegacy() == 0) {
				info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115385969)));
				return false;
			}
		}
		if (chkExpenseCurrency.Checked) {
			if (extendedLayout ? info.FieldMap().ExpenseCurrencyColumn() == 0 : info.FieldMap().ExpenseCurrencyColumnLegacy() == 0) {
				info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115385948)));
				return false;
			}
		}
		if (chkExpenseDescription.Checked) {
			if (extendedLayout ? info.FieldMap().ExpenseDescriptionColumn() == 0 : info.FieldMap().ExpenseDescriptionColumnLegacy() == 0) {
				info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115385891)));
				return false;
			}
		}
		if (chkExptypecost.Checked) {
			if (extendedLayout ? info.FieldMap().StandardItemColumn() == 0 : info.FieldMap().StandardItemColumnLegacy() == 0) {
				info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115385869)));
				return false;
			}
		}
		if (chkExpenseBillable.Checked && info.FieldMap().ExpenseBillableColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386368)));
			return false;
		}
		if (chkCustomerBillable.Checked && info.FieldMap().CustomerBillableColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386323)));
			return false;
		}
		if (chkExptype.Checked && info.FieldMap().ExpenseTypeColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386298)));
			return false;
		}
		if (chkUnitCost.Checked && info.FieldMap().UnitCostColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386259)));
			return false;
		}
		if (chkCurrency.Checked && info.FieldMap().CurrencyColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386235)));
			return false;
		}
		if (chkInvoiceNo.Checked && info.FieldMap().InvoiceNoColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386198)));
			return false;
		}
		if (chkItemSeq.Checked && info.FieldMap().ItemSequenceColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386171)));
			return false;
		}
		if (chkProjectID.Checked && info.FieldMap().ProjectIdColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386125)));
			return false;
		}
		if (chkCustomerID.Checked && info.FieldMap().CustomerIdColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115373854)));
			return false;
		}
		if (chkUnit.Checked && info.FieldMap().UnitColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115385986)));
			return false;
		}
		if (chkQuantity.Checked && info.FieldMap().QuantityColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115385983)));
			return false;
		}
		if (chkExportVendorID.Checked && info.FieldMap().VendorIdColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115373301)));
			return false;
		}
		if (chkGroupByProject.Checked && info.Settings().Version() < 11.079m) {
			decimal version = info.Settings().Version();
			info.ShowError(string.Format(ResourceStrings.LoadString(-2115373232), version.ToString()));
			return false;
		}
		
		this.GetModel().Option01 = chkOrderNo.Checked;
		this.GetModel().Option02 = chkApproved.Checked;
		this.GetModel().Option03 = chkUnit.Checked;
		this.GetModel().Option04 = chkQuantity.Checked;
		this.GetModel().Option05 = chkFilterDates.Checked;
		this.GetModel().FirstDate = dateTimePicker2.Value;
		this.GetModel().SecondDate = dateTimePicker1.Value;
		this.GetModel().Option06 = chkSplitResults.Checked;
		this.GetModel().Option07 = chkGroupByProject.Checked;
		this.GetModel().Option08 = chkGroupByCustomer.Checked;
		this.GetModel().Option09 = chkExpdate.Checked;
		this.GetModel().Option10 = chkExpenseCurrency.Checked;
		this.GetModel().Option11 = chkExpenseDescription.Checked;
		this.GetModel().Option12 = chkExptypecost.Checked;
		this.GetModel().Option13 = chkPrice.Checked;
		this.GetModel().Option14 = chkExpenseBillable.Checked;
		this.GetModel().Option15 = chkCustomerBillable.Checked;
		this.GetModel().Option16 = chkExptype.Checked;
		this.GetModel().Option17 = chkUnitCost.Checked;
		this.GetModel().Option18 = chkCurrency.Checked;
		this.GetModel().Option19 = chkInvoiceNo.Checked;
		this.GetModel().Option20 = chkItemSeq.Checked;
		this.GetModel().Option21 = chkProjectID.Checked;
		this.GetModel().Option22 = chkCustomerID.Checked;
		this.GetModel().Option23 = chkExportVendorID.Checked;
		this.GetModel().Option24 = chkUserID.Checked;
		return true;
	}

	private void BtnOKClick(object sender, EventArgs e)
	{
		resetUpdateTimer();
		if (this.FormOptionsValid()) {
			string resultString = System.String.Empty;
			if (!PathValidator.EnsureDirectoryAccess(this.GetModel().Info.JobFolderName(), this.GetModel().Info.Settings().JobDynamicFolderName(), out resultString)) {
				this.GetModel().Info.LogMessage(resultString, ResourceStrings.LoadString(-2115373396), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			if (!this.GetModel().Info.CopyJobFileToDispatchfolder(false, true)) {
				return;
			}	
			if (this.GetModel().Info.DispatchType() == RESULTS_FOLDER_SHARE_TYPE && 
			    !PathValidator.EnsureDirectoryAccess(this.GetModel().Info.Username(), this.GetModel().Info.WinAppsIDDomainPath(), out resultString)) {
				MessageBox.Show(resultString, ResourceStrings.LoadString(-2115380839), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}	
			if (this.GetModel().Info.DispatchType() == RESULTS_FOLDER_SHARE_TYPE && !this.GetModel().Info.UsesLocalAccount() &&
			    !PathValidator.EnsureDirectoryAccess(ResourceStrings.LoadString(-2115373347) + this.GetModel().Info.CmdLineInput(), this.GetModel().Info.Settings().SharePath(), out resultString)) {
				MessageBox.Show(resultString, ResourceStrings.LoadString(-2115380839), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			DialogResult = DialogResult.OK;
		}

	}
	
	private void setUpdateTimer()
	{
		timerFocuser.Enabled = true;
	}
	
	private void resetUpdateTimer()
	{
		timerFocuser.Enabled = false;
	}

	private void BtnCancelClick(object sender, EventArgs e)
	{
		resetUpdateTimer();
		DialogResult = DialogResult.Cancel;
	}
	
	private void BtnDispatchClick(object sender, EventArgs e)
	{
		dispatchJob();
	}
	
	private void dispatchJob()
	{
		resetUpdateTimer();
		this.GetModel().Info.CopyJobFileToDispatchfolder(true, true);
	}
	
	// Pump up the application's window to the top most.
	private void callFrame()
	{
		try {
			if (this.WindowState == FormWindowState.Minimized) {
				SystemParametersInfo(SPI_SETFOREGROUNDLOCKTIMEOUT, 0, 0, SPIF_UPDATEINIFILE_SENDCHANGE);
				ShowWindowAsync(Handle, SW_SHOWNORMAL);
				SetForegroundWindow(Handle);
				SystemParametersInfo(SPI_SETFOREGROUNDLOCKTIMEOUT, 200000, 200000, SPIF_UPDATEINIFILE_SENDCHANGE);
			}

			TopMost = true;
			TopMost = false;
		}
		catch { }
	}
	
	void ExportOptionsFormShown(object sender, EventArgs e)
	{
		setUpdateTimer();
		setDatesLimits();
	}

	void ExportOptionsFormKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyValue == (int)System.Windows.Forms.Keys.Enter)
			btnOK.PerformClick();
		if (e.KeyValue == (int)System.Windows.Forms.Keys.Escape)
			btnCancel.PerformClick();
	}
	
	private void setDatesLimits()
	{
		dateTimePicker1.Enabled = chkFilterDates.Checked;
		dateTimePicker2.Enabled = chkFilterDates.Checked;
	}
	
	void ChkFilterDatesClick(object sender, EventArgs e)
	{
		setDatesLimits();
	}

	private void TimerFocuserTick(object sender, EventArgs e)
	{
		resetUpdateTimer();
		this.callFrame();
	}
}
