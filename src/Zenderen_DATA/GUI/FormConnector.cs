using System;
using System.Threading;
using System.Windows.Forms;
using Zenderen.Zenderen_DATA.Connection;

namespace Zenderen.Zenderen_DATA.GUI
{
    /// <summary>
    /// Base of the connection dialogs: reads the gauge on a worker thread, shows its progress, and
    /// stops the worker when the dialog closes. The gauge reaches the accepter before ShowDialog
    /// returns.
    /// </summary>
    class FormConnector : Form
    {
        protected NewGaugeAccepter accepter;
        protected ProgressBar progressBar = new ProgressBar();
        protected Button buttonCancel = new Button();
        protected Thread worker;

        /// <summary>
        /// The frame both dialogs share: a fixed dialog with a Cancel button.
        /// </summary>
        protected FormConnector()
        {
            buttonCancel.Size = new System.Drawing.Size(100, 26);
            buttonCancel.Text = strings_GUI.CancelButtonText;
            buttonCancel.DialogResult = DialogResult.Cancel;
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        protected void StartWorker(ParameterizedThreadStart read, object threadParams)
        {
            worker = new Thread(read);
            worker.IsBackground = true;
            worker.Start(threadParams);
        }

        protected void Progress(int max, int value)
        {
            progressBar.Maximum = max;
            progressBar.Value = Math.Min(value, max);
        }

        protected void CloseByConnector()
        {
            Close();
        }

        /// <summary>
        /// A worker that has handed over its gauge suspends itself; one still reading is stopped.
        /// Abort on a suspended thread throws on .NET, which then needs Resume to finish it.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (worker == null)
                return;
            try
            {
                worker.Abort();
            }
            catch (ThreadStateException)
            {
                worker.Resume();
            }
        }
    }
}
