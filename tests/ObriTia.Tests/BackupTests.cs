/*
 * Drives the program's wizard through the shared Desktop fixture, and every access to a control
 * runs on the fixture's UI thread. Each UI test starts a form, signs in to the local IMAP server,
 * waits for the folder tree, and then clicks named buttons and reads page names, labels and
 * private fields. The backup tests record each status text as it changes, then check the copy
 * lines and the finished page. The PDF test talks to the same server directly through Aspose, and
 * each test that opens a form disposes it at the end.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Mapi;
using Paravit;
using Xunit;
using static ObriTia.Tests.Desktop;

namespace ObriTia.Tests
{
    [Collection("desktop")]
    public class BackupTests
    {
        readonly Desktop desktop;

        public BackupTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>
        /// Waits for the first page to show exactly one root in the folder tree, presses Next once,
        /// and asserts the page that follows before handing the form back.
        /// </summary>
        Form1 StartOnFormatPage()
        {
            Form1 form = desktop.Start();
            desktop.SignIn(form);
            desktop.WaitFor(() => Page(form) == "#4860" && Control<TreeView>(form, "treeViewFolders").Nodes.Count == 1);
            desktop.Ui(() => Click(form, "buttonNext"));
            Assert.Equal("#4490", desktop.Ui(() => Page(form)));
            return form;
        }

        static string[] Checked(ObjectListView list)
        {
            // Gives the export option of each checked row, in row order, so the asserts compare
            // both which rows are checked and how many.
            return list.Items.Cast<OLVListItem>().Where(i => i.Checked).Select(i => ((ExportDataOption)i.RowObject).ExportOption).ToArray();
        }

        [Fact]
        public void FormatPageKeepsExactlyTheChosenFormatChecked()
        {
            Form1 form = StartOnFormatPage();
            desktop.Ui(() =>
            {
                ObjectListView list = Control<ObjectListView>(form, "objectListViewExport");
                Assert.Equal(8, list.Items.Count);
                Assert.Equal(new[] { "#6570" }, Checked(list));
                Assert.Equal(0, list.SelectedIndex);

                // Checking row 3 must uncheck the row checked before, select row 3 and set the
                // form's private exportFormat. Selecting row 5 below must do the same without any
                // checkbox being touched.
                list.Items[3].Checked = true;
                Assert.Equal(new[] { "#6768" }, Checked(list));
                Assert.Equal(3, list.SelectedIndex);
                Assert.Equal("#6768", Field(form, "exportFormat"));

                list.SelectedIndex = 5;
                Assert.Equal(new[] { "#6892" }, Checked(list));
                Assert.Equal("#6892", Field(form, "exportFormat"));
            });
            desktop.Close(form);
        }

        [Fact]
        public void BackOnFormatAndDestinationPagesMovesOnePageBack()
        {
            Form1 form = StartOnFormatPage();
            desktop.Ui(() =>
            {
                Click(form, "buttonNext");
                Assert.Equal("#4124", Page(form));
                Click(form, "buttonBack");
                Assert.Equal("#4490", Page(form));
                Click(form, "buttonBack");
                Assert.Equal("#4860", Page(form));
            });
            desktop.Close(form);
        }

        // Runs the backup into a new folder; stopAtFirstMessage presses Stop when the first copy is shown.
        List<string> RunBackup(Form1 form, string folder, bool stopAtFirstMessage)
        {
            List<string> statuses = new List<string>();
            desktop.Ui(() =>
            {
                Label status = Control<Label>(form, "labelProgress");
                // The handler is attached before any click, so no status change is missed. Each
                // entry joins the status text, the folder label and the progress bar maximum, for
                // example "Copying MailFrom [0/1] : Sent reply | \Sent | 2". Stop is pressed
                // inside the handler, on the UI thread, at the first status that starts with
                // Copying.
                status.TextChanged += delegate
                {
                    statuses.Add(status.Text.TrimEnd() + " | " + Control<Label>(form, "labelFolder").Text + " | " + Control<ProgressBar>(form, "progressBarCopy").Maximum);
                    if (stopAtFirstMessage && status.Text.StartsWith("Copying"))
                    {
                        Click(form, "buttonStop");
                    }
                };
                Click(form, "buttonNext");
                // The fixture's dialog timer reads FolderToPick when the folder browser appears,
                // so it is set before Browse is clicked. The assert then checks that the pick
                // reached the destination box.
                desktop.FolderToPick = folder;
                Click(form, "buttonBrowse");
                Assert.Equal(folder, Control<TextBox>(form, "textBoxDestination").Text);
                Click(form, "buttonNext");
            });
            desktop.WaitFor(() => Page(form) == "pageFinished");
            Assert.Equal(folder, desktop.Ui(() => Control<Label>(form, "labelDestination").Text));
            Assert.Equal("#6570", desktop.Ui(() => Control<Label>(form, "labelFormat").Text));
            Assert.Equal("Completed.", desktop.Ui(() => Control<Label>(form, "labelProgress").Text));
            // The fake xdg-open writes one line per call, so the trailing newline matches only the
            // whole destination path and not a longer path that starts with it.
            desktop.WaitFor(() => desktop.Opened.Contains(folder + "\n"));
            return statuses;
        }

        [Fact]
        public void DestinationIsRequiredThenBackupCopiesEveryMessageOfEveryCheckedFolder()
        {
            Form1 form = StartOnFormatPage();
            // With no destination set, Next on the destination page must show a message box and
            // stay on the same page. Back then returns to the format page, where RunBackup expects
            // to start.
            desktop.Ui(() => Click(form, "buttonNext"));
            desktop.Ui(() => Click(form, "buttonNext"));
            Assert.Equal("#10116", desktop.Dialogs.Last());
            Assert.Equal("#4124", desktop.Ui(() => Page(form)));

            string folder = Path.Combine(desktop.Dir, "backup");
            Directory.CreateDirectory(folder);
            desktop.Ui(() => Click(form, "buttonBack"));
            List<string> statuses = RunBackup(form, folder, false);

            string[] copies = statuses.Where(s => s.StartsWith("Copying")).ToArray();
            // Eight copy statuses appear in all. The INBOX holds five messages, so its counter
            // runs from [0/5] to [4/5] with a progress maximum of 6, while a one-message folder
            // shows [0/1] and a maximum of 2. The INBOX lines must also come in this order.
            Assert.Equal(8, copies.Length);
            Assert.Contains("Copying MailFrom [0/1] : Report from 2024 | \\Archive\\2024 | 2", copies);
            Assert.Contains("Copying MailFrom [0/1] : Sent reply | \\Sent | 2", copies);
            Assert.Equal(Enumerable.Range(1, 5).Select(n => "Copying MailFrom [" + (n - 1) + "/5] : Inbox note " + n + " | \\INBOX | 6"),
                copies.Where(s => s.Contains("INBOX")));
            desktop.Close(form);
        }

        [Fact]
        public void PdfConversionWithoutTheConverterFails()
        {
            // Connects without TLS as the same user the UI tests use and converts the first INBOX
            // message, with the creator's temporary files under the fixture's folder.
            ImapClient client = new ImapClient { Host = "127.0.0.1", Port = 1143, Username = "tester@example.com", Password = "secret", SecurityOptions = Aspose.Email.Clients.SecurityOptions.None };
            MapiMessage message = MapiMessage.FromMailMessage(client.FetchMessage(client.ListMessages("INBOX")[0].UniqueId));
            client.Dispose();
            PDFCreator creator = new PDFCreator { tempPath = desktop.Dir };
            Assert.Throws<Win32Exception>(() => creator.CreatePDFFromHTMLFile(message, Path.Combine(desktop.Dir, "0.pdf")));
        }

        [Fact]
        public void StopEndsTheRunAfterTheCurrentMessage()
        {
            Form1 form = StartOnFormatPage();
            string folder = Path.Combine(desktop.Dir, "stopped");
            Directory.CreateDirectory(folder);
            List<string> statuses = RunBackup(form, folder, true);
            // RunBackup still demands the finished page, Completed. and the opened folder, so Stop
            // must end the run normally with only one Copying status.
            Assert.Single(statuses, s => s.StartsWith("Copying"));
            desktop.Close(form);
        }
    }
}
