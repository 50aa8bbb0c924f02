/*
 * Runs the mailbox backup on a background worker. For each ticked folder in userMailBoxFolder it
 * lists the folder's messages over imapClient, fetches each one, converts it to a MapiMessage and
 * writes it in the format held in exportFormat under destinationPath. PST output goes into one
 * store, opened by CreatePST before the loop and handed to ReleaseStore after it. The file formats
 * build one directory per folder, and the mbox format opens one writer per folder. Control updates
 * are marshalled with Invoke when called off the UI thread, and errors are shown through
 * ErrorReporter instead of ending the run. The helpers check an address string, match one
 * certificate error name, register the certificate callback and walk the IMAP folder tree
 * recursively, building the tree nodes and the userMailBoxFolder list that the backup loop reads.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Net.Security;
using System.Net.Mail;
using System.Text.RegularExpressions;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Mbox;
using Imap = Aspose.Email.Clients.Imap;

namespace ObriTia
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads exportFormat, destinationPath, username and the ticked tree nodes, so all of these
        /// must be set and the folder tree filled before the worker starts. A failure to list a
        /// folder, fetch a message or write it is reported and skipped rather than ending the run.
        /// </summary>
        private void BackupWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork normally runs off the UI thread, so control changes go through Invoke, and
            // the else branch covers a call made on the UI thread itself. Back and Next are
            // disabled first so the wizard page cannot change during the run. The same pattern
            // repeats for each UI update below.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    buttonNext.Enabled = false;
                    buttonBack.Enabled = false;
                    labelDestination.Text = destinationPath;
                    // Shows the format in capitals, so "pst" is shown as "PST".
                    labelFormat.Text = exportFormat.ToUpper();
                });
            }
            else
            {
                buttonNext.Enabled = false;
                buttonBack.Enabled = false;
                labelDestination.Text = destinationPath;
                labelFormat.Text = exportFormat.ToUpper();
            }
            PDFCreator pdfCreator = new PDFCreator();
            pdfCreator.tempPath = System.IO.Path.GetTempPath();
            // Cleared before the loop so a value left over from an earlier run does not stop this
            // one at its first check.
            stopRequested = false;
            // The PST store is created once for the whole run, and each folder later adds its own
            // folder to it through AddFolder.
            if (exportFormat == "pst")
            {
                CreatePST(destinationPath, username);
            }
            // Each file-format branch resets outputFolder to the destination, so one folder's
            // subpath never nests under the previous folder's.
            string outputFolder = destinationPath;
            // Set only in the mbox branch, once per folder, and disposed at the end of that
            // folder's pass.
            MboxrdStorageWriter mboxrdStorageWriter = null;
            // AddSubFolders adds a parent to the list before its children, so parent folders are
            // processed before their subfolders.
            foreach (UserMailBoxFolder item in userMailBoxFolder)
            {
                // Checked before each folder, so after Stop no further folder is started.
                if (stopRequested)
                {
                    break;
                }
                // Only folders whose tree node is ticked are backed up.
                if (!item.FolderNode.Checked)
                {
                    continue;
                }

                var folderPath = item.FolderNode.FullPath;
                folderPath = folderPath.Replace(username, "");
                folderPath = folderPath.Replace(@"/", @"\");
                folderPath = folderPath.Replace(@"[Gmail]\", @"/");
                folderPath = folderPath.Replace("(Gmail)", @"/");
                // Removes brackets, braces, parentheses, '|', '#', '.' and ':' anywhere in the
                // path, so "Work.Old" becomes "WorkOld".
                Regex r = new Regex(@"[\[\]\{\}\(\)\|\#\.\:]");
                folderPath = r.Replace(folderPath, "");

                if (exportFormat == "pst")
                {
                    // pstFolder is a shared field that is replaced for each folder and read by the
                    // message loop below, so this assignment has to come before that loop.
                    pstFolder = AddFolder(folderPath, "IPF.Note");
                }
                else if (exportFormat == "eml")
                {
                    // Continuing the example, "\/Sent Mail" becomes "\\Sent Mail" and splits into
                    // "", "" and "Sent Mail". The empty parts are skipped, which gives
                    // destination\Sent Mail.
                    outputFolder = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var pathParts = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var part in pathParts)
                        {
                            if (!string.IsNullOrEmpty(part))
                                outputFolder = Path.Combine(outputFolder, part);
                        }
                    }

                    // CreateDirectory also creates any missing parent directories, so nested
                    // folder paths need no separate step.
                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }
                }
                else if (exportFormat == "msg")
                {
                    // Builds the same directory as the eml branch does.
                    outputFolder = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var pathParts = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var part in pathParts)
                        {
                            if (!string.IsNullOrEmpty(part))
                                outputFolder = Path.Combine(outputFolder, part);
                        }
                    }

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }
                }
                else if (exportFormat == "emlx")
                {
                    outputFolder = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var pathParts = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var part in pathParts)
                        {
                            if (!string.IsNullOrEmpty(part))
                                outputFolder = Path.Combine(outputFolder, part);
                        }
                    }

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }
                }
                else if (exportFormat == "html")
                {
                    outputFolder = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var pathParts = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var part in pathParts)
                        {
                            if (!string.IsNullOrEmpty(part))
                                outputFolder = Path.Combine(outputFolder, part);
                        }
                    }

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }
                }
                else if (exportFormat == "mhtml")
                {
                    outputFolder = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var pathParts = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var part in pathParts)
                        {
                            if (!string.IsNullOrEmpty(part))
                                outputFolder = Path.Combine(outputFolder, part);
                        }
                    }

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }
                }
                else if (exportFormat == "pdf")
                {
                    outputFolder = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var pathParts = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var part in pathParts)
                        {
                            if (!string.IsNullOrEmpty(part))
                                outputFolder = Path.Combine(outputFolder, part);
                        }
                    }

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }
                }
                else if (exportFormat == "txt")
                {
                    outputFolder = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var pathParts = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var part in pathParts)
                        {
                            if (!string.IsNullOrEmpty(part))
                                outputFolder = Path.Combine(outputFolder, part);
                        }
                    }

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }
                }
                else if (exportFormat == "mbox")
                {
                    // The mbox branch builds the same directory as the other file formats, then
                    // places one .mbox file in it.
                    outputFolder = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var pathParts = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var part in pathParts)
                        {
                            if (!string.IsNullOrEmpty(part))
                                outputFolder = Path.Combine(outputFolder, part);
                        }
                    }

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }

                    // The folder name is stripped of "Gmail", brackets, slashes, '#', ':' and '-'.
                    // For example, "[Gmail]/Sent Mail" becomes "[]/Sent Mail", then "/Sent Mail",
                    // then "Sent Mail", so the file is outputFolder\Sent Mail.mbox.
                    var folderName = item.FolderName;
                    if (folderName != null)
                    {
                        folderName = folderName.Replace("Gmail", "");
                        folderName = folderName.Replace("[", "");
                        folderName = folderName.Replace("]", "");
                        folderName = folderName.Replace("\\", "");
                        folderName = folderName.Replace("/", "");
                        folderName = folderName.Replace("#", "");
                        folderName = folderName.Replace(":", "");
                        folderName = folderName.Replace("-", "");

                        var fullPathWithFileName = outputFolder + "\\" + folderName + ".mbox";

                        // This writer stays open for the whole message loop of the folder and is
                        // disposed after that loop.
                        mboxrdStorageWriter = new MboxrdStorageWriter(fullPathWithFileName, true);
                    }
                }

                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        labelFolder.Text = folderPath;
                        labelProgress.Text = "Processing Folder : " + folderPath;
                    });
                }
                else
                {
                    labelFolder.Text = folderPath;
                    labelProgress.Text = "Processing Folder : " + folderPath;
                }

                // If the listing fails, the error is reported and the collection stays null, so
                // this folder's messages are skipped and the run moves on to the next folder.
                Imap.ImapMessageInfoCollection imapMessageInfoCollection = null;
                try
                {
                    imapMessageInfoCollection = imapClient.ListMessages(item.folder.Name);
                }
                catch (Exception ex)
                {
                    Invoke(new MethodInvoker(new ErrorReporter { error = ex, form = this }.ShowError));
                }
                if (imapMessageInfoCollection != null)
                {
                    int messageIndex = 0;
                    if (this.InvokeRequired)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            // Maximum is the message count plus one, and Value is set to the index
                            // before it is incremented. For 3 messages, Value takes 0, 1 and 2 and
                            // stays below 4.
                            progressBarCopy.Maximum = imapMessageInfoCollection.Count + 1;
                        });
                    }
                    else
                    {
                        progressBarCopy.Maximum = imapMessageInfoCollection.Count + 1;
                    }

                    // messageIndex counts every listed message, including skipped and failed ones,
                    // so file names keep the listing position. A failure at index 2 leaves the
                    // files 0, 1 and 3.
                    foreach (var message in imapMessageInfoCollection)
                    {
                        Aspose.Email.MailMessage sourceMessage = null;
                        MapiMessage mapiMessage = null;
                        try
                        {
                            // If the fetch or the conversion fails, the error is reported and
                            // mapiMessage stays null, so the message is skipped below but still
                            // counted.
                            sourceMessage = imapClient.FetchMessage(message.UniqueId);
                            mapiMessage = MapiMessage.FromMailMessage(sourceMessage);
                        }
                        catch (Exception ex)
                        {
                            Invoke(new MethodInvoker(new ErrorReporter { error = ex, form = this }.ShowError));
                        }
                        // Stop is checked after the fetch, so one more message may be downloaded
                        // before the loop ends. The mbox writer is still disposed after this
                        // break.
                        if (stopRequested)
                        {
                            break;
                        }
                        // When K7C5kMNcI6 is "demo", the break happens once messageIndex reaches
                        // 31, so at most 31 messages (indexes 0 to 30) are written per folder.
                        if (K7C5kMNcI6 == "demo" && messageIndex > 30)
                        {
                            break;
                        }
                        var messageStatus = "";

                        // Appointment and contact items are not written, and their progress line
                        // shows an empty subject.
                        if (mapiMessage != null && mapiMessage.MessageClass != "IPM.Appointment" && mapiMessage.MessageClass != "IPM.Contact")
                        {
                            try
                            {
                                if (exportFormat == "pst")
                                {
                                    // Goes into the PST folder that AddFolder set for the current
                                    // mailbox folder.
                                    pstFolder.AddMessage(mapiMessage);
                                }
                                else if (exportFormat == "eml")
                                {
                                    // Files are named by messageIndex only, such as 0.eml and
                                    // 1.eml, inside the folder's own directory.
                                    mapiMessage.Save((outputFolder + "\\" + messageIndex + ".eml"), Aspose.Email.SaveOptions.DefaultEml);
                                }
                                else if (exportFormat == "msg")
                                {
                                    mapiMessage.Save((outputFolder + "\\" + messageIndex + ".msg"), Aspose.Email.SaveOptions.DefaultMsg);
                                }
                                else if (exportFormat == "emlx")
                                {
                                    mapiMessage.Save((outputFolder + "\\" + messageIndex + ".emlx"), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlxFormat));
                                }
                                else if (exportFormat == "html")
                                {
                                    mapiMessage.Save((outputFolder + "\\" + messageIndex + ".html"), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
                                }
                                else if (exportFormat == "mhtml")
                                {
                                    mapiMessage.Save((outputFolder + "\\" + messageIndex + ".mhtml"), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.MHtmlFormat));
                                }
                                else if (exportFormat == "pdf")
                                {
                                    // PDF output goes through the PDFCreator made at the start of
                                    // the run, whose tempPath is the system temp directory.
                                    pdfCreator.CreatePDFFromHTMLFile(mapiMessage, outputFolder + "\\" + messageIndex + ".pdf");
                                }
                                else if (exportFormat == "txt")
                                {
                                }
                                else
                                {
                                    // Any format not matched above reaches this branch. A message
                                    // is written only when a writer was opened for the folder, and
                                    // the writer gets the fetched MailMessage rather than the
                                    // converted one. The inner catch keeps a write failure from
                                    // skipping the subject update.
                                    try
                                    {
                                        if (mboxrdStorageWriter != null)
                                            mboxrdStorageWriter.WriteMessage(sourceMessage);
                                    }
                                    catch (Exception ex)
                                    {
                                        Invoke(new MethodInvoker(new ErrorReporter { error = ex, form = this }.ShowError));
                                    }
                                }
                                // The subject is recorded only when the write path finishes
                                // without an exception, and otherwise messageStatus stays empty.
                                messageStatus = mapiMessage.Subject;
                                mapiMessage = null;
                            }
                            catch (Exception ex)
                            {
                                Invoke(new MethodInvoker(new ErrorReporter { error = ex, form = this }.ShowError));
                            }
                        }
                        if (this.InvokeRequired)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                try
                                {
                                    // The shown index is zero-based, so the first message reads
                                    // [0/N]. Any exception from the label or bar update is dropped
                                    // so the copy keeps going.
                                    labelProgress.Text = "Copying MailFrom [" + messageIndex + "/" + imapMessageInfoCollection.Count + "] : " + messageStatus + "                                  ";
                                    progressBarCopy.Value = messageIndex;
                                }
                                catch
                                {

                                }
                            });
                        }
                        else
                        {
                            try
                            {
                                labelProgress.Text = "Copying MailFrom [" + messageIndex + "/" + imapMessageInfoCollection.Count + "] : " + messageStatus + "                                  ";
                                progressBarCopy.Value = messageIndex;
                            }
                            catch
                            {

                            }
                        }
                        messageIndex++;
                    }
                }

                // Disposing here closes this folder's .mbox file before the next folder opens its
                // own writer.
                if (exportFormat == "mbox")
                {
                    try
                    {
                        if (mboxrdStorageWriter != null)
                            mboxrdStorageWriter.Dispose();
                    }
                    catch
                    {
                    }
                }
            }

            // Runs once after all folders, including when the loop ended because of Stop.
            if (exportFormat == "pst")
            {
                ReleaseStore();
            }

            // The completion block runs after a Stop as well as after a full run. It passes
            // destinationPath to Shell.Open, moves the wizard on, and sets Next to "Start" with
            // Back left disabled.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    Shell.Open(destinationPath);
                    wizard.ClickNext();
                    buttonNext.Text = "Start";
                    labelProgress.Text = "Completed.";
                    buttonNext.Enabled = true;
                    buttonBack.Enabled = false;
                });
            }
            else
            {
                Shell.Open(destinationPath);
                wizard.ClickNext();
                buttonNext.Text = "Start";
                labelProgress.Text = "Completed.";
                buttonNext.Enabled = true;
                buttonBack.Enabled = false;
            }
        }

        private bool IsValidEmail(string email)
        {
            try
            {
                MailAddress mailAddress = new MailAddress(email);
                return mailAddress.Address == email;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Makes a case-sensitive, exact match against one error name. error must not be null,
        /// since Equals is called on it.
        /// </summary>
        private static bool IsBadCertDomainError(string error)
        {
            bool result = false;
            if (error.Equals("SSL_Error_Bad_Cert_Domain"))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The delegate is built once and kept in certificateValidationCallback, so repeated calls
        /// assign the same instance. ServicePointManager.ServerCertificateValidationCallback is a
        /// static setting shared by the whole process.
        /// </summary>
        private void RegisterCertificateValidation()
        {
            if (certificateValidationCallback == null)
            {
                certificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
            }
            ServicePointManager.ServerCertificateValidationCallback = certificateValidationCallback;
        }

        /// <summary>
        /// Adds one tree node and one userMailBoxFolder entry for each child of parentFolder,
        /// recursing depth first so a parent is always listed before its children. state is only
        /// passed down.
        /// </summary>
        private void AddSubFolders(TreeNode parentNode, Imap.ImapFolderInfo parentFolder, object state)
        {
            try
            {
                // If this listing fails, a message box shows the error and no children of this
                // folder are added. A failure on a single child is dropped, which skips only that
                // child.
                Imap.ImapFolderInfoCollection imapFolderInfoCollection = imapClient.ListFolders(parentFolder.Name);
                foreach (Imap.ImapFolderInfo item in imapFolderInfoCollection)
                {
                    try
                    {
                        UserMailBoxFolder mailBoxFolder = new UserMailBoxFolder();
                        string folderName = item.Name;
                        // Keeps the last segment after '/' or '.', so "INBOX/Work" and
                        // "INBOX.Work" both give "Work". A name with neither separator is kept
                        // whole.
                        string[] nameParts = folderName.Split(new char[2]
                        {
                        '/',
                        '.'
                        });
                        if (nameParts.Length > 1)
                        {
                            folderName = nameParts[nameParts.Length - 1];
                        }
                        int imageIndex = GetFolderImageIndex(folderName, "folder");
                        // The node uses the short name as both key and text, so the FullPath the
                        // backup later reads is built from short names.
                        TreeNode treeNode = parentNode.Nodes.Add(folderName, folderName, imageIndex, imageIndex);
                        mailBoxFolder.FolderNode = treeNode;
                        mailBoxFolder.FolderName = folderName;
                        mailBoxFolder.folder = item;
                        userMailBoxFolder.Add(mailBoxFolder);
                        if (item.HasChildren)
                        {
                            // Shows the full server name of the folder before its children are
                            // listed.
                            labelStatus.Text = "Creating Directory List for : " + item.Name;
                            AddSubFolders(treeNode, item, state);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // XOW5yrT1mB.pd_title supplies the caption of the message box.
                MessageBox.Show("Error: " + ex.Message, XOW5yrT1mB.pd_title);
            }
        }
    }
}
