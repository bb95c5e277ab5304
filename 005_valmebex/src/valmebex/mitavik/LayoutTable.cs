/*
 * Holds the size of a grid: column and row counts plus the width and height of each cell, with
 * virtual getters and setters and no checks, so zero or negative values are stored as given.
 */
namespace valmebex.mitavik
{
    public class LayoutTable : java.lang.Object
    {
        private int _cellHeight;
        private int _cellWidth;
        private int _columnCount;
        private int _rowCount;

        /// <summary>
        /// Arguments come as counts first, then cell sizes; all four are int, so swapped arguments
        /// still compile.
        /// </summary>
        public LayoutTable(int columnCount, int rowCount, int cellWidth, int cellHeight)
        {
            // Goes through the virtual setters, so a subclass override runs during construction,
            // before that subclass's own constructor body.
            this.setColumnCount(columnCount);
            this.setRowCount(rowCount);
            this.setCellWidth(cellWidth);
            this.setCellHeight(cellHeight);
        }

        public virtual int getCellHeight()
        {
            return this._cellHeight;
        }

        public virtual int getCellWidth()
        {
            return this._cellWidth;
        }

        public virtual int getColumnCount()
        {
            return this._columnCount;
        }

        public virtual int getRowCount()
        {
            return this._rowCount;
        }

        public virtual void setColumnCount(int value)
        {
            this._columnCount = value;
        }

        public virtual void setCellHeight(int value)
        {
            this._cellHeight = value;
        }

        public virtual void setCellWidth(int value)
        {
            this._cellWidth = value;
        }

        public virtual void setRowCount(int value)
        {
            this._rowCount = value;
        }
    }
}
