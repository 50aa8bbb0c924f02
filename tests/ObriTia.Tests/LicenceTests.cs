/*
 * Checks Form1's licence behaviour through the shared desktop fixture: the start-up check and the
 * registry values it writes, the evaluation dialog, activation, the About box, and the Help, Buy
 * and Exit menu items. Each test starts a form and reads or sets private fields and controls by
 * name through the static Desktop helpers. Dialogs are answered by a handler that returns false
 * for any dialog it does not handle. Every test closes its form at the end except the Exit test,
 * which instead waits for the form to hide. The "desktop" collection keeps xUnit from running
 * these tests in parallel with the other tests of that collection.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Paravit;
using Xunit;
using static ObriTia.Tests.Desktop;

namespace ObriTia.Tests
{
    // The run has a HOME of its own, so Mono's registry here is the tests' own.
    [Collection("desktop")]
    public class LicenceTests
    {
        readonly Desktop desktop;

        public LicenceTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>
        /// Reads one value under the tests' subkey of the current user; the null-conditional gives
        /// null when the subkey is missing, and GetValue gives null when the value name is absent.
        /// </summary>
        static object Stored(string value)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("#6246"))
            {
                return key?.GetValue(value);
            }
        }

        [Fact]
        public void StartUpCheckStoresTheFallbackProductInfoAndStaysInDemoMode()
        {
            // Passing false means no exception is thrown when the subkey is absent; deleting it
            // first makes the first pass a first run, and the second pass checks that a start with
            // the values already stored gives the same result.
            Registry.CurrentUser.DeleteSubKeyTree("#6246", false);
            for (int start = 0; start < 2; start++)
            {
                Form1 form = desktop.Start();
                // The title is polled rather than read once, because the start-up check may finish
                // after Start returns.
                desktop.WaitFor(() => form.Text == "#7154");
                Assert.Equal("#7528", Stored("#7502"));
                // K7C5kMNcI6 is read through Field and must hold the same value on both passes.
                Assert.Equal("#6194", Field(form, "K7C5kMNcI6"));
                desktop.Close(form);
            }
        }

        [Fact]
        public void EvaluationDialogBuysOnlyWithALinkAndContinueCloses()
        {
            // Opened is captured before the dialog, so the first Buy click, made while no buy link
            // is set, can be shown to open nothing.
            string before = desktop.Opened, text = null, openedWithoutLink = null;
            EvaluationsDlg shown = null;
            Form1 form = desktop.Start(dialog =>
            {
                shown = dialog as EvaluationsDlg;
                if (shown == null)
                {
                    return false;
                }
                text = Control<Label>(dialog, "labelMessage").Text;
                Click(dialog, "buttonBuy");
                openedWithoutLink = desktop.Opened;
                // The link is set on the dialog's own pd object between the two Buy clicks, so
                // only the second click is expected to open it.
                shown.pd.pd_buyurl = "http://127.0.0.1/buy-evaluation";
                Click(dialog, "buttonBuy");
                // Continue must leave the dialog hidden, which is checked below through
                // shown.Visible.
                Click(dialog, "buttonContinue");
                return true;
            });
            Assert.Contains("evaluation mode", text);
            Assert.Equal(before, openedWithoutLink);
            Assert.False(shown.Visible);
            // The opened link is polled for rather than asserted at once.
            desktop.WaitFor(() => desktop.Opened.Contains("http://127.0.0.1/buy-evaluation"));
            desktop.Close(form);
        }

        [Fact]
        public void ActivateStoresTheKeyAndTheCheckStillDecidesDemo()
        {
            Form1 form = desktop.Start();
            desktop.WaitFor(() => form.Text == "#7154");
            bool keptOpen = false;
            // The handler is set after start, so it sees only the activation dialog. The first
            // Activate, with an empty key, must keep the dialog open and record the prompt text.
            // The second, with a key, is expected to store it.
            desktop.OnDialog = dialog =>
            {
                if (!(dialog is ActivationForm))
                {
                    return false;
                }
                Click(dialog, "buttonActivate");
                keptOpen = dialog.Visible && desktop.Dialogs.Contains("Please enter your licence key.");
                Control<TextBox>(dialog, "textBoxKey").Text = "ABCD-1234";
                Click(dialog, "buttonActivate");
                return true;
            };
            desktop.Ui(() =>
            {
                // The title is cleared first, so the check below shows it was set again after
                // activation and not left over from start-up.
                form.Text = "";
                ((ToolStripMenuItem)Field(form, "activateToolStripMenuItem")).PerformClick();
            });
            Assert.True(keptOpen);
            Assert.Equal("ABCD-1234", Stored("#7486"));
            Assert.Equal("#7154", desktop.Ui(() => form.Text));
            // Even with a stored key, the field keeps the value it had after start-up.
            Assert.Equal("#6194", Field(form, "K7C5kMNcI6"));
            desktop.Close(form);
        }

        [Fact]
        public void AboutShowsTheProductAndTheLicence()
        {
            Form1 form = desktop.Start();
            // Product and licence objects are taken from the form's fields and filled with
            // distinct values, and each value must appear somewhere in the About label text.
            Product product = (Product)Field(form, "XOW5yrT1mB");
            product.pd_title = "Mail Backup";
            product.pd_version = "2.1";
            Lisense licence = (Lisense)Field(form, "lc");
            licence.Plan = "Trial";
            licence.email_id = "owner@example.com";
            licence.serial_no = "S-42";
            licence.expire_date = "2027-01-31";
            licence.STATUS = "unpaid";
            string shown = null;
            desktop.OnDialog = dialog =>
            {
                if (!(dialog is AboutBox))
                {
                    return false;
                }
                shown = Control<Label>(dialog, "labelInfo").Text;
                Click(dialog, "buttonOK");
                return true;
            };
            desktop.Ui(() => ((ToolStripMenuItem)Field(form, "aboutToolStripMenuItem")).PerformClick());
            foreach (string part in new[] { "Mail Backup", "2.1", "Trial", "owner@example.com", "S-42", "2027-01-31", "unpaid" })
            {
                Assert.Contains(part, shown);
            }
            desktop.Close(form);
        }

        [Fact]
        public void HelpAndBuyOpenOnlySetLinksAndExitEndsTheProgram()
        {
            Form1 form = desktop.Start();
            // Neither link is set yet, so the first pair of clicks must leave Opened unchanged.
            string before = desktop.Opened;
            Product product = (Product)Field(form, "XOW5yrT1mB");
            desktop.Ui(() =>
            {
                ((ToolStripMenuItem)Field(form, "helpToolStripMenuItem")).PerformClick();
                ((ToolStripMenuItem)Field(form, "buyToolStripMenuItem")).PerformClick();
            });
            Assert.Equal(before, desktop.Opened);
            product.pd_helpurl = "http://127.0.0.1/help";
            product.pd_buyurl = "http://127.0.0.1/buy";
            desktop.Ui(() =>
            {
                ((ToolStripMenuItem)Field(form, "helpToolStripMenuItem")).PerformClick();
                ((ToolStripMenuItem)Field(form, "buyToolStripMenuItem")).PerformClick();
            });
            // Each link is expected in Opened followed by a newline, so a link cannot match as a
            // mere prefix of a longer one.
            desktop.WaitFor(() => desktop.Opened.Contains("http://127.0.0.1/help\n") && desktop.Opened.Contains("http://127.0.0.1/buy\n"));
            desktop.Ui(() => ((ToolStripMenuItem)Field(form, "exitToolStripMenuItem")).PerformClick());
            // Exit is confirmed by the form hiding, so no Close call follows.
            desktop.WaitFor(() => !form.Visible);
        }
    }
}
