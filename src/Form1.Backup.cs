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
                    labelDestination.Text = MEg5NObg4n;
                    labelFormat.Text = xJ95T0S3Dg.ToUpper();
                });
            }
            else
            {
                buttonNext.Enabled = false;
                buttonBack.Enabled = false;
                labelDestination.Text = MEg5NObg4n;
                labelFormat.Text = xJ95T0S3Dg.ToUpper();
            }
            PDFCreator pdfCreator = new PDFCreator();
            pdfCreator.tempPath = System.IO.Path.GetTempPath();
            r4iDrkyiDg = false;
            if (xJ95T0S3Dg == "pst")
            {
                CreatePST(MEg5NObg4n, username);
            }
            string text = MEg5NObg4n;
            MboxrdStorageWriter mboxrdStorageWriter = null;
            foreach (UserMailBoxFolder item in userMailBoxFolder)
            {
                if (r4iDrkyiDg)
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

                if (xJ95T0S3Dg == "pst")
                {
                    vfEDDmnvLE = AddFolder(folderPath, "IPF.Note");
                }
                else if (xJ95T0S3Dg == "eml")
                {
                    text = MEg5NObg4n;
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
                else if (xJ95T0S3Dg == "msg")
                {
                    text = MEg5NObg4n;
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
                else if (xJ95T0S3Dg == "emlx")
                {
                    text = MEg5NObg4n;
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
                else if (xJ95T0S3Dg == "html")
                {
                    text = MEg5NObg4n;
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
                else if (xJ95T0S3Dg == "mhtml")
                {
                    text = MEg5NObg4n;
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
                else if (xJ95T0S3Dg == "pdf")
                {
                    text = MEg5NObg4n;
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
                else if (xJ95T0S3Dg == "txt")
                {
                    text = MEg5NObg4n;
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
                else if (xJ95T0S3Dg == "mbox")
                {
                    text = MEg5NObg4n;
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
                    imapMessageInfoCollection = mOH57EumwQ.ListMessages(item.folder.Name);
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
                            sourceMessageImapx = mOH57EumwQ.FetchMessage(message.UniqueId);
                            destMessageToMapi = MapiMessage.FromMailMessage(sourceMessageImapx);
                        }
                        catch (Exception ex)
                        {
                            Invoke(new MethodInvoker(new ErrorReporter { error = ex, form = this }.ShowError));
                        }
                        if (r4iDrkyiDg)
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
                                if (xJ95T0S3Dg == "pst")
                                {
                                    vfEDDmnvLE.AddMessage(destMessageToMapi);
                                }
                                else if (xJ95T0S3Dg == "eml")
                                {
                                    destMessageToMapi.Save((text + "\\" + num2 + ".eml"), Aspose.Email.SaveOptions.DefaultEml);
                                }
                                else if (xJ95T0S3Dg == "msg")
                                {
                                    destMessageToMapi.Save((text + "\\" + num2 + ".msg"), Aspose.Email.SaveOptions.DefaultMsg);
                                }
                                else if (xJ95T0S3Dg == "emlx")
                                {
                                    destMessageToMapi.Save((text + "\\" + num2 + ".emlx"), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlxFormat));
                                }
                                else if (xJ95T0S3Dg == "html")
                                {
                                    destMessageToMapi.Save((text + "\\" + num2 + ".html"), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
                                }
                                else if (xJ95T0S3Dg == "mhtml")
                                {
                                    destMessageToMapi.Save((text + "\\" + num2 + ".mhtml"), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.MHtmlFormat));
                                }
                                else if (xJ95T0S3Dg == "pdf")
                                {
                                    pdfCreator.CreatePDFFromHTMLFile(destMessageToMapi, text + "\\" + num2 + ".pdf");
                                }
                                else if (xJ95T0S3Dg == "txt")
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

                if (xJ95T0S3Dg == "mbox")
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

            if (xJ95T0S3Dg == "pst")
            {
                ReleaseStore();
            }

            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    Shell.Open(MEg5NObg4n);
                    wizard.ClickNext();
                    buttonNext.Text = "Start";
                    labelProgress.Text = "Completed.";
                    buttonNext.Enabled = true;
                    buttonBack.Enabled = false;
                });
            }
            else
            {
                Shell.Open(MEg5NObg4n);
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
            if (Eb1DI2Gqs6 == null)
            {
                Eb1DI2Gqs6 = new RemoteCertificateValidationCallback(ValidateServerCertificate);
            }
            ServicePointManager.ServerCertificateValidationCallback = Eb1DI2Gqs6;
        }

        private void AddSubFolders(TreeNode parentNode, Imap.ImapFolderInfo parentFolder, object state)
        {
            try
            {
                Imap.ImapFolderInfoCollection imapFolderInfoCollection = mOH57EumwQ.ListFolders(parentFolder.Name);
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
