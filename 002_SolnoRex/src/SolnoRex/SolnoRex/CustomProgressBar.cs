using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolnoRex
{
    public enum ProgressBarDisplayText
    {
        Percentage,
        CustomText
    }

    /// <summary>Pasek postępu z procentem lub własnym tekstem na pasku</summary>
    public class CustomProgressBar : ProgressBar
    {
        private string sCustomText;

        public ProgressBarDisplayText DisplayStyle { get; set; }

        public string CustomText
        {
            get { return sCustomText; }
            set { sCustomText = value; Invalidate(); }
        }

        public CustomProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = ClientRectangle;
            e.Graphics.Clear(BackColor);
            int procent = Maximum > Minimum ? (Value - Minimum) * 100 / (Maximum - Minimum) : 0;
            e.Graphics.FillRectangle(SystemBrushes.Highlight, 0, 0, rect.Width * procent / 100, rect.Height);
            string sText = DisplayStyle == ProgressBarDisplayText.Percentage ? procent + "%" : CustomText;
            TextRenderer.DrawText(e.Graphics, sText, Font, rect, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
