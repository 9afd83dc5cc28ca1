using System;
using System.IO;
using obdavel.OficeAutomation;
using Xunit;
using Ob = obdavel.OficeAutomation.obdavel;

public class OutlookTests
{
    [Fact]
    public void SendShowAndSaveAnOutlookItem()
    {
        TestKit.Ui(() =>
        {
            string folder = Path.Combine(Path.GetTempPath(), "melbenor-outlook-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Sent items are written as files under this folder; a file's name without extension
            // is the entry id used below.
            Environment.SetEnvironmentVariable("OUTLOOK_STANDIN_STORE", Path.Combine(folder, "store"));
            string attachment = Path.Combine(folder, "offer.txt");
            File.WriteAllText(attachment, "offer");

            // Comma-separated recipients come out joined by "; " in the item; the empty last
            // argument means no template.
            Assert.True(Ob.SendEmail("a@x.cz,b@x.cz", "Offer", attachment, "Body text", false, ""));
            string[] sent = Directory.GetFiles(Path.Combine(folder, "store"));
            Assert.Single(sent);
            string item = File.ReadAllText(sent[0]);
            Assert.Contains("To: a@x.cz; b@x.cz", item);
            Assert.Contains(attachment, item);
            Assert.Contains("Body text", item);

            string id = Path.GetFileNameWithoutExtension(sent[0]);
            Assert.True(Ob.ShowOutlookObject(id, ""));
            string saved = Path.Combine(folder, "saved.txt");
            Assert.True(Ob.SaveOutlookObjectToFile(id, "", saved, OutlookSaveType.TXT));
            Assert.Contains("Subject: Offer", File.ReadAllText(saved));

            // The saved text file serves as the template, with no attachment or body given; it
            // adds a second item to the store.
            Assert.True(Ob.SendEmail("c@x.cz", "From template", "", "", false, saved));
            Assert.Equal(2, Directory.GetFiles(Path.Combine(folder, "store")).Length);
            Assert.Empty(TestKit.Messages);
        });
    }

    [Fact]
    public void AnUnknownEntryIdOrTemplateIsReported()
    {
        TestKit.Ui(() =>
        {
            // A new folder name that is never created, so no entry id exists in it.
            Environment.SetEnvironmentVariable("OUTLOOK_STANDIN_STORE", Path.Combine(Path.GetTempPath(), "melbenor-outlook-" + Guid.NewGuid().ToString("N")));
            Assert.False(Ob.ShowOutlookObject("NOSUCHITEM", ""));
            Assert.False(Ob.SaveOutlookObjectToFile("NOSUCHITEM", "", Path.GetTempFileName(), OutlookSaveType.TXT));
            Assert.False(Ob.SendEmail("a@x.cz", "Offer", "", "", false, Path.Combine(Path.GetTempPath(), "no-such-template.oft")));
            // Each of the three failures is reported by one message box.
            Assert.Equal(3, TestKit.Messages.Count);
            Assert.StartsWith("An unexpected error occured", TestKit.Messages[0]);
        });
    }
}
