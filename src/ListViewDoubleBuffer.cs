/*
 * A ListView whose constructor turns on optimized double buffering with all painting in WM_PAINT,
 * so redraws are composed off-screen.
 */
using System;
using System.Windows.Forms;

namespace MyListView
{
    /// <summary>
    /// 双缓冲的ListView, 刷新时不闪烁
    /// </summary>
    public class ListViewDoubleBuffer : ListView
    {
        public ListViewDoubleBuffer()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            UpdateStyles();
        }
    }
}
