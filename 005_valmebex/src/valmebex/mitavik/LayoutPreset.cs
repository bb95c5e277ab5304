/*
 * Computes rectangles for one local stream display and any number of remote ones inside a layout
 * area, following a mode, direction and alignment kept on the preset. calculateLayout is the entry
 * point: it clamps the area, picks the single, float-local, float-remote, block or inline
 * strategy, and then mirrors every resulting frame for the requested origin. Every strategy with
 * remote streams places them through calculateInlineFrames, which sizes a grid with calculateTable
 * and lays the last, partial row or column again into the space left below or beside the full
 * ones. Sizes and margins are kept as pixel and fraction pairs where setting one clears the other,
 * and unset float and block sizes get a 25 percent default written back on first use. Three static
 * factories build ready-made presets, two of which branch on whether the platform reports itself
 * as mobile.
 */
using System.Collections;
namespace valmebex.mitavik
{
    /// <summary>
    /// Declares a preset that calculates <see cref="fm.mitavik.Layout" /> frames for local and remote stream displays.
    /// </summary>
    public class LayoutPreset : Dynamic
    {
        /// <summary>
        /// Each float and block size or margin is held twice, as pixels and as a fraction of the
        /// layout dimension; the setters keep at most one of each pair non-zero, and the
        /// calculations use the pixel value when it is positive and the fraction otherwise.
        /// </summary>
        private int __blockHeight = 0;
        private double __blockHeightPercent = 0f;
        private int __blockMarginX = 0;
        private double __blockMarginXPercent = 0f;
        private int __blockMarginY = 0;
        private double __blockMarginYPercent = 0f;
        private int __blockWidth = 0;
        private double __blockWidthPercent = 0f;
        private int __floatHeight = 0;
        private double __floatHeightPercent = 0f;
        private int __floatMarginX = 0;
        private double __floatMarginXPercent = 0f;
        private int __floatMarginY = 0;
        private double __floatMarginYPercent = 0f;
        private int __floatWidth = 0;
        private double __floatWidthPercent = 0f;

        /// <summary>
        /// Gap in pixels between neighbouring grid frames; the grid is computed on an area enlarged
        /// by this amount so that the outer frames still touch the edges of the area.
        /// </summary>
        private int _inlineMargin = 0;

        /// <summary>
        /// Creates a preset with a floating local frame in the bottom right corner.
        /// </summary>
        public LayoutPreset ()
        {
            // Sizes stay zero here; calculateFloatFrames and calculateBlockFrame substitute 25
            // percent for any width or height still unset when a layout is first calculated.
            setMode(LayoutMode.FloatLocal);
            setDirection(LayoutDirection.Horizontal);
            setAlignment(LayoutAlignment.BottomRight);
        }

        /// <summary>
        /// Get the layout mode.
        /// </summary>
        public virtual LayoutMode getMode ()
        {
            return _mode;
        }
        /// <summary>
        /// Set the layout mode.
        /// </summary>
        public virtual void setMode (LayoutMode value)
        {
            _mode = value;
        }
        /// <summary>
        /// Read by calculateLayout to pick a strategy; any value other than FloatLocal, FloatRemote
        /// or Block falls through to the inline grid.
        /// </summary>
        private LayoutMode _mode;

        /// <summary>
        /// Get the layout direction.
        /// </summary>
        public virtual LayoutDirection getDirection ()
        {
            return _direction;
        }
        /// <summary>
        /// Set the layout direction.
        /// </summary>
        public virtual void setDirection (LayoutDirection value)
        {
            _direction = value;
        }
        /// <summary>
        /// Horizontal makes a float strip grow sideways and fills grids row by row; any other value
        /// grows the strip downward and fills grids column by column.
        /// </summary>
        private LayoutDirection _direction;

        /// <summary>
        /// Get the layout alignment.
        /// </summary>
        public virtual LayoutAlignment getAlignment ()
        {
            return _alignment;
        }
        /// <summary>
        /// Set the layout alignment.
        /// </summary>
        public virtual void setAlignment (LayoutAlignment value)
        {
            _alignment = value;
        }
        /// <summary>
        /// Each strategy reads this differently: it positions the float strip and the block, and in
        /// inline mode it chooses which grid cell becomes the local frame.
        /// </summary>
        private LayoutAlignment _alignment;

        /// <summary>
        /// Set the layout float width (in pixels).
        /// </summary>
        public virtual void setFloatWidth (int value)
        {
            // The pixel value is stored without clamping; because the fraction is cleared, this
            // value governs unless it is zero or negative, in which case the cleared fraction
            // yields a width of zero.
            __floatWidth = value;
            __floatWidthPercent = 0;
        }
        /// <summary>
        /// Set the layout float height (in pixels).
        /// </summary>
        public virtual void setFloatHeight (int value)
        {
            // Same pairing rule as setFloatWidth: the pixel height takes over and the fraction is
            // dropped.
            __floatHeight = value;
            __floatHeightPercent = 0;
        }
        /// <summary>
        /// Set the layout float x axis margin (in pixels).
        /// </summary>
        public virtual void setFloatMarginX (int value)
        {
            __floatMarginX = value;
            __floatMarginXPercent = 0;
        }
        /// <summary>
        /// Set the layout float y axis margin (in pixels).
        /// </summary>
        public virtual void setFloatMarginY (int value)
        {
            __floatMarginY = value;
            __floatMarginYPercent = 0;
        }
        /// <summary>
        /// Set the layout float width in percentage from 0 to 1.
        /// </summary>
        public virtual void setFloatWidthPercent (double value)
        {
            // Out-of-range fractions are clamped rather than rejected, so 1.5 is stored as 1.0 and
            // -0.2 as 0.0.
            if (value < 0.0) {
                value = 0.0;
            }
            if (value > 1.0) {
                value = 1.0;
            }
            __floatWidthPercent = (double)value;
            // Clearing the pixel value makes the fraction govern; if the fraction was clamped to
            // 0.0, both halves are zero and the next calculation replaces them with the 25 percent
            // default.
            __floatWidth = 0;
        }
        /// <summary>
        /// Set the layout float height in percentage from 0 to 1.
        /// </summary>
        public virtual void setFloatHeightPercent (double value)
        {
            if (value < 0.0) {
                value = 0.0;
            }
            if (value > 1.0) {
                value = 1.0;
            }
            __floatHeightPercent = (double)value;
            __floatHeight = 0;
        }
        /// <summary>
        /// Set the layout float x axis margin in percentage from 0 to 1.
        /// </summary>
        public virtual void setFloatMarginXPercent (double value)
        {
            if (value < 0.0) {
                value = 0.0;
            }
            if (value > 1.0) {
                value = 1.0;
            }
            // Margins have no default: a zero fraction with a zero pixel value simply means no
            // margin.
            __floatMarginXPercent = (double)value;
            __floatMarginX = 0;
        }
        /// <summary>
        /// Set the layout float y axis margin in percentage from 0 to 1.
        /// </summary>
        public virtual void setFloatMarginYPercent (double value)
        {
            if (value < 0.0) {
                value = 0.0;
            }
            if (value > 1.0) {
                value = 1.0;
            }
            __floatMarginYPercent = (double)value;
            __floatMarginY = 0;
        }
        /// <summary>
        /// Set the layout block width (in pixels).
        /// </summary>
        public virtual void setBlockWidth (int value)
        {
            // Block sizes follow the same pixel-or-fraction pairing as the float sizes and are
            // resolved in calculateBlockFrame.
            __blockWidth = value;
            __blockWidthPercent = 0;
        }
        /// <summary>
        /// Set the layout block height (in pixels).
        /// </summary>
        public virtual void setBlockHeight (int value)
        {
            __blockHeight = value;
            __blockHeightPercent = 0;
        }
        /// <summary>
        /// Set the layout block x axis margin (in pixels).
        /// </summary>
        public virtual void setBlockMarginX (int value)
        {
            __blockMarginX = value;
            __blockMarginXPercent = 0;
        }
        /// <summary>
        /// Set the layout block y axis margin (in pixels).
        /// </summary>
        public virtual void setBlockMarginY (int value)
        {
            __blockMarginY = value;
            __blockMarginYPercent = 0;
        }
        /// <summary>
        /// Set the layout block width in percentage from 0 to 1.
        /// </summary>
        public virtual void setBlockWidthPercent (double value)
        {
            // Clamped to 0.0..1.0 like the float fractions, so a block can at most span the whole
            // layout dimension.
            if (value < 0.0) {
                value = 0.0;
            }
            if (value > 1.0) {
                value = 1.0;
            }
            __blockWidthPercent = (double)value;
            __blockWidth = 0;
        }
        /// <summary>
        /// Set the layout block height in percentage from 0 to 1.
        /// </summary>
        public virtual void setBlockHeightPercent (double value)
        {
            if (value < 0.0) {
                value = 0.0;
            }
            if (value > 1.0) {
                value = 1.0;
            }
            __blockHeightPercent = (double)value;
            __blockHeight = 0;
        }
        /// <summary>
        /// Set the layout block x axis margin in percentage from 0 to 1.
        /// </summary>
        public virtual void setBlockMarginXPercent (double value)
        {
            if (value < 0.0) {
                value = 0.0;
            }
            if (value > 1.0) {
                value = 1.0;
            }
            // Block margins are not part of the block frame itself; getBlockLayout adds them to
            // the space between the block and the remote grid.
            __blockMarginXPercent = (double)value;
            __blockMarginX = 0;
        }
        /// <summary>
        /// Set the layout block y axis margin in percentage from 0 to 1.
        /// </summary>
        public virtual void setBlockMarginYPercent (double value)
        {
            if (value < 0.0) {
                value = 0.0;
            }
            if (value > 1.0) {
                value = 1.0;
            }
            __blockMarginYPercent = (double)value;
            __blockMarginY = 0;
        }
        /// <summary>
        /// Set the layout inline margin (in pixels).
        /// </summary>
        public virtual void setInlineMargin (int value)
        {
            // No clamping is applied; calculateInlineFrames both widens its table by this amount
            // and shrinks each cell by it.
            _inlineMargin = value;
        }

