using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;
namespace ObriTia.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance;

        public static Settings Default
        {
            get
            {
                return Settings.defaultInstance;
            }
        }

        public Settings()
        {
        }

        static Settings()
        {
            Settings.defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
        }
    }

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager _resourceMan;

        private static CultureInfo _resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                ResourceManager resourceManager = Resources._resourceMan;
                if (object.ReferenceEquals(resourceManager, null))
                {
                    resourceManager = new ResourceManager("ObriTia.Properties.Resources", typeof(Resources).Assembly);
                    Resources._resourceMan = resourceManager;
                }
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return Resources._resourceCulture;
            }
            set
            {
                Resources._resourceCulture = value;
            }
        }
    }
}
namespace ObriTia
{
    public class PDFCreator
    {
        public string tempPath { get; set; }

        public string GetFormNumber()
        {
            byte[] array = Guid.NewGuid().ToByteArray();
            uint num = BitConverter.ToUInt32(array, 0) ^ BitConverter.ToUInt32(array, 4) ^ BitConverter.ToUInt32(array, 8) ^ BitConverter.ToUInt32(array, 12);
            return num.ToString("0000000000");
        }

        public string GetReciepent(Aspose.Email.Mapi.MapiMessage message, Aspose.Email.Mapi.MapiRecipientType type)
        {
            string text = "";
            try
            {
                foreach (Aspose.Email.Mapi.MapiRecipient mapiRecipient in message.Recipients)
                {
                    if (mapiRecipient.RecipientType == type)
                    {
                        string text2 = text;
                        text = string.Concat(new string[]
                        {
                            text2,
                            mapiRecipient.DisplayName,
                            " <",
                            mapiRecipient.EmailAddress,
                            ">; "
                        });
                    }
                }
            }
            catch
            {
            }
            return text;
        }

        public string GetReciepent(Aspose.Email.MailAddressCollection address)
        {
            string text = "";
            try
            {
                foreach (Aspose.Email.MailAddress mailAddress in address)
                {
                    string text2 = text;
                    text = string.Concat(new string[]
                    {
                        text2,
                        mailAddress.DisplayName,
                        " <",
                        mailAddress.Address,
                        ">; "
                    });
                }
            }
            catch
            {
            }
            return text;
        }

