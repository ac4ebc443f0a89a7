using System;
using System.Windows.Forms;

namespace FPUser
{
    /// <summary>
    /// Shown while a page reads or writes all its records; the stop button asks the page to stop.
    /// </summary>
    public class FormProgress : Form
    {
        public ProgressBar progressBar1;
        public bool f_break;
        private Button buttonStop;

        public FormProgress()
        {
            progressBar1 = new ProgressBar();
            progressBar1.SetBounds(12, 12, 300, 23);
            buttonStop = new Button();
            buttonStop.Text = "Стоп";
            buttonStop.SetBounds(112, 45, 100, 28);
            buttonStop.Click += delegate { f_break = true; };
            Controls.Add(progressBar1);
            Controls.Add(buttonStop);
            ClientSize = new System.Drawing.Size(324, 85);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Моля, изчакайте...";
        }
    }
}
