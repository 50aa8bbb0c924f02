using System.Collections.Generic;
using System.Drawing;
using System.Net.Security;
using System.Windows.Forms;
using AdvancedWizardControl;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Storage.Pst;
using Paravit;
using XAPV5Kaea52XGHPpgf;

namespace ObriTia
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            this.dsE5Ldxjnr = UpdateControlCall;
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.helpMenuToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.buyToolStripMenuItem = new ToolStripMenuItem();
            this.activateToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.aesomb5Haj = new AdvancedWizard();
            this.pageLogin = new AdvancedWizardPage();
            this.g0vofhvta3 = new GroupBox();
            this.oC459EYltc = new ComboBox();
            this.c05oLyCTFI = new TextBox();
            this.N50oJ3329e = new TextBox();
            this.fmEoY04mWB = new TextBox();
            this.id4oGM8TF1 = new ComboBox();
            this.mgqoi94Zvd = new TextBox();
            this.BTi5oQyPmk = new Button();
            this.MfDo1IUCvk = new Label();
            this.AKEoHyDnoY = new Label();
            this.pageFolders = new AdvancedWizardPage();
            this.ToAo2FFmyC = new TreeView();
            this.pageFormat = new AdvancedWizardPage();
            this.EYB5rQf2TL = new ObjectListView();
            this.columnExportOption = new OLVColumn();
            this.columnExportDesc = new OLVColumn();
            this.pageDestination = new AdvancedWizardPage();
            this.gaUoCwb3Zo = new TextBox();
            this.button2 = new Button();
            this.pageProgress = new AdvancedWizardPage();
            this.CUgoQo9gEJ = new Label();
            this.dtEobsbc4V = new Label();
            this.hmpoXbT8Sw = new Label();
            this.LWjocjAEPP = new Label();
            this.TccojSwx7v = new ProgressBar();
            this.buttonStop = new Button();
            this.ScqoTjpPDc = new ProgressBar();
            this.VxloNUH1tZ = new Label();
            this.pageFinished = new AdvancedWizardPage();
            this.panelButtons = new Panel();
            this.KPp5WHoqO8 = new Label();
            this.xqxoKHWtfV = new Button();
            this.tVmoaOTgfH = new Button();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownItems.Add(this.exitToolStripMenuItem);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.helpMenuToolStripMenuItem.Text = "&Help";
            this.helpMenuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.helpToolStripMenuItem, this.buyToolStripMenuItem, this.activateToolStripMenuItem, this.aboutToolStripMenuItem });
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            this.buyToolStripMenuItem.Name = "buyToolStripMenuItem";
            this.buyToolStripMenuItem.Text = "&Buy";
            this.buyToolStripMenuItem.Click += new System.EventHandler(this.buyToolStripMenuItem_Click);
            this.activateToolStripMenuItem.Name = "activateToolStripMenuItem";
            this.activateToolStripMenuItem.Text = "&Activate";
            this.activateToolStripMenuItem.Click += new System.EventHandler(this.activateToolStripMenuItem_Click);
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "A&bout";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.helpMenuToolStripMenuItem });
            this.menuStrip1.Name = "menuStrip1";
            //
            // pageLogin: sign-in
            //
            this.pageLogin.Name = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1276);
            this.g0vofhvta3.Name = "g0vofhvta3";
            this.g0vofhvta3.Text = "IMAP account";
            this.g0vofhvta3.SetBounds(20, 20, 680, 330);
            AddCaption(this.g0vofhvta3, "Provider:", 30);
            this.oC459EYltc.Name = "oC459EYltc";
            this.oC459EYltc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.oC459EYltc.Items.AddRange(new object[] { nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1512), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1526), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1544), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1570), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1594), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1618), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1638) });
            this.oC459EYltc.SetBounds(150, 27, 300, 21);
            this.oC459EYltc.SelectedIndexChanged += new System.EventHandler(this.comboBoxProvider_SelectedIndexChanged);
            this.MfDo1IUCvk.Name = "MfDo1IUCvk";
            this.MfDo1IUCvk.Text = "This provider may need IMAP access turned on in its settings.";
            this.MfDo1IUCvk.SetBounds(460, 22, 210, 34);
            AddCaption(this.g0vofhvta3, "IMAP server:", 70);
            this.c05oLyCTFI.Name = "c05oLyCTFI";
            this.c05oLyCTFI.SetBounds(150, 67, 300, 20);
            AddCaption(this.g0vofhvta3, "E-mail:", 110);
            this.N50oJ3329e.Name = "N50oJ3329e";
            this.N50oJ3329e.SetBounds(150, 107, 300, 20);
            AddCaption(this.g0vofhvta3, "Password:", 150);
            this.fmEoY04mWB.Name = "fmEoY04mWB";
            this.fmEoY04mWB.PasswordChar = '*';
            this.fmEoY04mWB.SetBounds(150, 147, 300, 20);
            AddCaption(this.g0vofhvta3, "Security:", 190);
            this.id4oGM8TF1.Name = "id4oGM8TF1";
            this.id4oGM8TF1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.id4oGM8TF1.Items.AddRange(new object[] { nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1946), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1958), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1970), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1988), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(2014) });
            this.id4oGM8TF1.SetBounds(150, 187, 300, 21);
            AddCaption(this.g0vofhvta3, "Port:", 230);
            this.mgqoi94Zvd.Name = "mgqoi94Zvd";
            this.mgqoi94Zvd.SetBounds(150, 227, 100, 20);
            this.BTi5oQyPmk.Name = "BTi5oQyPmk";
            this.BTi5oQyPmk.Text = "Connect";
            this.BTi5oQyPmk.SetBounds(150, 270, 100, 28);
            this.BTi5oQyPmk.Click += new System.EventHandler(this.buttonConnect_Click);
            this.AKEoHyDnoY.Name = "AKEoHyDnoY";
            this.AKEoHyDnoY.SetBounds(270, 276, 400, 20);
            this.g0vofhvta3.Controls.AddRange(new Control[] { this.oC459EYltc, this.MfDo1IUCvk, this.c05oLyCTFI, this.N50oJ3329e, this.fmEoY04mWB, this.id4oGM8TF1, this.mgqoi94Zvd, this.BTi5oQyPmk, this.AKEoHyDnoY });
            this.pageLogin.Controls.Add(this.g0vofhvta3);
            //
            // pageFolders
            //
            this.pageFolders.Name = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(4860);
            this.ToAo2FFmyC.Name = "ToAo2FFmyC";
            this.ToAo2FFmyC.CheckBoxes = true;
            this.ToAo2FFmyC.SetBounds(20, 40, 680, 480);
            this.ToAo2FFmyC.AfterCheck += new TreeViewEventHandler(this.treeViewFolders_AfterCheck);
            AddCaption(this.pageFolders, "Folders to back up:", 15);
            this.pageFolders.Controls.Add(this.ToAo2FFmyC);
            //
            // pageFormat
            //
            this.pageFormat.Name = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(4490);
            this.columnExportOption.AspectName = "ExportOption";
            this.columnExportOption.Text = "Format";
            this.columnExportOption.Width = 150;
            this.columnExportDesc.AspectName = "ExportDesc";
            this.columnExportDesc.Text = "Description";
            this.columnExportDesc.Width = 500;
            this.EYB5rQf2TL.Name = "EYB5rQf2TL";
            this.EYB5rQf2TL.CheckBoxes = true;
            this.EYB5rQf2TL.Columns.AddRange(new ColumnHeader[] { this.columnExportOption, this.columnExportDesc });
            this.EYB5rQf2TL.SetBounds(20, 40, 680, 480);
            this.EYB5rQf2TL.SelectionChanged += new System.EventHandler(this.objectListViewExport_SelectionChanged);
            this.EYB5rQf2TL.ItemChecked += new ItemCheckedEventHandler(this.objectListViewExport_ItemChecked);
            AddCaption(this.pageFormat, "Export format:", 15);
            this.pageFormat.Controls.Add(this.EYB5rQf2TL);
            //
            // pageDestination
            //
            this.pageDestination.Name = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(4124);
            AddCaption(this.pageDestination, "Destination folder:", 40);
            this.gaUoCwb3Zo.Name = "gaUoCwb3Zo";
            this.gaUoCwb3Zo.ReadOnly = true;
            this.gaUoCwb3Zo.SetBounds(150, 37, 450, 20);
            this.button2.Name = "button2";
            this.button2.Text = "Browse...";
            this.button2.SetBounds(610, 35, 90, 25);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.pageDestination.Controls.AddRange(new Control[] { this.gaUoCwb3Zo, this.button2 });
            //
            // pageProgress
            //
            this.pageProgress.Name = "pageProgress";
            AddCaption(this.pageProgress, "Destination:", 30);
            this.CUgoQo9gEJ.Name = "CUgoQo9gEJ";
            this.CUgoQo9gEJ.SetBounds(150, 30, 550, 20);
            AddCaption(this.pageProgress, "Format:", 60);
            this.dtEobsbc4V.Name = "dtEobsbc4V";
            this.dtEobsbc4V.SetBounds(150, 60, 550, 20);
            AddCaption(this.pageProgress, "Folder:", 90);
            this.hmpoXbT8Sw.Name = "hmpoXbT8Sw";
            this.hmpoXbT8Sw.SetBounds(150, 90, 550, 20);
            this.LWjocjAEPP.Name = "LWjocjAEPP";
            this.LWjocjAEPP.SetBounds(20, 130, 680, 20);
            this.TccojSwx7v.Name = "TccojSwx7v";
            this.TccojSwx7v.SetBounds(20, 160, 680, 23);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Text = "Stop";
            this.buttonStop.SetBounds(600, 200, 100, 28);
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            this.ScqoTjpPDc.Name = "ScqoTjpPDc";
            this.ScqoTjpPDc.SetBounds(20, 260, 300, 15);
            this.VxloNUH1tZ.Name = "VxloNUH1tZ";
            this.VxloNUH1tZ.SetBounds(330, 258, 100, 20);
            this.pageProgress.Controls.AddRange(new Control[] { this.CUgoQo9gEJ, this.dtEobsbc4V, this.hmpoXbT8Sw, this.LWjocjAEPP, this.TccojSwx7v, this.buttonStop, this.ScqoTjpPDc, this.VxloNUH1tZ });
            //
            // pageFinished
            //
            this.pageFinished.Name = "pageFinished";
            AddCaption(this.pageFinished, "The backup has finished.", 30).Width = 680;
            //
            // aesomb5Haj: the wizard, its pages in order
            //
            this.aesomb5Haj.Name = "aesomb5Haj";
            this.aesomb5Haj.Dock = DockStyle.Fill;
            this.aesomb5Haj.Controls.AddRange(new Control[] { this.pageLogin, this.pageFolders, this.pageFormat, this.pageDestination, this.pageProgress, this.pageFinished });
            this.aesomb5Haj.SelectingPage += this.wizard1_SelectingPage;
            //
            // panelButtons: status, Back and Next
            //
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Height = 50;
            this.KPp5WHoqO8.Name = "KPp5WHoqO8";
            this.KPp5WHoqO8.SetBounds(12, 16, 460, 20);
            this.xqxoKHWtfV.Name = "xqxoKHWtfV";
            this.xqxoKHWtfV.Text = "< Back";
            this.xqxoKHWtfV.SetBounds(500, 11, 100, 28);
            this.xqxoKHWtfV.Click += new System.EventHandler(this.buttonBack_Click);
            this.tVmoaOTgfH.Name = "tVmoaOTgfH";
            this.tVmoaOTgfH.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(5652);
            this.tVmoaOTgfH.SetBounds(610, 11, 100, 28);
            this.tVmoaOTgfH.Click += new System.EventHandler(this.Button1_Click);
            this.panelButtons.Controls.AddRange(new Control[] { this.KPp5WHoqO8, this.xqxoKHWtfV, this.tVmoaOTgfH });
            //
            // Form1
            //
            this.Name = "Form1";
            this.ClientSize = new Size(726, 647);
            this.Controls.Add(this.aesomb5Haj);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Load += new System.EventHandler(this.sharepiontest_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // A plain caption label at the left of a field.
        static Label AddCaption(Control parent, string text, int top)
        {
            Label caption = new Label { Text = text, AutoSize = true, Location = new Point(20, top) };
            parent.Controls.Add(caption);
            return caption;
        }

        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpMenuToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem buyToolStripMenuItem;
        private ToolStripMenuItem activateToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private AdvancedWizard aesomb5Haj;
        private AdvancedWizardPage pageLogin;
        private GroupBox g0vofhvta3;
        private ComboBox oC459EYltc;
        private TextBox c05oLyCTFI;
        private TextBox N50oJ3329e;
        private TextBox fmEoY04mWB;
        private ComboBox id4oGM8TF1;
        private TextBox mgqoi94Zvd;
        private Button BTi5oQyPmk;
        private Label MfDo1IUCvk;
        private Label AKEoHyDnoY;
        private AdvancedWizardPage pageFolders;
        private TreeView ToAo2FFmyC;
        private AdvancedWizardPage pageFormat;
        private ObjectListView EYB5rQf2TL;
        private OLVColumn columnExportOption;
        private OLVColumn columnExportDesc;
        private AdvancedWizardPage pageDestination;
        private TextBox gaUoCwb3Zo;
        private Button button2;
        private AdvancedWizardPage pageProgress;
        private Label CUgoQo9gEJ;
        private Label dtEobsbc4V;
        private Label hmpoXbT8Sw;
        private Label LWjocjAEPP;
        private ProgressBar TccojSwx7v;
        private Button buttonStop;
        private ProgressBar ScqoTjpPDc;
        private Label VxloNUH1tZ;
        private AdvancedWizardPage pageFinished;
        private Panel panelButtons;
        private Label KPp5WHoqO8;
        private Button xqxoKHWtfV;
        private Button tVmoaOTgfH;

        // State of the wizard, the sign-in, the licence and the backup run.
        private bool ukJDahVy7E, LRp5Q7Hic6, r4iDrkyiDg;
        private int b3l5tFpwXY;
        private string xJ95T0S3Dg, B9N5xqr2Gd, K7C5kMNcI6, ouL529jsdT, Yjt5wmX7HB, vZy5FPLRNB, ehA5CpyLAi, dnD5s6irBf, eaY5pBV2cJ;
        private string usertype, username, exchange_version, domain_name, foldername, errormessage;
        private string Y4V5UQMO1Q, Lw35Z6M3Ek, LXm5iXiceh, P7H5EfMpiy, xY05zq2E1P, jNFDl6E0LR, PqyDnyZNNS, MEg5NObg4n;
        private Lisense lc;
        private Product XOW5yrT1mB;
        private List<UserMailBoxFolder> userMailBoxFolder;
        private List<UserMailBox> userMailBox;
        private List<char> TP65jpao0d;
        private List<string> MailBoxList;
        private ImapClient mOH57EumwQ;
        private List<ExportDataOption> amPDm491DK;
        private ImapFolderInfoCollection vve5MCmDJD;
        private FolderInfo vfEDDmnvLE;
        private PersonalStorage F0jD5fCfN9;
        private RemoteCertificateValidationCallback Eb1DI2Gqs6;
        private System.Threading.Timer xQM5hZ10jN;
        private SetControlTextCallback dsE5Ldxjnr;
    }
}