        public void CreatePDFFromHTMLFile(Aspose.Email.MailMessage message, string FileName)
        {
            try
            {
                if (string.IsNullOrEmpty(this.tempPath))
                {
                    this.tempPath = Path.GetTempPath();
                }
                string text = Path.Combine(this.tempPath, this.GetFormNumber() + ".html");
                string text2 = "<div>";
                try
                {
                    string text3 = text2;
                    text2 = string.Concat(new string[]
                    {
                        text3,
                        "<strong> From:</strong> ",
                        message.From.DisplayName,
                        " <",
                        message.From.Address,
                        "> <br>",
                        Environment.NewLine
                    });
                    string text4 = text2;
                    string[] array = new string[]
                    {
                        text4,
                        "<strong> Date:</strong>",
                        null,
                        null,
                        null
                    };
                    int num = 2;
                    DateTime date = message.Date;
                    array[num] = date.ToString();
                    array[3] = "<br>";
                    array[4] = Environment.NewLine;
                    text2 = string.Concat(array);
                    string text5 = text2;
                    text2 = text5 + "<strong>To:</strong> " + this.GetReciepent(message.To) + "<br>" + Environment.NewLine;
                    if (!string.IsNullOrEmpty(this.GetReciepent(message.CC)))
                    {
                        string text6 = text2;
                        text2 = text6 + "<strong>CC:</strong> " + this.GetReciepent(message.CC) + "<br>" + Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(this.GetReciepent(message.Bcc)))
                    {
                        string text7 = text2;
                        text2 = text7 + "<strong> Bcc:</strong> " + this.GetReciepent(message.Bcc) + "<br>" + Environment.NewLine;
                    }
                    string text8 = text2;
                    text2 = text8 + "<strong>Subject:</strong> " + message.Subject + "<br>" + Environment.NewLine;
                    try
                    {
                        if (message.Attachments != null && message.Attachments.Count > 0)
                        {
                            text2 += "<strong> Attachments: </strong>";
                            foreach (Aspose.Email.Attachment attachment in message.Attachments)
                            {
                                text2 = text2 + attachment.Name + "</br>";
                                string path = Path.Combine(this.tempPath, Path.GetFileName(attachment.Name));
                                attachment.Save(path);
                            }
                            text2 = text2 + "<br>" + Environment.NewLine;
                        }
                    }
                    catch
                    {
                    }
                    text2 = text2 + "<br>" + Environment.NewLine;
                }
                catch
                {
                }
                text2 += "</div>";
                text2 = text2 + Environment.NewLine;
                try
                {
                    message.Save(text, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
                    string contents = text2 + Environment.NewLine + File.ReadAllText(text);
                    File.WriteAllText(text, contents);
                }
                catch
                {
                    throw;
                }
                string text9 = Path.Combine(Directory.GetCurrentDirectory(), "wkhtmltopdf.exe");
                using (Process process = Process.Start(new ProcessStartInfo
                {
                    FileName = text9,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    Arguments = "\"" + text + "\" \"" + FileName + "\""
                }))
                {
                    process.WaitForExit();
                }
                File.Delete(text);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void CreatePDFFromHTMLFile(Aspose.Email.Mapi.MapiMessage message, string FileName)
        {
            try
            {
                if (string.IsNullOrEmpty(this.tempPath))
                {
                    this.tempPath = Path.GetTempPath();
                }
                string text = Path.Combine(this.tempPath, this.GetFormNumber() + ".html");
                string text2 = "<div>";
                try
                {
                    string text3 = text2;
                    text2 = string.Concat(new string[]
                    {
                        text3,
                        "<strong> From:</strong> ",
                        message.SenderName,
                        " <",
                        message.SenderEmailAddress,
                        "> <br>",
                        Environment.NewLine
                    });
                    string text4 = text2;
                    string[] array = new string[]
                    {
                        text4,
                        "<strong> Date:</strong>",
                        null,
                        null,
                        null
                    };
                    int num = 2;
                    DateTime deliveryTime = message.DeliveryTime;
                    array[num] = deliveryTime.ToString();
                    array[3] = "<br>";
                    array[4] = Environment.NewLine;
                    text2 = string.Concat(array);
                    string text5 = text2;
                    text2 = text5 + "<strong>To:</strong> " + this.GetReciepent(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_TO) + "<br>" + Environment.NewLine;
                    if (!string.IsNullOrEmpty(this.GetReciepent(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_CC)))
                    {
                        string text6 = text2;
                        text2 = text6 + "<strong>CC:</strong> " + this.GetReciepent(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_CC) + "<br>" + Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(this.GetReciepent(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_BCC)))
                    {
                        string text7 = text2;
                        text2 = text7 + "<strong> Bcc:</strong> " + this.GetReciepent(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_BCC) + "<br>" + Environment.NewLine;
                    }
                    string text8 = text2;
                    text2 = text8 + "<strong>Subject:</strong> " + message.Subject + "<br>" + Environment.NewLine;
                    try
                    {
                        if (message.Attachments != null && message.Attachments.Count > 0)
                        {
                            text2 += "<strong> Attachments: </strong>";
                            foreach (Aspose.Email.Mapi.MapiAttachment mapiAttachment in message.Attachments)
                            {
                                text2 = text2 + mapiAttachment.FileName + "</br>";
                                string path = Path.Combine(this.tempPath, Path.GetFileName(mapiAttachment.FileName));
                                mapiAttachment.Save(path);
                            }
                            text2 = text2 + "<br>" + Environment.NewLine;
                        }
                    }
                    catch
                    {
                    }
                    text2 = text2 + "</div> <div id=\"email-message-container\" style=\"height: auto; width: auto; padding: 20px 0px 20px 0px; margin:0px;\">" + Environment.NewLine;
                }
                catch
                {
                }
                text2 = text2 + Environment.NewLine;
                try
                {
                    message.Save(text, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
                    string contents = text2 + Environment.NewLine + File.ReadAllText(text) + "</div>";
                    File.WriteAllText(text, contents);
                }
                catch
                {
                    throw;
                }
                string text9 = Path.Combine(Directory.GetCurrentDirectory(), "wkhtmltopdf.exe");
                using (Process process = Process.Start(new ProcessStartInfo
                {
                    FileName = text9,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    Arguments = "\"" + text + "\" \"" + FileName + "\""
                }))
                {
                    process.WaitForExit();
                }
                File.Delete(text);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
