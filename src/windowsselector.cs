/*
 * Crop selector. Form1 opens it modally and listens to its MouseDown and MouseUp, reading e.X and
 * e.Y as screen pixels. It is a borderless, see-through window over the whole virtual screen, with
 * its client area at the screen's top-left, so client and screen coordinates agree. The rectangle
 * being dragged is drawn; Escape closes it without a selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace viewerlp {
    public class windowsselector : Form {

        /// <summary>
        /// Press point and current point of a left-button drag; dragging is false otherwise.
        /// </summary>
        private Point start, current;
        private bool dragging;

        public windowsselector() {
            InitializeComponent();
            this.Bounds = SystemInformation.VirtualScreen;
        }

        private void windowsselector_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                this.start = this.current = e.Location;
                this.dragging = true;
            }
        }

        private void windowsselector_MouseMove(object sender, MouseEventArgs e) {
            if (this.dragging == true) {
                this.current = e.Location;
                this.Invalidate();
            }
        }

        private void windowsselector_MouseUp(object sender, MouseEventArgs e) {
            this.dragging = false;
        }

        private void windowsselector_Paint(object sender, PaintEventArgs e) {
            if (this.dragging == true) {
                e.Graphics.DrawRectangle(Pens.Red, Math.Min(this.start.X, this.current.X), Math.Min(this.start.Y, this.current.Y),
                    Math.Abs(this.current.X - this.start.X), Math.Abs(this.current.Y - this.start.Y));
            }
        }

        private void windowsselector_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                this.Close();
            }
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.Gray;
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "windowsselector";
            this.Opacity = 0.4D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.windowsselector_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.windowsselector_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.windowsselector_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.windowsselector_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.windowsselector_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
