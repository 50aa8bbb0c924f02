// Stand-in for Aspose.Email, a paid library that no package registry here serves. It holds only the
// types and members this program calls. The IMAP client hands on to MailKit, a message wraps a
// MimeKit message, and the writers hand on to MimeKit and MsgKit. PST, which no served package
// writes, is a plain stand-in that keeps its folders in memory. A licence is never accepted.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Email.Mapi;
using MailKit;
using MailKit.Search;
using MailKit.Security;
using MimeKit;

namespace Aspose.Email
{
    public class License
    {
        // Stands for the licence check: it always refuses.
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("This stand-in accepts no licence.");
        }
    }

    public enum MailMessageSaveType { EmlFormat, MsgFormat, EmlxFormat, HtmlFormat, MHtmlFormat }

    public class SaveOptions
    {
        public MailMessageSaveType SaveType { get; private set; }

        public static SaveOptions DefaultEml => CreateSaveOptions(MailMessageSaveType.EmlFormat);

        public static SaveOptions DefaultMsg => CreateSaveOptions(MailMessageSaveType.MsgFormat);

        public static SaveOptions CreateSaveOptions(MailMessageSaveType saveType)
        {
            return new SaveOptions { SaveType = saveType };
        }
    }

    public class MailAddress
    {
        public string DisplayName { get; set; }

        public string Address { get; set; }
    }

    public class MailAddressCollection : List<MailAddress>
    {
        internal MailAddressCollection(InternetAddressList list)
        {
            AddRange(list.Mailboxes.Select(m => new MailAddress { DisplayName = m.Name, Address = m.Address }));
        }
    }

    public class Attachment
    {
        readonly MimePart part;

        internal Attachment(MimePart part)
        {
            this.part = part;
        }

        public string Name => part.FileName;

        public void Save(string path)
        {
            using (FileStream file = File.Create(path))
            {
                part.Content.DecodeTo(file);
            }
        }
    }

    public class MailMessage
    {
        readonly MimeMessage mime;

        internal MailMessage(MimeMessage mime)
        {
            this.mime = mime;
        }

        public string Subject => mime.Subject;

        public DateTime Date => mime.Date.LocalDateTime;

        public MailAddress From => new MailAddressCollection(mime.From).FirstOrDefault() ?? new MailAddress();

        public MailAddressCollection To => new MailAddressCollection(mime.To);

        public MailAddressCollection CC => new MailAddressCollection(mime.Cc);

        public MailAddressCollection Bcc => new MailAddressCollection(mime.Bcc);

        public List<Attachment> Attachments => mime.Attachments.OfType<MimePart>().Select(p => new Attachment(p)).ToList();

        // EML and MHTML are the MIME text itself; EMLX puts its length on a line before it.
        public void Save(string path, SaveOptions options)
        {
            MemoryStream eml = new MemoryStream();
            mime.WriteTo(eml);
            eml.Position = 0;
            using (FileStream file = File.Create(path))
            {
                switch (options.SaveType)
                {
                    case MailMessageSaveType.MsgFormat:
                        MsgKit.Converter.ConvertEmlToMsg(eml, file);
                        break;
                    case MailMessageSaveType.HtmlFormat:
                        byte[] html = Encoding.UTF8.GetBytes(mime.HtmlBody ?? "<pre>" + WebUtility.HtmlEncode(mime.TextBody) + "</pre>");
                        file.Write(html, 0, html.Length);
                        break;
                    case MailMessageSaveType.EmlxFormat:
                        byte[] length = Encoding.ASCII.GetBytes(eml.Length + "\n");
                        file.Write(length, 0, length.Length);
                        eml.CopyTo(file);
                        break;
                    default:
                        eml.CopyTo(file);
                        break;
                }
            }
        }

        // The message as mbox "mboxrd" text: a From line, and every ">*From " line quoted once more.
        internal string ToMboxrd()
        {
            string text = Regex.Replace(mime.ToString(), "^(>*From )", ">$1", RegexOptions.Multiline);
            return "From - " + mime.Date.UtcDateTime.ToString("ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture) + "\n" + text + "\n";
        }
    }
}

