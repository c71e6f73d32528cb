/*
 * Trial notice. Program shows it modally when the trial has expired, and Form1's buy button shows
 * it on request. It says the copy is a trial, what buying adds, and that an expired trial must be
 * registered; LoadLanguage picks the English or Spanish texts. Closing it only ends the dialog.
 */
using System;
using System.Windows.Forms;

namespace viewerlp {
    public class TrialWindow : Form {

        /// <summary>
        /// Language flags, copied from the saved settings before LoadLanguage is called.
        /// </summary>
        public bool languageenglish, languagespanish;

        private Label label1;
        private Button buttonok;

        public TrialWindow() {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the texts of the flagged language into the window. With no flag set the English
        /// texts from InitializeComponent stay.
        /// </summary>
        public void LoadLanguage() {
            if (this.languageenglish == true) {
                this.Text = "Trial Version";
                this.label1.Text = "This is the trial version of Pelberix Recorder. When your free trial has expired, please register to continue using the application.\r\n\r\nIf you want to add filters to your video, crop your video and only record the part that you want, record more than 5 minutes, or enable the disable properties buy Pelberix Recorder.";
                this.buttonok.Text = "OK";
            }
            if (this.languagespanish == true) {
                this.Text = "Versión de Demostración";
                this.label1.Text = "Esta es la versión de demostración de Pelberix Recorder. Cuando tu periodo de prueba haya expirado, regístrate para seguir usando la aplicación.\r\n\r\nSi quieres agregar filtros, recortar el video y grabar sólo la parte que tu quieres, grabar más de 5 minutos, además de habilitar otras funciones bloqueadas compra Pelberix Recorder.";
                this.buttonok.Text = "Aceptar";
            }
        }

        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.buttonok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(360, 110);
            this.label1.TabIndex = 1;
            this.label1.Text = "This is the trial version of Pelberix Recorder. When your free trial has expired, please register to continue using the application.\r\n\r\nIf you want to add filters to your video, crop your video and only record the part that you want, record more than 5 minutes, or enable the disable properties buy Pelberix Recorder.";
            this.buttonok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonok.Location = new System.Drawing.Point(297, 128);
            this.buttonok.Name = "buttonok";
            this.buttonok.Size = new System.Drawing.Size(75, 23);
            this.buttonok.TabIndex = 0;
            this.buttonok.Text = "OK";
            this.AcceptButton = this.buttonok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonok;
            this.ClientSize = new System.Drawing.Size(384, 163);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrialWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Trial Version";
            this.ResumeLayout(false);
        }
    }
}
