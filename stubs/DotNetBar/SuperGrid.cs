// Stand-in for the commercial DevComponents SuperGrid control: a read-only DataGridView in virtual
// mode whose rows and cells live in GridRow and GridCell. Writing a cell repaints the grid at once,
// so, as with the real control, cells are written on the grid's thread.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ActiveRowIndicatorStyle { None }

    public class FilterExprColors
    {
        public Color SysFunction { get; set; }
    }

    public class GridDataBindingCompleteEventArgs : EventArgs
    {
        public GridDataBindingCompleteEventArgs(GridPanel gridPanel) { GridPanel = gridPanel; }
        public GridPanel GridPanel { get; }
    }

    public class SuperGridControl : DataGridView
    {
        public SuperGridControl()
        {
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            RowHeadersWidth = 60;
            PrimaryGrid = new GridPanel(this);
        }

        public FilterExprColors FilterExprColors { get; } = new FilterExprColors();
        public string LicenseKey { get; set; }
        public GridPanel PrimaryGrid { get; }
        /// <summary>
        /// Nothing in this stub raises this event, which hides DataGridView's own. The real
        /// SuperGrid raises it when a grid panel finishes binding to its data.
        /// </summary>
        public new event EventHandler<GridDataBindingCompleteEventArgs> DataBindingComplete;

        internal void Repaint()
        {
            if (IsHandleCreated)
                Invalidate();
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            e.Value = PrimaryGrid.Rows[e.RowIndex][e.ColumnIndex].Value;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            Color color = PrimaryGrid.Rows[e.RowIndex][e.ColumnIndex].CellStyles.Default.Background.Color1;
            if (!color.IsEmpty)
                e.CellStyle.BackColor = color;
            base.OnCellFormatting(e);
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (PrimaryGrid.ShowRowGridIndex)
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + PrimaryGrid.RowHeaderIndexOffset).ToString(), Font,
                    new Rectangle(e.RowBounds.X, e.RowBounds.Y, RowHeadersWidth, e.RowBounds.Height), ForeColor);
        }
    }

    public class GridPanel
    {
        private readonly SuperGridControl grid;

        internal GridPanel(SuperGridControl grid)
        {
            this.grid = grid;
            Rows = new GridRowCollection(grid);
        }

        public ActiveRowIndicatorStyle ActiveRowIndicatorStyle { get; set; }
        public bool AllowRowHeaderResize { get; set; }
        public bool AllowRowResize { get { return grid.AllowUserToResizeRows; } set { grid.AllowUserToResizeRows = value; } }
        public bool AutoHideDeletedRows { get; set; }
        public DataGridViewColumnCollection Columns { get { return grid.Columns; } }
        public int RowHeaderIndexOffset { get; set; }
        public bool ShowRowGridIndex { get; set; }
        public GridRowCollection Rows { get; }

        public GridRow NewRow()
        {
            return new GridRow(grid);
        }
    }

    public class GridRowCollection : Collection<GridRow>
    {
        private readonly SuperGridControl grid;

        internal GridRowCollection(SuperGridControl grid) { this.grid = grid; }

        protected override void InsertItem(int index, GridRow item)
        {
            base.InsertItem(index, item);
            grid.RowCount = Count;
        }

        protected override void ClearItems()
        {
            // The view drops its rows first: it may repaint while it does, and reads them here.
            grid.RowCount = 0;
            base.ClearItems();
        }
    }

    public class GridColumn : DataGridViewTextBoxColumn
    {
        // The grid shows a column's name when no header text is set.
        public new string Name { get { return base.Name; } set { base.Name = HeaderText = value; } }
    }

    public class GridRow
    {
        private readonly GridCell[] cells;

        internal GridRow(SuperGridControl grid)
        {
            cells = new GridCell[grid.ColumnCount];
            for (int i = 0; i < cells.Length; i++)
                cells[i] = new GridCell(grid);
        }

        public GridCell this[int index] { get { return cells[index]; } }
    }

    public class GridCell
    {
        private readonly SuperGridControl grid;
        private object value;

        internal GridCell(SuperGridControl grid)
        {
            this.grid = grid;
            CellStyles = new CellVisualStyles(grid);
        }

        public CellVisualStyles CellStyles { get; }
        public object Value { get { return value; } set { this.value = value; grid.Repaint(); } }
    }

    public class CellVisualStyles
    {
        internal CellVisualStyles(SuperGridControl grid) { Default = new CellVisualStyle(grid); }
        public CellVisualStyle Default { get; }
    }

    public class CellVisualStyle
    {
        internal CellVisualStyle(SuperGridControl grid) { Background = new Background(grid); }
        public Background Background { get; }
    }

    public class Background
    {
        private readonly SuperGridControl grid;
        private Color color1;

        internal Background(SuperGridControl grid) { this.grid = grid; }

        public Color Color1 { get { return color1; } set { color1 = value; grid.Repaint(); } }
    }
}
