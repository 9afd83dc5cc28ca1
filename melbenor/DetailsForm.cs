using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Detail záznamu nalezeného v tabulce vazeb.
/// </summary>
internal sealed class DetailsForm : Form
{
    private readonly TextBox textBoxDetails;

    public DetailsForm()
    {
        textBoxDetails = new TextBox();
        textBoxDetails.Dock = DockStyle.Fill;
        textBoxDetails.Multiline = true;
        textBoxDetails.ReadOnly = true;
        Button buttonClose = new Button();
        buttonClose.Text = ResourceStrings.LoadString(-2115380015);
        buttonClose.Dock = DockStyle.Bottom;
        buttonClose.DialogResult = DialogResult.Cancel;
        // Order matters: docking runs from the last added control. The button takes the bottom
        // first and the text box fills what remains.
        Controls.Add(textBoxDetails);
        Controls.Add(buttonClose);
        // Esc closes the form through the Cancel result.
        CancelButton = buttonClose;
        ClientSize = new Size(400, 140);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = ResourceStrings.LoadString(-2115377441);
    }

    public void SetDocument(RecordSearch document)
    {
        // document must not be null. The text box shows one line per field.
        textBoxDetails.Text = String.Join(Environment.NewLine, new string[] {
            "Module: " + CriteriaFormatter.GetModuleName(document.GetCriteria()),
            "Folder: " + document.GetFolder(),
            "Key: " + document.GetKey(),
            "XML file: " + document.GetXmlFileName() });
    }
}
