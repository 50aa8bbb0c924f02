// Stand-in for the wizard control, which no package registry here serves: its pages are shown
// one at a time, and it draws no buttons of its own.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AdvancedWizardControl.EventArguments;

namespace AdvancedWizardControl.EventArguments
{
    public class WizardEventArgs : EventArgs
    {
        public WizardEventArgs(int currentPageIndex)
        {
            CurrentPageIndex = currentPageIndex;
        }

        public int CurrentPageIndex { get; }

        public bool AllowPageChange { get; set; } = true;
    }
}

namespace AdvancedWizardControl
{
    public class AdvancedWizardPage : Panel
    {
    }

    public class AdvancedWizard : Panel
    {
        public List<AdvancedWizardPage> WizardPages { get; } = new List<AdvancedWizardPage>();

        public int CurrentPageIndex { get; private set; }

        // Raised by ClickNext before it moves; a handler may refuse the move.
        public event EventHandler<WizardEventArgs> SelectingPage;

        public void ClickNext()
        {
            WizardEventArgs e = new WizardEventArgs(CurrentPageIndex);
            SelectingPage?.Invoke(this, e);
            if (e.AllowPageChange && CurrentPageIndex < WizardPages.Count - 1)
            {
                ShowPage(CurrentPageIndex + 1);
            }
        }

        public void ClickBack()
        {
            if (CurrentPageIndex > 0)
            {
                ShowPage(CurrentPageIndex - 1);
            }
        }

        void ShowPage(int index)
        {
            CurrentPageIndex = index;
            for (int i = 0; i < WizardPages.Count; i++)
            {
                WizardPages[i].Visible = i == index;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is AdvancedWizardPage page)
            {
                page.Dock = DockStyle.Fill;
                page.Visible = WizardPages.Count == CurrentPageIndex;
                WizardPages.Add(page);
            }
        }
    }
}