namespace Aspose.Email.Mapi
{
    public enum MapiRecipientType { MAPI_TO, MAPI_CC, MAPI_BCC }

    public class MapiRecipient
    {
        public string DisplayName { get; set; }

        public string EmailAddress { get; set; }

        public MapiRecipientType RecipientType { get; set; }
    }

    public class MapiAttachment
    {
        readonly Attachment attachment;

        internal MapiAttachment(Attachment attachment)
        {
            this.attachment = attachment;
        }

        public string FileName => attachment.Name;

        public void Save(string path)
        {
            attachment.Save(path);
        }
    }

    public class MapiMessage
    {
        MailMessage source;

        public string MessageClass { get; private set; }

        public string Subject { get; private set; }

        public string SenderName { get; private set; }

        public string SenderEmailAddress { get; private set; }

        public DateTime DeliveryTime { get; private set; }

        public List<MapiRecipient> Recipients { get; } = new List<MapiRecipient>();

        public List<MapiAttachment> Attachments { get; private set; }

        public static MapiMessage FromMailMessage(MailMessage message)
        {
            MapiMessage mapi = new MapiMessage
            {
                source = message,
                MessageClass = "IPM.Note",
                Subject = message.Subject,
                SenderName = message.From.DisplayName,
                SenderEmailAddress = message.From.Address,
                DeliveryTime = message.Date,
                Attachments = message.Attachments.Select(a => new MapiAttachment(a)).ToList()
            };
            AddRecipients(mapi, message.To, MapiRecipientType.MAPI_TO);
            AddRecipients(mapi, message.CC, MapiRecipientType.MAPI_CC);
            AddRecipients(mapi, message.Bcc, MapiRecipientType.MAPI_BCC);
            return mapi;
        }

        static void AddRecipients(MapiMessage mapi, MailAddressCollection addresses, MapiRecipientType type)
        {
            mapi.Recipients.AddRange(addresses.Select(a => new MapiRecipient { DisplayName = a.DisplayName, EmailAddress = a.Address, RecipientType = type }));
        }

        public void Save(string path, SaveOptions options)
        {
            source.Save(path, options);
        }
    }
}

namespace Aspose.Email.Clients
{
    public enum SecurityOptions { None, Auto, SSLExplicit, SSLImplicit, SSLAuto }
}

namespace Aspose.Email.Clients.Imap
{
    public class ImapFolderInfo
    {
        // The folder's full name on the server.
        public string Name { get; internal set; }

        public bool HasChildren { get; internal set; }
    }

    public class ImapFolderInfoCollection : List<ImapFolderInfo>
    {
    }

    public class ImapMessageInfo
    {
        public string UniqueId { get; internal set; }
    }

    public class ImapMessageInfoCollection : List<ImapMessageInfo>
    {
    }

    // Connects and signs in on first use; certificates go through
    // ServicePointManager.ServerCertificateValidationCallback when one is set.
    public class ImapClient : IDisposable
    {
        readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();
        IMailFolder selectedFolder;

        public string Host { get; set; }

        public int Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public SecurityOptions SecurityOptions { get; set; }

        MailKit.Net.Imap.ImapClient Connected()
        {
            if (!client.IsConnected)
            {
                client.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                    ServicePointManager.ServerCertificateValidationCallback?.Invoke(sender, certificate, chain, errors) ?? errors == SslPolicyErrors.None;
                client.Connect(Host, Port, SocketOptions());
            }
            if (!client.IsAuthenticated)
            {
                client.Authenticate(Username, Password);
            }
            return client;
        }

        SecureSocketOptions SocketOptions()
        {
            switch (SecurityOptions)
            {
                case SecurityOptions.None: return SecureSocketOptions.None;
                case SecurityOptions.SSLExplicit: return SecureSocketOptions.StartTls;
                case SecurityOptions.SSLImplicit: return SecureSocketOptions.SslOnConnect;
                case SecurityOptions.SSLAuto: return Port == 993 ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTls;
                default: return SecureSocketOptions.Auto;
            }
        }

