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
            byte[] bytes = Guid.NewGuid().ToByteArray();
            uint number = BitConverter.ToUInt32(bytes, 0) ^ BitConverter.ToUInt32(bytes, 4) ^ BitConverter.ToUInt32(bytes, 8) ^ BitConverter.ToUInt32(bytes, 12);
            return number.ToString("0000000000");
        }

        public string GetRecipients(Aspose.Email.Mapi.MapiMessage message, Aspose.Email.Mapi.MapiRecipientType type)
        {
            string recipients = "";
            try
            {
                foreach (Aspose.Email.Mapi.MapiRecipient mapiRecipient in message.Recipients)
                {
                    if (mapiRecipient.RecipientType == type)
                    {
                        recipients = string.Concat(new string[]
                        {
                            recipients,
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
            return recipients;
        }

        public string GetRecipients(Aspose.Email.MailAddressCollection address)
        {
            string recipients = "";
            try
            {
                foreach (Aspose.Email.MailAddress mailAddress in address)
                {
                    recipients = string.Concat(new string[]
                    {
                        recipients,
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
            return recipients;
        }

        public void CreatePDFFromHTMLFile(Aspose.Email.MailMessage message, string FileName)
        {
            if (string.IsNullOrEmpty(this.tempPath))
            {
                this.tempPath = Path.GetTempPath();
            }
            string htmlPath = Path.Combine(this.tempPath, this.GetFormNumber() + ".html");
            string header = "<div>";
            try
            {
                header = string.Concat(new string[]
                {
                    header,
                    "<strong> From:</strong> ",
                    message.From.DisplayName,
                    " <",
                    message.From.Address,
                    "> <br>",
                    Environment.NewLine
                });
                header = string.Concat(new string[]
                {
                    header,
                    "<strong> Date:</strong>",
                    message.Date.ToString(),
                    "<br>",
                    Environment.NewLine
                });
                header += "<strong>To:</strong> " + this.GetRecipients(message.To) + "<br>" + Environment.NewLine;
                if (!string.IsNullOrEmpty(this.GetRecipients(message.CC)))
                {
                    header += "<strong>CC:</strong> " + this.GetRecipients(message.CC) + "<br>" + Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(this.GetRecipients(message.Bcc)))
                {
                    header += "<strong> Bcc:</strong> " + this.GetRecipients(message.Bcc) + "<br>" + Environment.NewLine;
                }
                header += "<strong>Subject:</strong> " + message.Subject + "<br>" + Environment.NewLine;
                try
                {
                    if (message.Attachments != null && message.Attachments.Count > 0)
                    {
                        header += "<strong> Attachments: </strong>";
                        foreach (Aspose.Email.Attachment attachment in message.Attachments)
                        {
                            header = header + attachment.Name + "</br>";
                            string path = Path.Combine(this.tempPath, Path.GetFileName(attachment.Name));
                            attachment.Save(path);
                        }
                        header = header + "<br>" + Environment.NewLine;
                    }
                }
                catch
                {
                }
                header = header + "<br>" + Environment.NewLine;
            }
            catch
            {
            }
            header += "</div>";
            header = header + Environment.NewLine;
            message.Save(htmlPath, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
            string contents = header + Environment.NewLine + File.ReadAllText(htmlPath);
            File.WriteAllText(htmlPath, contents);
            string converterPath = Path.Combine(Directory.GetCurrentDirectory(), "wkhtmltopdf.exe");
            using (Process process = Process.Start(new ProcessStartInfo
            {
                FileName = converterPath,
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                Arguments = "\"" + htmlPath + "\" \"" + FileName + "\""
            }))
            {
                process.WaitForExit();
            }
            File.Delete(htmlPath);
        }

        public void CreatePDFFromHTMLFile(Aspose.Email.Mapi.MapiMessage message, string FileName)
        {
            if (string.IsNullOrEmpty(this.tempPath))
            {
                this.tempPath = Path.GetTempPath();
            }
            string htmlPath = Path.Combine(this.tempPath, this.GetFormNumber() + ".html");
            string header = "<div>";
            try
            {
                header = string.Concat(new string[]
                {
                    header,
                    "<strong> From:</strong> ",
                    message.SenderName,
                    " <",
                    message.SenderEmailAddress,
                    "> <br>",
                    Environment.NewLine
                });
                header = string.Concat(new string[]
                {
                    header,
                    "<strong> Date:</strong>",
                    message.DeliveryTime.ToString(),
                    "<br>",
                    Environment.NewLine
                });
                header += "<strong>To:</strong> " + this.GetRecipients(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_TO) + "<br>" + Environment.NewLine;
                if (!string.IsNullOrEmpty(this.GetRecipients(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_CC)))
                {
                    header += "<strong>CC:</strong> " + this.GetRecipients(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_CC) + "<br>" + Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(this.GetRecipients(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_BCC)))
                {
                    header += "<strong> Bcc:</strong> " + this.GetRecipients(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_BCC) + "<br>" + Environment.NewLine;
                }
                header += "<strong>Subject:</strong> " + message.Subject + "<br>" + Environment.NewLine;
                try
                {
                    if (message.Attachments != null && message.Attachments.Count > 0)
                    {
                        header += "<strong> Attachments: </strong>";
                        foreach (Aspose.Email.Mapi.MapiAttachment mapiAttachment in message.Attachments)
                        {
                            header = header + mapiAttachment.FileName + "</br>";
                            string path = Path.Combine(this.tempPath, Path.GetFileName(mapiAttachment.FileName));
                            mapiAttachment.Save(path);
                        }
                        header = header + "<br>" + Environment.NewLine;
                    }
                }
                catch
                {
                }
                header = header + "</div> <div id=\"email-message-container\" style=\"height: auto; width: auto; padding: 20px 0px 20px 0px; margin:0px;\">" + Environment.NewLine;
            }
            catch
            {
            }
            header = header + Environment.NewLine;
            message.Save(htmlPath, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
            string contents = header + Environment.NewLine + File.ReadAllText(htmlPath) + "</div>";
            File.WriteAllText(htmlPath, contents);
            string converterPath = Path.Combine(Directory.GetCurrentDirectory(), "wkhtmltopdf.exe");
            using (Process process = Process.Start(new ProcessStartInfo
            {
                FileName = converterPath,
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                Arguments = "\"" + htmlPath + "\" \"" + FileName + "\""
            }))
            {
                process.WaitForExit();
            }
            File.Delete(htmlPath);
        }
    }
}
