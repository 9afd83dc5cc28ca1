// Stand-in for the outside grid control: lcdgv.LCGrid, a DataGridView with
// programmatic sorting, row marking (Insert / Space / row-header click) and a
// search box. This one keeps only what melbenor uses; there is no search box.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace lcdgv
{
    public class LCGrid : UserControl
    {
        public DataGridView dgwMain;

        private readonly List<DataRow> marks = new List<DataRow>();
        private BindingSource source;

        public event EventHandler Sorted;
        public event EventHandler ScrollDataChanged;
        public event EventHandler SelectionRowsChanged;

        public bool AllowSearch { get; set; }
        public bool AllowSortColumns { get; set; }
        public bool AllowSelectRows { get; set; }
        public bool AllowInsertKeyForSelectRows { get; set; }
        public bool AllowSpaceBarKeyForSelectRows { get; set; }
        public bool AllowRowHeaderClickForSelectRows { get; set; }
        public Color CustomBackColorSelection { get; set; }
        public Color FullRowGridColor { get; set; }
        public Color SelectionGridColor { get; set; }
        public Color ZebraGridColor { get; set; }
        public bool FullText { get; set; }
        public string InterlockingSignal { get; set; }
        public string PrimaryGUIDKeyName { get; set; }
        public bool UseClasicDataGridViewMouseWheel { get; set; }
        public bool UseSimpleBackColor { get; set; }
        public bool VisibleFullTextButton { get; set; }
        public bool VisibleSearchColumnCaption { get; set; }

        public ListSortDirection SortStyle { get; private set; }
        public string SortedColumnName { get; private set; }

        public LCGrid()
        {
            CustomBackColorSelection = SystemColors.AppWorkspace;
            dgwMain = new DataGridView();
            dgwMain.Dock = DockStyle.Fill;
            dgwMain.ReadOnly = true;
            dgwMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgwMain.MultiSelect = false;
            dgwMain.AutoGenerateColumns = false;
            dgwMain.AllowUserToAddRows = false;
            dgwMain.AllowUserToDeleteRows = false;
            dgwMain.DataSourceChanged += dgwMain_DataSourceChanged;
            dgwMain.ColumnHeaderMouseClick += dgwMain_ColumnHeaderMouseClick;
            dgwMain.RowHeaderMouseClick += dgwMain_RowHeaderMouseClick;
            dgwMain.KeyDown += dgwMain_KeyDown;
            dgwMain.CellFormatting += dgwMain_CellFormatting;
            Controls.Add(dgwMain);
        }

        public int SelectedCount
        {
            get { return marks.Count; }
        }

        public DataRow[] SelectedRows
        {
            get { return marks.ToArray(); }
        }

        public void AddColumn(string name, string caption, bool visible, int width)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.DataPropertyName = name;
            column.HeaderText = caption;
            column.Visible = visible;
            column.Width = width;
            column.SortMode = DataGridViewColumnSortMode.Programmatic;
            dgwMain.Columns.Add(column);
        }

        public void SortColumn(string columnName, ListSortDirection direction)
        {
            BindingSource bs = dgwMain.DataSource as BindingSource;
            if (bs == null || string.IsNullOrEmpty(columnName))
                return;
            PropertyDescriptor property = bs.GetItemProperties(null).Find(columnName, true);
            if (property == null)
                return;
            bs.Sort = property.Name + (direction == ListSortDirection.Ascending ? " ASC" : " DESC");
            SortStyle = direction;
            SortedColumnName = property.Name;
            SortOrder glyph = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            foreach (DataGridViewColumn column in dgwMain.Columns)
            {
                bool sorted = string.Equals(column.DataPropertyName, property.Name, StringComparison.OrdinalIgnoreCase);
                column.HeaderCell.SortGlyphDirection = sorted ? glyph : SortOrder.None;
            }
            Raise(Sorted);
        }

        // The outside control has a search box; this stand-in has none, so there is nothing to close.
        public void CloseSearchBox()
        {
        }

        private void ToggleMark(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= dgwMain.Rows.Count)
                return;
            DataRowView view = dgwMain.Rows[rowIndex].DataBoundItem as DataRowView;
            if (view == null)
                return;
            if (!marks.Remove(view.Row))
                marks.Add(view.Row);
            dgwMain.InvalidateRow(rowIndex);
            Raise(SelectionRowsChanged);
        }

        private void dgwMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (!AllowSelectRows || e.Modifiers != Keys.None || dgwMain.CurrentCell == null)
                return;
            bool insert = e.KeyCode == Keys.Insert && AllowInsertKeyForSelectRows;
            bool space = e.KeyCode == Keys.Space && AllowSpaceBarKeyForSelectRows;
            if (!insert && !space)
                return;
            int row = dgwMain.CurrentCell.RowIndex;
            ToggleMark(row);
            if (insert && row + 1 < dgwMain.Rows.Count)
                dgwMain.CurrentCell = dgwMain.Rows[row + 1].Cells[dgwMain.CurrentCell.ColumnIndex];
            e.Handled = true;
        }

        private void dgwMain_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (AllowSelectRows && AllowRowHeaderClickForSelectRows)
                ToggleMark(e.RowIndex);
        }

        private void dgwMain_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!AllowSortColumns || e.ColumnIndex < 0)
                return;
            string name = dgwMain.Columns[e.ColumnIndex].DataPropertyName;
            bool again = string.Equals(name, SortedColumnName, StringComparison.OrdinalIgnoreCase);
            SortColumn(name, again && SortStyle == ListSortDirection.Ascending
                ? ListSortDirection.Descending : ListSortDirection.Ascending);
        }

        private void dgwMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (marks.Count == 0 || e.RowIndex < 0 || e.RowIndex >= dgwMain.Rows.Count)
                return;
            DataRowView view = dgwMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (view != null && marks.Contains(view.Row))
                e.CellStyle.BackColor = CustomBackColorSelection;
        }

        private void dgwMain_DataSourceChanged(object sender, EventArgs e)
        {
            if (source != null)
            {
                source.CurrentChanged -= source_CurrentChanged;
                source.ListChanged -= source_ListChanged;
            }
            source = dgwMain.DataSource as BindingSource;
            if (source != null)
            {
                source.CurrentChanged += source_CurrentChanged;
                source.ListChanged += source_ListChanged;
            }
            foreach (DataGridViewColumn column in dgwMain.Columns)
                column.HeaderCell.SortGlyphDirection = SortOrder.None;
            if (marks.Count > 0)
            {
                marks.Clear();
                Raise(SelectionRowsChanged);
            }
            Raise(ScrollDataChanged);
        }

        private void source_CurrentChanged(object sender, EventArgs e)
        {
            Raise(ScrollDataChanged);
        }

        // A master-detail list is refilled in place: drop marks of rows that left it.
        private void source_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (marks.Count == 0 || (e.ListChangedType != ListChangedType.Reset && e.ListChangedType != ListChangedType.ItemDeleted))
                return;
            HashSet<DataRow> present = new HashSet<DataRow>();
            foreach (object item in source)
            {
                DataRowView view = item as DataRowView;
                if (view != null)
                    present.Add(view.Row);
            }
            if (marks.RemoveAll(row => !present.Contains(row)) > 0)
                Raise(SelectionRowsChanged);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
