/*
 * Small helper classes carry state into methods that update Form1's labels, progress bar and
 * folder tree. FolderSearchState names the folder being searched, and MailCopyCounter and
 * MailCopyProgress share it with a running index to size and advance progressBarCopy.
 * ImapFolderLoader lists the mailbox folders through form.imapClient and builds treeViewFolders
 * under a root node titled with the entered email address. It also records every folder in
 * form.userMailBoxFolder. ErrorReporter and ExceptionReporter copy an exception's message into
 * form.errormessage and the status label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Email.Clients.Imap;

namespace ObriTia
{
    public partial class Form1 : Form
    {
        private void ResetStatus()
        {
            labelStatus.Text = "";
        }

        private void ClearStatus()
        {
            labelStatus.Text = "";
        }

        private static void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private delegate void SetControlTextCallback(Control target, string value);

        private sealed class FolderSearchState
        {
            public string folderName;
            public Form1 form;

            public void ShowSearchingFolder()
            {
                form.labelFolder.Text = folderName;
                form.labelProgress.Text = "Searching in Folder => " + folderName;
            }
        }

        private sealed class MailCopyCounter
        {
            public FolderSearchState searchState;
            public int totalCount;
            public int currentIndex;

            public void SetProgressMaximum()
            {
                // One step is added beyond the mail count, so with totalCount 10 the Maximum is 11
                // and any currentIndex from 0 to 11 is a valid Value.
                searchState.form.progressBarCopy.Maximum = totalCount + 1;
            }
        }

        private sealed class MailCopyProgress
        {
            public MailCopyCounter counter;
            public FolderSearchState searchState;
            public string folderName;

            public void ShowCopyProgress()
            {
                // Assigning a Value outside the bar's Minimum to Maximum range throws, and the
                // empty catch swallows it. The label text set just before still shows.
                try
                {
                    searchState.form.labelProgress.Text = "Copying mail " + counter.currentIndex.ToString() + " of " + counter.totalCount.ToString() + " in Folder " + folderName + "....";
                    searchState.form.progressBarCopy.Value = counter.currentIndex;
                }
                catch
                {
                }
            }
        }

        private sealed class ImapFolderLoader
        {
            public Form1 form;
            public object state;

            public void LoadImapFolders()
            {
                // The flag is raised and the wizard advanced before any node is built, and this
                // method never lowers the flag again.
                form.loadingFolders = true;
                form.wizard.ClickNext();
                // 15 is the image index for the root node only; each folder node gets its own
                // index from GetFolderImageIndex.
                int imageIndex = 15;
                // A new list replaces any earlier one, so it holds only the folders found by this
                // load.
                form.userMailBoxFolder = new List<UserMailBoxFolder>();
                TreeNode rootNode = form.treeViewFolders.Nodes.Add(form.textBoxEmail.Text, form.textBoxEmail.Text, imageIndex, imageIndex);
                ImapFolderInfoCollection folderInfos = form.imapClient.ListFolders();
                foreach (ImapFolderInfo item in folderInfos)
                {
                    string folderName = item.Name;
                    imageIndex = form.GetFolderImageIndex(folderName, "");
                    TreeNode folderNode = rootNode.Nodes.Add(folderName, folderName, imageIndex, imageIndex);
                    UserMailBoxFolder userFolder = new UserMailBoxFolder();
                    userFolder.folder = item;
                    userFolder.FolderPath = "";
                    userFolder.FolderName = item.Name;
                    userFolder.FolderNode = folderNode;
                    // FullPath joins node texts with the tree's PathSeparator, so root text A and
                    // folder Inbox give "A\Inbox". This overwrites the empty path set above.
                    userFolder.FolderPath = folderNode.FullPath;
                    form.userMailBoxFolder.Add(userFolder);
                    // Only folders reporting children are handed to AddSubFolders, along with the
                    // same state object this loader was given.
                    if (item.HasChildren)
                    {
                        form.AddSubFolders(folderNode, item, state);
                    }
                    folderNode.Checked = true;
                    form.treeViewFolders.ExpandAll();
                    form.treeViewFolders.Refresh();
                }
                // The root is selected and checked only after the loop. This runs after every
                // top-level folder has been added and checked.
                form.treeViewFolders.SelectedNode = rootNode;
                form.treeViewFolders.ExpandAll();
                rootNode.Checked = true;
                form.buttonConnect.Enabled = false;
                form.labelStatus.Text = "";
            }
        }

        private sealed class ErrorReporter
        {
            public System.Exception error;
            public Form1 form;

            public void ShowError()
            {
                // Only the latest message is kept; an earlier one is overwritten.
                form.errormessage = error.Message;
                form.labelStatus.Text = "Error: " + error.Message;
            }
        }

        private sealed class ExceptionReporter
        {
            public System.Exception exception;
            public Form1 form;

            public void ReportException()
            {
                form.errormessage = exception.Message;
                form.labelStatus.Text = "Error: " + exception.Message;
            }
        }
    }
}
