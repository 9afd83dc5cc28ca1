#region

using System;
using System.Windows.Forms;

#endregion

internal sealed class AboutModel
{
    #region Properties

    public AppInfo Info { get; set; }

    #endregion

    /// <summary>
    /// Info must be set before calling, because the dialog reads it on Load. Returns true only when
    /// the dialog closes with OK.
    /// </summary>
    public bool Confirm()
    {
        var flg = false;

        using (var frm = new AboutDialog())
        {
            frm.Context = this;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                flg = true;
            }
        }

        return flg;
    }
}

/// <summary>
/// Values are held in memory only. The ini file changes only through SaveToStore, and AppInfo's own
/// loaded copy does not see that change.
/// </summary>
internal sealed class Preferences
{
    #region Properties

    public AppInfo Info { get; set; }

    public Preferences(AppInfo info)
    {
        Info = info;
    }

    public bool ExportUnlinked { get; set; }

    public bool ExportUnlinkedSelected { get; set; }

    public bool ExportCompany { get; set; }

    public bool ExportJob { get; set; }

    public bool FilterDates { get; set; }

    private DateTime m_dateBegin;

    private DateTime m_dateEnd;

    public DateTime FirstDate
    {
        get { return m_dateBegin; }
        set { m_dateBegin = value; }
    }

    public DateTime SecondDate
    {
        get { return m_dateEnd; }
        set { m_dateEnd = value; }
    }

    public bool SkipTemporaryFiles { get; set; }

    public bool ReadXmlLinks { get; set; }

    public bool ReadRecordLinks { get; set; }

    public bool ExportAutoCad { get; set; }

    public bool ExportArchiPhone { get; set; }

    public bool ExportConstrucAd { get; set; }

    public bool ExportBfw { get; set; }

    public bool ExportMep { get; set; }

    public bool ExportMegaStroj { get; set; }

    public bool ExportPowerStroj { get; set; }

    public bool ExportMegaElektro { get; set; }

    public bool ExportPowerElektro { get; set; }

    public bool ExportDvk { get; set; }

    public bool ExportMicroStavba { get; set; }

    public bool ExportMinutes { get; set; }

    public bool ExportAuxiliaryNorms { get; set; }

    public bool ExportInquiries { get; set; }

    public bool ExportTextEditor { get; set; }

    public bool ExportWorkPlan { get; set; }

    #endregion

    /// <summary>
    /// Loads stored values first so the form opens with them. They are saved only when the form
    /// closes with OK; any other close returns false.
    /// </summary>
    public bool EditPreferences()
    {
        var flg = false;

        if (!LoadFromStore())
        {
            return flg;
        }

        using (var frm = new OptionsForm())
        {
            frm.SetModel(this);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                flg = SaveToStore();
            }
        }

        return flg;
    }

    /// <summary>
    /// Opens a fresh store each time, so it sees the file as it is now, not the copy AppInfo
    /// loaded. Returns true whenever it completes; a read failure throws instead.
    /// </summary>
    public bool LoadFromStore()
    {
        var flg = false;

        var ses = new DataStore(Info.SettingsFile, true);

        // All values live in one section. A missing key, or a value other than 1, 0, true or
        // false, takes the default given here. The two unlinked exports and both link reads
        // default to true; everything else defaults to false.
        ExportUnlinked = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372736), true);
        ExportUnlinkedSelected = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372678), true);
        ExportCompany = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372654), false);
        ExportJob = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372667), false);
        FilterDates = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372620), false);

        // Dates are tried in the invariant format first, then in the local one. A missing or
        // unreadable date becomes today.
        FirstDate = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372630), DateTime.Today);
        SecondDate = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372606), DateTime.Today);

        SkipTemporaryFiles = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372550), false);
        ReadXmlLinks = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373036), true);
        ReadRecordLinks = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373046), true);
        ExportAutoCad = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373017), false);
        ExportArchiPhone = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372962), false);
        ExportConstrucAd = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372935), false);
        ExportBfw = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372911), false);
        ExportMep = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372918), false);
        ExportMegaStroj = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372894), false);
        ExportPowerStroj = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372833), false);
        ExportMegaElektro = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372806), false);
        ExportPowerElektro = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372270), false);
        ExportDvk = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372276), false);
        ExportMicroStavba = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372249), false);
        ExportMinutes = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372224), false);
        ExportAuxiliaryNorms = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372173), false);
        ExportInquiries = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372180), false);
        ExportTextEditor = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372157), false);
        ExportWorkPlan = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372101), false);

        // Nothing was written, so Dispose leaves the file untouched.
        ses.Dispose();

        flg = true;
        return flg;
    }

    /// <summary>
    /// Returns true whenever it completes; a write failure throws instead.
    /// </summary>
    public bool SaveToStore()
    {
        var flg = false;

        // Loaded with the existing content so other sections survive. With load false, the single
        // flush would replace the file with this section alone.
        var ses = new DataStore(Info.SettingsFile, true);

        // flush false keeps every change in memory, so the file is written only once, at the end.
        // New keys go at the end of the section, before any trailing blank lines.
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372736), ExportUnlinked, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372678), ExportUnlinkedSelected, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372654), ExportCompany, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372667), ExportJob, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372620), FilterDates, false);

        // Dates are stored in the invariant general format, which the reader tries first.
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372630), FirstDate, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372606), SecondDate, false);

        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372550), SkipTemporaryFiles, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373036), ReadXmlLinks, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373046), ReadRecordLinks, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373017), ExportAutoCad, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372962), ExportArchiPhone, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372935), ExportConstrucAd, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372911), ExportBfw, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372918), ExportMep, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372894), ExportMegaStroj, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372833), ExportPowerStroj, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372806), ExportMegaElektro, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372270), ExportPowerElektro, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372276), ExportDvk, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372249), ExportMicroStavba, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372224), ExportMinutes, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372173), ExportAuxiliaryNorms, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372180), ExportInquiries, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372157), ExportTextEditor, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372101), ExportWorkPlan, false);

        ses.Flush();
        // The flush above cleared the change flag, so Dispose writes nothing more.
        ses.Dispose();

        flg = true;
        return flg;
    }
}
