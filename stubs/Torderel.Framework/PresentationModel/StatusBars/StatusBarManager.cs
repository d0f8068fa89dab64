// Stand-in for the vendor framework's status bar manager. A host belongs to the window of the work item tree's shell
// workspace (IShellWorkspace); each status bar is a StatusStrip docked at the bottom of that window and each panel a
// label on it. Without a window the bars and panels only keep their values.
namespace Torderel.Framework.PresentationModel.StatusBars
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.WorkItemModel;

    public class StatusBarManager : IStatusBarManager
    {
        private readonly Dictionary<string, Host> hosts = new Dictionary<string, Host>();

        public IStatusBarHost GetHost(string key, WorkItem workItem)
        {
            lock (this.hosts)
            {
                if (!this.hosts.TryGetValue(key, out var host))
                {
                    var window = workItem?.Services.Get<IShellWorkspace>()?.MainWindow?.PlatformObject as Form;
                    host = new Host(key, window);
                    this.hosts[key] = host;
                }

                return host;
            }
        }

        private static void OnUi(Control control, MethodInvoker action)
        {
            if (control != null && control.IsHandleCreated && control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        private sealed class Host : IStatusBarHost
        {
            private readonly Dictionary<string, Bar> bars = new Dictionary<string, Bar>();
            private readonly Form window;

            public Host(string key, Form window)
            {
                this.Key = key;
                this.window = window;
            }

            public string Key { get; }

            public IStatusBar GetStatusBar(string key)
            {
                lock (this.bars)
                {
                    if (!this.bars.TryGetValue(key, out var bar))
                    {
                        StatusStrip strip = null;
                        if (this.window != null)
                        {
                            OnUi(this.window, () =>
                            {
                                strip = new StatusStrip { Name = key, Dock = DockStyle.Bottom };
                                this.window.Controls.Add(strip);
                            });
                        }

                        bar = new Bar(key, strip);
                        this.bars[key] = bar;
                    }

                    return bar;
                }
            }
        }

        private sealed class Bar : IStatusBar
        {
            private readonly Dictionary<string, Panel> panels = new Dictionary<string, Panel>();
            private readonly StatusStrip strip;

            public Bar(string key, StatusStrip strip)
            {
                this.Key = key;
                this.strip = strip;
            }

            public string Key { get; }

            public IStatusBarPanel GetPanel(string key)
            {
                lock (this.panels)
                {
                    if (!this.panels.TryGetValue(key, out var panel))
                    {
                        ToolStripStatusLabel label = null;
                        if (this.strip != null)
                        {
                            OnUi(this.strip, () =>
                            {
                                label = new ToolStripStatusLabel { Name = key };
                                this.strip.Items.Add(label);
                            });
                        }

                        panel = new Panel(key, this.strip, label);
                        this.panels[key] = panel;
                    }

                    return panel;
                }
            }
        }

        private sealed class Panel : IStatusBarPanel
        {
            private readonly StatusStrip strip;
            private readonly ToolStripStatusLabel label;
            private string text;
            private string toolTipText;
            private bool visible = true;

            public Panel(string key, StatusStrip strip, ToolStripStatusLabel label)
            {
                this.Key = key;
                this.strip = strip;
                this.label = label;
            }

            public string Key { get; }

            public object PlatformObject => this.label;

            public string Text
            {
                get => this.text;
                set
                {
                    this.text = value;
                    this.Update(() => this.label.Text = value);
                }
            }

            public string ToolTipText
            {
                get => this.toolTipText;
                set
                {
                    this.toolTipText = value;
                    this.Update(() => this.label.ToolTipText = value);
                }
            }

            public bool Visible
            {
                get => this.visible;
                set
                {
                    this.visible = value;
                    this.Update(() => this.label.Visible = value);
                }
            }

            private void Update(MethodInvoker action)
            {
                if (this.label != null)
                {
                    OnUi(this.strip, action);
                }
            }
        }
    }
}
