using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>
    /// A ListView whose cells can hold a combo box: a click on a cell given choices through
    /// AddComboBoxCell shows a drop-down list over it, and the choice picked becomes the cell's text.
    /// </summary>
    public class ListViewEx : ListView
    {
        /// <summary>Hide the combo as soon as a choice is picked.</summary>
        public bool HideComboAfterSelChange;

        /// <summary>Add the missing sub-items of a row when a choice is written to a cell beyond them.</summary>
        public bool AddSubItem;

        private readonly Dictionary<Point, StringCollection> _cells = new Dictionary<Point, StringCollection>();
        private readonly ComboBox _combo = new ComboBox();
        private Form _owner;
        private Point _cell;
        private bool _filling;

        public ListViewEx()
        {
            _combo.DropDownStyle = ComboBoxStyle.DropDownList;
            _combo.Visible = false;
            _combo.SelectedIndexChanged += new EventHandler(combo_SelectedIndexChanged);
            _combo.LostFocus += new EventHandler(combo_LostFocus);
        }

        /// <summary>The window told of each choice (a FormFieldsMatchingWindow updates its button).</summary>
        public void setOwner(Form owner)
        {
            _owner = owner;
        }

        /// <summary>Gives the cell at row, col a combo with these choices.</summary>
        public void AddComboBoxCell(int row, int col, StringCollection items)
        {
            _cells[new Point(col, row)] = items;
        }

        public void ClearComboxesCellsData()
        {
            HideComboIfVisible();
            _cells.Clear();
        }

        public void HideComboIfVisible()
        {
            if (_combo.Visible)
            {
                _combo.Visible = false;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The column is found from the widths: Mono's hit test does not tell the sub-item reliably.
            ListViewItem item = GetItemAt(e.X, e.Y);
            int col = 0;
            for (int x = e.X; col < Columns.Count && x >= Columns[col].Width; col++) x -= Columns[col].Width;
            if (item == null || col >= Columns.Count)
            {
                HideComboIfVisible();
                return;
            }
            showCombo(item.Index, col);
        }

        /// <summary>Shows the combo over a cell that has choices, with the cell's text picked.</summary>
        public void showCombo(int row, int col)
        {
            StringCollection items;
            if (!_cells.TryGetValue(new Point(col, row), out items))
            {
                HideComboIfVisible();
                return;
            }
            _cell = new Point(col, row);
            Rectangle r = Items[row].SubItems[col].Bounds;
            if (col == 0 && Columns.Count > 0) r.Width = Columns[0].Width;
            if (_combo.Parent != Parent && Parent != null)
            {
                Parent.Controls.Add(_combo);
            }
            _filling = true;
            _combo.Items.Clear();
            foreach (string s in items) _combo.Items.Add(s);
            _combo.SelectedIndex = _combo.Items.IndexOf(Items[row].SubItems[col].Text);
            _filling = false;
            _combo.Bounds = new Rectangle(Left + r.X + 1, Top + r.Y + 1, r.Width, r.Height);
            _combo.Visible = true;
            _combo.BringToFront();
            _combo.Focus();
        }

        /// <summary>The choice picked in the shown combo, as if the user had picked it.</summary>
        public void selectInCombo(string choice)
        {
            _combo.SelectedIndex = _combo.Items.IndexOf(choice);
        }

        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_filling || _combo.SelectedIndex < 0) return;
            ListViewItem item = Items[_cell.Y];
            while (AddSubItem && item.SubItems.Count <= _cell.X) item.SubItems.Add("");
            if (item.SubItems.Count > _cell.X) item.SubItems[_cell.X].Text = _combo.SelectedItem.ToString();
            if (HideComboAfterSelChange) HideComboIfVisible();
            FormFieldsMatchingWindow w = _owner as FormFieldsMatchingWindow;
            if (w != null) w.setLabelAndStatusForCreationButton();
        }

        private void combo_LostFocus(object sender, EventArgs e)
        {
            if (!_combo.DroppedDown) HideComboIfVisible();
        }
    }
}
