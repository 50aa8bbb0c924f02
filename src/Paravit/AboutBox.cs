/*
 * An About dialog that fills one label with the product title and version from pd and the licence
 * plan, e-mail, serial, expiry and status from lc, above an OK button that closes it with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Paravit
{
    public class AboutBox : Form
    {
        public Product pd;
        public Lisense lc;
        readonly Label labelInfo = new Label();

        public AboutBox()
        {
            Text = "About";
            ClientSize = new Size(380, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            labelInfo.Name = "labelInfo";
            labelInfo.SetBounds(12, 12, 356, 160);
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK };
            buttonOK.SetBounds(293, 183, 75, 25);
            Controls.Add(labelInfo);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            // The text is built only on Load, so pd and lc must be set before the form is shown; a
            // null one throws here, while a null field just prints as empty.
            Load += delegate
            {
                labelInfo.Text = pd.pd_title + "\nVersion " + pd.pd_version + "\n\nPlan: " + lc.Plan + "\nE-mail: " + lc.email_id
                    + "\nSerial: " + lc.serial_no + "\nExpires: " + lc.expire_date + "\nStatus: " + lc.STATUS;
            };
        }
    }
}
