/*
 * Drives Outlook through COM late binding to open an item, save an item to a file, or build and
 * send a mail. Each public method first attaches to a running Outlook with GetObject and, if that
 * throws, starts one with CreateObject; if that also fails it shows an error box and returns
 * false. The remaining work is NewLateBinding calls on the returned object, and any exception
 * there shows an error box with the exception message and returns false. The methods share no
 * state, so every call attaches afresh.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace obdavel.OficeAutomation
{
	public class obdavel
	{

		public obdavel()
		{
		}

		/// <summary>
		/// Passes EntryID1 and EntryID2 as the item ID and store ID to GetItemFromID and opens the
		/// item in an Outlook window; returns true only when Display completes.
		/// </summary>
		public static bool ShowOutlookObject(string EntryID1, string EntryID2)
		{
			object ins;
			bool Outcome = false;
			object item;
			try
			{
				ins = Interaction.GetObject("Outlook.Application", null);
			}
			catch (Exception ex)
			{
				ins = null;
			}

			try
			{
				if (ins == null)
				{
					ins = Interaction.CreateObject("Outlook.Application", "");
				}
				Outcome = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show("An Unexpected error occured, exiting process", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ins = null;
				return Outcome;
			}


			try
			{
				// Session is Outlook's namespace object; if GetItemFromID cannot resolve the IDs
				// it raises an exception that lands in the catch below.
				object session = NewLateBinding.LateGet(ins, null, "Session", new object[] { }, null, null, null);
				item = NewLateBinding.LateGet(session, null, "GetItemFromID", new object[] {
					EntryID1,
					EntryID2
				}, null, null, null);
				// The final true tells LateCall to ignore the return value.
				NewLateBinding.LateCall(item, null, "Display", new object[] { }, null, null, null, true);

				ins = null;
				item = null;
				Outcome = true;
			}
			catch (Exception ex)
			{

				MessageBox.Show("An unexpected error occured. Exiting Process. \r\n" + ex.Message + "\r\n\r\nPlease send screenshot of error message at"
				+ "\r\n\r\n https://support.example/supportab.htm", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

				ins = null;
				item = null;
                Outcome = false;
			}
			return Outcome;
		}



		/// <summary>
		/// Follows the same attach-and-lookup path as ShowOutlookObject, then calls the item's
		/// SaveAs; FileType is passed as its OutlookSaveType value, so the enum's numbers must
		/// match the format codes SaveAs accepts.
		/// </summary>
		public static bool SaveOutlookObjectToFile(string EntryID1, string EntryID2, string FileName, OutlookSaveType FileType)
		{
			object ins;

			bool Outcome = false;
			object item;

			try
			{
				ins = Interaction.GetObject("Outlook.Application", null);
			}
			catch (Exception ex)
			{
				ins = null;
			}

			try
			{
				if (ins == null)
				{
					ins = Interaction.CreateObject("Outlook.Application", "");
				}
				Outcome = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show("An Unexpected error occured, exiting process", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ins = null;
				return Outcome;
			}


			try
			{
				object session = NewLateBinding.LateGet(ins, null, "Session", new object[] { }, null, null, null);
				item = NewLateBinding.LateGet(session, null, "GetItemFromID", new object[] {
					EntryID1,
					EntryID2
				}, null, null, null);
				NewLateBinding.LateCall(item, null, "SaveAs", new object[] {
					FileName,
					FileType
				}, null, null, null, true);
				
				ins = null;
				item = null;
				Outcome = true;
			}
			catch (Exception ex)
			{

				MessageBox.Show("An unexpected error occured. Exiting Process. \r\n" + ex.Message + "\r\n\r\nPlease send screenshot of error message at"
				+ "\r\n\r\n https://support.example/supportab.htm", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

				ins = null;
				item = null;
                Outcome = false;
			}
			return Outcome;
		}



		/// <summary>
		/// Builds a mail item, fills recipients, subject and attachments, then shows it when
		/// ShowEmail is true or sends it otherwise; returns true only if every step completes.
		/// </summary>
		public static bool SendEmail(string Recipients, string Subject, string Attachments, string Body, bool ShowEmail, string Template)
		{
			object ins;
			string[] Recps;
			bool Outcome = false;

			try
			{
				ins = Interaction.GetObject("Outlook.Application", null);
			}
			catch (Exception ex)
			{
				ins = null;
			}

			try
			{
				if (ins == null)
				{
					ins = Interaction.CreateObject("Outlook.Application", "");
				}
				Outcome = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show("An Unexpected error occured, exiting process", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ins = null;
				return Outcome;
			}

			try
			{
				// From here on ins holds the new item, not the application. With a template the
				// item comes from CreateItemFromTemplate and Body is not set, so the template's
				// body is kept, though Subject is still overwritten below.
				if (!string.IsNullOrEmpty(Template))
				{
					ins = NewLateBinding.LateGet(ins, null, "CreateItemFromTemplate", new object[] { Template }, null, null, null);
				}
				else
				{
					// Without a template, CreateItem(0) makes a new mail item, 0 being the mail
					// type in Outlook's item-type enumeration, and Body is then filled.
					ins = NewLateBinding.LateGet(ins, null, "CreateItem", new object[] { 0 }, null, null, null);
					NewLateBinding.LateSet(ins, null, "Body", new object[] { Body }, null, null);
				}

				// Recipients is split on commas with no trimming, so "a,b" adds two recipients; a
				// null Recipients throws here and takes the error path.
				Recps = Recipients.Split(',');
				foreach (string recipient in Recps)
				{
					object recipientList = NewLateBinding.LateGet(ins, null, "Recipients", new object[] { }, null, null, null);
					NewLateBinding.LateCall(recipientList, null, "Add", new object[] { recipient }, null, null, null, true);
				}
				NewLateBinding.LateSet(ins, null, "Subject", new object[] { Subject }, null, null);

				// Attachments are optional; each comma-separated entry is passed to Add as given.
				if (!string.IsNullOrEmpty(Attachments))
				{
					string[] Atts = Attachments.Split(',');

					foreach (string attachment in Atts)
					{
						object attachmentList = NewLateBinding.LateGet(ins, null, "Attachments", new object[] { }, null, null, null);
						NewLateBinding.LateCall(attachmentList, null, "Add", new object[] { attachment }, null, null, null, true);
					}
				}
				// Display leaves the mail open for the user to edit and send, while Send
				// dispatches it without showing it.
				if (ShowEmail)
				{
					NewLateBinding.LateCall(ins, null, "Display", new object[] { }, null, null, null, true);
				}
				else
				{
					NewLateBinding.LateCall(ins, null, "Send", new object[] { }, null, null, null, true);
				}


				ins = null;
				Outcome = true;

			}
			catch (Exception ex)
			{

				MessageBox.Show("An unexpected error occured. Exiting Process. \r\n" + ex.Message + "\r\n\r\nPlease send screenshot of error message at"
				+ "\r\n\r\n https://support.example/supportab.htm", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

				ins = null;
				Outcome = false;
				return Outcome;
			}
			return Outcome;
		}

	}

}
