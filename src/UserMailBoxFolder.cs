/*
 * Plain holders: a tree node paired with an IMAP folder's name, path and info, an empty mailbox
 * class, and one export choice with a check flag and description.
 */
using System.Windows.Forms;
using Aspose.Email.Clients.Imap;

namespace ObriTia
{
    public class UserMailBoxFolder
    {
        public TreeNode FolderNode;
        public string FolderName;
        public string FolderPath;
        public ImapFolderInfo folder;
    }

    public class UserMailBox
    {
    }

    public class ExportDataOption
    {
        public bool exportcheck { get; set; }
        public string ExportOption { get; set; }
        public string ExportDesc { get; set; }
    }
}
