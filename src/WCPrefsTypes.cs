using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace WorldClock
{
    /// <summary>
    /// A panel that draws a border of BorderSize pixels in BorderColor on the sides chosen by the
    /// BorderDraw* switches.
    /// </summary>
    public class FCPanel : Panel
    {
        public Color BorderColor { get; set; } = SystemColors.WindowFrame;
        public bool BorderDrawTop { get; set; } = true;
        public bool BorderDrawBottom { get; set; } = true;
        public bool BorderDrawLeft { get; set; } = true;
        public bool BorderDrawRight { get; set; } = true;
        public int BorderSize { get; set; } = 1;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (SolidBrush brush = new SolidBrush(BorderColor))
            {
                if (BorderDrawTop)
                    e.Graphics.FillRectangle(brush, 0, 0, Width, BorderSize);
                if (BorderDrawBottom)
                    e.Graphics.FillRectangle(brush, 0, Height - BorderSize, Width, BorderSize);
                if (BorderDrawLeft)
                    e.Graphics.FillRectangle(brush, 0, 0, BorderSize, Height);
                if (BorderDrawRight)
                    e.Graphics.FillRectangle(brush, Width - BorderSize, 0, BorderSize, Height);
            }
        }
    }

    /// <summary>
    /// The group box of the preferences; it draws as a plain GroupBox.
    /// </summary>
    public class FCGroupBox : GroupBox
    {
    }

    /// <summary>
    /// One chosen location of the location list: its formatted name and its database id.
    /// </summary>
    public class SelectedItem
    {
        public string Name { get; set; }
        public int WCID { get; set; }
    }

    /// <summary>
    /// Orders the location tree: the region nodes keep the order they were added in, the
    /// countries, states and cities below them go by name.
    /// </summary>
    public class NodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode tx = (TreeNode)x;
            TreeNode ty = (TreeNode)y;

            if (tx.Parent == null)
                return tx.Index.CompareTo(ty.Index);

            return String.Compare(tx.Text, ty.Text, StringComparison.CurrentCulture);
        }
    }
}
