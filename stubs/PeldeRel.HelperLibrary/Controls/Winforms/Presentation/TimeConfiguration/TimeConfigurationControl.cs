// Stand-in for the helper library's time configuration: a week grid (Monday to Sunday, one column per hour) whose
// marked hours are the time slots. Setting TimeEntries marks their hours; a click on an hour (while enabled) toggles it
// and raises TimeConfigurationChanged with the slots then marked, each run of marked hours of a day as one slot.
// Disabled, the grid is greyed and DisabledText (with DisabledImage) is shown above it.
namespace PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TimeConfiguration
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;

    public class TimeConfigurationControl : UserControl
    {
        private static readonly DayOfWeek[] Days = { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };
        private readonly bool[,] marked = new bool[7, 24];
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            AllowUserToResizeColumns = false,
            RowHeadersWidth = 40,
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
            SelectionMode = DataGridViewSelectionMode.CellSelect,
            MultiSelect = false,
        };

        private readonly Label disabledLabel = new Label { Dock = DockStyle.Top, AutoSize = true, Visible = false, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleRight };
        private IList<TimeEntry> timeEntries = new List<TimeEntry>();

        public TimeConfigurationControl()
        {
            for (var hour = 0; hour < 24; hour++)
            {
                this.grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = hour.ToString(CultureInfo.InvariantCulture), Width = 24, SortMode = DataGridViewColumnSortMode.NotSortable });
            }

            foreach (var day in Days)
            {
                var row = this.grid.Rows[this.grid.Rows.Add()];
                row.HeaderCell.Value = CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(day);
            }

            this.grid.CellClick += this.OnCellClick;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.disabledLabel);
        }

        public event EventHandler<TimeConfigurationChangedEventArgs> TimeConfigurationChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<TimeEntry> TimeEntries
        {
            get => this.timeEntries;
            set
            {
                this.timeEntries = value ?? new List<TimeEntry>();
                Array.Clear(this.marked, 0, this.marked.Length);
                foreach (var entry in this.timeEntries)
                {
                    this.Mark(entry);
                }

                this.ShowMarks();
            }
        }

        public Image DisabledImage
        {
            get => this.disabledLabel.Image;
            set => this.disabledLabel.Image = value;
        }

        public string DisabledText
        {
            get => this.disabledLabel.Text;
            set => this.disabledLabel.Text = value;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.disabledLabel.Visible = !this.Enabled && !string.IsNullOrEmpty(this.DisabledText);
            this.ShowMarks();
        }

        private static int IndexOf(DayOfWeek day) => Array.IndexOf(Days, day);

        // A slot runs from its start hour up to (not including) its end hour, over the days between; an end at 0:00
        // closes the day before.
        private void Mark(TimeEntry entry)
        {
            var start = IndexOf(entry.StartDay) * 24 + (int)entry.StartTime.TotalHours;
            var end = IndexOf(entry.EndDay) * 24 + (int)Math.Ceiling(entry.EndTime.TotalHours);
            if (end <= start)
            {
                end += 7 * 24;
            }

            for (var hour = start; hour < end; hour++)
            {
                var h = hour % (7 * 24);
                this.marked[h / 24, h % 24] = true;
            }
        }

        private IList<TimeEntry> Entries()
        {
            var entries = new List<TimeEntry>();
            for (var day = 0; day < 7; day++)
            {
                for (var hour = 0; hour < 24; hour++)
                {
                    if (!this.marked[day, hour])
                    {
                        continue;
                    }

                    var end = hour;
                    while (end < 24 && this.marked[day, end])
                    {
                        end++;
                    }

                    entries.Add(new TimeEntry
                    {
                        StartDay = Days[day],
                        EndDay = end == 24 ? Days[(day + 1) % 7] : Days[day],
                        StartTime = TimeSpan.FromHours(hour),
                        EndTime = TimeSpan.FromHours(end % 24),
                    });
                    hour = end;
                }
            }

            return entries;
        }

        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.Enabled || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            this.marked[e.RowIndex, e.ColumnIndex] = !this.marked[e.RowIndex, e.ColumnIndex];
            this.timeEntries = this.Entries();
            this.ShowMarks();
            this.TimeConfigurationChanged?.Invoke(this, new TimeConfigurationChangedEventArgs(this.timeEntries));
        }

        private void ShowMarks()
        {
            for (var day = 0; day < 7; day++)
            {
                for (var hour = 0; hour < 24; hour++)
                {
                    var on = this.marked[day, hour];
                    this.grid.Rows[day].Cells[hour].Style.BackColor = !this.Enabled ? (on ? TorderelColors.MediumGrayA : TorderelColors.LightGray) : (on ? TorderelColors.MediumGreen : Color.White);
                }
            }
        }
    }
}
