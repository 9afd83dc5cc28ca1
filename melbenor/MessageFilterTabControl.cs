/*
 * A tab control that, once SetEnabled(false) is called and outside design mode, answers window
 * message 4904 itself with result 1 rather than passing it to the base TabControl.
 */
using System;
using System.Windows.Forms;

public sealed class MessageFilterTabControl : TabControl
{
    /// <summary>
    /// Starts true, so messages pass through unchanged until the control is disabled.
    /// </summary>
    private bool enabled = true;

    public MessageFilterTabControl()
    {
    }

    public bool IsEnabled()
    {
        return enabled;
    }

    public void SetEnabled(bool value)
    {
        enabled = value;
    }

    protected override void WndProc(ref Message message)
    {
        try
        {
            if (!IsEnabled() && message.Msg == 4904 && !base.DesignMode)
            {
                message.Result = (IntPtr)1;
            }
            else
            {
                base.WndProc(ref message);
            }
        }
        catch
        {
        }
    }
}
