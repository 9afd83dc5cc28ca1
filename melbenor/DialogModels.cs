#region

using System;
using System.Windows.Forms;

#endregion

internal sealed class AboutModel
{
    #region Properties

    public AppInfo Info { get; set; }

    #endregion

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

internal sealed class Preferences
{
    #region Properties

    public AppInfo Info { get; set; }

    public Preferences(AppInfo info)
    {
        Info = info;
    }

    public bool Option01 { get; set; }

    public bool Option02 { get; set; }

    public bool Option03 { get; set; }

    public bool Option04 { get; set; }

    public bool Option05 { get; set; }

    private DateTime m_outCoreDateBegin;

    private DateTime m_outCoreDateEnd;

    public DateTime FirstDate
    {
        get { return m_outCoreDateBegin; }
        set { m_outCoreDateBegin = value; }
    }

    public DateTime SecondDate
    {
        get { return m_outCoreDateEnd; }
        set { m_outCoreDateEnd = value; }
    }

    public bool Option06 { get; set; }

    public bool Option07 { get; set; }

    public bool Option08 { get; set; }

    public bool Option09 { get; set; }

    public bool Option10 { get; set; }

    public bool Option11 { get; set; }

    public bool Option12 { get; set; }

    public bool Option13 { get; set; }

    public bool Option14 { get; set; }

    public bool Option15 { get; set; }

    public bool Option16 { get; set; }

    public bool Option17 { get; set; }

    public bool Option18 { get; set; }

    public bool Option19 { get; set; }

    public bool Option20 { get; set; }

    public bool Option21 { get; set; }

    public bool Option22 { get; set; }

    public bool Option23 { get; set; }

    public bool Option24 { get; set; }

    #endregion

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

    public bool LoadFromStore()
    {
        var flg = false;

        var ses = new DataStore(Info.SettingsFile, true);

        Option01 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372736), true);
        Option02 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372678), true);
        Option03 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372654), false);
        Option04 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372667), false);
        Option05 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372620), false);

        FirstDate = Convert.ToDateTime(ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372630), Convert.ToString(DateTime.Today)));
        SecondDate = Convert.ToDateTime(ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372606), Convert.ToString(DateTime.Today)));

        Option06 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372550), false);
        Option07 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373036), true);
        Option08 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373046), true);
        Option09 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373017), false);
        Option10 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372962), false);
        Option11 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372935), false);
        Option12 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372911), false);
        Option13 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372918), false);
        Option14 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372894), false);
        Option15 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372833), false);
        Option16 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372806), false);
        Option17 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372270), false);
        Option18 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372276), false);
        Option19 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372249), false);
        Option20 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372224), false);
        Option21 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372173), false);
        Option22 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372180), false);
        Option23 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372157), false);
        Option24 = ses.ReadString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372101), false);

        ses.Dispose();

        flg = true;
        return flg;
    }

    public bool SaveToStore()
    {
        var flg = false;

        var ses = new DataStore(Info.SettingsFile, true);

        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372736), Option01, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372678), Option02, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372654), Option03, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372667), Option04, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372620), Option05, false);

        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372630), Convert.ToString(FirstDate), false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372606), Convert.ToString(SecondDate), false);

        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372550), Option06, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373036), Option07, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373046), Option08, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115373017), Option09, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372962), Option10, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372935), Option11, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372911), Option12, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372918), Option13, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372894), Option14, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372833), Option15, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372806), Option16, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372270), Option17, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372276), Option18, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372249), Option19, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372224), Option20, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372173), Option21, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372180), Option22, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372157), Option23, false);
        ses.WriteString(ResourceStrings.LoadString(-2115372761), ResourceStrings.LoadString(-2115372101), Option24, false);

        ses.Flush();
        ses.Dispose();

        flg = true;
        return flg;
    }
}
