/*
 * A fixed dialog that asks for a licence key. Clicking Activate, or pressing Enter, refuses an
 * empty box with a message and puts focus back; otherwise it saves the text as a string value
 * under a current-user registry subkey and closes.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using XAPV5Kaea52XGHPpgf;

namespace Paravit
{
    /// <summary>
    /// Stores the key where Form1.software_activation reads it; that check decides, not this form.
    /// </summary>
    public class ActivationForm : Form
    {
        public Product pd;
        public Lisense lc;
        readonly TextBox textBoxKey = new TextBox();

        public ActivationForm()
        {
            Text = "Activate";
            ClientSize = new Size(380, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Label labelKey = new Label { Text = "Licence key:" };
            labelKey.SetBounds(12, 15, 356, 20);
            textBoxKey.Name = "textBoxKey";
            textBoxKey.SetBounds(12, 40, 356, 20);
            Button buttonActivate = new Button { Name = "buttonActivate", Text = "Activate" };
            buttonActivate.SetBounds(293, 73, 75, 25);
            buttonActivate.Click += buttonActivate_Click;
            Controls.Add(labelKey);
            Controls.Add(textBoxKey);
            Controls.Add(buttonActivate);
            AcceptButton = buttonActivate;
        }

        private void buttonActivate_Click(object sender, System.EventArgs e)
        {
            // Only null or empty text is refused, so a key made of spaces alone is stored as
            // typed.
            if (string.IsNullOrEmpty(textBoxKey.Text))
            {
                MessageBox.Show("Please enter your licence key.", Text);
                textBoxKey.Focus();
                return;
            }
            // CreateSubKey opens the subkey, or creates it if it is missing, so a first activation
            // needs no setup; the subkey and value names come from nMt1gCmMqnmFG2E8ho.xaIgP7dSaR.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(6246)))
            {
                key.SetValue(nMt1gCmMqnmFG2E8ho.xaIgP7dSaR(7486), textBoxKey.Text, RegistryValueKind.String);
            }
            // No DialogResult is set, so a caller using ShowDialog gets Cancel even after the key
            // is stored.
            Close();
        }
    }
}
