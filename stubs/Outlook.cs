// Stand-in for Microsoft Outlook ("Outlook.Application"), which obdavel/obdavel.cs drives by
// late binding: mail items are kept as plain text files in a store folder; not the real Outlook.
// Store folder: %OUTLOOK_STANDIN_STORE%, else <temp>/outlook-standin; a sent item is <EntryID>.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Outlook
{
    public class Application
    {
        public NameSpace Session
        {
            get { return new NameSpace(); }
        }

        // 0 is olMailItem, the only kind kept here.
        public MailItem CreateItem(int itemType)
        {
            if (itemType != 0)
                throw new NotSupportedException("Only mail items (0) are supported.");
            return new MailItem();
        }

        // The template is the text SaveAs writes; only its subject and body are taken.
        public MailItem CreateItemFromTemplate(string templatePath)
        {
            MailItem template = MailItem.Read(templatePath);
            MailItem item = new MailItem();
            item.Subject = template.Subject;
            item.Body = template.Body;
            return item;
        }

        internal static string StoreFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("OUTLOOK_STANDIN_STORE");
                return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "outlook-standin") : folder;
            }
        }
    }

    public class NameSpace
    {
        // The store id is accepted and ignored.
        public MailItem GetItemFromID(string entryID, string storeID)
        {
            bool valid = !string.IsNullOrEmpty(entryID);
            foreach (char c in entryID ?? "")
                valid &= char.IsLetterOrDigit(c);
            string path = valid ? Path.Combine(Application.StoreFolder, entryID + ".txt") : null;
            if (path == null || !File.Exists(path))
                throw new COMException("The operation failed. An object could not be found (entry id '" + entryID + "').");
            MailItem item = MailItem.Read(path);
            item.EntryID = entryID;
            return item;
        }
    }

    public class MailItem
    {
        internal MailItem()
        {
            Subject = "";
            Body = "";
            Recipients = new Recipients();
            Attachments = new Attachments();
        }

        public string Subject { get; set; }
        public string Body { get; set; }
        public Recipients Recipients { get; private set; }
        public Attachments Attachments { get; private set; }
        public string EntryID { get; internal set; }
        public bool Sent { get; private set; }
        public bool Displayed { get; private set; }

        // No window: it only marks the item as shown.
        public void Display()
        {
            Displayed = true;
        }

        /// <summary>
        /// Real Outlook hands the item to its mail transport. This stub only writes it as a text
        /// file in the store folder under a new entry id.
        /// </summary>
        public void Send()
        {
            Directory.CreateDirectory(Application.StoreFolder);
            EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            Sent = true;
            File.WriteAllText(Path.Combine(Application.StoreFolder, EntryID + ".txt"),
                Headers() + "Sent: yes" + Environment.NewLine + Environment.NewLine + Body);
        }

        // Every save type writes the same plain text.
        public void SaveAs(string path, int type)
        {
            File.WriteAllText(path, Headers() + Environment.NewLine + Body);
        }

        private string Headers()
        {
            string nl = Environment.NewLine;
            return "Subject: " + Subject + nl
                + "To: " + string.Join("; ", Recipients.Names) + nl
                + "Attachments: " + string.Join("; ", Attachments.Paths) + nl;
        }

        // Header lines up to the first blank line (or the first line that is not a header), then the body.
        internal static MailItem Read(string path)
        {
            MailItem item = new MailItem();
            string text = File.ReadAllText(path);
            int pos = 0;
            while (pos < text.Length)
            {
                int end = text.IndexOf('\n', pos);
                int next = end < 0 ? text.Length : end + 1;
                string line = text.Substring(pos, next - pos).TrimEnd('\r', '\n');
                if (line == "")
                {
                    pos = next;
                    break;
                }
                int colon = line.IndexOf(':');
                string key = colon < 0 ? "" : line.Substring(0, colon);
                string value = colon < 0 ? "" : line.Substring(colon + 1).TrimStart(' ');
                string[] list = value.Split(new[] { "; " }, StringSplitOptions.RemoveEmptyEntries);
                if (key == "Subject")
                    item.Subject = value;
                else if (key == "To")
                    item.Recipients.Names.AddRange(list);
                else if (key == "Attachments")
                    item.Attachments.Paths.AddRange(list);
                else if (key == "Sent")
                    item.Sent = value == "yes";
                else
                    break;
                pos = next;
            }
            item.Body = text.Substring(pos);
            return item;
        }
    }

    public class Recipients
    {
        internal readonly List<string> Names = new List<string>();

        /// <summary>
        /// Outlook's Recipients.Add returns the new Recipient. This stub returns nothing and only
        /// stores the trimmed name.
        /// </summary>
        public void Add(string name)
        {
            Names.Add(name.Trim());
        }
    }

    public class Attachments
    {
        internal readonly List<string> Paths = new List<string>();

        public void Add(string path)
        {
            string full = Path.GetFullPath(path.Trim());
            if (!File.Exists(full))
                throw new FileNotFoundException("Cannot find this file. Verify the path and file name are correct.", full);
            Paths.Add(full);
        }
    }
}
