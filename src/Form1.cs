/*
 * Main wizard window of an email export tool. The constructor sets the connection, IMAP and export
 * defaults, then installs a process-wide TLS protocol setting and a certificate callback that asks
 * the user whenever a server certificate fails validation. On load, a background worker runs the
 * license check. That check reads product and license data from a current-user registry key,
 * downloads the product XML when the key is absent and writes it back, and its result sets the
 * window title. The wizard's page handler controls navigation using connection state, folder
 * loading, checked tree nodes and a destination path, and it starts the backup worker at the last
 * gate. A one-shot timer that re-arms itself in its own callback samples CPU usage and pushes the
 * value to a label and a progress bar through the control-update delegate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Microsoft.Win32;
using Aspose.Email;
using System.Net;
using Paravit;
using System.Threading;
using System.Management;
using System.IO;
using System.Net.NetworkInformation;
using System.Xml.Linq;
using System.IO.Compression;
using System.Security.Cryptography;



namespace ObriTia
{
    public partial class Form1 : Form
    {
        
        /// <summary>
        /// Wraps the connected field with no side effect. wizard_SelectingPage reads it to keep the
        /// user on the first gated page until a connection exists.
        /// </summary>
        public bool Connected
        {
            get { return connected; }
            set
            {
                connected = value;
            }

        }

        /// <summary>
        /// Field defaults are set before InitializeComponent, and the protocol flags and
        /// certificate callback are installed after it. Both are static ServicePointManager state,
        /// so they apply to every request in the process, including the WebClient download in
        /// software_activation.
        /// </summary>
        public Form1()
        {
            i4B6XhFZpu05I8816G.j48HKywpRwYJQv2u7l.JshJ2sazHBGqW();
            exportFormat = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6172);
            B9N5xqr2Gd = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6182);
            K7C5kMNcI6 = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6194);
            ouL529jsdT = "";



            lc = new Lisense();
            XOW5yrT1mB = new Product();
            Yjt5wmX7HB = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6206);
            vZy5FPLRNB = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6246);
            ehA5CpyLAi = "";
            dnD5s6irBf = "";
            imapPassword = "";

            userMailBoxFolder = new List<UserMailBoxFolder>();
            userMailBox = new List<UserMailBox>();
            TP65jpao0d = new List<char>();
            usertype = "";
            username = "";
            exchange_version = "";
            domain_name = "";
            foldername = "";
            errormessage = "";
            MailBoxList = new List<string>();
            // One IMAP client is created here and kept as a field, so every later use shares the
            // same instance.
            imapClient = new Aspose.Email.Clients.Imap.ImapClient();
            imapSecurity = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1946);
           
                imapServer = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6304);
            imapPort = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1896);
            P7H5EfMpiy = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6336);


            xY05zq2E1P = "";
            jNFDl6E0LR = "";
            PqyDnyZNNS = "";
            exportOptions = new List<ExportDataOption>();
            InitializeComponent();

            
            // SecurityProtocolType is a flags enum, so OR-ing the values enables all four
            // protocols at once for connections made after this point.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3
              | SecurityProtocolType.Tls
              | SecurityProtocolType.Tls11
              | SecurityProtocolType.Tls12;
            Run();
        }


        /// <summary>
        /// The handler is added with +=, so each call adds another copy to the global callback. The
        /// constructor calls this once.
        /// </summary>
        public void Run()
        {

            // Attach our certificate validation handler
            System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificate);



        }


        /// <summary>
        /// Returns true at once when there are no policy errors. Otherwise it shows a Yes/No box
        /// and accepts the certificate only on Yes. Because the callback is static and global, the
        /// prompt can appear for any ServicePointManager connection, on whatever thread made the
        /// request.
        /// </summary>
        public static bool ValidateServerCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {

            // If there aren't policy errors, validation succeeds
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
            {
                return true;
            }


            if (MessageBox.Show(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6350), XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6442), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A due time of 0 with period Infinite makes the timer fire exactly once. CpuMonitor_Tick
        /// re-arms it after each reading, so two readings never run at the same time. Errors while
        /// creating the timer are swallowed.
        /// </summary>
        void StartCpuMonitor()
        {
            try
            {

                cpuMonitorTimer = new System.Threading.Timer(new TimerCallback(CpuMonitor_Tick), null, 0, Timeout.Infinite);
            }
            catch (Exception ex)
            {

            }
        }
        private void CpuMonitor_Tick(object state)
        {

            // Blocks this thread-pool thread for about one second, because of the sleep inside
            // GetCpuUsage.
            int usage = GetCpuUsage();

            // The value travels as a string. For the progress bar, UpdateControlCall converts it
            // back with Convert.ToInt32, so only the label call may append a suffix.
            setControlText.Invoke(progressBarCpu, usage.ToString());
            setControlText.Invoke(labelCpu, usage.ToString() + XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6490));
            // The next reading starts only after this one, which takes a second.
            cpuMonitorTimer.Change(0, Timeout.Infinite);
        }
        /// <summary>
        /// The first NextValue on a fresh counter only sets a baseline. The second call, one second
        /// later, returns the average over that interval, and the int cast truncates it, so 37.8
        /// becomes 37. The counter is disposed on every call, so every reading pays the full wait.
        /// </summary>
        public int GetCpuUsage()
        {
            using (PerformanceCounter cpuCounter = new PerformanceCounter(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6496), XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6518), XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6554)))
            {
                cpuCounter.NextValue();
                System.Threading.Thread.Sleep(1000); //wait a second to get a valid reading
                return (int)cpuCounter.NextValue();
            }


        }

        /// <summary>
        /// When called off the UI thread, it re-invokes setControlText through Control.Invoke with
        /// the same arguments. That second pass runs on the UI thread and takes the else branch.
        /// Any exception from Invoke is swallowed.
        /// </summary>
        public void UpdateControlCall(Control targetControl, string targetValue)
        {
            if (targetControl.InvokeRequired)
            {
                try
                {

                    targetControl.Invoke(setControlText, new object[] { targetControl, targetValue });
                }
                catch (Exception ex)
                {

                }
            }
            else
            {
                // These are exact type comparisons. A subclass of Label or ProgressBar matches
                // neither branch, and any other control type is left unchanged.
                if (targetControl.GetType() == typeof(Label))
                {
                    targetControl.Text = targetValue;
                }
                if (targetControl.GetType() == typeof(ProgressBar))
                {
                    ProgressBar pb = (ProgressBar)targetControl;
                    // Throws FormatException on text that is not a plain integer.
                    int pb_val = Convert.ToInt32(targetValue);
                    // Out-of-range values are dropped, not clamped. For example, 120 on a 0..100
                    // bar leaves the bar at its previous value.
                    if (pb_val >= pb.Minimum && pb_val <= pb.Maximum)
                    {
                        pb.Value = pb_val;
                    }

                }



            }



        }
        /// <summary>
        /// The activation check starts in the background while the evaluation dialog is shown.
        /// After that, the combo boxes are preselected and the export option list is filled.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {

            Size = new Size(742, 686);
            StartPosition = FormStartPosition.CenterScreen;

            StartActivationCheck();
            buttonBack.Enabled = false;
            buttonNext.Enabled = true;





            ShowEvaluationDialog();

            // FindString returns -1 when no item starts with the text, and SelectedIndex -1 clears
            // the selection instead of throwing.
            int comboboxid = comboBoxSecurity.FindString(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1946));
            comboBoxSecurity.SelectedIndex = comboboxid;
            comboboxid = comboBoxProvider.FindString(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1512));
            comboBoxProvider.SelectedIndex = comboboxid;

            ExportDataOption exportoption = new ExportDataOption();
            // Only this first option sets exportcheck to true. The others keep whatever value
            // ExportDataOption starts with.
            exportoption.exportcheck = true; exportoption.ExportOption = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6570); exportoption.ExportDesc = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6580); exportOptions.Add(exportoption);
            exportoption = new ExportDataOption();
            exportoption.ExportOption = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6626); exportoption.ExportDesc = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6636); exportOptions.Add(exportoption);
            exportoption = new ExportDataOption();
            exportoption.ExportOption = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6700); exportoption.ExportDesc = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6712); exportOptions.Add(exportoption);
            exportoption = new ExportDataOption();
            exportoption.ExportOption = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6768); exportoption.ExportDesc = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6778); exportOptions.Add(exportoption);
            exportoption = new ExportDataOption();
            exportoption.ExportOption = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6832); exportoption.ExportDesc = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6844); exportOptions.Add(exportoption);

            exportoption = new ExportDataOption();
            exportoption.ExportOption = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6892); exportoption.ExportDesc = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6906); exportOptions.Add(exportoption);
            exportoption = new ExportDataOption();
            exportoption.ExportOption = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6956); exportoption.ExportDesc = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6966); exportOptions.Add(exportoption);
            exportoption = new ExportDataOption();
            exportoption.ExportOption = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7012); exportoption.ExportDesc = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7024); exportOptions.Add(exportoption);
            // The list view receives the eight option objects built above, and index 0 selects the
            // first of them.
            objectListViewExport.AddObjects(exportOptions);
            objectListViewExport.SelectedIndex = 0;
        }

        /// <summary>
        /// No RunWorkerCompleted handler is attached, so the outcome is applied inside DoWork
        /// itself.
        /// </summary>
        private void StartActivationCheck()
        {

            BackgroundWorker activationWorker = new BackgroundWorker();
            activationWorker.DoWork += new DoWorkEventHandler(ActivationWorker_DoWork);
            activationWorker.RunWorkerAsync();




        }

        /// <summary>
        /// DoWork starts on a thread-pool thread and immediately marshals itself onto the UI thread
        /// with Invoke, then returns. The WMI query, registry read and possible web download in
        /// software_activation therefore all run on the UI thread and hold it until they finish.
        /// </summary>
        private void ActivationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    ActivationWorker_DoWork(sender, e);
                });

                return;
            }


            // Both branches build the title from a fixed string plus pd_version, which
            // software_activation fills from the product XML. If that XML fails to parse,
            // pd_version keeps the value Product starts with.
            if (software_activation())
            {


                try
                {


                    K7C5kMNcI6 = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7056);
                    Text = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7068) + XOW5yrT1mB.pd_version; ;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                try
                {

                    K7C5kMNcI6 = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6194);
                    Text = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7154) + XOW5yrT1mB.pd_version;
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }

            }

        }

        /// <summary>
        /// The registry key supplies the encrypted license (ouL529jsdT) and the product XML
        /// (JsonRes). If the key is absent, the product XML is downloaded and saved with
        /// SetLocalXmlRegistry, so later runs read it locally. A built-in string is stored when the
        /// product value is still empty. The license text goes through Decrypt and then Decompress.
        /// The method returns false when that text is empty, and otherwise true only when lc.STATUS
        /// equals a fixed string.
        /// </summary>
        public bool software_activation()
        {
            string JsonRes = "";


            ManagementObjectSearcher searcher = new ManagementObjectSearcher(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7240));
            foreach (ManagementObject info in searcher.Get())
            {

                var processor_type = info[XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7302)].ToString();

            }


            string RegistryKeyPath = vZy5FPLRNB;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
            {
                if (key != null)
                {
                    string[] valuenames = key.GetValueNames();

                    // Values are matched by name. When a name is missing, the matching field keeps
                    // its earlier value; ouL529jsdT starts as "" from the constructor.
                    foreach (string strId in valuenames)
                    {

                        object resultvaluenames = key.GetValue(strId);
                        if (strId == XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7486))
                        {
                            ouL529jsdT = resultvaluenames.ToString();
                        }
                        if (strId == XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7502))
                        {
                            JsonRes = resultvaluenames.ToString();

                        }
                    }
                }
                else
                {
                    if (JsonRes == "")
                    {
                        string url = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7330) + Yjt5wmX7HB;
                        byte[] response = null;
                        using (var client = new System.Net.WebClient())
                        {
                            try
                            {
                                // Any download error is swallowed and response stays null, which
                                // leads to the built-in default below.
                                response = client.DownloadData(url);
                            }
                            catch { }
                        }
                        if (response != null)
                        {
                            string res = Encoding.GetEncoding(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7458)).GetString(response);
                            JsonRes = res;
                            SetLocalXmlRegistry(JsonRes);
                        }
                    }

                }
                // This also runs when the key exists but holds no product value, so in that case
                // the default is written back as well.
                if (string.IsNullOrEmpty(JsonRes))
                {
                    JsonRes = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7528);
                    SetLocalXmlRegistry(JsonRes);
                }
            }

            string text = "";

            try
            {
                // text receives the raw stored value before decoding. If Decrypt or Decompress
                // throws, text still holds that undecoded, non-empty string. The license branch
                // below then runs, its parse fails silently, and the result rests on whatever
                // lc.STATUS already held.
                text = ouL529jsdT;
                text = Decompress(Decrypt(text));
            }
            catch
            {


            }


            if (!string.IsNullOrEmpty(JsonRes))
            {
                try
                {
                    // Elements on the document only yields the root, and only if its name matches,
                    // so this loop runs at most once. A missing child makes Element return null,
                    // and .Value then throws; the catch below leaves the fields assigned so far in
                    // place.
                    XDocument xmlDoc = XDocument.Parse(JsonRes);
                    if (xmlDoc != null)
                    {

                        foreach (XElement element in xmlDoc.Elements(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9356)))
                        {
                            XOW5yrT1mB.pd_title = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9374)).Value.ToString();
                            XOW5yrT1mB.pd_version = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9394)).Value.ToString();
                            XOW5yrT1mB.pd_buyurl = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9418)).Value.ToString();
                            XOW5yrT1mB.pd_sales = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9440)).Value.ToString();
                            XOW5yrT1mB.pd_support = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9460)).Value.ToString();
                            XOW5yrT1mB.pd_helpurl = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9484)).Value.ToString();
                            XOW5yrT1mB.pd_support_url = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9508)).Value.ToString();
                            XOW5yrT1mB.pd_about_url = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9540)).Value.ToString();
                            XOW5yrT1mB.pd_contact_url = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9568)).Value.ToString();
                            XOW5yrT1mB.pd_demo_url = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9600)).Value.ToString();


                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }


            if (!string.IsNullOrEmpty(text))
            {
                try
                {

                    XDocument xmlDoc = XDocument.Parse(text);
                    string retVal = "";
                    if (xmlDoc != null)
                    {

                        // This lookup uses Root.Elements, which reads children of the root, unlike
                        // the product lookup above. Each matching element overwrites lc, so the
                        // last one wins.
                        foreach (XElement element in xmlDoc.Root.Elements(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9626)))
                        {

                            lc.Product = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9644)).Value.ToString();
                            lc.Plan = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9662)).Value.ToString();
                            lc.email_id = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9674)).Value.ToString();
                            lc.machine_id = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9694)).Value.ToString();
                            lc.serial_no = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9718)).Value.ToString();
                            lc.start_date = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9740)).Value.ToString();
                            lc.expire_date = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9764)).Value.ToString();
                            lc.STATUS = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9790)).Value.ToString();

                            lc.signature = element.Element(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9806)).Value.ToString();

                            // The four license fields are wrapped between two copies of the same
                            // fixed string. The result is lowercased, hashed with GetHashMD5, and
                            // uppercased, so hex digits a to f come out as capitals.
                            retVal = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9828) + lc.Product + lc.serial_no + lc.start_date + lc.expire_date + XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9828);

                            retVal = retVal.ToLower();
                            retVal = GetHashMD5(retVal);

                            retVal = retVal.ToUpper();


                            DateTime dstart;
                            dstart = DateTime.Parse(lc.start_date);
                            DateTime dend;
                            dend = DateTime.Parse(lc.expire_date);
                            DateTime date = DateTime.Now;

                        }

                    }
                }
                catch
                {

                }
                // This is reached even when parsing threw, so lc.STATUS may hold Lisense's initial
                // value or a value from an earlier call.
                if (lc.STATUS == XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9834))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// CreateSubKey opens the key under the current user, or creates it if needed, so this
        /// write succeeds either way. It stores only the product value, under the same name
        /// software_activation reads.
        /// </summary>
        void SetLocalXmlRegistry(string soap)
        {
            string RegistryKeyPath = vZy5FPLRNB;
            RegistryKey soft_key;
            soft_key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath);
            soft_key.SetValue(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7502), soap, RegistryValueKind.String);
            soft_key.Close();

        }

        /// <summary>
        /// Encoding.Default depends on the runtime and the system code page, so non-ASCII input can
        /// produce different bytes, and therefore different hashes, on different machines. Each of
        /// the 16 digest bytes is formatted with the same format string and appended in order.
        /// </summary>
        private string GetHashMD5(string password)
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] result = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(password));

            string passWordMD5 = "";

            for (int i = 0; i < result.Length; i++)
            {
                passWordMD5 += result[i].ToString(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9850));
            }

            return passWordMD5;
        }

        // Uncompress a Base64 GZip buffer into a single string...
        private static string Decompress(string str)
        {
            // Expected layout: a 4-byte length of the uncompressed text, followed by the GZip
            // data. A prefix that reads as 16 allocates a 16-byte result buffer.
            byte[] gZipBuffer = Convert.FromBase64String(str);

            using (var ms = new MemoryStream())
            {
                // BitConverter reads the prefix in the machine's byte order.
                int msgLength = BitConverter.ToInt32(gZipBuffer, 0);
                ms.Write(gZipBuffer, 4, gZipBuffer.Length - 4);

                var buffer = new byte[msgLength];

                // Write leaves the position at the end of the stream. Without resetting it,
                // GZipStream would find nothing to read.
                ms.Position = 0;
                using (var zip = new GZipStream(ms, CompressionMode.Decompress))
                {
                    zip.Read(buffer, 0, buffer.Length);
                }

                // The buffer is sized from the prefix, so the result covers exactly that many
                // bytes decoded as UTF-8.
                return Encoding.UTF8.GetString(buffer);


            }
        }


        /// <summary>
        /// The plaintext is converted to UTF-16 bytes. The 32-byte key and the 16-byte IV come from
        /// one Rfc2898DeriveBytes stream, in that order, so the same passphrase and salt always
        /// give the same pair. Decrypt must draw them in the same order to match.
        /// </summary>
        private static string Encrypt(string cryptoText)
        {
            string PassPhrase = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9858);
            var plainTextBytes = Encoding.Unicode.GetBytes(cryptoText);
            using (Aes aesAlg = Aes.Create())
            {
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(PassPhrase, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                aesAlg.Key = key.GetBytes(32);
                aesAlg.IV = key.GetBytes(16);

                using (var msEncrypt = new System.IO.MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, aesAlg.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(plainTextBytes, 0, plainTextBytes.Length);
                        // Close flushes the final padded block into msEncrypt before ToArray.
                        // ToArray still works after the MemoryStream has been closed.
                        csEncrypt.Close();
                    }
                    cryptoText = Convert.ToBase64String(msEncrypt.ToArray());
                }
            }
            return cryptoText;
        }

        private static string Decrypt(string cryptoText)
        {

            string PassPhrase = XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9858);
            // A fixed text replacement is applied before Base64 decoding.
            cryptoText = cryptoText.Replace(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9914), XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9920));
            var cipherTextBytes = Convert.FromBase64String(cryptoText);

            using (Aes aesAlg = Aes.Create())
            {
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(PassPhrase, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                aesAlg.Key = key.GetBytes(32);
                aesAlg.IV = key.GetBytes(16);

                using (System.IO.MemoryStream msDecrypt = new System.IO.MemoryStream())
                {
                    // Close flushes the decryptor and removes the padding. A wrong key or corrupt
                    // data raises CryptographicException here, which software_activation catches.
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, aesAlg.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        csDecrypt.Write(cipherTextBytes, 0, cipherTextBytes.Length);
                        csDecrypt.Close();
                    }
                    // The bytes are read as UTF-16 to match Encrypt. In software_activation the
                    // resulting text is itself Base64, which Decompress then decodes.
                    cryptoText = Encoding.Unicode.GetString(msDecrypt.ToArray());
                }
            }

            return cryptoText;


        }



       
        private void btn_back_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens an address taken from the product data with the system's default handler.
        /// </summary>
        private void buyBtnMenuItem_Click(object sender, EventArgs e)
        {
            if (XOW5yrT1mB != null && !string.IsNullOrEmpty(XOW5yrT1mB.pd_buyurl))
            {
                System.Diagnostics.Process.Start(XOW5yrT1mB.pd_helpurl);
            }
        }
        /// <summary>
        /// The About box receives the same product and license objects this form uses. ShowDialog
        /// blocks until the box closes, and Form_FormClosed runs at that point.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.StartPosition = FormStartPosition.CenterParent;
            aboutBox.pd = XOW5yrT1mB;
            aboutBox.lc = lc;
            aboutBox.FormClosed += new FormClosedEventHandler(Form_FormClosed);

            aboutBox.ShowDialog();
        }
        /// <summary>
        /// Counts checked nodes at every depth. A checked parent with two checked children counts
        /// 3, and an unchecked parent with one checked child counts 1.
        /// </summary>
        public int GetCheckedNodesCount(TreeNodeCollection nodes)
        {
            int count = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeNode node = nodes[i];
                if (node.Checked)
                    count++;

                if (node.Nodes.Count > 0)
                    count += GetCheckedNodesCount(node.Nodes);
            }

            return count;
        }

        /// <summary>
        /// Identifies the page by its Name. Setting AllowPageChange to false keeps the user on that
        /// page, and each branch also sets the Back button state.
        /// </summary>
        private void wizard_SelectingPage(object sender, AdvancedWizardControl.EventArguments.WizardEventArgs e)
        {

            string currentpage = wizard.WizardPages[e.CurrentPageIndex].Name;
            if (currentpage == XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(1276))
            {
                buttonBack.Enabled = false;
                // While there is no connection, the page cannot be left, and no message is shown.
                if (Connected == false)
                    e.AllowPageChange = false;
                else
                {


                    // Leaving this page also requires loadingFolders to be true. Otherwise a
                    // message explains why, and navigation is refused.
                    if (loadingFolders)
                    {
                        buttonNext.Enabled = true;
                        e.AllowPageChange = true;
                    }
                    else
                    {

                        buttonBack.Enabled = false;
                        MessageBox.Show(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(9926), XOW5yrT1mB.pd_title);
                        e.AllowPageChange = false;
                    }




                }

            }
            else if (currentpage == XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(4860))
            {

                // At least one node must be checked somewhere in the folder tree, at any depth.
                if (GetCheckedNodesCount(treeViewFolders.Nodes) == 0)
                {
                    MessageBox.Show(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10062), XOW5yrT1mB.pd_title);
                    e.AllowPageChange = false;
                }
                else
                {
                    e.AllowPageChange = true;
                }
                buttonBack.Enabled = true;
            }
            else if (currentpage == XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(4490))
            {


                e.AllowPageChange = true;
                buttonBack.Enabled = true;
            }
            else if (currentpage == XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(4124))
            {
                // An empty or null destination path keeps the user on this page.
                if (string.IsNullOrEmpty(destinationPath))
                {
                    MessageBox.Show(XAPV5Kaea52XGHPpgf.nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(10116), XOW5yrT1mB.pd_title);
                    e.AllowPageChange = false;
                }
                else
                {
                    e.AllowPageChange = true;

                }

                // The backup starts in the same handler that allows the page change. Back is
                // disabled first, and the worker runs in the background while the page switches.
                if (!string.IsNullOrEmpty(destinationPath))
                {
                    this.buttonBack.Enabled = false;
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(BackupWorker_DoWork);
                    worker.WorkerReportsProgress = true;
                    worker.RunWorkerAsync();
                }
            }
        }
    }
}
