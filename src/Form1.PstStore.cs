/*
 * Builds and manages an Aspose PST file held in the shared pstStore field. CreatePST creates or
 * opens a timestamped file and, when given a name, sets the display name and adds a set of
 * predefined folders. AddFolder then walks or creates a folder path under the root of that same
 * store. ReleaseStore disposes it, GetNodeFromPath reads check states from a TreeView, and
 * ApplyLicense hands the Aspose library a license stream, so it would need to run before the store
 * is used.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace ObriTia
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns the folder for folderPath, creating each missing segment, or null when no store
        /// is open; a segment that throws is skipped and the walk goes on from the last good
        /// folder.
        /// </summary>
        public FolderInfo AddFolder(string folderPath, string FolderType)
        {
            if (this.pstStore != null)
            {
                FolderInfo folderInfo = this.pstStore.RootFolder;
                // A leading or doubled separator yields empty segments, which the loop below
                // skips.
                string[] segments = folderPath.Split(new char[]
                {
                    Path.DirectorySeparatorChar
                });
                if (FolderType == null)
                {
                    FolderType = "none";
                }
                // Known English and localized names are rewritten to one canonical value; any
                // other value passes through unchanged.
                if (FolderType == "Calendar" || FolderType.ToLower() == "calendario")
                {
                    FolderType = "Calendar";
                }
                else
                {
                    if (FolderType == "Suggested Contacts" || FolderType.ToLower() == "kontakt-vorschläge")
                    {
                        FolderType = "Suggested Contacts";
                    }
                    else
                    {
                        if (FolderType == "Conversation Action Settings" || FolderType.ToLower() == "konversationsaktionseinstellungen")
                        {
                            FolderType = "Conversation Action Settings";
                        }
                        else
                        {
                            if (FolderType == "Contacts" || FolderType.ToLower() == "contactos")
                            {
                                FolderType = "Contacts";
                            }
                            else
                            {
                                if (FolderType == "Contact Emails AutoComplete Cache" || FolderType.ToLower() == "emailautovervollständigungscachedergespeichertenkontakte")
                                {
                                    FolderType = "Contact Emails AutoComplete Cache";
                                }
                            }
                        }
                    }
                }
                for (int i = 0; i < segments.Length; i++)
                {
                    string segment = segments[i];
                    if (!string.IsNullOrEmpty(segment) && this.pstStore != null)
                    {
                        try
                        {
                            bool found = false;
                            // Matching ignores case and the loop does not break, so if several
                            // subfolders match, the last one enumerated wins.
                            foreach (FolderInfo subFolder in folderInfo.EnumerateFolders())
                            {
                                if (subFolder.DisplayName.ToLower() == segment.ToLower())
                                {
                                    found = true;
                                    folderInfo = subFolder;
                                }
                            }
                            if (!found)
                            {
                                // An empty type can only come from the caller, because null was
                                // already turned into "none"; it is then chosen from the first
                                // missing segment's name and kept for every later missing segment.
                                if (FolderType == "")
                                {
                                    if (segment == "Inbox")
                                    {
                                        FolderType = "none";
                                    }
                                    else if (segment == "OUTBOX")
                                    {
                                        FolderType = "Contact Emails AutoComplete Cache";
                                    }
                                    else if (segment == "Sent Items")
                                    {
                                        FolderType = "Calendar";
                                    }
                                    else if (segment == "Deleted Items")
                                    {
                                        FolderType = "Suggested Contacts";
                                    }
                                    else if (segment == "Contacts")
                                    {
                                        FolderType = "Contacts";
                                    }
                                    else if (segment == "Sent Mail")
                                    {
                                        FolderType = "Conversation Action Settings";
                                    }
                                    else
                                    {
                                        FolderType = "none";
                                    }
                                }
                                // The new folder becomes the parent for the next segment, so
                                // "Archive\2020" under an empty root creates "Archive" and then
                                // "2020" inside it.
                                folderInfo = folderInfo.AddSubFolder(segment, FolderType);
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
                return folderInfo;
            }
            return null;
        }

        public void CreatePST(string Path, string PSTStoreName)
        {
            // The timestamp follows the current culture's format, and stripping separators and
            // spaces leaves a name-safe string, for example "10:05:07" becoming "100507". Two
            // calls within the same second give the same path, so the second call opens the
            // existing file.
            string sDate = DateTime.Now.ToString();
            sDate = sDate.Replace(":", "");
            sDate = sDate.Replace(@"\", "");
            sDate = sDate.Replace("/", "");
            sDate = sDate.Replace(" ", "");
            // The path is joined with a backslash, not Path.Combine, so Path here is the string
            // parameter and must not end in a separator.
            string pstPath = Path + @"\" + PSTStoreName + "_" + sDate + @".pst";
            if (!File.Exists(pstPath))
            {
                this.pstStore = PersonalStorage.Create(pstPath, FileFormatVersion.Unicode);
            }
            else
            {
                // The true argument opens the existing file for writing, so folders can still be
                // added to it.
                this.pstStore = PersonalStorage.FromFile(pstPath, true);
            }
            // With an empty name the store keeps its default display name and gets no predefined
            // folders.
            if (PSTStoreName != "")
            {
                this.pstStore.Store.ChangeDisplayName(PSTStoreName);
                // The folders are created in sequence inside one try, so a throw stops the ones
                // after it and is swallowed, leaving a usable store that may lack folders.
                try
                {
                    this.pstStore.CreatePredefinedFolder("Sent Items", StandardIpmFolder.Appointments);
                    this.pstStore.CreatePredefinedFolder("OUTBOX", StandardIpmFolder.Contacts);
                    this.pstStore.CreatePredefinedFolder("Deleted Items", StandardIpmFolder.Tasks);
                    this.pstStore.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);
                    this.pstStore.CreatePredefinedFolder("Contact Emails AutoComplete Cache", StandardIpmFolder.Outbox);
                    this.pstStore.CreatePredefinedFolder("Conversation Action Settings", StandardIpmFolder.SentItems);
                    this.pstStore.CreatePredefinedFolder("Calendar", StandardIpmFolder.Journal);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Any exception from Dispose, including a null store, is swallowed so that cleanup never
        /// throws.
        /// </summary>
        public void ReleaseStore()
        {
            try
            {
                this.pstStore.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Depth-first search below node for a descendant whose FullPath equals path, returning
        /// that node's Checked state; false means either unchecked or not found.
        /// </summary>
        public bool GetNodeFromPath(TreeNode node, string path)
        {
            bool result = false;
            try
            {
                foreach (TreeNode treeNode in node.Nodes)
                {
                    // FullPath joins the node texts with the TreeView's PathSeparator, so path
                    // must use that same separator.
                    if (treeNode.FullPath == path)
                    {
                        result = treeNode.Checked;
                        break;
                    }
                    if (treeNode.Nodes.Count > 0)
                    {
                        result = this.GetNodeFromPath(treeNode, path);
                        // A false result from a subtree does not stop the search, so later
                        // siblings are still checked.
                        if (result)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        private void ApplyLicense()
        {
            try
            {
                try
                {
                    string filename = "UEFydGNhYmluZXQ=";
                    FileInfo fileInfo = new FileInfo(Application.StartupPath + "\\ObriTia.exe");
                    string str = fileInfo.LastWriteTimeUtc.Year + fileInfo.LastWriteTimeUtc.Month.ToString() + fileInfo.LastWriteTimeUtc.Day.ToString() + fileInfo.LastWriteTimeUtc.Hour.ToString() + fileInfo.LastWriteTimeUtc.Minute.ToString() + fileInfo.LastWriteTimeUtc.Second.ToString();
                    str = str.Replace(":", "");
                    str = str.Replace("/", "");
                    str = str.Replace(" ", "");
                    Aspose.Email.License license = new Aspose.Email.License();
                    // The embedded string passes through StnI0EnPN and then BMeBcpK4w, and the
                    // result's UTF-8 bytes become the license stream.
                    filename = StnI0EnPN(filename);
                    string s = BMeBcpK4w(filename);
                    Stream license2 = new MemoryStream(Encoding.UTF8.GetBytes(s));
                    // The stream is rewound to its start before SetLicense reads it.
                    license2.Seek(0L, SeekOrigin.Begin);
                    license.SetLicense(license2);
                    license2.Close();
                }
                catch
                {
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
