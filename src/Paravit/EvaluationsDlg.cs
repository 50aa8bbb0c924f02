/*
 * A fixed evaluation-mode notice. Buy opens pd.pd_buyurl through ObriTia.Shell.Open and leaves the
 * dialog open, while Continue, also the Enter key, closes it with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Paravit
{
    public class EvaluationsDlg : Form
    {
        public Product pd;

        public EvaluationsDlg()
        {
            Text = "Evaluation";
            ClientSize = new Size(380, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Label labelMessage = new Label { Name = "labelMessage", Text = "This copy runs in evaluation mode. Buy a licence to use the full version." };
            labelMessage.SetBounds(12, 12, 356, 60);
            Button buttonBuy = new Button { Name = "buttonBuy", Text = "Buy" };
            buttonBuy.SetBounds(212, 93, 75, 25);
            buttonBuy.Click += delegate
            {
                // With no URL, Buy does nothing; pd itself must be set before Buy is clicked, or
                // this line throws.
                if (!string.IsNullOrEmpty(pd.pd_buyurl))
                {
                    ObriTia.Shell.Open(pd.pd_buyurl);
                }
            };
            Button buttonContinue = new Button { Name = "buttonContinue", Text = "Continue", DialogResult = DialogResult.OK };
            buttonContinue.SetBounds(293, 93, 75, 25);
            Controls.Add(labelMessage);
            Controls.Add(buttonBuy);
            Controls.Add(buttonContinue);
            AcceptButton = buttonContinue;
        }
    }
}
