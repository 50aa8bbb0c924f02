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
            this.setControlText = UpdateControlCall;
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.helpMenuToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.buyToolStripMenuItem = new ToolStripMenuItem();
            this.activateToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.wizard = new AdvancedWizard();
            this.pageLogin = new AdvancedWizardPage();
            this.groupBoxAccount = new GroupBox();
            this.comboBoxProvider = new ComboBox();
            this.textBoxServer = new TextBox();
            this.textBoxEmail = new TextBox();
            this.textBoxPassword = new TextBox();
            this.comboBoxSecurity = new ComboBox();
            this.textBoxPort = new TextBox();
            this.buttonConnect = new Button();
            this.labelProviderNote = new Label();
            this.labelConnection = new Label();
            this.pageFolders = new AdvancedWizardPage();
            this.treeViewFolders = new TreeView();
            this.pageFormat = new AdvancedWizardPage();
            this.objectListViewExport = new ObjectListView();
            this.columnExportOption = new OLVColumn();
            this.columnExportDesc = new OLVColumn();
            this.pageDestination = new AdvancedWizardPage();
            this.textBoxDestination = new TextBox();
            this.buttonBrowse = new Button();
            this.pageProgress = new AdvancedWizardPage();
            this.labelDestination = new Label();
            this.labelFormat = new Label();
            this.labelFolder = new Label();
            this.labelProgress = new Label();
            this.progressBarCopy = new ProgressBar();
            this.buttonStop = new Button();
            this.progressBarCpu = new ProgressBar();
            this.labelCpu = new Label();
            this.pageFinished = new AdvancedWizardPage();
            this.panelButtons = new Panel();
            this.labelStatus = new Label();
            this.buttonBack = new Button();
            this.buttonNext = new Button();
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
            this.groupBoxAccount.Name = "groupBoxAccount";
            this.groupBoxAccount.Text = "IMAP account";
            this.groupBoxAccount.SetBounds(20, 20, 680, 330);
            AddCaption(this.groupBoxAccount, "Provider:", 30);
            this.comboBoxProvider.Name = "comboBoxProvider";
            this.comboBoxProvider.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProvider.Items.AddRange(new object[] { nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1512), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1526), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1544), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1570), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1594), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1618), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1638) });
            this.comboBoxProvider.SetBounds(150, 27, 300, 21);
            this.comboBoxProvider.SelectedIndexChanged += new System.EventHandler(this.comboBoxProvider_SelectedIndexChanged);
            this.labelProviderNote.Name = "labelProviderNote";
            this.labelProviderNote.Text = "This provider may need IMAP access turned on in its settings.";
            this.labelProviderNote.SetBounds(460, 22, 210, 34);
            AddCaption(this.groupBoxAccount, "IMAP server:", 70);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.SetBounds(150, 67, 300, 20);
            AddCaption(this.groupBoxAccount, "E-mail:", 110);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.SetBounds(150, 107, 300, 20);
            AddCaption(this.groupBoxAccount, "Password:", 150);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.SetBounds(150, 147, 300, 20);
            AddCaption(this.groupBoxAccount, "Security:", 190);
            this.comboBoxSecurity.Name = "comboBoxSecurity";
            this.comboBoxSecurity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSecurity.Items.AddRange(new object[] { nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1946), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1958), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1970), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1988), nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(2014) });
            this.comboBoxSecurity.SetBounds(150, 187, 300, 21);
            AddCaption(this.groupBoxAccount, "Port:", 230);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.SetBounds(150, 227, 100, 20);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.SetBounds(150, 270, 100, 28);
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            this.labelConnection.Name = "labelConnection";
            this.labelConnection.SetBounds(270, 276, 400, 20);
            this.groupBoxAccount.Controls.AddRange(new Control[] { this.comboBoxProvider, this.labelProviderNote, this.textBoxServer, this.textBoxEmail, this.textBoxPassword, this.comboBoxSecurity, this.textBoxPort, this.buttonConnect, this.labelConnection });
            this.pageLogin.Controls.Add(this.groupBoxAccount);
            //
            // pageFolders
            //
            this.pageFolders.Name = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(4860);
            this.treeViewFolders.Name = "treeViewFolders";
            this.treeViewFolders.CheckBoxes = true;
            this.treeViewFolders.SetBounds(20, 40, 680, 480);
            this.treeViewFolders.AfterCheck += new TreeViewEventHandler(this.treeViewFolders_AfterCheck);
            AddCaption(this.pageFolders, "Folders to back up:", 15);
            this.pageFolders.Controls.Add(this.treeViewFolders);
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
            this.objectListViewExport.Name = "objectListViewExport";
            this.objectListViewExport.CheckBoxes = true;
            this.objectListViewExport.Columns.AddRange(new ColumnHeader[] { this.columnExportOption, this.columnExportDesc });
            this.objectListViewExport.SetBounds(20, 40, 680, 480);
            this.objectListViewExport.SelectionChanged += new System.EventHandler(this.objectListViewExport_SelectionChanged);
            this.objectListViewExport.ItemChecked += new ItemCheckedEventHandler(this.objectListViewExport_ItemChecked);
            AddCaption(this.pageFormat, "Export format:", 15);
            this.pageFormat.Controls.Add(this.objectListViewExport);
            //
            // pageDestination
            //
            this.pageDestination.Name = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(4124);
            AddCaption(this.pageDestination, "Destination folder:", 40);
            this.textBoxDestination.Name = "textBoxDestination";
            this.textBoxDestination.ReadOnly = true;
            this.textBoxDestination.SetBounds(150, 37, 450, 20);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.SetBounds(610, 35, 90, 25);
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            this.pageDestination.Controls.AddRange(new Control[] { this.textBoxDestination, this.buttonBrowse });
            //
            // pageProgress
            //
            this.pageProgress.Name = "pageProgress";
            AddCaption(this.pageProgress, "Destination:", 30);
            this.labelDestination.Name = "labelDestination";
            this.labelDestination.SetBounds(150, 30, 550, 20);
            AddCaption(this.pageProgress, "Format:", 60);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.SetBounds(150, 60, 550, 20);
            AddCaption(this.pageProgress, "Folder:", 90);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.SetBounds(150, 90, 550, 20);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.SetBounds(20, 130, 680, 20);
            this.progressBarCopy.Name = "progressBarCopy";
            this.progressBarCopy.SetBounds(20, 160, 680, 23);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Text = "Stop";
            this.buttonStop.SetBounds(600, 200, 100, 28);
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            this.progressBarCpu.Name = "progressBarCpu";
            this.progressBarCpu.SetBounds(20, 260, 300, 15);
            this.labelCpu.Name = "labelCpu";
            this.labelCpu.SetBounds(330, 258, 100, 20);
            this.pageProgress.Controls.AddRange(new Control[] { this.labelDestination, this.labelFormat, this.labelFolder, this.labelProgress, this.progressBarCopy, this.buttonStop, this.progressBarCpu, this.labelCpu });
            //
            // pageFinished
            //
            this.pageFinished.Name = "pageFinished";
            AddCaption(this.pageFinished, "The backup has finished.", 30).Width = 680;
            //
            // wizard: its pages in order
            //
            this.wizard.Name = "wizard";
            this.wizard.Dock = DockStyle.Fill;
            this.wizard.Controls.AddRange(new Control[] { this.pageLogin, this.pageFolders, this.pageFormat, this.pageDestination, this.pageProgress, this.pageFinished });
            this.wizard.SelectingPage += this.wizard_SelectingPage;
            //
            // panelButtons: status, Back and Next
            //
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Height = 50;
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.SetBounds(12, 16, 460, 20);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Text = "< Back";
            this.buttonBack.SetBounds(500, 11, 100, 28);
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Text = nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(5652);
            this.buttonNext.SetBounds(610, 11, 100, 28);
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            this.panelButtons.Controls.AddRange(new Control[] { this.labelStatus, this.buttonBack, this.buttonNext });
            //
            // Form1
            //
            this.Name = "Form1";
            this.ClientSize = new Size(726, 647);
            this.Controls.Add(this.wizard);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Load += new System.EventHandler(this.Form1_Load);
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
        private AdvancedWizard wizard;
        private AdvancedWizardPage pageLogin;
        private GroupBox groupBoxAccount;
        private ComboBox comboBoxProvider;
        private TextBox textBoxServer;
        private TextBox textBoxEmail;
        private TextBox textBoxPassword;
        private ComboBox comboBoxSecurity;
        private TextBox textBoxPort;
        private Button buttonConnect;
        private Label labelProviderNote;
        private Label labelConnection;
        private AdvancedWizardPage pageFolders;
        private TreeView treeViewFolders;
        private AdvancedWizardPage pageFormat;
        private ObjectListView objectListViewExport;
        private OLVColumn columnExportOption;
        private OLVColumn columnExportDesc;
        private AdvancedWizardPage pageDestination;
        private TextBox textBoxDestination;
        private Button buttonBrowse;
        private AdvancedWizardPage pageProgress;
        private Label labelDestination;
        private Label labelFormat;
        private Label labelFolder;
        private Label labelProgress;
        private ProgressBar progressBarCopy;
        private Button buttonStop;
        private ProgressBar progressBarCpu;
        private Label labelCpu;
        private AdvancedWizardPage pageFinished;
        private Panel panelButtons;
        private Label labelStatus;
        private Button buttonBack;
        private Button buttonNext;

        // State of the wizard, the sign-in, the licence and the backup run.
        private bool connected, loadingFolders, stopRequested;
        private int wizardStep;
        private string exportFormat, B9N5xqr2Gd, K7C5kMNcI6, ouL529jsdT, Yjt5wmX7HB, vZy5FPLRNB, ehA5CpyLAi, dnD5s6irBf, imapPassword;
        private string usertype, username, exchange_version, domain_name, foldername, errormessage;
        private string imapSecurity, imapServer, imapPort, P7H5EfMpiy, xY05zq2E1P, jNFDl6E0LR, PqyDnyZNNS, destinationPath;
        private Lisense lc;
        private Product XOW5yrT1mB;
        private List<UserMailBoxFolder> userMailBoxFolder;
        private List<UserMailBox> userMailBox;
        private List<char> TP65jpao0d;
        private List<string> MailBoxList;
        private ImapClient imapClient;
        private List<ExportDataOption> exportOptions;
        private ImapFolderInfoCollection imapFolders;
        private FolderInfo pstFolder;
        private PersonalStorage pstStore;
        private RemoteCertificateValidationCallback certificateValidationCallback;
        private System.Threading.Timer cpuMonitorTimer;
        private SetControlTextCallback setControlText;
    }
}