        static ImapFolderInfoCollection Infos(IEnumerable<IMailFolder> folders)
        {
            ImapFolderInfoCollection infos = new ImapFolderInfoCollection();
            infos.AddRange(folders.Select(f => new ImapFolderInfo { Name = f.FullName, HasChildren = f.Attributes.HasFlag(FolderAttributes.HasChildren) }));
            return infos;
        }

        public ImapFolderInfoCollection ListFolders()
        {
            return Infos(Connected().GetFolder(client.PersonalNamespaces[0]).GetSubfolders());
        }

        public ImapFolderInfoCollection ListFolders(string parentFolder)
        {
            return Infos(Connected().GetFolder(parentFolder).GetSubfolders());
        }

        // Selects the folder; FetchMessage then reads from it.
        public ImapMessageInfoCollection ListMessages(string folderName)
        {
            selectedFolder = Connected().GetFolder(folderName);
            selectedFolder.Open(FolderAccess.ReadOnly);
            ImapMessageInfoCollection infos = new ImapMessageInfoCollection();
            infos.AddRange(selectedFolder.Search(SearchQuery.All).Select(uid => new ImapMessageInfo { UniqueId = uid.Id.ToString() }));
            return infos;
        }

        public MailMessage FetchMessage(string uniqueId)
        {
            return new MailMessage(selectedFolder.GetMessage(new UniqueId(uint.Parse(uniqueId))));
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}

namespace Aspose.Email.Storage.Mbox
{
    public class MboxrdStorageWriter : IDisposable
    {
        readonly StreamWriter writer;

        public MboxrdStorageWriter(string path, bool leaveOpen)
        {
            writer = new StreamWriter(path);
        }

        public void WriteMessage(MailMessage message)
        {
            writer.Write(message.ToMboxrd());
        }

        public void Dispose()
        {
            writer.Dispose();
        }
    }
}

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion { Unicode }

    public enum StandardIpmFolder { Appointments, Contacts, Tasks, Inbox, Outbox, SentItems, Journal }

    // A plain stand-in: no served package writes PST files, so folders and messages stay in memory.
    public class FolderInfo
    {
        readonly List<FolderInfo> folders = new List<FolderInfo>();
        readonly List<MapiMessage> messages = new List<MapiMessage>();

        public string DisplayName { get; private set; }

        public IEnumerable<FolderInfo> EnumerateFolders()
        {
            return folders;
        }

        /// <summary>
        /// containerClass is ignored in this stub, unlike Aspose.Email, which stores it as the new
        /// folder's container class.
        /// </summary>
        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            FolderInfo folder = new FolderInfo { DisplayName = name };
            folders.Add(folder);
            return folder;
        }

        public void AddMessage(MapiMessage message)
        {
            messages.Add(message);
        }

        public void ChangeDisplayName(string name)
        {
            DisplayName = name;
        }
    }

    public class PersonalStorage : IDisposable
    {
        public FolderInfo RootFolder { get; } = new FolderInfo();

        public FolderInfo Store => RootFolder;

        /// <summary>
        /// Create ignores path and version and writes no file, unlike Aspose.Email, which creates a
        /// PST file at path.
        /// </summary>
        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            return new PersonalStorage();
        }

        /// <summary>
        /// FromFile ignores path and writable and returns an empty storage, unlike Aspose.Email,
        /// which opens the PST file at path together with its folders and messages.
        /// </summary>
        public static PersonalStorage FromFile(string path, bool writable)
        {
            return new PersonalStorage();
        }

        public void CreatePredefinedFolder(string name, StandardIpmFolder folder)
        {
            RootFolder.AddSubFolder(name, folder.ToString());
        }

        /// <summary>
        /// This Dispose does nothing, since the stub holds no open file; Aspose.Email closes the
        /// PST file here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
