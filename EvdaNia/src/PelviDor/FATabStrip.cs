using System.Drawing;
using System.Windows.Forms;

namespace PelviDor
{
    /// <summary>
    /// Tab strip: a header row with one tab per FATabStripItem child, the selected one (the visible
    /// child) drawn in the selected colours, the items below it. Clicking a tab selects it.
    /// </summary>
    public class FATabStrip : Control
    {
        private const int HeaderHeight = 24;
        private Color tabBackColorSelected = SystemColors.Window;
        private Color tabForeColor = SystemColors.ControlText;
        private Color tabForeColorSelected = SystemColors.ControlText;

        public FATabStrip()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Padding = new Padding(1, HeaderHeight, 1, 1);
        }

        public Color TabBackColorSelected
        {
            get { return tabBackColorSelected; }
            set { tabBackColorSelected = value; Invalidate(); }
        }

        public Color TabForeColor
        {
            get { return tabForeColor; }
            set { tabForeColor = value; Invalidate(); }
        }

        public Color TabForeColorSelected
        {
            get { return tabForeColorSelected; }
            set { tabForeColorSelected = value; Invalidate(); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is FATabStripItem)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.Visible = Controls.Count == 1;
            }
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int x = 0;
            foreach (Control ctrl in Controls)
            {
                FATabStripItem item = ctrl as FATabStripItem;
                if (item == null) continue;
                int width = TabWidth(item);
                if (e.Y < HeaderHeight && e.X >= x && e.X < x + width)
                {
                    foreach (Control other in Controls)
                        if (other is FATabStripItem) other.Visible = other == item;
                    Invalidate();
                    return;
                }
                x += width;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = 0;
            foreach (Control ctrl in Controls)
            {
                FATabStripItem item = ctrl as FATabStripItem;
                if (item == null) continue;
                Rectangle tab = new Rectangle(x, 0, TabWidth(item), HeaderHeight - 1);
                if (item.Visible)
                {
                    using (SolidBrush back = new SolidBrush(TabBackColorSelected))
                        e.Graphics.FillRectangle(back, tab);
                }
                e.Graphics.DrawRectangle(SystemPens.ControlDark, tab);
                TextRenderer.DrawText(e.Graphics, item.Title, Font, tab, item.Visible ? TabForeColorSelected : TabForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                x += tab.Width;
            }
        }

        private int TabWidth(FATabStripItem item)
        {
            return TextRenderer.MeasureText(item.Title ?? "", Font).Width + 16;
        }
    }

    /// <summary>
    /// One page of an FATabStrip; Title is the text of its tab.
    /// </summary>
    public class FATabStripItem : Panel
    {
        private string title = string.Empty;

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                if (Parent != null) Parent.Invalidate();
            }
        }
    }
}
