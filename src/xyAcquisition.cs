/*
 * Covers the primary screen with a borderless, half-transparent topmost overlay where the user
 * drags a rectangle with the left button. Pressing and moving record screen points, painting
 * outlines them in red, and releasing closes the form; Makerect then returns the selection in
 * screen coordinates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CaptchaSender_
{
    class xyAcquisition : Form
    {
        private Point start;
        private Point end;

        public xyAcquisition()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds;
            TopMost = true;
            Opacity = 0.5;
            Cursor = Cursors.Cross;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                start = end = PointToScreen(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                end = PointToScreen(e.Location);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                end = PointToScreen(e.Location);
                Close();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Makerect is in screen coordinates, so it is converted back to client coordinates
            // before drawing.
            e.Graphics.DrawRectangle(Pens.Red, RectangleToClient(Makerect()));
        }

        public Rectangle Makerect()
        {
            // Min and max handle any drag direction: dragging from (50,40) to (10,20) gives left
            // 10, top 20, width 40, height 20.
            return Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y),
                Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
        }
    }
}
