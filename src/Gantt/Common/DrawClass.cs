/*
 * Draws two kinds of report blocks onto a caller's Graphics. The first is a header box of name and
 * value pairs laid out in a grid. The second is a titled table whose column widths are measured
 * from its titles and cells, and whose last column can show a tick or a cross. Each entry point
 * has an overload that also returns the width it used. drawTable stores the Graphics and the
 * measured columns in fields and runs initColumn, drawTag, drawTitle and drawItem in that order.
 * Brushes, pens, fonts and formats are made once in the constructor and released by Dispose.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
    /// <summary>
    /// 画图工具类
    /// </summary>
    public class DrawClass : IDisposable
    {
        //列项的集合
        private ColumnTitle[] titleArray;

        //画板色彩及初始化
        private Graphics myGraphics;//表格画板
        /// <summary>
        /// Holds the Graphics of the latest drawTopRectangle call.
        /// </summary>
        private Graphics topRecGraph;//头部画板

        private Color topCor;//头部标题颜色
        private Color topConCor;//头部内容背景
        private Color itemCor;//表格内容颜色

        /// <summary>
        /// Right-edge x of the table, set by drawTitle. drawItem uses it to end its horizontal
        /// lines, so drawTitle must run first.
        /// </summary>
        private int width = 0;//横向长度集
        //设置边距属性
        private StringFormat titleFormat = null;
        private StringFormat itemFormat = null;
        private SolidBrush topBrush = null;
        private SolidBrush topcontBrush = null;
        private Pen topPen = null;
        private SolidBrush tagBrush = null;
        private SolidBrush bgBrush = null;
        private SolidBrush titleBrush = null;
        private SolidBrush itemBrush = null;
        private Pen linPen = null;
        private Pen boolPen = null;

        //设置字体
        private Font titleFont = null;
        private Font itemFont = null;
        private Font tagFont = null;

        /// <summary>
        /// Every GDI object used for drawing is created here and released by Dispose. itemFormat
        /// keeps default alignment, while titles are centred.
        /// </summary>
        public DrawClass()
        {
            titleFormat = new StringFormat();
            titleFormat.Alignment = StringAlignment.Center;
            itemFormat = new StringFormat();
            topCor = Color.FromArgb(86,131,180);
            topBrush = new SolidBrush(topCor);
            topConCor = Color.FromArgb(255, 227, 117);
            topcontBrush = new SolidBrush(topConCor);
            topPen = new Pen(Color.LightGray, 1);
            tagBrush = new SolidBrush(Color.Wheat);
            bgBrush = new SolidBrush(Color.White);
            titleBrush = new SolidBrush(Color.Black);
            itemCor = Color.FromArgb(0x99, 0, 0);
            itemBrush = new SolidBrush(itemCor);
            linPen = new Pen(Color.Black, 1);
            boolPen = new Pen(itemCor);
            titleFont = new Font("宋体", 9, FontStyle.Bold);
            itemFont = new Font("宋体", 9, FontStyle.Regular);
            tagFont = new Font("宋体", 10, FontStyle.Regular);
        }

        #region 绘片头表格方法

        /// <summary>
        /// 绘制摘要
        /// </summary>
        public void drawTopRectangle(Graphics g, int x, int y, string[,] itemName, string[,] itemValue, Rectangle rectClient, int nTableWidth)
        {
            int nTopWidth = 0;
            this.drawTopRectangle(g, x, y, itemName, itemValue, out nTopWidth, rectClient, nTableWidth);
        }

        /// <summary>
        /// Widths are first counted in characters, then scaled to 15 px per character plus 5 px per
        /// column gap. Rows are 20 px with 4 px between them. wintopWidth returns the box width
        /// before any widening to nTableWidth.
        /// </summary>
        public void drawTopRectangle(Graphics g, int x, int y, string[,] itemName, string[,] itemValue, out int wintopWidth, Rectangle rectClient, int nTableWidth)
        {
            wintopWidth = 0;
            if (itemName.Length > 0)
            {
                int boxWidth = 0;
                int boxHeight = 0;
                topRecGraph = g;
                // One slot per column. When values are given, they set the column count and are
                // indexed with the same [row, column] as the names, so itemName needs at least
                // that shape.
                int[] itemW = new int[itemValue != null ? itemValue.GetLength(1) : itemName.GetLength(1)];
                int i, max, tolMax, j;
                if (itemValue != null)
                {
                    #region calculate  itemWidth
                    // Covers every column but the last. A row counts only if the name in the next
                    // column is non-empty. When the longest entry is a bare name with an empty
                    // value, 4 is added. Example: name "Order" with an empty value gives max 5 and
                    // width 9, but "Qty" with "12" gives width 5.
                    for (i = 0; i < itemValue.GetLength(1) - 1; i++)
                    {
                        max = 0;   //求每列最大值
                        tolMax = 0;
                        for (j = 0; j < itemValue.GetLength(0); j++)
                        {
                            if (itemName[j, i].Length + itemValue[j, i].Length > max && itemName[j, i + 1].Length != 0)
                            {
                                max = itemValue[j, i].Length + itemName[j, i].Length;
                                tolMax = j;
                            }
                        }
                        if (itemName[tolMax, i].Length == max)
                            itemW[i] = max + 4;
                        else itemW[i] = max;
                    }

                    int maxCulumn = 0;
                    int tolMaxCulumn = 0;
                    // The last column takes its longest name plus value from every row. The value
                    // is reassigned each row, so it ends from the overall maximum, with 4 added
                    // when that entry is a bare name.
                    for (j = 0; j < itemValue.GetLength(0); j++)
                    {
                        if (itemValue[j, itemValue.GetLength(1) - 1].Length + itemName[j, itemValue.GetLength(1) - 1].Length > maxCulumn)
                        {
                            maxCulumn = itemValue[j, itemValue.GetLength(1) - 1].Length + itemName[j, itemValue.GetLength(1) - 1].Length;
                            tolMaxCulumn = j;
                        }
                        if (maxCulumn == itemName[tolMaxCulumn, itemValue.GetLength(1) - 1].Length)
                            itemW[itemValue.GetLength(1) - 1] = maxCulumn + 4;
                        else
                            itemW[itemValue.GetLength(1) - 1] = maxCulumn;
                    }
                    #endregion

                    #region calculate  width
                    int maxRow = 0, tolMaxRow = 0;//横向一行total
                    int tolRow = 0;//单行Total
                    // tolRow ends as the total of itemW, which is the same for every row. The box
                    // width in characters is the larger of that total and maxRow.
                    for (i = 0; i < itemName.GetLength(0); i++)
                    {
                        int tolRowLen = 0;//一行横向中总字符数
                        int sum = 0;//一行的容量总值
                        for (j = 0; j < itemName.GetLength(1); j++)
                        {
                            tolRowLen = itemName[i, j].Length + itemValue[i, j].Length;
                            sum += itemW[j];
                        }

                        if (tolRowLen > maxRow)
                            maxRow = tolRowLen;
                        if (sum > tolRow)
                            tolRow = sum;
                    }

                    if (tolRow < maxRow)
                        boxWidth = maxRow;
                    else
                        boxWidth = tolRow;
                    #endregion
                }
                else
                {
                    #region calculate  itemWidth
                    // With no values, each column, the last one included, is its longest name plus 4.
                    for (i = 0; i < itemName.GetLength(1); i++)
                    {
                        max = 0;   //求列最大值
                        tolMax = 0; 
                        for (j = 0; j < itemName.GetLength(0); j++)
                        {
                            if (itemName[j, i].Length > max)
                            {
                                max = itemName[j, i].Length;
                            }
                        }
                        itemW[i] = max + 4;
                    }
                    #endregion

                    #region calculate  width
                    // With no values, the box width in characters is simply the total of the
                    // column widths.
                    for (int column = 0; column < itemW.Length; column++)
                        boxWidth = boxWidth + itemW[column];

                    #endregion
                }
                // From characters to pixels. A 9-character column becomes 9 * 15 + 5 = 140 px and
                // a 5-character one 80 px.
                for (int column = 0; column < itemW.Length; column++)
                {
                    itemW[column] = itemW[column] * 15 + 5;
                }

                boxHeight = itemName.GetLength(0);
                // With those two columns, 14 * 15 + 2 * 5 = 220 px, matching 140 + 80, so the box
                // ends where the last column ends.
                boxWidth = boxWidth * 15 + itemName.GetLength(1) * 5;            //ITEM间隙5
                wintopWidth = boxWidth;
                // Three rows give 3 * 20 + 2 * 4 = 68 px.
                boxHeight = boxHeight * 20 + (itemName.GetLength(0) - 1) * 4; //字体20,项间隙4
                
                // Only the drawn box grows to the table width. wintopWidth was already set and
                // keeps the measured width.
                if (nTableWidth > boxWidth)
                {
                    boxWidth = nTableWidth;
                }

                topRecGraph.FillRectangle(topBrush, x, y, boxWidth, boxHeight);
                topRecGraph.DrawRectangle(topPen, x, y, boxWidth, boxHeight);//边框
                // Text starts 4 px in from the box edge and 5 px down.
                this.drawContent(topRecGraph, x + 4, y + 5, itemName, itemValue, itemW);

                //额外添加的多画线的头部
                int nRectX = x + boxWidth;
                int nRectY = y;
                // A darker band fills the rest of the row from the box's right edge to
                // rectClient.Width, so the header spans the client width.
                int nRectWidth = rectClient.Width - x - boxWidth;
                int nRectHeight = boxHeight;
                SolidBrush solidBrush = new SolidBrush(Color.FromArgb(58, 92, 131));
                topRecGraph.FillRectangle(solidBrush, nRectX, nRectY, nRectWidth, nRectHeight);
                topRecGraph.FillRectangle(solidBrush, x, y + boxHeight, rectClient.Width - x, 8); //余出来8的间隙
                solidBrush.Dispose();
            }
            else
            {
                // An empty name array draws nothing and leaves wintopWidth at 0.
                MessageBox.Show("错误信息：标题项为空", "错误提示");
            }
        }

        /// <summary>
        /// Each name is drawn with a trailing colon, and its value starts 15 px per name character
        /// plus 2 px further right. An empty name skips the label but still draws the value. Rows
        /// are 24 px apart, matching the 20 px row plus 4 px gap in boxHeight.
        /// </summary>
        private void drawContent(Graphics topRecGraph, int x, int y,
            string[,] itemName, string[,] itemValue, int[] columnWidth)
        {
            for (int i = 0; i < itemName.GetLength(0); i++)
            {
                int lx = x;//item起始位置
                for (int j = 0; j < itemName.GetLength(1); j++)
                {
                    if (itemName[i, j].Length != 0)
                    {
                        topRecGraph.DrawString(itemName[i, j] + ":", itemFont, topcontBrush, lx, y);//item项
                    }
                    if (itemValue != null)
                    {
                        topRecGraph.DrawString(itemValue[i, j], itemFont, topcontBrush
                            , itemName[i, j].Length * 15 + lx + 2, y);//项的值
                    }
                    lx += columnWidth[j];
                }
                y += 24;//行间的距离
            }
        }

        #endregion

        #region 绘底部表格的方法

        /// <summary>
        /// 绘表格
        /// </summary>
        /// <param name="g">画板</param>
        /// <param name="tagName">底部表格的标题</param>
        /// <param name="x">底部表格的横坐标</param>
        /// <param name="y">底部表格的纵坐标</param>
        /// <param name="titleString">表格的头项数据</param>
        /// <param name="rowArray">表格的行数据</param>
        public void drawTable(Graphics g, string tagName, int x, int y, string[] titleString, string[,] rowArray)
        {
            int winbottomWidth = 0;
            this.drawTable(g, tagName, x, y, titleString, rowArray, out winbottomWidth);
        }

        /// <summary>
        /// Order matters here. myGraphics is set before initColumn, which measures strings with it,
        /// and drawTitle sets the table's right edge that drawItem reads. winbottomWidth is the sum
        /// of the column widths, not counting x.
        /// </summary>
        public void drawTable(Graphics g, string tagName, int x, int y, string[] titleString, string[,] rowArray, out int winbottomWidth)
        {
            winbottomWidth = 0;
            if (titleString.Length > 0)
            {
                myGraphics = g;
                this.initColumn(titleString, rowArray);
                // The caption sits at y and the grid starts 20 px below it.
                this.drawTag(x, y, tagName);
                this.drawTitle(x, y + 20, titleArray, rowArray);
                if (rowArray != null)
                    this.drawItem(x, y + 20, rowArray);

                winbottomWidth = this.caculateWidth(titleArray);
            }
            else
            {
                MessageBox.Show("错误信息：表头相为空", "错误信息");
            }
        }

        //绘标题
        private void drawTag(int x, int y, string tagName)
        {
            myGraphics.DrawString(tagName, tagFont, tagBrush, x, y);
        }

        //绘表头
        private void drawTitle(int x, int y, ColumnTitle[] titleArray, string[,] rowArray)
        {
            int xInitial = x;
            int height = 0;
            if (rowArray == null)
                height = 42;
            else
                height = rowArray.GetLength(0) * 20 + 22;

            this.drawBackGround(x, y, height, titleArray);
            for (int i = 0; i < titleArray.Length; i++)
            {
                // One vertical line at each column's left edge, and titles centred in a 30 px high
                // cell 2 px inside it.
                myGraphics.DrawLine(linPen, x, y, x, y + height);
                Rectangle rectTitle = new Rectangle(x + 2, y + 2, titleArray[i].columnWidth, 30);
                myGraphics.DrawString(titleArray[i].columnName, titleFont, titleBrush, rectTitle, titleFormat);
                x = x + titleArray[i].columnWidth;
            }

            myGraphics.DrawLine(linPen, x, y, x, y + height);//行数据的最后一行
            width = x;//表格的宽度
            // With no rows, drawItem does not run, so the top, header and empty-row lines are
            // drawn here.
            if (rowArray == null)
            {
                myGraphics.DrawLine(linPen, xInitial, y, width, y);
                myGraphics.DrawLine(linPen, xInitial, y + 22, width, y + 22);
                myGraphics.DrawLine(linPen, xInitial, y + 42, width, y + 42);
            }
        }

        //绘行
        private void drawItem(int x, int y, string[,] rowArray)
        {
            int xInitial = 0;

            myGraphics.DrawLine(linPen, x, y, width, y);//表头与行间的实线
            y = y + 22;
            myGraphics.DrawLine(linPen, x, y, width, y);//第一行的实线

            for (int i = 0; i < rowArray.GetLength(0); i++)
            {
                xInitial = x;
                for (int j = 0; j < rowArray.GetLength(1) - 1; j++)
                {
                    myGraphics.DrawString(rowArray[i, j], itemFont, itemBrush, xInitial + 4, y + 4, itemFormat);
                    xInitial = xInitial + titleArray[j].columnWidth;
                }
                if (rowArray[i, rowArray.GetLength(1) - 1] == "true")
                {
                    // Tick: a short stroke down-right, then a longer stroke up-right, starting 10
                    // px into the cell.
                    myGraphics.DrawLine(boolPen, xInitial + 10, y + 6, xInitial + 16, y + 12);
                    myGraphics.DrawLine(boolPen, xInitial + 16, y + 12, xInitial + 28, y + 2);
                }
                else if (rowArray[i, rowArray.GetLength(1) - 1] == "false")
                {
                    // Cross: two 10 px diagonals, starting 10 px into the cell.
                    myGraphics.DrawLine(boolPen, xInitial + 10, y + 6, xInitial + 20, y + 16);
                    myGraphics.DrawLine(boolPen, xInitial + 10, y + 16, xInitial + 20, y + 6);
                }
                else
                {
                    myGraphics.DrawString(rowArray[i, rowArray.GetLength(1) - 1], itemFont, itemBrush, xInitial + 4, y + 4, itemFormat);
                }

                y = y + 20;
                myGraphics.DrawLine(linPen, x, y, width, y);
            }
        }

        /// <summary>
        /// Fills white 1 px inside the grid so the border lines drawn before and after stay
        /// visible.
        /// </summary>
        private void drawBackGround(int x, int y, int height, ColumnTitle[] titleArray)
        {
            int widthInitial = 0;
            for (int i = 0; i < titleArray.Length; i++)
            {
                widthInitial = widthInitial + titleArray[i].columnWidth;
            }
            myGraphics.FillRectangle(bgBrush, x + 1, y + 1, widthInitial - 1, height - 1);//填充白色
        }

        /// <summary>
        /// Each column starts at its measured title width plus 4 px, then widens to its widest cell
        /// plus 4 px. An indexing error, for example rows with fewer columns than titles, is shown
        /// in a message box and leaves the widths reached so far.
        /// </summary>
        private void initColumn(string[] titleString, string[,] rowArray)
        {
            try
            {
                titleArray = new ColumnTitle[titleString.Length];
                for (int i = 0; i < titleString.Length; i++)
                {
                    ColumnTitle columnTitle = new ColumnTitle(titleString[i], this.GetTitleStringWidth(titleString[i]) + 4);
                    titleArray[i] = columnTitle;
                }
                if (rowArray != null)
                {
                    for (int i = 0; i < rowArray.GetLength(0); i++)
                    {
                        for (int j = 0; j < titleString.Length; j++)
                        {
                            if (titleArray[j].columnWidth < this.GetDrawStringWidth(rowArray[i, j]) + 4)
                                titleArray[j].columnWidth = this.GetDrawStringWidth(rowArray[i, j]) + 4;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("错误：" + e.ToString(), "错误信息提示：");
            }
        }

        /// <summary>
        /// MeasureString returns a float width, which Convert.ToInt32 rounds to the nearest pixel.
        /// </summary>
        private int GetTitleStringWidth(string strDraw)
        {
            return Convert.ToInt32(this.myGraphics.MeasureString(strDraw, titleFont).Width);
        }
        private int GetDrawStringWidth(string strDraw)
        {
            return Convert.ToInt32(this.myGraphics.MeasureString(strDraw, itemFont).Width);
        }
        private int caculateWidth(ColumnTitle[] titleArray)
        {
            int width = 0;
            for (int i = 0; i < titleArray.Length; i++)
                width = width + titleArray[i].columnWidth;
            return width;
        }

        #endregion

        /// <summary>
        /// Releases only the objects made in the constructor. Graphics objects passed in by callers
        /// are left for them to dispose.
        /// </summary>
        public void Dispose()
        {
            DisPoseObject();
        }

        private void DisPoseObject()
        {
            this.titleFormat.Dispose();
            this.itemFormat.Dispose();
            this.topBrush.Dispose();
            this.topcontBrush.Dispose();
            this.topPen.Dispose();
            this.tagBrush.Dispose();
            this.bgBrush.Dispose();
            this.titleBrush.Dispose();
            this.itemBrush.Dispose();
            this.linPen.Dispose();
            this.boolPen.Dispose();
            this.titleFont.Dispose();
            this.itemFont.Dispose();
            this.tagFont.Dispose();
        }

        private static Hashtable tableHash = new Hashtable();
        /// <summary>
        /// A value type, so a copy taken from titleArray does not change the array. Widths must be
        /// written through titleArray[j], as initColumn does.
        /// </summary>
        public struct ColumnTitle
        {
            public string columnName;
            public int columnWidth;
            public ColumnTitle(string name, int width)
            {
                this.columnName = name;
                this.columnWidth = width;
            }
        }
    }
}
