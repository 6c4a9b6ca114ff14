/*
 * A PictureBox clipped to a 20×20 circle that, when its title is non-empty, paints a white ring
 * and the title in white over its image; painting errors are logged rather than thrown.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace BELSAVEL
{
    internal class MyPictrueBox : PictureBox
    {
        public string title = "";

        protected override void OnCreateControl()
        {
            var rect = new Rectangle(0, 0, 20, 20);

            var gp = new GraphicsPath();
            gp.AddEllipse(rect);

            // Clipping to the ellipse limits both drawing and mouse hits to the circle, so the
            // corners stay transparent.
            Region = new Region(gp);

            gp.Dispose();

            base.OnCreateControl();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            try
            {
                if (!string.IsNullOrEmpty(title))
                {
                    var offset = 0;
                    // Rough horizontal centering by length: one character starts 6 pixels in, two
                    // start 2 in, and longer titles start at the left edge.
                    if (title.Length == 1) offset = 6;
                    else if (title.Length == 2) offset = 2;
                    else offset = 0;

                    var rect = new Rectangle(0, 0, 20, 20);
                    var g = pe.Graphics;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.DrawEllipse(Pens.White, rect);
                    using (var font = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point, 134))
                    {
                        g.DrawString(title, font, Brushes.White, offset, 5);
                    }
                }
            }
            catch (Exception ex)
            {
                // The title is included so the failing badge can be identified.
                ELTENIA.Loger.Instance.Error("pic error: "+title, ex);
            }
        }
    }
}