        /// <summary>
        /// Get the layout float width (in pixels).
        /// </summary>
        public virtual int getFloatWidth ()
        {
            // Returns zero whenever the fraction governs, so it does not report the effective
            // width in pixels.
            return __floatWidth;
        }
        /// <summary>
        /// Get the layout float height (in pixels).
        /// </summary>
        public virtual int getFloatHeight ()
        {
            return __floatHeight;
        }
        /// <summary>
        /// Get the layout float x axis margin (in pixels).
        /// </summary>
        public virtual int getFloatMarginX ()
        {
            return __floatMarginX;
        }
        /// <summary>
        /// Get the layout float y axis margin (in pixels).
        /// </summary>
        public virtual int getFloatMarginY ()
        {
            return __floatMarginY;
        }
        /// <summary>
        /// Get the layout float width in percentage.
        /// </summary>
        public virtual double getFloatWidthPercent ()
        {
            // Can report 0.25 after a layout has been calculated even if it was never set, because
            // calculateFloatFrames writes its default back.
            return __floatWidthPercent;
        }
        /// <summary>
        /// Get the layout float height in percentage.
        /// </summary>
        public virtual double getFloatHeightPercent ()
        {
            return __floatHeightPercent;
        }
        /// <summary>
        /// Get the layout float x axis margin in percentage.
        /// </summary>
        public virtual double getFloatMarginXPercent ()
        {
            return __floatMarginXPercent;
        }
        /// <summary>
        /// Get the layout float y axis margin in percentage.
        /// </summary>
        public virtual double getFloatMarginYPercent ()
        {
            return __floatMarginYPercent;
        }
        /// <summary>
        /// Get the layout block width (in pixels).
        /// </summary>
        public virtual int getBlockWidth ()
        {
            // Like the float getters, zero here means the fraction in getBlockWidthPercent
            // governs.
            return __blockWidth;
        }
        /// <summary>
        /// Get the layout block height (in pixels).
        /// </summary>
        public virtual int getBlockHeight ()
        {
            return __blockHeight;
        }
        /// <summary>
        /// Get the layout block x axis margin (in pixels).
        /// </summary>
        public virtual int getBlockMarginX ()
        {
            return __blockMarginX;
        }
        /// <summary>
        /// Get the layout block y axis margin (in pixels).
        /// </summary>
        public virtual int getBlockMarginY ()
        {
            return __blockMarginY;
        }
        /// <summary>
        /// Get the layout block width in percentage.
        /// </summary>
        public virtual double getBlockWidthPercent ()
        {
            return __blockWidthPercent;
        }
        /// <summary>
        /// Get the layout block height in percentage.
        /// </summary>
        public virtual double getBlockHeightPercent ()
        {
            return __blockHeightPercent;
        }
        /// <summary>
        /// Get the layout block x axis margin in percentage.
        /// </summary>
        public virtual double getBlockMarginXPercent ()
        {
            return __blockMarginXPercent;
        }
        /// <summary>
        /// Get the layout block y axis margin in percentage.
        /// </summary>
        public virtual double getBlockMarginYPercent ()
        {
            return __blockMarginYPercent;
        }
        /// <summary>
        /// Get the layout inline margin (in pixels).
        /// </summary>
        public virtual int getInlineMargin ()
        {
            return _inlineMargin;
        }

