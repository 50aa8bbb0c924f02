/*
 * A form whose only member holds a BackgroundWorker's completion arguments.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Paravit
{
    public class ProgressForm : Form
    {
        public RunWorkerCompletedEventArgs Result { get; set; }
    }
}
