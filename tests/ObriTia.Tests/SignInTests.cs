using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ObriTia.Tests.Desktop;

namespace ObriTia.Tests
{
    [Collection("desktop")]
    public class SignInTests
    {
        readonly Desktop desktop;

        public SignInTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        [Fact]
        public void StartOpensSignInPageAfterTheEvaluationDialog()
        {
            Form1 form = desktop.Start();
            Assert.Equal(new[] { "EvaluationsDlg" }, desktop.Dialogs);
            Assert.Equal("#1276", desktop.Ui(() => Page(form)));
            Assert.Equal("#6304", desktop.Ui(() => Control<TextBox>(form, "c05oLyCTFI").Text));
            desktop.Close(form);
        }

        [Fact]
        public void ConnectsAndFillsTheFolderTree()
        {
            Form1 form = desktop.Start();
            desktop.SignIn(form);
            desktop.WaitFor(() => Page(form) == "#4860" && Control<TreeView>(form, "ToAo2FFmyC").Nodes.Count == 1);
            desktop.Ui(() =>
            {
                Assert.Equal("#17554", Control<Label>(form, "AKEoHyDnoY").Text);
                TreeNode root = Control<TreeView>(form, "ToAo2FFmyC").Nodes[0];
                Assert.Equal("tester@example.com", root.Text);
                Assert.Equal(new[] { "Archive", "INBOX", "Sent" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
                Assert.Equal("2024", root.Nodes["Archive"].Nodes.Cast<TreeNode>().Single().Text);
                Assert.True(root.Checked && root.Nodes["Archive"].Nodes[0].Checked && root.Nodes["INBOX"].Checked);
            });
            Assert.Empty(desktop.Dialogs.Skip(1));
            desktop.Close(form);
        }
    }
}