        /// <summary>
        /// Divide a number by two and return the floor of the integer.
        /// </summary>
        private static int divideByTwo (int value)
        {
            // Floors the exact half, so 7 gives 3 and -3 gives -2; used for centring, where an odd
            // leftover pixel falls on the far side.
            return (int)(MathAssistant.floor(value / 2.0));
        }
        /// <summary>
        /// Calculate float frames for remote streams.
        /// </summary>
        private LayoutFrame[] calculateFloatFrames (int layoutWidth, int layoutHeight, int count)
        {
            // The default goes through the setter, so it is stored in the preset and later
            // getters, applyPreset and copyToPreset see 0.25 instead of zero.
            if (getFloatWidth() == 0 && getFloatWidthPercent() == 0.0) {
                setFloatWidthPercent(0.25);
            }
            if (getFloatHeight() == 0 && getFloatHeightPercent() == 0.0) {
                setFloatHeightPercent(0.25);
            }
            // Each value is the positive pixel setting or the layout dimension times the fraction,
            // truncated; for example 800 wide at 0.25 gives 200.
            int floatWidth = (getFloatWidth() <= 0) ? (int)(layoutWidth * getFloatWidthPercent()) : getFloatWidth();
            int floatHeight = (getFloatHeight() <= 0) ? (int)(layoutHeight * getFloatHeightPercent()) : getFloatHeight();
            int floatMarginX = (getFloatMarginX() <= 0) ? (int)(layoutWidth * getFloatMarginXPercent()) : getFloatMarginX();
            int floatMarginY = (getFloatMarginY() <= 0) ? (int)(layoutHeight * getFloatMarginYPercent()) : getFloatMarginY();
            // The strip holds all frames side by side along the direction, capped at the layout
            // size; three 200-pixel frames in an 800-pixel width give a 600-pixel strip.
            if (Global.equals(getDirection(), LayoutDirection.Horizontal)) {
                floatWidth = MathAssistant.min(layoutWidth, floatWidth * count);
            }
            else {
                floatHeight = MathAssistant.min(layoutHeight, floatHeight * count);
            }
            // The frames are first laid out as a grid inside a strip at origin 0,0, then shifted
            // as a group by the two alignment passes below.
            LayoutFrame[] allFrames = calculateInlineFrames(floatWidth, floatHeight, count, 0, 0);
            LayoutAlignment alignment = getAlignment();
            // Vertical pass: top alignments push the strip down by the margin, the middle row
            // centres it and ignores the margin, bottom alignments place it the margin above the
            // bottom edge.
            if ((object)alignment == (object)LayoutAlignment.TopLeft || (object)alignment == (object)LayoutAlignment.Top || (object)alignment == (object)LayoutAlignment.TopRight) {
                foreach (LayoutFrame frame in allFrames) {
                    frame.setY(frame.getY() + floatMarginY);
                }
            }
            else if ((object)alignment == (object)LayoutAlignment.Left || (object)alignment == (object)LayoutAlignment.Center || (object)alignment == (object)LayoutAlignment.Right) {
                foreach (LayoutFrame frame in allFrames) {
                    frame.setY(frame.getY() + divideByTwo(layoutHeight - floatHeight));
                }
            }
            else if ((object)alignment == (object)LayoutAlignment.BottomLeft || (object)alignment == (object)LayoutAlignment.Bottom || (object)alignment == (object)LayoutAlignment.BottomRight) {
                foreach (LayoutFrame frame in allFrames) {
                    // For example, with a 600-pixel layout, a 150-pixel strip and no margin, every
                    // frame moves down by 450.
                    frame.setY(frame.getY() + (layoutHeight - floatHeight - floatMarginY));
                }
            }
            // Horizontal pass, mirroring the vertical one; each group returns as soon as it has
            // shifted the frames, so only one offset is ever applied.
            alignment = getAlignment();
            if ((object)alignment == (object)LayoutAlignment.TopLeft || (object)alignment == (object)LayoutAlignment.Left || (object)alignment == (object)LayoutAlignment.BottomLeft) {
                foreach (LayoutFrame frame in allFrames) {
                    frame.setX(frame.getX() + floatMarginX);
                }
                return allFrames;
            }
            if ((object)alignment == (object)LayoutAlignment.Top || (object)alignment == (object)LayoutAlignment.Center || (object)alignment == (object)LayoutAlignment.Bottom) {
                foreach (LayoutFrame frame in allFrames) {
                    frame.setX(frame.getX() + divideByTwo(layoutWidth - floatWidth));
                }
                return allFrames;
            }
            if ((object)alignment == (object)LayoutAlignment.TopRight || (object)alignment == (object)LayoutAlignment.Right || (object)alignment == (object)LayoutAlignment.BottomRight) {
                foreach (LayoutFrame frame in allFrames) {
                    // For example, an 800-pixel layout, a 600-pixel strip and a 10-pixel margin
                    // shift every frame right by 190.
                    frame.setX(frame.getX() + (layoutWidth - floatWidth - floatMarginX));
                }
                return allFrames;
            }
            // Reached only for an alignment in none of the three column groups, in which case the
            // frames keep their x positions.
            return allFrames;
        }
        /// <summary>
        /// Calculate inline frames for remote streams.
        /// </summary>
        private LayoutFrame[] calculateInlineFrames (int layoutWidth, int layoutHeight, int count, int baseX, int baseY)
        {
            // Lays count frames out as a grid in the rectangle at baseX,baseY: full rows (or
            // columns) get equal cells, leftover pixels go one each to the leading cells, and the
            // last, partial row or column is laid out again into the rectangle that remains.
            java.util.ArrayList allFrames = new java.util.ArrayList();
            // Enlarging the table by one inline margin lets each cell carry a full margin that
            // calculateInlineFrame removes again, so frames are flush with the edges and exactly
            // one margin apart.
            LayoutTable layoutTable = calculateTable(layoutWidth + getInlineMargin(), layoutHeight + getInlineMargin(), count);
            int columnCount = layoutTable.getColumnCount();
            int rowCount = layoutTable.getRowCount();
            int cellWidth = layoutTable.getCellWidth();
            int cellHeight = layoutTable.getCellHeight();
            // The cell cursor starts half a margin in; calculateInlineFrame subtracts the same
            // half again, so the first frame lands exactly on baseX,baseY.
            int marginWidth = divideByTwo(getInlineMargin());
            if (Global.equals(getDirection(), LayoutDirection.Horizontal)) {
                int n = 0;
                int cellY = baseY + marginWidth;
                // Pixels left over after the floored cell heights, counting the added margin; for
                // example 601 pixels over two rows of 300 leave 1.
                int excessHeight = layoutHeight - (rowCount * cellHeight) + getInlineMargin();
                for (int row = 0; row < rowCount; row++) {
                    // Rows whose index is below the leftover count get one extra pixel, so the
                    // rows together fill the height exactly.
                    int excessY = (row >= excessHeight) ? 0 : 1;
                    int currentColumnCount = columnCount;
                    if (row == (rowCount - 1)) {
                        // Because the table uses ceil(count / columns) rows, the earlier rows
                        // always leave between 1 and columnCount frames for this last row.
                        currentColumnCount = (int)(count - n);
                    }
                    int x = baseX + marginWidth;
                    // A partial last row is not left-packed; it is handed to a nested call. With 3
                    // frames in 800x600 and no margin, the table is 2x2, the first row gives two
                    // 400x300 frames, and the last frame becomes one 800x300 frame at y 300.
                    if (row == (rowCount - 1) && rowCount > 1) {
                        int offsetX = x - marginWidth;
                        int offsetY = cellY - marginWidth;
                        // The nested rectangle keeps the full width and takes the height not used
                        // by earlier rows; it always receives fewer frames than this call, so the
                        // nesting ends.
                        ArrayListExtensions.addRange(allFrames, (object[])calculateInlineFrames(baseX + layoutWidth - offsetX, baseY + layoutHeight - offsetY, currentColumnCount, offsetX, offsetY));
                    }
                    else {
                        // Same leftover rule across the row; with 800 pixels, three columns and no
                        // margin the cells are 266, leaving 2, so the first two frames are 267
                        // wide and the third 266.
                        int excessWidth = layoutWidth - (currentColumnCount * cellWidth) + getInlineMargin();
                        for (int column = 0; column < currentColumnCount; column++) {
                            int excessX = (column >= excessWidth) ? 0 : 1;
                            // Each cell, including its extra pixel, is shrunk by the inline margin
                            // in calculateInlineFrame to form the frame.
                            LayoutFrame frame = calculateInlineFrame(x, cellY, cellWidth + excessX, cellHeight + excessY);
                            allFrames.add(frame);
                            x += (int)(cellWidth + excessX);
                            n++;
                        }
                    }
                    // Advances by the height actually used for this row, including its extra
                    // pixel, so the next row starts where this one ended.
                    cellY += (int)(cellHeight + excessY);
                }
            }
            else {
                // Vertical direction mirrors the loop above with rows and columns swapped: frames
                // fill each column top to bottom.
                int n = 0;
                int x = baseX + marginWidth;
                // Leftover width is computed once for the whole table because every column has the
                // same width.
                int excessWidth = layoutWidth - (columnCount * cellWidth) + getInlineMargin();
                for (int column = 0; column < columnCount; column++) {
                    int excessX = (column >= excessWidth) ? 0 : 1;
                    int currentRowCount = rowCount;
                    if (column == (columnCount - 1)) {
                        // The last column receives the frames not yet placed, between 1 and
                        // rowCount of them.
                        currentRowCount = (int)(count - n);
                    }
                    int cellY = baseY + marginWidth;
                    // A partial last column is laid out again in the rectangle from its left edge
                    // to the right side of the area, using the full height.
                    if (column == (columnCount - 1) && columnCount > 1) {
                        int offsetX = x - marginWidth;
                        int offsetY = cellY - marginWidth;
                        ArrayListExtensions.addRange(allFrames, (object[])calculateInlineFrames(baseX + layoutWidth - offsetX, baseY + layoutHeight - offsetY, currentRowCount, offsetX, offsetY));
                    }
                    else {
                        int excessHeight = layoutHeight - (currentRowCount * cellHeight) + getInlineMargin();
                        for (int row = 0; row < currentRowCount; row++) {
                            int excessY = (row >= excessHeight) ? 0 : 1;
                            LayoutFrame frame = calculateInlineFrame(x, cellY, cellWidth + excessX, cellHeight + excessY);
                            allFrames.add(frame);
                            cellY += (int)(cellHeight + excessY);
                            n++;
                        }
                    }
                    x += (int)(cellWidth + excessX);
                }
            }
            // Frames come out row by row for Horizontal and column by column otherwise, with the
            // nested call's frames last; a count of zero yields an empty array.
            return (LayoutFrame[])allFrames.toArray(new LayoutFrame[0]);
        }
        /// <summary>
        /// Calculate the layout table rows, columns and cell frame.
        /// </summary>
        private static LayoutTable calculateTable (int tableWidth, int tableHeight, int count)
        {
            // Tries every column count from count down to 1, with rows = ceil(count / columns),
            // and keeps the shape whose cells have the largest shorter side.
            double cellArea = 0.0;
            double columns = 1.0;
            double rows = 1.0;
            double currentColumns = count;
            // With a count of zero the loop never runs and a 1x1 table of the whole area is
            // returned.
            while (currentColumns >= 1.0) {
                double currentRows = (double)MathAssistant.ceil(count / currentColumns);
                double currentWidth = (tableWidth / currentColumns);
                double currentHeight = (tableHeight / currentRows);
                // The score is the shorter cell side, not an area. For 3 frames in 800x600: 3
                // columns score 266.7, 2 columns (2 rows) score 300, 1 column scores 200, so 2x2
                // cells of 400x300 win.
                double currentArea = (currentWidth < currentHeight) ? currentWidth : currentHeight;
                // Using >= means a tie goes to the later try, that is to fewer columns.
                if (currentArea >= cellArea) {
                    cellArea = currentArea;
                    columns = currentColumns;
                    rows = currentRows;
                }
                currentColumns -= 1.0;
            }
            // Cell sizes are floored; the caller spreads the remaining pixels over the leading
            // cells.
            int cellWidth = (int)(MathAssistant.floor(tableWidth / columns));
            return new LayoutTable((int)(columns), (int)(rows), cellWidth, (int)(MathAssistant.floor(tableHeight / rows)));
        }
        /// <summary>
        /// Calculate the layout frame given layout table cell parameters.
        /// </summary>
        private LayoutFrame calculateInlineFrame (int cellX, int cellY, int cellWidth, int cellHeight)
        {
            // Moves the cell back by half a margin and shrinks it by a full margin; with a
            // 10-pixel margin, a cell at x 5 and 405 wide becomes a frame at x 0 and 395 wide,
            // leaving a 10-pixel gap before the next frame.
            int marginWidth = divideByTwo(getInlineMargin());
            int x = cellX - marginWidth;
            int y = cellY - marginWidth;
            int width = cellWidth - getInlineMargin();
            int height = cellHeight - getInlineMargin();
            return new LayoutFrame(x, y, width, height);
        }
        /// <summary>
        /// Calculate a layout with no remote streaming.
        /// </summary>
        private static Layout getSingleLayout (int layoutWidth, int layoutHeight)
        {
            // Used when there are no remote streams; the local frame is the whole area and no
            // remote frames are assigned here.
            Layout layout = new Layout();
            layout.setLocalFrame(new LayoutFrame(0, 0, layoutWidth, layoutHeight));
            return layout;
        }
        /// <summary>
        /// Calculate layout for float with multiple streams.
        /// </summary>
        private Layout getFloatLocalLayout (int layoutWidth, int layoutHeight, int remoteCount)
        {
            Layout layout = new Layout();
            // The local frame is the one-frame float strip, and the remote grid spans the entire
            // area, so the local frame sits on top of the remotes.
            layout.setLocalFrame(calculateFloatFrame(layoutWidth, layoutHeight));
            layout.setRemoteFrames(calculateInlineFrames(layoutWidth, layoutHeight, remoteCount, 0, 0));
            return layout;
        }
        /// <summary>
        /// Calculate a layout with remote streaming with single or multiple streams.
        /// </summary>
        private Layout getFloatRemoteLayout (int layoutWidth, int layoutHeight, int remoteCount)
        {
            Layout layout = new Layout();
            // The local frame fills the area while the remotes share a single float strip sized by
            // the float settings.
            layout.setLocalFrame(calculateFillFrame(layoutWidth, layoutHeight));
            layout.setRemoteFrames(calculateFloatFrames(layoutWidth, layoutHeight, remoteCount));
            return layout;
        }
        /// <summary>
        /// Calculate block layout with single or multiple streams.
        /// </summary>
        private Layout getBlockLayout (int layoutWidth, int layoutHeight, int remoteCount)
        {
            // calculateBlockFrame reports the resolved margins through the holders, because they
            // are needed here to size the remote area but are not part of the block frame.
            int marginX = 0, marginY = 0;
            IntegerHolder marginXHolder = new IntegerHolder(marginX), marginYHolder = new IntegerHolder(marginY);
            LayoutFrame localFrame = calculateBlockFrame(layoutWidth, layoutHeight, marginXHolder, marginYHolder);
            marginX = marginXHolder.getValue();
            marginY = marginYHolder.getValue();
            LayoutFrame blockFrame = localFrame;
            java.util.ArrayList remoteFrames = new java.util.ArrayList();
            // Centre alignment puts half the remotes (rounded down) on one side of the block and
            // the rest on the other; 5 remotes give 2 and 3, and 1 remote gives 0 and 1.
            if (Global.equals(getAlignment(), LayoutAlignment.Center)) {
                int firstCount = divideByTwo(remoteCount);
                int lastCount = remoteCount - firstCount;
                int baseX = 0;
                int baseY = 0;
                // Vertical direction uses the regions left and right of the block. With 800
                // pixels, a 200-pixel block and no margin, each region is 300 wide and the second
                // begins at x 500.
                if (Global.equals(getDirection(), LayoutDirection.Vertical)) {
                    int blockWidth = blockFrame.getWidth() + marginX + marginX;
                    // layoutWidth is reused as the width of one side region from here on, so both
                    // grid calls below receive that smaller width.
                    layoutWidth = divideByTwo(layoutWidth - blockWidth);
                    baseX = (int)(layoutWidth + blockWidth);
                }
                else {
                    // Any other direction uses the regions above and below the block, computed the
                    // same way from the heights.
                    int blockHeight = blockFrame.getHeight() + marginY + marginY;
                    layoutHeight = divideByTwo(layoutHeight - blockHeight);
                    baseY = (int)(layoutHeight + blockHeight);
                }
                // Skipping empty groups avoids laying out a grid of zero frames when only one
                // remote stream exists.
                if (firstCount > 0) {
                    ArrayListExtensions.addRange(remoteFrames, (object[])calculateInlineFrames(layoutWidth, layoutHeight, firstCount, 0, 0));
                }
                if (lastCount > 0) {
                    ArrayListExtensions.addRange(remoteFrames, (object[])calculateInlineFrames(layoutWidth, layoutHeight, lastCount, baseX, baseY));
                }
            }
            else {
                int baseX = 0;
                int baseY = 0;
                // Outside centre alignment the margin is added once, as the gap between the block
                // and the single remote region.
                int blockWidth = blockFrame.getWidth() + marginX;
                int blockHeight = blockFrame.getHeight() + marginY;
                // Top: the block is at the top, so the remotes start below it and the remaining
                // height is the layout minus the block and its margin.
                if (Global.equals(getAlignment(), LayoutAlignment.Top)) {
                    baseY = blockHeight;
                    layoutHeight -= blockHeight;
                }
                else if (Global.equals(getAlignment(), LayoutAlignment.Bottom)) {
                    // Bottom: the remotes keep y 0 and only lose the block's height and margin at
                    // the bottom.
                    layoutHeight -= blockHeight;
                }
                else if (Global.equals(getAlignment(), LayoutAlignment.Left)) {
                    baseX = blockWidth;
                    layoutWidth -= blockWidth;
                }
                else if (Global.equals(getAlignment(), LayoutAlignment.Right)) {
                    layoutWidth -= blockWidth;
                }
                else {
                    // Corner alignments depend on the direction: Vertical places the remotes
                    // beside the block, to its right for the left corners; otherwise they go above
                    // or below, below for the top corners.
                    if (Global.equals(getDirection(), LayoutDirection.Vertical)) {
                        if (Global.equals(getAlignment(), LayoutAlignment.TopLeft) || Global.equals(getAlignment(), LayoutAlignment.BottomLeft)) {
                            baseX = blockWidth;
                        }
                        layoutWidth -= blockWidth;
                    }
                    else {
                        if (Global.equals(getAlignment(), LayoutAlignment.TopLeft) || Global.equals(getAlignment(), LayoutAlignment.TopRight)) {
                            baseY = blockHeight;
                        }
                        layoutHeight -= blockHeight;
                    }
                }
                ArrayListExtensions.addRange(remoteFrames, (object[])calculateInlineFrames(layoutWidth, layoutHeight, remoteCount, baseX, baseY));
            }
            Layout layout = new Layout();
            layout.setLocalFrame(blockFrame);
            layout.setRemoteFrames((LayoutFrame[])remoteFrames.toArray(new LayoutFrame[0]));
            return layout;
        }
        /// <summary>
        /// Calculate an inline layout with single or multiple streams.
        /// </summary>
        private Layout getInlineLayout (int layoutWidth, int layoutHeight, int remoteCount)
        {
            // One extra grid cell is requested for the local stream; the alignment selects which
            // cell it takes, and the rest become the remote frames.
            LayoutFrame[] remoteFrames = calculateInlineFrames(layoutWidth, layoutHeight, remoteCount + 1, 0, 0);
            int localIndex = 0;
            if (Global.equals(getAlignment(), LayoutAlignment.TopLeft)) {
                localIndex = 0;
            }
            else if (Global.equals(getAlignment(), LayoutAlignment.Top)) {
                // Takes the middle of the top row, with the floor favouring the right of two; four
                // frames in a 2x2 grid give index 1, the top-right frame.
                int[] indexes = getTopRowIndexes(remoteFrames);
                localIndex = indexes[divideByTwo(ArrayExtensions.getLength(indexes))];
            }
            else if (Global.equals(getAlignment(), LayoutAlignment.TopRight)) {
                if (Global.equals(getDirection(), LayoutDirection.Horizontal)) {
                    int[] indexes = getTopRowIndexes(remoteFrames);
                    // Horizontal grids fill rows left to right, so the last top-row index is the
                    // rightmost frame in that row.
                    localIndex = indexes[(int)(ArrayExtensions.getLength(indexes) - 1)];
                }
                else {
                    int[] indexes = getRightColumnIndexes(remoteFrames);
                    // The first index found in the rightmost column is the earliest frame there in
                    // the output order.
                    localIndex = indexes[0];
                }
            }
            else if (Global.equals(getAlignment(), LayoutAlignment.Left)) {
                int[] indexes = getLeftColumnIndexes(remoteFrames);
                localIndex = indexes[divideByTwo(ArrayExtensions.getLength(indexes))];
            }
            else if (Global.equals(getAlignment(), LayoutAlignment.Center)) {
                if (Global.equals(getDirection(), LayoutDirection.Horizontal)) {
                    // The centre row is the row whose y is nearest the midpoint of all y values;
                    // its middle frame is chosen.
                    int[] indexes = getCenterRowIndexes(remoteFrames);
                    localIndex = indexes[divideByTwo(ArrayExtensions.getLength(indexes))];
                }
                else {
                    int[] indexes = getCenterColumnIndexes(remoteFrames);
                    localIndex = indexes[divideByTwo(ArrayExtensions.getLength(indexes))];
                }
            }
            else if (Global.equals(getAlignment(), LayoutAlignment.Right)) {
                int[] indexes = getRightColumnIndexes(remoteFrames);
                localIndex = indexes[divideByTwo(ArrayExtensions.getLength(indexes))];
            }
            else if (Global.equals(getAlignment(), LayoutAlignment.BottomLeft)) {
                if (Global.equals(getDirection(), LayoutDirection.Horizontal)) {
                    int[] indexes = getBottomRowIndexes(remoteFrames);
                    // Horizontal direction takes the first frame of the bottom row; Vertical takes
                    // the last frame of the left column.
                    localIndex = indexes[0];
                }
                else {
                    int[] indexes = getLeftColumnIndexes(remoteFrames);
                    localIndex = indexes[(int)(ArrayExtensions.getLength(indexes) - 1)];
                }
            }
            else if (Global.equals(getAlignment(), LayoutAlignment.Bottom)) {
                int[] indexes = getBottomRowIndexes(remoteFrames);
                localIndex = indexes[divideByTwo(ArrayExtensions.getLength(indexes))];
            }
            else if (Global.equals(getAlignment(), LayoutAlignment.BottomRight)) {
                // The last frame in the output order is used here without looking at positions; an
                // alignment matched by no branch keeps index 0.
                localIndex = ArrayExtensions.getLength((object[])remoteFrames) - 1;
            }
            Layout layout = new Layout();
            layout.setLocalFrame(remoteFrames[localIndex]);
            // The chosen frame is removed and the remaining frames keep their order as the remote
            // frames.
            layout.setRemoteFrames(spliceLayoutFrame(remoteFrames, localIndex));
            return layout;
        }

