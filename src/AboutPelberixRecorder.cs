/*
 * About box opened by Form1's about button. It shows the product name and the version of this
 * build, in English or Spanish after LoadLanguage, and an OK button that ends the dialog.
 */
using System;
using System.Windows.Forms;

namespace viewerlp {
    public class AboutPelberixRecorder : Form {

        /// <summary>
        /// Language flags, copied from Form1 before LoadLanguage is called.
        /// </summary>
        public bool spanishlanguage, englishlanguage;

        private Label label1;
        private Button buttonok;

        public AboutPelberixRecorder() {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the texts of the flagged language into the window. With no flag set the English
        /// texts from InitializeComponent stay.
        /// </summary>
        public void LoadLanguage() {
            if (this.englishlanguage == true) {
                this.Text = "About Pelberix Recorder";
                this.label1.Text = "Pelberix Recorder\r\nVersion " + Application.ProductVersion;
                this.buttonok.Text = "OK";
            }
            if (this.spanishlanguage == true) {
                this.Text = "Acerca de Pelberix Recorder";
                this.label1.Text = "Pelberix Recorder\r\nVersión " + Application.ProductVersion;
                this.buttonok.Text = "Aceptar";
            }
        }

        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.buttonok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 60);
            this.label1.TabIndex = 1;
            this.label1.Text = "Pelberix Recorder\r\nVersion " + Application.ProductVersion;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonok.Location = new System.Drawing.Point(105, 80);
            this.buttonok.Name = "buttonok";
            this.buttonok.Size = new System.Drawing.Size(75, 23);
            this.buttonok.TabIndex = 0;
            this.buttonok.Text = "OK";
            this.AcceptButton = this.buttonok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonok;
            this.ClientSize = new System.Drawing.Size(284, 115);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutPelberixRecorder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About Pelberix Recorder";
            this.ResumeLayout(false);
        }
    }
}
