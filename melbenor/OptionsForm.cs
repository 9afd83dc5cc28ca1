/*
 * Edits a Preferences object in a modal options dialog. SetModel must supply the object before the
 * form loads. The Load handler copies the object's flags and dates into the check boxes and date
 * pickers, and OK copies them back only after every checked field passes a column-mapping check.
 * OK then runs folder-access and job-copy steps through the model's Info, and closes the dialog
 * with DialogResult.OK only if none of them stops it. After the form is shown, a one-shot timer
 * brings the window to the front, and each button handler stops that timer first.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

internal sealed partial class OptionsForm : Form
{
	/// <summary>
	/// Win32 action code for SystemParametersInfo that sets the foreground lock timeout; callFrame
	/// uses it to let the window take the foreground.
	/// </summary>
	private const uint SPI_SETFOREGROUNDLOCKTIMEOUT = 0x2001;
	private const uint SPIF_UPDATEINIFILE_SENDCHANGE = 3;
	private const int SW_SHOWNORMAL = 1;
	/// <summary>
	/// When Info.DispatchType() equals this value, BtnOKClick also checks access to the user's
	/// domain path and, unless a local account is used, to the share path.
	/// </summary>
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
	
	/// <summary>
	/// Must be called before the form loads, because setControls and FormOptionsValid dereference
	/// the model without a null check.
	/// </summary>
	public void SetModel(Preferences value)
	{
		_dialogContent = value;
	}
	
	/// <summary>
	/// The form reads from and writes into this same instance, so stored choices are visible
	/// through the reference the caller passed in.
	/// </summary>
	private Preferences _dialogContent;

	public OptionsForm()
	{
		InitializeComponent();
	}
	
	void ExportOptionsFormLoad(object sender, EventArgs e)
	{
		setControls();
	}
	
	/// <summary>
	/// Each control mirrors one Preferences property. The pairing is set by these assignments, not
	/// by the control names, and FormOptionsValid writes back with the same pairing.
	/// </summary>
	void setControls()
	{
		chkOrderNo.Checked = this.GetModel().ExportUnlinked;
		chkApproved.Checked = this.GetModel().ExportUnlinkedSelected;
		chkUnit.Checked = this.GetModel().ExportCompany;
		chkQuantity.Checked = this.GetModel().ExportJob;
		chkFilterDates.Checked = this.GetModel().FilterDates;
		// dateTimePicker2 holds FirstDate and dateTimePicker1 holds SecondDate. A date outside a
		// picker's MinDate/MaxDate range makes the assignment throw.
		dateTimePicker2.Value = this.GetModel().FirstDate;
		dateTimePicker1.Value = this.GetModel().SecondDate;
		chkSplitResults.Checked = this.GetModel().SkipTemporaryFiles;
		chkGroupByProject.Checked = this.GetModel().ReadXmlLinks;
		chkGroupByCustomer.Checked = this.GetModel().ReadRecordLinks;
		chkExpdate.Checked = this.GetModel().ExportAutoCad;
		chkExpenseCurrency.Checked = this.GetModel().ExportArchiPhone;
		chkExpenseDescription.Checked = this.GetModel().ExportConstrucAd;
		chkExptypecost.Checked = this.GetModel().ExportBfw;
		chkPrice.Checked = this.GetModel().ExportMep;
		chkExpenseBillable.Checked = this.GetModel().ExportMegaStroj;
		chkCustomerBillable.Checked = this.GetModel().ExportPowerStroj;
		chkExptype.Checked = this.GetModel().ExportMegaElektro;
		chkUnitCost.Checked = this.GetModel().ExportPowerElektro;
		chkCurrency.Checked = this.GetModel().ExportDvk;
		chkInvoiceNo.Checked = this.GetModel().ExportMicroStavba;
		chkItemSeq.Checked = this.GetModel().ExportMinutes;
		chkProjectID.Checked = this.GetModel().ExportAuxiliaryNorms;
		chkCustomerID.Checked = this.GetModel().ExportInquiries;
		chkExportVendorID.Checked = this.GetModel().ExportTextEditor;
		chkUserID.Checked = this.GetModel().ExportWorkPlan;
	}

	// Checks that every selected field is available in the data source and stores the choices.
	private bool FormOptionsValid()
	{
		AppInfo info = this.GetModel().Info;
		// A format string with one placeholder, filled below with each missing field's name
		// string.
		string messageFormat = ResourceStrings.LoadString(-2115373658);
		// Decides, for the current data source, which getter of each paired column accessor is
		// consulted below.
		bool extendedLayout = info.UsesExtendedLayout(info.Settings().DataSource());
		
		// A column value of 0 counts as an unmapped field. Checks run in this order, and the first
		// failure shows its message and returns false, so only one error appears per click and
		// nothing is stored.
		if (chkOrderNo.Checked && info.FieldMap().OrderNoColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386077)));
			return false;
		}
		if (chkApproved.Checked && info.FieldMap().ApprovedColumn() == 0) {
			info.ShowError(string.Format(messageFormat, ResourceStrings.LoadString(-2115386021)));
			return false;
		}
		if (chkPrice.Checked) {
			// For example, when extendedLayout is false, only PriceColumnLegacy() is consulted and
			// PriceColumn() is ignored.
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
		// Reading XML links needs settings version 11.079 or later. For example, 11.07 compares as
		// 11.070 < 11.079 and fails, and the message shows that version.
		if (chkGroupByProject.Checked && info.Settings().Version() < 11.079m) {
			decimal version = info.Settings().Version();
			info.ShowError(string.Format(ResourceStrings.LoadString(-2115373232), version.ToString()));
			return false;
		}
		
		// Reached only when every check above passed. The model is updated before BtnOKClick's
		// folder checks, so it keeps these values even if a later check leaves the dialog open.
		this.GetModel().ExportUnlinked = chkOrderNo.Checked;
		this.GetModel().ExportUnlinkedSelected = chkApproved.Checked;
		this.GetModel().ExportCompany = chkUnit.Checked;
		this.GetModel().ExportJob = chkQuantity.Checked;
		this.GetModel().FilterDates = chkFilterDates.Checked;
		this.GetModel().FirstDate = dateTimePicker2.Value;
		this.GetModel().SecondDate = dateTimePicker1.Value;
		this.GetModel().SkipTemporaryFiles = chkSplitResults.Checked;
		this.GetModel().ReadXmlLinks = chkGroupByProject.Checked;
		this.GetModel().ReadRecordLinks = chkGroupByCustomer.Checked;
		this.GetModel().ExportAutoCad = chkExpdate.Checked;
		this.GetModel().ExportArchiPhone = chkExpenseCurrency.Checked;
		this.GetModel().ExportConstrucAd = chkExpenseDescription.Checked;
		this.GetModel().ExportBfw = chkExptypecost.Checked;
		this.GetModel().ExportMep = chkPrice.Checked;
		this.GetModel().ExportMegaStroj = chkExpenseBillable.Checked;
		this.GetModel().ExportPowerStroj = chkCustomerBillable.Checked;
		this.GetModel().ExportMegaElektro = chkExptype.Checked;
		this.GetModel().ExportPowerElektro = chkUnitCost.Checked;
		this.GetModel().ExportDvk = chkCurrency.Checked;
		this.GetModel().ExportMicroStavba = chkInvoiceNo.Checked;
		this.GetModel().ExportMinutes = chkItemSeq.Checked;
		this.GetModel().ExportAuxiliaryNorms = chkProjectID.Checked;
		this.GetModel().ExportInquiries = chkCustomerID.Checked;
		this.GetModel().ExportTextEditor = chkExportVendorID.Checked;
		this.GetModel().ExportWorkPlan = chkUserID.Checked;
		return true;
	}

	private void BtnOKClick(object sender, EventArgs e)
	{
		// Stops the focus timer so it cannot fire during this handler's message boxes or after the
		// dialog closes.
		resetUpdateTimer();
		if (this.FormOptionsValid()) {
			string resultString = System.String.Empty;
			// A failed access check on the job folder is only logged as a warning, and processing
			// continues.
			if (!PathValidator.EnsureDirectoryAccess(this.GetModel().Info.JobFolderName(), this.GetModel().Info.Settings().JobDynamicFolderName(), out resultString)) {
				this.GetModel().Info.LogMessage(resultString, ResourceStrings.LoadString(-2115373396), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// If the copy fails, the handler returns without setting DialogResult, so the dialog
			// stays open.
			if (!this.GetModel().Info.CopyJobFileToDispatchfolder(false, true)) {
				return;
			}	
			// This check and the next show an error and return on failure, which also keeps the
			// dialog open.
			if (this.GetModel().Info.DispatchType() == RESULTS_FOLDER_SHARE_TYPE && 
			    !PathValidator.EnsureDirectoryAccess(this.GetModel().Info.Username(), this.GetModel().Info.WinAppsIDDomainPath(), out resultString)) {
				MessageBox.Show(resultString, ResourceStrings.LoadString(-2115380839), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}	
			// Skipped when a local account is used. The checked path is a resource string followed
			// by the command-line input.
			if (this.GetModel().Info.DispatchType() == RESULTS_FOLDER_SHARE_TYPE && !this.GetModel().Info.UsesLocalAccount() &&
			    !PathValidator.EnsureDirectoryAccess(ResourceStrings.LoadString(-2115373347) + this.GetModel().Info.CmdLineInput(), this.GetModel().Info.Settings().SharePath(), out resultString)) {
				MessageBox.Show(resultString, ResourceStrings.LoadString(-2115380839), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Setting DialogResult on a modal form closes it. Only a run that passes every step
			// above gets here.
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
		// The model is left untouched, because values are written back only at the end of
		// FormOptionsValid.
		DialogResult = DialogResult.Cancel;
	}
	
	private void BtnDispatchClick(object sender, EventArgs e)
	{
		dispatchJob();
	}
	
	/// <summary>
	/// Copies the job file with true as the first argument. It neither validates nor stores the
	/// current choices and does not close the dialog.
	/// </summary>
	private void dispatchJob()
	{
		resetUpdateTimer();
		this.GetModel().Info.CopyJobFileToDispatchfolder(true, true);
	}
	
	// Pump up the application's window to the top most.
	private void callFrame()
	{
		// The empty catch stops any failure of these calls from escaping the timer tick.
		try {
			if (this.WindowState == FormWindowState.Minimized) {
				// While minimized, the lock timeout is set to 0 so SetForegroundWindow is not
				// blocked. The window is restored asynchronously, brought forward, and the timeout
				// is then set to 200000 milliseconds.
				SystemParametersInfo(SPI_SETFOREGROUNDLOCKTIMEOUT, 0, 0, SPIF_UPDATEINIFILE_SENDCHANGE);
				ShowWindowAsync(Handle, SW_SHOWNORMAL);
				SetForegroundWindow(Handle);
				SystemParametersInfo(SPI_SETFOREGROUNDLOCKTIMEOUT, 200000, 200000, SPIF_UPDATEINIFILE_SENDCHANGE);
			}

			// Setting TopMost and then clearing it raises the window to the top of the z-order
			// without leaving it top-most.
			TopMost = true;
			TopMost = false;
		}
		catch { }
	}
	
	/// <summary>
	/// Shown fires after Load, so the controls already hold the model's values when the pickers are
	/// enabled or disabled here.
	/// </summary>
	void ExportOptionsFormShown(object sender, EventArgs e)
	{
		setUpdateTimer();
		setDatesLimits();
	}

	void ExportOptionsFormKeyDown(object sender, KeyEventArgs e)
	{
		// Enter and Escape go through the buttons' click handlers, so Enter runs the full
		// validation and Escape cancels exactly as a click would.
		if (e.KeyValue == (int)System.Windows.Forms.Keys.Enter)
			btnOK.PerformClick();
		if (e.KeyValue == (int)System.Windows.Forms.Keys.Escape)
			btnCancel.PerformClick();
	}
	
	/// <summary>
	/// The pickers are editable only while date filtering is checked. Their values are still saved
	/// by FormOptionsValid either way.
	/// </summary>
	private void setDatesLimits()
	{
		dateTimePicker1.Enabled = chkFilterDates.Checked;
		dateTimePicker2.Enabled = chkFilterDates.Checked;
	}
	
	void ChkFilterDatesClick(object sender, EventArgs e)
	{
		setDatesLimits();
	}

	/// <summary>
	/// Disabling the timer first makes it fire only once, so callFrame runs a single time after the
	/// form is shown.
	/// </summary>
	private void TimerFocuserTick(object sender, EventArgs e)
	{
		resetUpdateTimer();
		this.callFrame();
	}
}