        /// <summary>
        /// Transform the supplied frame (by reference) with the supplied origin, layout width and layout height.
        /// </summary>
        internal static void transformFrame (LayoutFrame frame, LayoutOrigin origin, int layoutWidth, int layoutHeight)
        {
            // Mirrors a frame computed in top-left coordinates into the requested origin; the
            // frame is changed in place and origins other than the three named here leave it as it
            // is.
            int mirrorX = 0, mirrorY = 0;
            LayoutOrigin selectedOrigin = origin;
            // Origins are compared by reference, like the alignments elsewhere in the class.
            if ((object)selectedOrigin == (object)LayoutOrigin.TopRight) {
                mirrorX = 1;
            }
            else if ((object)selectedOrigin == (object)LayoutOrigin.BottomRight) {
                mirrorX = 1;
                mirrorY = 1;
            }
            else if ((object)selectedOrigin == (object)LayoutOrigin.BottomLeft) {
                mirrorY = 1;
            }
            if (mirrorX != 0) {
                // Mirroring keeps the frame's size; in an 800-pixel layout, a frame at x 600 and
                // 200 wide moves to x 0.
                frame.setX(layoutWidth - frame.getX() - frame.getWidth());
            }
            if (mirrorY != 0) {
                frame.setY(layoutHeight - frame.getY() - frame.getHeight());
            }
        }
        /// <summary>
        /// Calculate the block frame.
        /// </summary>
        private LayoutFrame calculateBlockFrame (int layoutWidth, int layoutHeight, IntegerHolder marginX, IntegerHolder marginY)
        {
            // As with the float defaults, a 25 percent block size is written back into the preset
            // when both halves are zero.
            if (getBlockWidth() == 0 && getBlockWidthPercent() == 0.0) {
                setBlockWidthPercent(0.25);
            }
            if (getBlockHeight() == 0 && getBlockHeightPercent() == 0.0) {
                setBlockHeightPercent(0.25);
            }
            // With 800x600 and 2/3 fractions the block is 533 by 400, since each product is
            // truncated.
            int blockWidth = (getBlockWidth() <= 0) ? (int)(layoutWidth * getBlockWidthPercent()) : getBlockWidth();
            int blockHeight = (getBlockHeight() <= 0) ? (int)(layoutHeight * getBlockHeightPercent()) : getBlockHeight();
            // The resolved margins go only to the caller; margins with zero pixels and a zero
            // fraction are zero.
            marginX.setValue((getBlockMarginX() <= 0) ? (int)(layoutWidth * getBlockMarginXPercent()) : getBlockMarginX());
            marginY.setValue((getBlockMarginY() <= 0) ? (int)(layoutHeight * getBlockMarginYPercent()) : getBlockMarginY());
            int blockX = 0;
            LayoutAlignment alignment = getAlignment();
            // Top, Center and Bottom centre the block horizontally, for example floor((800 - 533)
            // / 2) = 133; right alignments put it flush right and the rest flush left.
            if ((object)alignment == (object)LayoutAlignment.Top || (object)alignment == (object)LayoutAlignment.Center || (object)alignment == (object)LayoutAlignment.Bottom) {
                blockX = divideByTwo(layoutWidth - blockWidth);
            }
            else if ((object)alignment == (object)LayoutAlignment.TopRight || (object)alignment == (object)LayoutAlignment.Right || (object)alignment == (object)LayoutAlignment.BottomRight) {
                blockX = layoutWidth - blockWidth;
            }
            else {
                blockX = 0;
            }
            int blockY = 0;
            alignment = getAlignment();
            // The same three-way rule on y: middle alignments centre, bottom alignments go flush
            // to the bottom edge, and the rest stay at the top.
            if ((object)alignment == (object)LayoutAlignment.Left || (object)alignment == (object)LayoutAlignment.Center || (object)alignment == (object)LayoutAlignment.Right) {
                blockY = divideByTwo(layoutHeight - blockHeight);
            }
            else if ((object)alignment == (object)LayoutAlignment.BottomLeft || (object)alignment == (object)LayoutAlignment.Bottom || (object)alignment == (object)LayoutAlignment.BottomRight) {
                blockY = layoutHeight - blockHeight;
            }
            else {
                blockY = 0;
            }
            return new LayoutFrame(blockX, blockY, blockWidth, blockHeight);
        }
        /// <summary>
        /// Get the y max of the supplied frames.
        /// </summary>
        private static int getYMax (LayoutFrame[] frames)
        {
            if (ArrayExtensions.getLength((object[])frames) == 0) {
                return frames[0].getY();
            }
            // Scans every frame and keeps the largest top edge; getBottomRowIndexes then matches
            // frames with exactly this y.
            int yMax = frames[0].getY();
            for (int i = 1; i < ArrayExtensions.getLength((object[])frames); i++) {
                LayoutFrame frame = frames[i];
                if (frame.getY() > yMax) {
                    yMax = frame.getY();
                }
            }
            return yMax;
        }
        /// <summary>
        /// Get the x mid of the supplied frames.
        /// </summary>
        private static int getXMid (LayoutFrame[] frames)
        {
            // Returns the x of a real frame rather than the raw midpoint, so
            // getCenterColumnIndexes always finds at least one frame with that x.
            int xMin = getXMin(frames);
            int xMax = getXMax(frames);
            if (xMin == xMax) {
                return xMin;
            }
            // The midpoint is floored, and the frame whose x is nearest wins; with x values 0, 266
            // and 533 the midpoint 266 matches the second frame, and ties keep the earlier frame.
            int xMid = divideByTwo(xMin + xMax);
            int xBest = frames[0].getX();
            int xDiffBest = MathAssistant.abs((int)(xMid - xBest));
            for (int i = 1; i < ArrayExtensions.getLength((object[])frames); i++) {
                LayoutFrame frame = frames[i];
                int xDiff = MathAssistant.abs((int)(xMid - frame.getX()));
                if (xDiff < xDiffBest) {
                    xBest = frame.getX();
                    xDiffBest = xDiff;
                }
            }
            return xBest;
        }
        /// <summary>
        /// Get the y mid of the supplied frames.
        /// </summary>
        private static int getYMid (LayoutFrame[] frames)
        {
            int yMin = getYMin(frames);
            int yMax = getYMax(frames);
            if (yMin == yMax) {
                return yMin;
            }
            // Same nearest-to-midpoint rule on y, so getCenterRowIndexes always matches at least
            // one frame.
            int yMid = divideByTwo(yMin + yMax);
            int yBest = frames[0].getY();
            int yDiffBest = MathAssistant.abs((int)(yMid - yBest));
            for (int i = 1; i < ArrayExtensions.getLength((object[])frames); i++) {
                LayoutFrame frame = frames[i];
                int yDiff = MathAssistant.abs((int)(yMid - frame.getY()));
                if (yDiff < yDiffBest) {
                    yBest = frame.getY();
                    yDiffBest = yDiff;
                }
            }
            return yBest;
        }
        /// <summary>
        /// Calculate the local float frame.
        /// </summary>
        private LayoutFrame calculateFloatFrame (int layoutWidth, int layoutHeight)
        {
            // Positions a single frame as a one-frame float strip; with defaults and 800x600 it
            // becomes 200x150 at 600,450 for BottomRight and no margin.
            LayoutFrame[] dockFrames = calculateFloatFrames(layoutWidth, layoutHeight, 1);
            return dockFrames[0];
        }
        /// <summary>
        /// Calculate a fill frame.
        /// </summary>
        private LayoutFrame calculateFillFrame (int layoutWidth, int layoutHeight)
        {
            // The whole area, starting at 0,0.
            return new LayoutFrame(0, 0, layoutWidth, layoutHeight);
        }
        /// <summary>
        /// Get top row indexes.
        /// </summary>
        private int[] getTopRowIndexes (LayoutFrame[] frames)
        {
            // Two passes, one to count and one to fill, return in ascending order the indexes of
            // frames whose y equals the smallest top edge exactly.
            int yMin = getYMin(frames);
            int length = 0;
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getY() == yMin) {
                    length++;
                }
            }
            int j = 0;
            int[] result = new int[length];
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getY() == yMin) {
                    result[j++] = i;
                }
            }
            return result;
        }
        /// <summary>
        /// Get right column indexes.
        /// </summary>
        private int[] getRightColumnIndexes (LayoutFrame[] frames)
        {
            // Matches on the exact largest x, so frames in a last row laid out with different
            // widths may not line up with a full column.
            int xMax = getXMax(frames);
            int length = 0;
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getX() == xMax) {
                    length++;
                }
            }
            int j = 0;
            int[] result = new int[length];
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getX() == xMax) {
                    result[j++] = i;
                }
            }
            return result;
        }
        /// <summary>
        /// Get left column indexes.
        /// </summary>
        private int[] getLeftColumnIndexes (LayoutFrame[] frames)
        {
            int xMin = getXMin(frames);
            int length = 0;
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getX() == xMin) {
                    length++;
                }
            }
            int j = 0;
            int[] result = new int[length];
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getX() == xMin) {
                    result[j++] = i;
                }
            }
            return result;
        }
        /// <summary>
        /// Get center row indexes.
        /// </summary>
        private int[] getCenterRowIndexes (LayoutFrame[] frames)
        {
            // The y chosen by getYMid belongs to some frame, so the result is never empty for a
            // non-empty input.
            int yMid = getYMid(frames);
            int length = 0;
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getY() == yMid) {
                    length++;
                }
            }
            int j = 0;
            int[] result = new int[length];
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getY() == yMid) {
                    result[j++] = i;
                }
            }
            return result;
        }
        /// <summary>
        /// Get center column indexes.
        /// </summary>
        private int[] getCenterColumnIndexes (LayoutFrame[] frames)
        {
            int xMid = getXMid(frames);
            int length = 0;
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getX() == xMid) {
                    length++;
                }
            }
            int j = 0;
            int[] result = new int[length];
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getX() == xMid) {
                    result[j++] = i;
                }
            }
            return result;
        }
        /// <summary>
        /// Get bottom row indexes.
        /// </summary>
        private int[] getBottomRowIndexes (LayoutFrame[] frames)
        {
            int yMax = getYMax(frames);
            int length = 0;
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getY() == yMax) {
                    length++;
                }
            }
            int j = 0;
            int[] result = new int[length];
            for (int i = 0; i < ArrayExtensions.getLength((object[])frames); i++) {
                if (frames[i].getY() == yMax) {
                    result[j++] = i;
                }
            }
            return result;
        }
        /// <summary>
        /// Splice an index from the supplied array.
        /// </summary>
        private static LayoutFrame[] spliceLayoutFrame (LayoutFrame[] frames, int index)
        {
            // Joins the frames before the index with those after it; removing index 1 from four
            // frames leaves the frames at 0, 2 and 3.
            int rightIndex = index + 1;
            return mergeLayoutFrames(takeLayoutFrames(frames, 0, index), takeLayoutFrames(frames, rightIndex, (int)(ArrayExtensions.getLength((object[])frames) - rightIndex)));
        }
        /// <summary>
        /// Get the x min of the supplied frames.
        /// </summary>
        private static int getXMin (LayoutFrame[] frames)
        {
            if (ArrayExtensions.getLength((object[])frames) == 0) {
                return frames[0].getX();
            }
            int xMin = frames[0].getX();
            for (int i = 1; i < ArrayExtensions.getLength((object[])frames); i++) {
                LayoutFrame frame = frames[i];
                if (frame.getX() < xMin) {
                    xMin = frame.getX();
                }
            }
            return xMin;
        }
        /// <summary>
        /// Get the x max of the supplied frames.
        /// </summary>
        private static int getXMax (LayoutFrame[] frames)
        {
            if (ArrayExtensions.getLength((object[])frames) == 0) {
                return frames[0].getX();
            }
            int xMax = frames[0].getX();
            for (int i = 1; i < ArrayExtensions.getLength((object[])frames); i++) {
                LayoutFrame frame = frames[i];
                if (frame.getX() > xMax) {
                    xMax = frame.getX();
                }
            }
            return xMax;
        }
        /// <summary>
        /// Get the y min of the supplied frames.
        /// </summary>
        private static int getYMin (LayoutFrame[] frames)
        {
            if (ArrayExtensions.getLength((object[])frames) == 0) {
                return frames[0].getY();
            }
            int yMin = frames[0].getY();
            for (int i = 1; i < ArrayExtensions.getLength((object[])frames); i++) {
                LayoutFrame frame = frames[i];
                if (frame.getY() < yMin) {
                    yMin = frame.getY();
                }
            }
            return yMin;
        }
        /// <summary>
        /// Take a layout frame array from a given index and for a given count or length.
        /// </summary>
        private static LayoutFrame[] takeLayoutFrames (LayoutFrame[] frames, int start, int length)
        {
            // Copies length entries starting at start; a length of zero yields an empty array.
            LayoutFrame[] array = new LayoutFrame[length];
            for (int i = 0; i < ArrayExtensions.getLength((object[])array); i++) {
                array[i] = frames[start + i];
            }
            return array;
        }
        /// <summary>
        /// Merge two layout frame arrays.
        /// </summary>
        private static LayoutFrame[] mergeLayoutFrames (LayoutFrame[] firstFrames, LayoutFrame[] lastFrames)
        {
            // The first array's entries come first, followed by the second's, each in their
            // original order.
            int firstCount = ArrayExtensions.getLength((object[])firstFrames);
            int lastCount = ArrayExtensions.getLength((object[])lastFrames);
            LayoutFrame[] array = new LayoutFrame[firstCount + lastCount];
            for (int i = 0; i < firstCount; i++) {
                array[i] = firstFrames[i];
            }
            for (int i = 0; i < lastCount; i++) {
                array[i + firstCount] = lastFrames[i];
            }
            return array;
        }

        /// <summary>
        /// Apply a preset to this preset.
        /// </summary>
        public virtual void applyPreset (LayoutPreset preset)
        {
            // Copies the three enums, then resets every size and margin before copying, so values
            // set on this preset but absent from the source do not survive.
            setMode(preset.getMode());
            setDirection(preset.getDirection());
            setAlignment(preset.getAlignment());
            setFloatWidth(0);
            setFloatHeight(0);
            setFloatMarginX(0);
            setFloatMarginY(0);
            setFloatWidthPercent(0.0);
            setFloatHeightPercent(0.0);
            setFloatMarginXPercent(0.0);
            setFloatMarginYPercent(0.0);
            setBlockWidth(0);
            setBlockHeight(0);
            setBlockMarginX(0);
            setBlockMarginY(0);
            setBlockWidthPercent(0.0);
            setBlockHeightPercent(0.0);
            setBlockMarginXPercent(0.0);
            setBlockMarginYPercent(0.0);
            setInlineMargin(0);
            // Only positive values are copied; since the source's setters keep at most one half of
            // each pair non-zero, at most one half per pair is set here, and negative pixel values
            // end up as zero.
            if (preset.getFloatWidth() > 0) {
                setFloatWidth(preset.getFloatWidth());
            }
            if (preset.getFloatHeight() > 0) {
                setFloatHeight(preset.getFloatHeight());
            }
            if (preset.getFloatMarginX() > 0) {
                setFloatMarginX(preset.getFloatMarginX());
            }
            if (preset.getFloatMarginY() > 0) {
                setFloatMarginY(preset.getFloatMarginY());
            }
            if (preset.getFloatWidthPercent() > 0.0) {
                setFloatWidthPercent(preset.getFloatWidthPercent());
            }
            if (preset.getFloatHeightPercent() > 0.0) {
                setFloatHeightPercent(preset.getFloatHeightPercent());
            }
            if (preset.getFloatMarginXPercent() > 0.0) {
                setFloatMarginXPercent(preset.getFloatMarginXPercent());
            }
            if (preset.getFloatMarginYPercent() > 0.0) {
                setFloatMarginYPercent(preset.getFloatMarginYPercent());
            }
            if (preset.getBlockWidth() > 0) {
                setBlockWidth(preset.getBlockWidth());
            }
            if (preset.getBlockHeight() > 0) {
                setBlockHeight(preset.getBlockHeight());
            }
            if (preset.getBlockMarginX() > 0) {
                setBlockMarginX(preset.getBlockMarginX());
            }
            if (preset.getBlockMarginY() > 0) {
                setBlockMarginY(preset.getBlockMarginY());
            }
            if (preset.getBlockWidthPercent() > 0.0) {
                setBlockWidthPercent(preset.getBlockWidthPercent());
            }
            if (preset.getBlockHeightPercent() > 0.0) {
                setBlockHeightPercent(preset.getBlockHeightPercent());
            }
            if (preset.getBlockMarginXPercent() > 0.0) {
                setBlockMarginXPercent(preset.getBlockMarginXPercent());
            }
            if (preset.getBlockMarginYPercent() > 0.0) {
                setBlockMarginYPercent(preset.getBlockMarginYPercent());
            }
            if (preset.getInlineMargin() > 0) {
                setInlineMargin(preset.getInlineMargin());
            }
        }
        /// <summary>
        /// Calculate layout given the layout width, height, remote count and origin.
        /// </summary>
        public virtual Layout calculateLayout (int layoutWidth, int layoutHeight, int remoteCount, LayoutOrigin origin)
        {
            // Negative dimensions become zero; the frames and the reported width and height both
            // use the clamped values.
            if (layoutWidth < 0) {
                layoutWidth = 0;
            }
            if (layoutHeight < 0) {
                layoutHeight = 0;
            }
            Layout layout = null;
            // A remote count of zero always gives the single full-area layout, whatever the mode.
            if (remoteCount == 0) {
                layout = getSingleLayout(layoutWidth, layoutHeight);
            }
            else {
                if (Global.equals(getMode(), LayoutMode.FloatLocal)) {
                    layout = getFloatLocalLayout(layoutWidth, layoutHeight, remoteCount);
                }
                else if (Global.equals(getMode(), LayoutMode.FloatRemote)) {
                    layout = getFloatRemoteLayout(layoutWidth, layoutHeight, remoteCount);
                }
                else if (Global.equals(getMode(), LayoutMode.Block)) {
                    layout = getBlockLayout(layoutWidth, layoutHeight, remoteCount);
                }
                else {
                    // Any mode other than the three above, including Inline, uses the grid in
                    // which the local stream takes one cell.
                    layout = getInlineLayout(layoutWidth, layoutHeight, remoteCount);
                }
            }
            // All strategies compute frames in top-left coordinates; mirroring is applied only
            // here, once per frame, after the strategy has finished.
            transformFrame(layout.getLocalFrame(), origin, layoutWidth, layoutHeight);
            LayoutFrame[] remoteFrames = layout.getRemoteFrames();
            foreach (LayoutFrame frame in remoteFrames) {
                transformFrame(frame, origin, layoutWidth, layoutHeight);
            }
            // The layout records the clamped size and the origin that was used for mirroring.
            layout.setWidth(layoutWidth);
            layout.setHeight(layoutHeight);
            layout.setOrigin(origin);
            return layout;
        }
        /// <summary>
        /// Copy this preset to another preset.
        /// </summary>
        public virtual void copyToPreset (LayoutPreset preset)
        {
            // The reverse of applyPreset: the target is reset completely, then receives this
            // preset's enums and only its positive sizes and margins.
            preset.setMode(getMode());
            preset.setDirection(getDirection());
            preset.setAlignment(getAlignment());
            preset.setFloatWidth(0);
            preset.setFloatHeight(0);
            preset.setFloatMarginX(0);
            preset.setFloatMarginY(0);
            preset.setFloatWidthPercent(0.0);
            preset.setFloatHeightPercent(0.0);
            preset.setFloatMarginXPercent(0.0);
            preset.setFloatMarginYPercent(0.0);
            preset.setBlockWidth(0);
            preset.setBlockHeight(0);
            preset.setBlockMarginX(0);
            preset.setBlockMarginY(0);
            preset.setBlockWidthPercent(0.0);
            preset.setBlockHeightPercent(0.0);
            preset.setBlockMarginXPercent(0.0);
            preset.setBlockMarginYPercent(0.0);
            preset.setInlineMargin(0);
            if (getFloatWidth() > 0) {
                preset.setFloatWidth(getFloatWidth());
            }
            if (getFloatHeight() > 0) {
                preset.setFloatHeight(getFloatHeight());
            }
            if (getFloatMarginX() > 0) {
                preset.setFloatMarginX(getFloatMarginX());
            }
            if (getFloatMarginY() > 0) {
                preset.setFloatMarginY(getFloatMarginY());
            }
            if (getFloatWidthPercent() > 0.0) {
                preset.setFloatWidthPercent(getFloatWidthPercent());
            }
            if (getFloatHeightPercent() > 0.0) {
                preset.setFloatHeightPercent(getFloatHeightPercent());
            }
            if (getFloatMarginXPercent() > 0.0) {
                preset.setFloatMarginXPercent(getFloatMarginXPercent());
            }
            if (getFloatMarginYPercent() > 0.0) {
                preset.setFloatMarginYPercent(getFloatMarginYPercent());
            }
            if (getBlockWidth() > 0) {
                preset.setBlockWidth(getBlockWidth());
            }
            if (getBlockHeight() > 0) {
                preset.setBlockHeight(getBlockHeight());
            }
            if (getBlockMarginX() > 0) {
                preset.setBlockMarginX(getBlockMarginX());
            }
            if (getBlockMarginY() > 0) {
                preset.setBlockMarginY(getBlockMarginY());
            }
            if (getBlockWidthPercent() > 0.0) {
                preset.setBlockWidthPercent(getBlockWidthPercent());
            }
            if (getBlockHeightPercent() > 0.0) {
                preset.setBlockHeightPercent(getBlockHeightPercent());
            }
            if (getBlockMarginXPercent() > 0.0) {
                preset.setBlockMarginXPercent(getBlockMarginXPercent());
            }
            if (getBlockMarginYPercent() > 0.0) {
                preset.setBlockMarginYPercent(getBlockMarginYPercent());
            }
            if (getInlineMargin() > 0) {
                preset.setInlineMargin(getInlineMargin());
            }
        }

        /// <summary>
        /// Get the Hangout layout preset.
        /// </summary>
        public static LayoutPreset getGoogleHangouts ()
        {
            // Mobile form: the local stream fills the area and the remotes share a strip a quarter
            // of each dimension, 10 pixels above the bottom edge at the right, with 5 pixels
            // between remote frames.
            if (Platform.getInstance().getIsMobile()) {
                LayoutPreset preset = new LayoutPreset();
                preset.setMode(LayoutMode.FloatRemote);
                preset.setAlignment(LayoutAlignment.BottomRight);
                preset.setFloatMarginX(0);
                preset.setFloatMarginY(10);
                preset.setFloatWidthPercent(0.25);
                preset.setFloatHeightPercent(0.25);
                preset.setInlineMargin(5);
                return preset;
            }
            else {
                // Other platforms: a block two-thirds of each dimension centred at the top, with
                // the remotes in the band below it; for 800x600 the block is 533x400 at 133,0 and
                // the remotes share 800x200 from y 400.
                LayoutPreset preset = new LayoutPreset();
                preset.setMode(LayoutMode.Block);
                preset.setAlignment(LayoutAlignment.Top);
                preset.setBlockWidthPercent(0.666666666666667);
                preset.setBlockHeightPercent(0.666666666666667);
                preset.setInlineMargin(0);
                return preset;
            }
        }
        /// <summary>
        /// Get FaceTime layout preset.
        /// </summary>
        public static LayoutPreset getFacetime ()
        {
            // The local stream floats a quarter of each dimension, 10 pixels in from the
            // bottom-right corner, over a grid of remotes filling the area; at 800x600 it is
            // 200x150 at 590,440.
            LayoutPreset preset = new LayoutPreset();
            preset.setMode(LayoutMode.FloatLocal);
            preset.setAlignment(LayoutAlignment.BottomRight);
            preset.setFloatMarginX(10);
            preset.setFloatMarginY(10);
            preset.setFloatWidthPercent(0.25);
            preset.setFloatHeightPercent(0.25);
            preset.setInlineMargin(0);
            return preset;
        }
        /// <summary>
        /// Get the Skype layout preset.
        /// </summary>
        public static LayoutPreset getSkype ()
        {
            // Mobile platforms use the same floating-local preset as getFacetime.
            if (Platform.getInstance().getIsMobile()) {
                return getFacetime();
            }
            else {
                // Other platforms: a block a third of each dimension centred on the bottom edge,
                // with remotes laid out in the area above it, which is reduced by the block height
                // plus the 10-pixel margin; at 600 pixels the height fraction gives 199.99...,
                // which truncates to 199.
                LayoutPreset preset = new LayoutPreset();
                preset.setMode(LayoutMode.Block);
                preset.setDirection(LayoutDirection.Horizontal);
                preset.setAlignment(LayoutAlignment.Bottom);
                preset.setBlockMarginX(10);
                preset.setBlockMarginY(10);
                preset.setBlockWidthPercent(0.333333333333333);
                preset.setBlockHeightPercent(0.333333333333333);
                preset.setInlineMargin(10);
                return preset;
            }
        }
    }
}
