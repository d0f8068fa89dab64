// Stand-in for the vendor framework's command status: what a status query answers for an action (visible, enabled).
namespace Torderel.Framework.ActionModel
{
    public class CommandStatusQueryResult
    {
        public bool Visible { get; set; } = true;

        public bool Enabled { get; set; } = true;

        public bool Checked { get; set; }

        /// <summary>The checked state under the name some callers give it.</summary>
        public bool IsChecked
        {
            get => this.Checked;
            set => this.Checked = value;
        }

        /// <summary>Whether the action can run now (the enabled state under the name views bind to).</summary>
        public bool Executable
        {
            get => this.Enabled;
            set => this.Enabled = value;
        }
    }
}
