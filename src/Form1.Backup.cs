using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Net.Security;
using System.Net.Mail;
using System.Linq;
using System.Text.RegularExpressions;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Mbox;
using Imap = Aspose.Email.Clients.Imap;

namespace ObriTia
{
    public partial class Form1 : Form
    {
        private void BackupWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    buttonNext.Enabled = false;
                    buttonBack.Enabled = false;
                    labelDestination.Text = destinationPath;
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
            stopRequested = false;
            if (exportFormat == "pst")
            {
                CreatePST(destinationPath, username);
            }
            string text = destinationPath;
            MboxrdStorageWriter mboxrdStorageWriter = null;
            foreach (UserMailBoxFolder item in userMailBoxFolder)
            {
                if (stopRequested)
                {
                    break;
                }
                if (!item.FolderNode.Checked)
                {
                    continue;
                }

                var folderPath = item.FolderNode.FullPath;
                folderPath = folderPath.Replace(username, "");
                folderPath = folderPath.Replace(@"/", @"\");
                folderPath = folderPath.Replace(@"/", @"\");
                folderPath = folderPath.Replace(@"/", @"\");
                folderPath = folderPath.Replace(@"[Gmail]\", @"/");
                folderPath = folderPath.Replace("(Gmail)", @"/");
                Regex r = new Regex(@"[\[\]\{\}\(\)\|\#\.\:]");
                var actualoutput = r.Replace(folderPath, "");
                folderPath = actualoutput;

                if (exportFormat == "pst")
                {
                    pstFolder = AddFolder(folderPath, "IPF.Note");
                }
                else if (exportFormat == "eml")
                {
                    text = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var arraySplit = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var array in arraySplit)
                        {
                            if (!string.IsNullOrEmpty(array))
                                text = Path.Combine(text, array);
                        }
                    }

                    if (!Directory.Exists(text))
                    {
                        Directory.CreateDirectory(text);
                    }
                }
                else if (exportFormat == "msg")
                {
                    text = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var arraySplit = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var array in arraySplit)
                        {
                            if (!string.IsNullOrEmpty(array))
                                text = Path.Combine(text, array);
                        }
                    }

                    if (!Directory.Exists(text))
                    {
                        Directory.CreateDirectory(text);
                    }
                }
                else if (exportFormat == "emlx")
                {
                    text = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var arraySplit = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var array in arraySplit)
                        {
                            if (!string.IsNullOrEmpty(array))
                                text = Path.Combine(text, array);
                        }
                    }

