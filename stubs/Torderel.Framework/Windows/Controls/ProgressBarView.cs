// Stand-in for the vendor framework's progress view: a WinForms progress bar (held in a private field) with the
// view's settings; Maximum, Step and PerformStep act on that bar, Continuously shows it as a marquee.
namespace Torderel.Framework.Windows.Controls
{
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel.SmartParts;

    public class ProgressBarView : UserControl
    {
        private readonly ProgressBar _progressBar = new ProgressBar { Dock = DockStyle.Fill };
        private readonly ToolTip _toolTip = new ToolTip();
        private string _progressBarToolTip;

        public ProgressBarView()
        {
            this.Controls.Add(this._progressBar);
        }

        public bool Cancelable { get; set; }

        public string CancelToolTip { get; set; }

        public bool Continuously
        {
            get => this._progressBar.Style == ProgressBarStyle.Marquee;
            set => this._progressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
        }

        public int Maximum
        {
            get => this._progressBar.Maximum;
            set => this._progressBar.Maximum = value;
        }

        public int Step
        {
            get => this._progressBar.Step;
            set => this._progressBar.Step = value;
        }

        public string ProgressBarToolTip
        {
            get => this._progressBarToolTip;
            set
            {
                this._progressBarToolTip = value;
                this._toolTip.SetToolTip(this._progressBar, value);
            }
        }

        public ISmartPartManager SmartPartManager { get; set; }

        public void PerformStep() => this._progressBar.PerformStep();
    }
}
