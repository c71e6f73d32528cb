/*
 * Error window. Form1 creates one for the whole session and reuses it: the caller puts the error's
 * title in Text and its details in label1, then shows it. Closing it, by the X or by OK, only hides
 * it, so the same instance is ready for the next error.
 */
using System;
using System.Windows.Forms;

namespace viewerlp {
    public class ExceptionWindow : Form {

        /// <summary>
        /// The error details; public because Form1 writes them directly.
        /// </summary>
        public Label label1;
        private Button buttonok;

        public ExceptionWindow() {
            InitializeComponent();
        }

        /// <summary>
        /// Form1 sets Visible before ShowDialog, and a visible form cannot be shown modally, so it
        /// is hidden first. Mono disables a form shown modally after an earlier Show, so it is
        /// enabled again once visible.
        /// </summary>
        public new DialogResult ShowDialog() {
            this.Hide();
            this.VisibleChanged += this.ExceptionWindow_VisibleChanged;
            DialogResult result = base.ShowDialog();
            this.VisibleChanged -= this.ExceptionWindow_VisibleChanged;
            return result;
        }

        private void ExceptionWindow_VisibleChanged(object sender, EventArgs e) {
            if (this.Visible == true) {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Shown modally, the button's DialogResult ends ShowDialog; otherwise the window is hidden.
        /// </summary>
        private void buttonok_Click(object sender, EventArgs e) {
            if (this.Modal == false) {
                this.Hide();
            }
        }

        /// <summary>
        /// A close by the user is turned into a hide; closes from the owner or the system go on.
        /// A modal close goes on too: it only ends ShowDialog and does not dispose the window.
        /// </summary>
        private void ExceptionWindow_FormClosing(object sender, FormClosingEventArgs e) {
            if (e.CloseReason == CloseReason.UserClosing && this.Modal == false) {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.buttonok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 120);
            this.label1.TabIndex = 1;
            this.buttonok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonok.Location = new System.Drawing.Point(337, 138);
            this.buttonok.Name = "buttonok";
            this.buttonok.Size = new System.Drawing.Size(75, 23);
            this.buttonok.TabIndex = 0;
            this.buttonok.Text = "OK";
            this.buttonok.Click += new System.EventHandler(this.buttonok_Click);
            this.AcceptButton = this.buttonok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 173);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonok);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExceptionWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exception";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExceptionWindow_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
