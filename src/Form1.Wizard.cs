/*
 * Runs a wizard form that takes IMAP account details, connects on a separate thread, shows the
 * mailbox folders in a checkable tree and records the destination folder and export format.
 * buttonConnect_Click checks the fields and then calls Connection. Connection copies the values
 * into shared fields, starts Do_Connection and pumps the message loop until Login sets Connected
 * or fills errormessage. On success a BackgroundWorker runs LoadFolders, which moves itself onto
 * the UI thread and builds the tree, choosing icons with GetFolderImageIndex. Menu handlers open
 * activation, purchase and help, and CheckActivation sets the state that ShowEvaluationDialog
 * tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Clients.Imap;
using Paravit;
using XAPV5Kaea52XGHPpgf;
using Aspose.Email.Clients;

namespace ObriTia
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Maps a folder to an index in the tree's image list. Branches are tested top to bottom
        /// and the first match wins, so a folder that fits two branches gets the earlier icon.
        /// Names use exact, case-sensitive equality. Unmatched names fall to index 0, and several
        /// named cases also return 0.
        /// </summary>
        int GetFolderImageIndex(string folderName, string folderDescription)
        {
            int imageIndex = 0;

            if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16896) || folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16910))
            {
                imageIndex = 5;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16940) || folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10664))
            {
                imageIndex = 12;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16952))
            {
                imageIndex = 3;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16996))
            {
                imageIndex = 8;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6336))
            {
                imageIndex = 2;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17016))
            {
                imageIndex = 10;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10688))
            {
                imageIndex = 6;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10514) || folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17038)
                || folderDescription.Contains(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10488)) || folderDescription.Contains(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16444)))
            {
                imageIndex = 4;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10534)
                || folderDescription.Contains(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10250)) || folderDescription.Contains(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16410)))
            {
                imageIndex = 3;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10394)
                || folderDescription.Contains(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10420)) || folderDescription.Contains(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17066)))
            {
                imageIndex = 9;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10554)
                || folderDescription.Contains(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17098)) || folderDescription.Contains(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17124)))
            {
                imageIndex = 7;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17150))
            {
                imageIndex = 0;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17160) || folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17178) || folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10350)
                || folderDescription.Contains(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10350)) || folderDescription.Contains(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17194)))
            {
                imageIndex = 13;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17214))
            {
                imageIndex = 0;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17234))
            {
                imageIndex = 0;
            }
            else if (folderName == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17258))
            {
                imageIndex = 0;
            }
            else
            {
                // Default for any name no branch recognised; 0 is also the image that the explicit
                // cases above use.
                imageIndex = 0;
            }

            return imageIndex;
        }

        /// <summary>
        /// Sets Checked on every descendant, depth first. A leaf returns false, and the only way to
        /// return true is a child returning true, so the result is always false and the loop visits
        /// the whole subtree.
        /// </summary>
        bool CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            if (treeNode.Nodes.Count == 0)
            {
                return false;
            }

            foreach (TreeNode node in treeNode.Nodes)
            {
                // Setting Checked in code makes the TreeView raise AfterCheck for this child.
                // treeViewFolders_AfterCheck then runs again for it and recurses into its own
                // children, so a deep tree sees the same nodes set more than once.
                node.Checked = nodeChecked;
                if (CheckAllChildNodes(node, nodeChecked))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies a node's new check state to all its descendants. The changes sit inside
        /// BeginUpdate/EndUpdate, so the tree redraws once rather than once per node. The event
        /// arrives on the UI thread, so Invoke runs these calls at once, in order.
        /// </summary>
        private void treeViewFolders_AfterCheck(object sender, TreeViewEventArgs e)
        {
            treeViewFolders.Invoke(new MethodInvoker(BeginTreeUpdate));

            // Both branches pass e.Node.Checked in effect. A parent's check or uncheck cascades
            // down, but nothing here updates the parent when a child changes.
            if (e.Node.Checked)
            {
                CheckAllChildNodes(e.Node, true);
            }
            else
            {
                CheckAllChildNodes(e.Node, false);
            }

            treeViewFolders.Invoke(new MethodInvoker(EndTreeUpdate));
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Step 0 is the account page, where Next acts as Connect. On success that page's
            // handler sets wizardStep to 1.
            if (wizardStep == 0)
            {
                buttonConnect_Click(null, null);
            }
            else if (buttonNext.Text == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(5652))
            {
                // The wizard advances only while the button shows this exact label. FinishBackup
                // changes the text; if the new label differs from this one, the next click closes
                // the form.
                wizard.ClickNext();
            }
            else
            {
                Close();
            }

        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // On the first step there is nothing to go back to, so the button is disabled instead.
            if (wizardStep > 0)
            {
                wizard.ClickBack();
            }
            else
            {
                buttonBack.Enabled = false;
                return;
            }
        }

        private void checkBoxFTP_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Control_Changed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only an OK result updates destinationPath, which PrepareSummary and FinishBackup later
        /// read. Cancelling keeps the previous path and the text box unchanged.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

            DialogResult r = folderBrowserDialog1.ShowDialog();
            if (r == DialogResult.OK)
            {
                destinationPath = folderBrowserDialog1.SelectedPath;
                textBoxDestination.Text = destinationPath;
            }

        }

        /// <summary>
        /// Each format radio button writes a fixed format string into exportFormat without testing
        /// its Checked state. objectListViewExport_SelectionChanged can also overwrite the same
        /// field with a lower-cased option.
        /// </summary>
        private void radioButtonFormat1_CheckedChanged(object sender, EventArgs e)
        {
            exportFormat = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6172);
        }

        private void radioButtonFormat2_CheckedChanged(object sender, EventArgs e)
        {
            exportFormat = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16204);
        }

        private void radioButtonFormat3_CheckedChanged(object sender, EventArgs e)
        {
            exportFormat = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16228);
        }

        private void radioButtonFormat6_CheckedChanged(object sender, EventArgs e)
        {
            exportFormat = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16240);
        }

        private void radioButtonFormat5_CheckedChanged(object sender, EventArgs e)
        {
            exportFormat = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16250);
        }

        private void radioButtonFormat4_CheckedChanged(object sender, EventArgs e)
        {
            exportFormat = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16296);
        }

        /// <summary>
        /// Fields are checked in a fixed order. The first empty or invalid one shows a message,
        /// gets focus and stops the method, so only one problem is reported per click.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxServer.Text))
            {
                MessageBox.Show(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17280), XOW5yrT1mB.pd_title);
                textBoxServer.Focus();
                return;
            }

            if (string.IsNullOrEmpty(textBoxEmail.Text))
            {
                MessageBox.Show(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17344), XOW5yrT1mB.pd_title);
                textBoxEmail.Focus();
                return;
            }

            if (string.IsNullOrEmpty(textBoxPassword.Text))
            {
                MessageBox.Show(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17386), XOW5yrT1mB.pd_title);
                textBoxPassword.Focus();
                return;
            }

            if (!IsValidEmail(textBoxEmail.Text))
            {
                MessageBox.Show(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17418), XOW5yrT1mB.pd_title);
                textBoxEmail.Focus();
                return;
            }

            if (string.IsNullOrEmpty(comboBoxSecurity.Text))
            {
                MessageBox.Show(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17478), XOW5yrT1mB.pd_title);
                comboBoxSecurity.Focus();
                return;
            }

            if (string.IsNullOrEmpty(textBoxPort.Text))
            {
                MessageBox.Show(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17478), XOW5yrT1mB.pd_title);
                textBoxPort.Focus();
                return;
            }

            // Connection blocks, pumping messages, until the login ends, so the wait cursor covers
            // the whole attempt.
            Cursor = Cursors.WaitCursor;

            labelConnection.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17530);

            Connection(textBoxEmail.Text, textBoxPassword.Text, comboBoxSecurity.Text, textBoxServer.Text, textBoxPort.Text);

            Cursor = Cursors.Default;

            // Connected and errormessage are shared with the worker thread that Connection
            // started. Connected is true only if Login managed to list the folders.
            if (Connected)
            {
                labelConnection.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17554);

                wizardStep = 1;

                buttonBack.Enabled = true;

                // LoadFolders is started on a worker, but it moves its work back onto the UI
                // thread. The worker only lets this click handler return before the tree is built.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(LoadFolders);
                worker.RunWorkerAsync();
            }
            else
            {
                labelConnection.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(5790);
                // errormessage holds the exception text that Login caught, wrapped between two
                // fixed strings.
                MessageBox.Show(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17576) + errormessage + nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17704), XOW5yrT1mB.pd_title);
            }

        }

        /// <summary>
        /// Shows the progress form modally. Cancel and Abort each give the user a message. For
        /// Abort, f.Result and its Error must be set, or reading the message throws.
        /// </summary>
        void ShowProgressDialog(ProgressForm f)
        {
            DialogResult res = f.ShowDialog();

            if (res == DialogResult.Cancel)
            {
                MessageBox.Show(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17712));
            };

            if (res == DialogResult.Abort)
            {
                MessageBox.Show(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17772) + Environment.NewLine + f.Result.Error.Message);
            };
        }

        /// <summary>
        /// Runs as a BackgroundWorker DoWork handler. When it finds it is off the UI thread, it
        /// re-invokes itself there and returns. All tree building and the IMAP listing therefore
        /// run on the UI thread while the pool thread waits inside Invoke.
        /// </summary>
        void LoadFolders(object sender, DoWorkEventArgs e)
        {
            if (labelConnection.InvokeRequired)
            {
                labelConnection.Invoke(new MethodInvoker(delegate ()
                {
                    LoadFolders(sender, e);
                }));
                return;
            }

            // The flag is set before the wizard moves on, so any page-change logic that runs
            // inside ClickNext already sees it.
            loadingFolders = true;
            wizard.ClickNext();

            // 15 is the image for the account's root node. Folder nodes get their image from
            // GetFolderImageIndex.
            int imageIndex = 15;
            // The folder list is rebuilt on each call. Every entry keeps the IMAP folder info, its
            // tree node and the node's path.
            userMailBoxFolder = new List<UserMailBoxFolder>();
            // The root node's key and text are the email address, so every FullPath below starts
            // with it.
            TreeNode rootNode = treeViewFolders.Nodes.Add(textBoxEmail.Text, textBoxEmail.Text, imageIndex, imageIndex);

            ImapFolderInfoCollection folderInfos = imapClient.ListFolders();
            foreach (ImapFolderInfo folderInfo in folderInfos)
            {
                string folderName = folderInfo.Name;
                imageIndex = GetFolderImageIndex(folderName, nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16800));
                TreeNode folderNode = rootNode.Nodes.Add(folderName, folderName, imageIndex, imageIndex);

                UserMailBoxFolder mailBoxFolder = new UserMailBoxFolder();
                mailBoxFolder.folder = folderInfo;
                mailBoxFolder.FolderName = folderInfo.Name;
                mailBoxFolder.FolderNode = folderNode;
                // FullPath joins node texts with the tree's PathSeparator, for example the
                // address, then a separator, then the folder name.
                mailBoxFolder.FolderPath = folderNode.FullPath;
                userMailBoxFolder.Add(mailBoxFolder);

                if (folderInfo.HasChildren)
                {
                    // Only folders the server reports as having children are walked further,
                    // starting from this node.
                    AddSubFolders(folderNode, folderInfo, sender);
                }

                treeViewFolders.Refresh();
            }

            buttonConnect.Enabled = false;
            labelStatus.Text = "";
            treeViewFolders.SelectedNode = rootNode;
            treeViewFolders.ExpandAll();
            // Checking the root last raises AfterCheck, which checks every folder in the tree by
            // default.
            rootNode.Checked = true;
        }

        /// <summary>
        /// Connects without freezing the window. The values go into fields that Do_Connection reads
        /// on its own thread. This thread then polls every 100 ms while pumping messages.
        /// </summary>
        void Connection(string loginname, string enteredpassword, string enteredsecurity, string enteredserver, string enteredport)
        {
            username = loginname;
            imapPassword = enteredpassword;
            imapSecurity = enteredsecurity;
            imapServer = enteredserver;
            imapPort = enteredport;

            Connected = false;
            // Clearing the old error first stops a previous failure from ending the wait loop at
            // once.
            errormessage = "";

            Thread workerThread = new Thread(Do_Connection);
            workerThread.Start();

            while (Connected == false)
            {
                // DoEvents keeps the form responsive. It also processes the Invoke calls Login
                // makes to update labelStatus and errormessage; without it those Invoke calls
                // could not complete while this thread waits.
                Application.DoEvents();
                Thread.Sleep(100);
                // The loop ends on success (Connected) or once Login has stored an error message.
                if (!string.IsNullOrEmpty(errormessage))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Disposes any earlier client before logging in again. Any exception that gets this far is
        /// swallowed, leaving Connected false.
        /// </summary>
        void Do_Connection()
        {
            try
            {
                if (imapClient != null)
                    imapClient.Dispose();
                imapClient = null;

                Connected = Login(username, imapPassword, imapServer, imapSecurity, imapPort);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds a new ImapClient from the given values. A security label the code does not
        /// recognise falls back to Auto. ListFolders is the step that actually connects and
        /// authenticates, and the folders it returns are stored in imapFolders. Connected becomes
        /// true only after that succeeds.
        /// </summary>
        bool Login(string username, string emailpassword, string server, string security, string port)
        {
            Connected = false;

            try
            {
                imapClient = new ImapClient();
                imapClient.Host = server;
                imapClient.Username = username;
                imapClient.Password = emailpassword;
                // int.Parse throws on a port that is not numeric. The outer catch then stores the
                // message in errormessage, which ends the wait loop in Connection.
                imapClient.Port = int.Parse(port);

                if (security == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1946))
                {
                    imapClient.SecurityOptions = SecurityOptions.Auto;
                }
                else if (security == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1958))
                {
                    imapClient.SecurityOptions = SecurityOptions.None;
                }
                else if (security == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1970))
                {
                    imapClient.SecurityOptions = SecurityOptions.SSLAuto;
                }
                else if (security == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1988))
                {
                    imapClient.SecurityOptions = SecurityOptions.SSLExplicit;
                }
                else if (security == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(2014))
                {
                    imapClient.SecurityOptions = SecurityOptions.SSLImplicit;
                }
                else
                {
                    imapClient.SecurityOptions = SecurityOptions.Auto;
                }


                try
                {
                    // Login normally runs on the connection thread, so label updates are
                    // marshalled through Invoke. The direct branch covers calls made on the UI
                    // thread.
                    if (groupBoxAccount.InvokeRequired)
                    {
                        groupBoxAccount.Invoke(new MethodInvoker(delegate ()
                        {
                            labelStatus.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17796);
                        }));
                    }
                    else
                    {
                        labelStatus.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17796);
                    };

                    imapFolders = imapClient.ListFolders();

                    // These two server names are the same strings
                    // comboBoxProvider_SelectedIndexChanged fills in. For every other server,
                    // folder names are lower-cased and compared with a fixed string. When several
                    // match, the last one's original name ends up in P7H5EfMpiy.
                    if (server != nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6304) && server != nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17864))
                    {
                        if (imapFolders.Count > 0)
                        {
                            foreach (ImapFolderInfo folder in imapFolders)
                            {
                                if (folder.Name.ToLower() == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17910))
                                {
                                    P7H5EfMpiy = folder.Name;
                                }
                            }
                        }
                    }

                    if (groupBoxAccount.InvokeRequired)
                    {
                        groupBoxAccount.Invoke(new MethodInvoker(delegate ()
                        {
                            labelStatus.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17924);
                        }));
                    }
                    else
                    {
                        labelStatus.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17924);
                    }

                    // Connected is set only after listing and the status update both succeed.
                    // Do_Connection assigns the return value to it again.
                    Connected = true;

                }
                catch (Exception ex)
                {
                    if (groupBoxAccount.InvokeRequired)
                    {
                        groupBoxAccount.Invoke(new MethodInvoker(delegate ()
                        {
                            // errormessage is written inside the invoked delegate, on the UI
                            // thread. The polling loop in Connection sees it on its next check.
                            errormessage = ex.Message;
                            labelStatus.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17992) + ex.Message;
                        }));
                    }
                    else
                    {
                        errormessage = ex.Message;
                        labelStatus.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17992) + ex.Message;
                    }
                    
                    Connected = false;
                }

            }
            catch (Exception ex)
            {
                if (groupBoxAccount.InvokeRequired)
                {
                    groupBoxAccount.Invoke(new MethodInvoker(delegate ()
                    {
                        errormessage = ex.Message;
                        labelStatus.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17992) + ex.Message;
                    }));
                }
                else
                {
                    errormessage = ex.Message;
                    labelStatus.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17992) + ex.Message;
                }

                Connected = false;
            }

            return Connected;
        }

        /// <summary>
        /// Only raises the stopRequested flag; this handler cancels no work directly.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            stopRequested = true;
        }

        /// <summary>
        /// Keeps exactly one export option checked: the selected row is checked and all others are
        /// unchecked. exportFormat is then taken from the selected option's ExportOption,
        /// lower-cased.
        /// </summary>
        private void objectListViewExport_SelectionChanged(object sender, EventArgs e)
        {
            OLVListItem selectedItem = objectListViewExport.SelectedItem;
            if (selectedItem != null)
            {
                selectedItem.Checked = true;
                // The objects are copied into an ArrayList so the selected row can be removed from
                // the copy and the remaining rows unchecked.
                ArrayList otherObjects = ObjectListView.EnumerableToArray(objectListViewExport.Objects, true);
                otherObjects.Remove(selectedItem.RowObject);
                objectListViewExport.UncheckObjects(otherObjects);
            }

            object selectedObject = objectListViewExport.SelectedObject;
            if (selectedObject != null)
            {
                ExportDataOption exportDataOption = (ExportDataOption)selectedObject;
                exportFormat = exportDataOption.ExportOption.ToLower();
            }
        }

        /// <summary>
        /// Checking a row selects it and unchecks every other row. The unchecks raise this event
        /// again with Checked false, and the guard ignores those events, so the handler does not
        /// loop.
        /// </summary>
        private void objectListViewExport_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            OLVListItem checkedItem = e.Item as OLVListItem;
            if (checkedItem != null && e.Item.Checked)
            {
                objectListViewExport.SelectedItem = checkedItem;
                ArrayList otherObjects = ObjectListView.EnumerableToArray(objectListViewExport.Objects, true);
                otherObjects.Remove(checkedItem.RowObject);
                objectListViewExport.UncheckObjects(otherObjects);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Opens activation modally with the product data and the lc object. The FormClosed handler
        /// re-runs CheckActivation so the title and evaluation state follow the result.
        /// </summary>
        private void activateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActivationForm activationForm = new ActivationForm();
            activationForm.StartPosition = FormStartPosition.CenterParent;
            activationForm.pd = XOW5yrT1mB;
            activationForm.lc = lc;
            activationForm.FormClosed += ActivationForm_FormClosed;
            activationForm.ShowDialog();
        }

        private void ActivationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CheckActivation();
        }

        private void buyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The link opens only when product data exists and carries a non-empty URL; otherwise
            // the click does nothing.
            if (XOW5yrT1mB != null && !string.IsNullOrEmpty(XOW5yrT1mB.pd_buyurl))
            {
                Shell.Open(XOW5yrT1mB.pd_buyurl);
            }
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (XOW5yrT1mB != null && !string.IsNullOrEmpty(XOW5yrT1mB.pd_helpurl))
            {
                Shell.Open(XOW5yrT1mB.pd_helpurl);
            }
        }

        /// <summary>
        /// Fills the server box from a fixed table of providers. The note label shows only for the
        /// first provider. Two providers share one server string, and unknown text clears the
        /// server box.
        /// </summary>
        private void comboBoxProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            string provider = comboBoxProvider.Text;

            if (provider == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1512))
            {
                textBoxServer.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6304);
                labelProviderNote.Visible = true;
            }
            else if (provider == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1526))
            {
                textBoxServer.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17864);
                labelProviderNote.Visible = false;
            }
            else if (provider == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1544))
            {
                textBoxServer.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(17864);
                labelProviderNote.Visible = false;
            }
            else if (provider == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1570))
            {
                textBoxServer.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(18056);
                labelProviderNote.Visible = false;
            }
            else if (provider == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1594))
            {
                textBoxServer.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(18098);
                labelProviderNote.Visible = false;
            }
            else if (provider == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1618))
            {
                textBoxServer.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(18130);
                labelProviderNote.Visible = false;
            }
            else if (provider == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1638))
            {
                textBoxServer.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(18158);
                labelProviderNote.Visible = false;
            }
            else
            {
                textBoxServer.Text = "";
                labelProviderNote.Visible = false;
            }
        }

        /// <summary>
        /// Sets K7C5kMNcI6 to one of two fixed values and builds the window title from the matching
        /// prefix and the product version. An exception, such as from missing product data, is
        /// shown in a message box rather than thrown.
        /// </summary>
        void CheckActivation()
        {
            if (software_activation())
            {
                try
                {
                    K7C5kMNcI6 = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7056);
                    Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7068) + XOW5yrT1mB.pd_version;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                try
                {
                    K7C5kMNcI6 = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6194);
                    Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7154) + XOW5yrT1mB.pd_version;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        void ShowEvaluationDialog()
        {
            // The dialog appears only when K7C5kMNcI6 holds the value CheckActivation assigns in
            // its non-activated branch.
            if (K7C5kMNcI6 == nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6194))
            {
                EvaluationsDlg evaluationsDlg = new EvaluationsDlg();
                evaluationsDlg.Owner = this;
                evaluationsDlg.pd = XOW5yrT1mB;
                evaluationsDlg.StartPosition = FormStartPosition.CenterParent;
                evaluationsDlg.FormClosed += delegate { };
                evaluationsDlg.ShowDialog();
            }
        }

        /// <summary>
        /// Disables navigation and shows the chosen path and format. exportFormat must have been
        /// set by now, or ToUpper throws.
        /// </summary>
        void PrepareSummary()
        {
            buttonNext.Enabled = false;
            buttonBack.Enabled = false;
            labelDestination.Text = destinationPath;
            labelFormat.Text = exportFormat.ToUpper();
        }

        /// <summary>
        /// Opens the destination folder through the shell, so destinationPath must hold a valid
        /// path first. It then moves to the last page and relabels Next, which buttonNext_Click
        /// compares to decide between advancing and closing.
        /// </summary>
        void FinishBackup()
        {
            Process.Start(destinationPath);
            wizard.ClickNext();
            buttonNext.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16582);
            labelProgress.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(16598);
            buttonNext.Enabled = true;
            buttonBack.Enabled = false;
        }

        /// <summary>
        /// Used as a MethodInvoker target from treeViewFolders_AfterCheck. Each call must be
        /// matched by EndTreeUpdate, or the tree stops redrawing.
        /// </summary>
        void BeginTreeUpdate()
        {
            treeViewFolders.BeginUpdate();
        }

        void EndTreeUpdate()
        {
            treeViewFolders.EndUpdate();
        }
    }
}
