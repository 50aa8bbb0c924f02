/*
 * Checks Form1's sign-in page and the folder tree it fills after connecting, using the shared
 * desktop fixture. Each test starts a form and signs in through desktop.SignIn, with optional
 * password, port and security overrides. It then checks the page name, the connection label, the
 * dialog texts collected in desktop.Dialogs and the nodes of treeViewFolders. Field validation is
 * driven inside desktop.Ui by clicking Connect or Next with one field at fault at a time. The tree
 * test also calls GetNodeFromPath and GetCheckedNodesCount directly on the form.
 */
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
            // The evaluation dialog is the only dialog recorded at start, which is why the later
            // tests index from 1.
            Assert.Equal(new[] { "EvaluationsDlg" }, desktop.Dialogs);
            Assert.Equal("#1276", desktop.Ui(() => Page(form)));
            Assert.Equal("#6304", desktop.Ui(() => Control<TextBox>(form, "textBoxServer").Text));
            desktop.Close(form);
        }

        [Fact]
        public void ConnectsAndFillsTheFolderTree()
        {
            Form1 form = desktop.Start();
            desktop.SignIn(form);
            // Both the page switch and a single root node are polled for, because connecting may
            // finish after SignIn returns.
            desktop.WaitFor(() => Page(form) == "#4860" && Control<TreeView>(form, "treeViewFolders").Nodes.Count == 1);
            desktop.Ui(() =>
            {
                Assert.Equal("#17554", Control<Label>(form, "labelConnection").Text);
                TreeNode root = Control<TreeView>(form, "treeViewFolders").Nodes[0];
                Assert.Equal("tester@example.com", root.Text);
                // OrderBy makes the check independent of the server's folder order; Archive must
                // also have exactly one child, 2024.
                Assert.Equal(new[] { "Archive", "INBOX", "Sent" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
                Assert.Equal("2024", root.Nodes["Archive"].Nodes.Cast<TreeNode>().Single().Text);
                Assert.True(root.Checked && root.Nodes["Archive"].Nodes[0].Checked && root.Nodes["INBOX"].Checked);
            });
            // Skip(1) drops the evaluation dialog, so a good sign-in must show no other message.
            Assert.Empty(desktop.Dialogs.Skip(1));
            desktop.Close(form);
        }
    
        [Fact]
        public void MissingOrInvalidFieldsShowTheMessageFocusTheFieldAndDoNotConnect()
        {
            Form1 form = desktop.Start();
            desktop.Ui(() =>
            {
                TextBox server = Control<TextBox>(form, "textBoxServer"), email = Control<TextBox>(form, "textBoxEmail");
                TextBox password = Control<TextBox>(form, "textBoxPassword"), port = Control<TextBox>(form, "textBoxPort");
                // Clicks a button, then requires the newest dialog text to be the given message
                // and focus to be on the field at fault.
                void Expect(string button, string message, Control field)
                {
                    Click(form, button);
                    Assert.Equal(message, desktop.Dialogs.Last());
                    Assert.Same(field, form.ActiveControl);
                }
                // Each step fills one field and clicks, so the next message belongs to the next
                // field at fault: server, email, password, email again while it reads "tester",
                // then port; Connect and Next are alternated so both buttons are exercised.
                server.Text = "";
                Expect("buttonConnect", "#17280", server);
                server.Text = "127.0.0.1";
                Expect("buttonNext", "#17344", email);
                email.Text = "tester";
                Expect("buttonConnect", "#17386", password);
                password.Text = "secret";
                Expect("buttonNext", "#17418", email);
                email.Text = "tester@example.com";
                Expect("buttonConnect", "#17478", port);
                // An empty connection label and the unchanged page show that no connection was
                // attempted.
                Assert.Equal("", Control<Label>(form, "labelConnection").Text);
                Assert.Equal("#1276", Page(form));
            });
            desktop.Close(form);
        }

        [Fact]
        public void WrongPasswordShowsTheServerErrorAndStaysOnSignIn()
        {
            Form1 form = desktop.Start();
            desktop.SignIn(form, password: "wrong");
            string message = desktop.Dialogs.Last();
            Assert.StartsWith("#17576", message);
            Assert.EndsWith("#17704", message);
            // There must be text between the fixed start and end, so the message carries the
            // server's own error.
            Assert.True(message.Length > "#17576#17704".Length, message);
            Assert.Equal("#5790", desktop.Ui(() => Control<Label>(form, "labelConnection").Text));
            Assert.Equal("#1276", desktop.Ui(() => Page(form)));
            desktop.Close(form);
        }

        [Theory]
        [InlineData(DialogResult.Yes, "#4860")]
        [InlineData(DialogResult.No, "#1276")]
        public void SelfSignedCertificateIsAskedAbout(DialogResult answer, string page)
        {
            Form1 form = desktop.Start();
            // Answer is set before SignIn, because the certificate question comes up during it.
            desktop.Answer = answer;
            // This port and security option must raise the certificate question as Dialogs[1],
            // right after the evaluation dialog.
            desktop.SignIn(form, port: "1993", security: 4);
            Assert.Equal("#6350", desktop.Dialogs[1]);
            if (answer == DialogResult.Yes)
            {
                desktop.WaitFor(() => Control<TreeView>(form, "treeViewFolders").Nodes.Count == 1);
            }
            else
            {
                // Refusing must end with a message that starts the same way as a failed sign-in.
                Assert.StartsWith("#17576", desktop.Dialogs.Last());
            }
            Assert.Equal(page, desktop.Ui(() => Page(form)));
            desktop.Close(form);
        }

        [Fact]
        public void UncheckingAFolderUnchecksItsSubtreeAndNoFolderBlocksNext()
        {
            Form1 form = desktop.Start();
            desktop.SignIn(form);
            desktop.WaitFor(() => Control<TreeView>(form, "treeViewFolders").Nodes.Count == 1);
            desktop.Ui(() =>
            {
                TreeNode root = Control<TreeView>(form, "treeViewFolders").Nodes[0];
                // A ticked subfolder is still found when a later folder (Archive) has subfolders too.
                TreeNode first = root.Nodes.Insert(0, "Drafts");
                first.Nodes.Add("2023").Checked = true;
                // The result follows the checked state at the path: true for the ticked 2023 node,
                // false for the unticked Drafts node itself.
                Assert.True(form.GetNodeFromPath(root, first.Nodes[0].FullPath));
                Assert.False(form.GetNodeFromPath(root, first.FullPath));
                // Unchecking Archive must clear its child but leave its sibling INBOX checked.
                root.Nodes["Archive"].Checked = false;
                Assert.False(root.Nodes["Archive"].Nodes[0].Checked);
                Assert.True(root.Nodes["INBOX"].Checked);
                root.Checked = false;
                // With the root unchecked, no node anywhere in the tree may count as checked.
                Assert.Equal(0, form.GetCheckedNodesCount(root.TreeView.Nodes));
                Click(form, "buttonNext");
                // With nothing checked, Next must show a message and stay on the tree page.
                Assert.Equal("#10062", desktop.Dialogs.Last());
                Assert.Equal("#4860", Page(form));
            });
            desktop.Close(form);
        }
    }
}