                    if (!Directory.Exists(text))
                    {
                        Directory.CreateDirectory(text);
                    }
                }
                else if (exportFormat == "html")
                {
                    text = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var arraySplit = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var array in arraySplit)
                        {
                            if (!string.IsNullOrEmpty(array))
                                text = Path.Combine(text, array);
                        }
                    }

                    if (!Directory.Exists(text))
                    {
                        Directory.CreateDirectory(text);
                    }
                }
                else if (exportFormat == "mhtml")
                {
                    text = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var arraySplit = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var array in arraySplit)
                        {
                            if (!string.IsNullOrEmpty(array))
                                text = Path.Combine(text, array);
                        }
                    }

                    if (!Directory.Exists(text))
                    {
                        Directory.CreateDirectory(text);
                    }
                }
                else if (exportFormat == "pdf")
                {
                    text = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var arraySplit = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var array in arraySplit)
                        {
                            if (!string.IsNullOrEmpty(array))
                                text = Path.Combine(text, array);
                        }
                    }

                    if (!Directory.Exists(text))
                    {
                        Directory.CreateDirectory(text);
                    }
                }
                else if (exportFormat == "txt")
                {
                    text = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var arraySplit = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var array in arraySplit)
                        {
                            if (!string.IsNullOrEmpty(array))
                                text = Path.Combine(text, array);
                        }
                    }

                    if (!Directory.Exists(text))
                    {
                        Directory.CreateDirectory(text);
                    }
                }
                else if (exportFormat == "mbox")
                {
                    text = destinationPath;
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        folderPath = folderPath.Replace(@"/", @"\");
                        folderPath = folderPath.Replace("]", "");
                        folderPath = folderPath.Replace(".mbox", "");
                        var arraySplit = folderPath.Split(Path.DirectorySeparatorChar);
                        foreach (var array in arraySplit)
                        {
                            if (!string.IsNullOrEmpty(array))
                                text = Path.Combine(text, array);
                        }
                    }

                    if (!Directory.Exists(text))
                    {
                        Directory.CreateDirectory(text);
                    }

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

                        var fullPathWithFileName = text + "\\" + folderName + ".mbox";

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
                    int num2 = 0;
                    if (this.InvokeRequired)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            progressBarCopy.Maximum = imapMessageInfoCollection.Count + 1;
                        });
                    }
                    else
                    {
                        progressBarCopy.Maximum = imapMessageInfoCollection.Count + 1;
                    }

                    foreach (var message in imapMessageInfoCollection)
                    {
                        Aspose.Email.MailMessage sourceMessageImapx = null;
                        MapiMessage destMessageToMapi = null;
                        try
                        {
                            sourceMessageImapx = imapClient.FetchMessage(message.UniqueId);
                            destMessageToMapi = MapiMessage.FromMailMessage(sourceMessageImapx);
                        }
                        catch (Exception ex)
                        {
                            Invoke(new MethodInvoker(new ErrorReporter { error = ex, form = this }.ShowError));
                        }
                        if (stopRequested)
                        {
                            break;
                        }
                        if (K7C5kMNcI6 == "demo" && num2 > 30)
                        {
                            break;
                        }
                        var messageStatus = "";

                        if (destMessageToMapi != null && destMessageToMapi.MessageClass != "IPM.Appointment" && destMessageToMapi.MessageClass != "IPM.Contact")
                        {
                            try
                            {
                                if (exportFormat == "pst")
                                {
                                    pstFolder.AddMessage(destMessageToMapi);
                                }
                                else if (exportFormat == "eml")
                                {
                                    destMessageToMapi.Save((text + "\\" + num2 + ".eml"), Aspose.Email.SaveOptions.DefaultEml);
                                }
                                else if (exportFormat == "msg")
                                {
                                    destMessageToMapi.Save((text + "\\" + num2 + ".msg"), Aspose.Email.SaveOptions.DefaultMsg);
                                }
                                else if (exportFormat == "emlx")
                                {
                                    destMessageToMapi.Save((text + "\\" + num2 + ".emlx"), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlxFormat));
                                }
                                else if (exportFormat == "html")
                                {
                                    destMessageToMapi.Save((text + "\\" + num2 + ".html"), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
                                }
                                else if (exportFormat == "mhtml")
                                {
                                    destMessageToMapi.Save((text + "\\" + num2 + ".mhtml"), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.MHtmlFormat));
                                }
                                else if (exportFormat == "pdf")
                                {
                                    pdfCreator.CreatePDFFromHTMLFile(destMessageToMapi, text + "\\" + num2 + ".pdf");
                                }
                                else if (exportFormat == "txt")
                                {
                                }
                                else
                                {
                                    try
                                    {
                                        if (mboxrdStorageWriter != null)
                                            mboxrdStorageWriter.WriteMessage(sourceMessageImapx);
                                    }
                                    catch (Exception ex)
                                    {
                                        Invoke(new MethodInvoker(new ErrorReporter { error = ex, form = this }.ShowError));
                                    }
                                }
                                messageStatus = destMessageToMapi.Subject;
                                destMessageToMapi = null;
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
                                    labelProgress.Text = "Copying MailFrom [" + num2 + "/" + imapMessageInfoCollection.Count + "] : " + messageStatus + "                                  ";
                                    progressBarCopy.Value = num2;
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
                                labelProgress.Text = "Copying MailFrom [" + num2 + "/" + imapMessageInfoCollection.Count + "] : " + messageStatus + "                                  ";
                                progressBarCopy.Value = num2;
                            }
                            catch
                            {

                            }
                        }
                        num2++;
                    }
                }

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

            if (exportFormat == "pst")
            {
                ReleaseStore();
            }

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

        private static bool IsBadCertDomainError(string error)
        {
            bool result = false;
            if (error.Equals("SSL_Error_Bad_Cert_Domain"))
            {
                result = true;
            }
            return result;
        }

        private void RegisterCertificateValidation()
        {
            if (certificateValidationCallback == null)
            {
                certificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
            }
            ServicePointManager.ServerCertificateValidationCallback = certificateValidationCallback;
        }

        private void AddSubFolders(TreeNode parentNode, Imap.ImapFolderInfo parentFolder, object state)
        {
            try
            {
                Imap.ImapFolderInfoCollection imapFolderInfoCollection = imapClient.ListFolders(parentFolder.Name);
                foreach (Imap.ImapFolderInfo item in imapFolderInfoCollection)
                {
                    try
                    {
                        UserMailBoxFolder userMailBoxFolder = new UserMailBoxFolder();
                        string text = item.Name;
                        string[] array = text.Split(new char[2]
                        {
                        '/',
                        '.'
                        });
                        if (array.Count() > 1)
                        {
                            int num = array.Count() - 1;
                            text = array[num];
                        }
                        int num2 = GetFolderImageIndex(text, "folder");
                        TreeNode treeNode = parentNode.Nodes.Add(text, text, num2, num2);
                        userMailBoxFolder.FolderNode = treeNode;
                        userMailBoxFolder.FolderName = text;
                        userMailBoxFolder.folder = item;
                        this.userMailBoxFolder.Add(userMailBoxFolder);
                        if (item.HasChildren)
                        {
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
                MessageBox.Show("Error: " + ex.Message, XOW5yrT1mB.pd_title);
            }
        }
    }
}
