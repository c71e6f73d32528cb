/*
 * Runs the main recording window: WPF ellipse buttons and hotkeys start, pause, resume and stop a
 * recording. Snapshots are taken from the video player and saved as JPEG files. Hover handlers
 * write help text into label1 in English or Spanish. Two flags, languagesettedenglish and
 * languagesettedspanish, are copied from the language radio buttons by LoadLanguage and then
 * decide every message. The record button state lives in recordingmedia, InPause, countback and
 * mixingcompleted, which the click handlers and the Ctrl+A hotkey read and change the same way.
 * The terminated flag lets only one transition happen per press. Direct recording hides this form
 * and opens a separate recording window; closing that window brings this form back.
 */
namespace viewerlp
{
    using AForge.Controls;
    using AForge.Video.DirectShow;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public partial class Form1 : Form
    {

        /// <summary>
        /// Handles a press on the stop ellipse. WPF raises this event on every press and raises
        /// ClickCount with each one. A double-click therefore first arrives with ClickCount 1,
        /// which stops the recording, and then with ClickCount 2, which only resets the timer text.
        /// Every press also shows the pressed image.
        /// </summary>
        private void ellipse1_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A single press swaps in the pressed image and calls StopRecording.
            if (e.ClickCount == 1)
            {
                System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/stoprecbtnpressed.png"), System.UriKind.Absolute);
                System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                this.brush1.ImageSource = image;
                this.ellipse1.Fill = this.brush1;
                this.StopRecording();
            }
            // A second or later press of a multi-click shows the same pressed image but does not
            // stop again. It only puts the elapsed-time label back to 00:00:00.
            if (e.ClickCount > 1)
            {
                System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/stoprecbtnpressed.png"), System.UriKind.Absolute);
                System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                this.brush1.ImageSource = image;
                this.ellipse1.Fill = this.brush1;
                this.labeltimer.Text = "00:00:00";
            }
        }

        /// <summary>
        /// The pointer has left the stop button, so the normal image returns and label1 goes back
        /// to the general hint. If neither language flag is set, label1 keeps whatever text it had.
        /// </summary>
        private void ellipse1_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/stoprecbtn.png"), System.UriKind.Absolute);
            System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
            this.brush1.ImageSource = image;
            this.ellipse1.Fill = this.brush1;
            // The two language checks are independent ifs, not an if/else. Only one flag is
            // normally true because LoadLanguage copies them from two radio buttons.
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// Shows the hover image for the stop button and its hint, which names the Ctrl+S hotkey
        /// handled in keyboardhook_KeyPressed.
        /// </summary>
        private void ellipse1_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/stoprecbtnenter.png"), System.UriKind.Absolute);
            System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
            this.brush1.ImageSource = image;
            this.ellipse1.Fill = this.brush1;
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Stop Recording. (Hotkey: Ctrl + S)";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Para la Grabación. (Hotkey: Ctrl + S)";
            }
        }
 
        /// <summary>
        /// Handles release of the record/pause ellipse. The pointer is still over the button, so
        /// the hover variant of the next action's image is shown. If the recording is now paused,
        /// the next click resumes, so the record-hover image appears; if it is running, the
        /// pause-hover image appears.
        /// </summary>
        private void ellipse_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // InPause has already been toggled by the press handler, so it reflects the state
            // after this click.
            if (this.recordingmedia == true) // Assert that we are recording.
            {
                if (this.InPause == true)
                {
                    System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath , "Resources/recbtnenter.png"), System.UriKind.Absolute);
                    System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                    this.brush2.ImageSource = image; 
                    this.ellipse.Fill = this.brush2; 
                }
                if (this.InPause == false)
                {
                    System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/pauserecbtntwo.png"), System.UriKind.Absolute);
                    System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                    this.brush2.ImageSource = image;
                    this.ellipse.Fill = this.brush2;
                }
            }
            // When nothing is recording, the button always offers "record", whatever InPause
            // holds.
            if (this.recordingmedia == false)
            {
                System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtnenter.png"), System.UriKind.Absolute);
                System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                this.brush2.ImageSource = image;
                this.ellipse.Fill = this.brush2;
            }
        }

        /// <summary>
        /// Handles a press on the record/pause ellipse, the same state machine as the Ctrl+A
        /// hotkey. The terminated flag is reset first and set by whichever transition runs, so
        /// every later block sees it and skips. Without it, a pause set in one block would be
        /// undone by the next block in the same press. Example: recording, InPause false. The first
        /// recording block sets InPause true and terminated true, the second block is skipped, and
        /// the chronometer stops.
        /// </summary>
        private void ellipse_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.terminated = false;
            // While countback is true, a press only flips InPause and sets terminated. The image
            // and the chronometer stay unchanged, and the recording blocks below are skipped for
            // this press.
            if (this.countback == true)
            {
                if (this.InPause == false && this.terminated == false)
                {
                    this.InPause = true;
                    this.terminated = true;

                }
                if (this.InPause == true && this.terminated == false)
                {
                    this.InPause = false;
                    this.terminated = true;
                }
            }
          
            // A pause stops the chronometer and shows the pressed pause image. A resume restarts
            // the chronometer and shows the pressed record image.
            if (this.recordingmedia == true) // Assert that we are recording.
            {
                if (this.InPause == false && this.terminated == false)
                {
                    System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/pauserecbtntwopressed.png"), System.UriKind.Absolute);
                    System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                    this.brush2.ImageSource = image;
                    this.ellipse.Fill = this.brush2;
                    this.InPause = true;
                    this.chronometer.Stop();
                    this.terminated = true;
                }
                if (this.InPause == true && this.terminated == false)
                {
                    System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtnpressed.png"), System.UriKind.Absolute);
                    System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                    this.brush2.ImageSource = image;
                    this.ellipse.Fill = this.brush2;
                    this.InPause = false;
                    this.chronometer.Start();
                    this.terminated = true;
                }
            }
            // Starting a new recording needs recordingmedia false and mixingcompleted true.
            // Otherwise the press changes nothing visible here.
            if (this.recordingmedia == false  && this.mixingcompleted == true)
            {
                System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtnpressed.png"), System.UriKind.Absolute);
                System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                this.brush2.ImageSource = image;
                this.ellipse.Fill = this.brush2;
                // A source must be chosen (screen, camera or audio) before the countdown begins.
                // With none of the three flags set, only the pressed image is shown.
                if (this.soloscreen == true || this.solocamera == true || this.audiomode == true)
                {
                    this.InitiateCountDown();
                }
            }
        }

        /// <summary>
        /// Restores the resting image for the current state: the record image while paused or idle,
        /// the pause image while recording. Then the general hint returns.
        /// </summary>
        private void ellipse_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.recordingmedia == true)
            {
                if (this.InPause == true)
                {
                    System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtn.png"), System.UriKind.Absolute);
                    System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                    this.brush2.ImageSource = image; 
                    this.ellipse.Fill = this.brush2; 
                }
                if (this.InPause == false)
                {
                    System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/pauserecbtn.png"), System.UriKind.Absolute);
                    System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                    this.brush2.ImageSource = image;
                    this.ellipse.Fill = this.brush2;
                }
            }
            if (this.recordingmedia == false)
            {
                System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtn.png"), System.UriKind.Absolute);
                System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                this.brush2.ImageSource = image;
                this.ellipse.Fill = this.brush2;
            }
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// Picks the hover image and the hint from the same state as the leave handler. Paused
        /// offers "continue", running offers "pause", idle offers "start". All three hints name
        /// Ctrl+A.
        /// </summary>
        private void ellipse_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.recordingmedia == true)
            {
                if (this.InPause == true)
                {
                    System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtnenter.png"), System.UriKind.Absolute);
                    System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                    this.brush2.ImageSource = image;
                    this.ellipse.Fill = this.brush2;
                    if (this.languagesettedenglish == true)
                    {
                        this.label1.Text = "Continue Recording. (Hotkey: Ctrl + A)";
                    }
                    if (this.languagesettedspanish == true)
                    {
                        this.label1.Text = "Continuar Grabando. (Hotkey: Ctrl + A)";
                    }
                }
                if (this.InPause == false)
                {
                    System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/pauserecbtntwo.png"), System.UriKind.Absolute);
                    System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                    this.brush2.ImageSource = image;
                    this.ellipse.Fill = this.brush2;
                    if (this.languagesettedenglish == true)
                    {
                        this.label1.Text = "Pause Recording. (Hotkey: Ctrl + A)";
                    }
                    if (this.languagesettedspanish == true)
                    {
                        this.label1.Text = "Pausar Grabación. (Hotkey: Ctrl + A)";
                    }
                }
            }
            // This idle branch also runs when recordingmedia is false but a previous mixing is
            // still unfinished. The hint still says "start", although a press does nothing until
            // mixingcompleted is true.
            if (this.recordingmedia == false)
            {
                System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtnenter.png"), System.UriKind.Absolute);
                System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                this.brush2.ImageSource = image;
                this.ellipse.Fill = this.brush2;
                if (this.languagesettedenglish == true)
                {
                    this.label1.Text = "Start Recording. (Hotkey: Ctrl + A)";
                }
                if (this.languagesettedspanish == true)
                {
                    this.label1.Text = "Comenzar Grabación. (Hotkey: Ctrl + A)";
                }
            }
        }
    
        private void Form1_GotFocus(object sender, System.EventArgs e)
        {
            CheckForIllegalCrossThreadCalls = false;
        }

        private void Form1_Activated(object sender, System.EventArgs e)
        {
            CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Hover help pair for the Spanish radio button. The hint says a restart is needed because
        /// the flags used for messages are set only when LoadLanguage runs.
        /// </summary>
        private void radioButtonspanish_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void radioButtonspanish_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Spanish language selection. (The program must be rebooted in order to this option to work)";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Español como lenguaje principal. (Debe reiniciarse el programa para que tenga efecto)";
            }
        }

        /// <summary>
        /// Hover help pair for the English radio button, with the same restart note as the Spanish
        /// one.
        /// </summary>
        private void radioButtonenglish_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void radioButtonenglish_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "English language selection. (The program must be rebooted in order to this option to work)";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Ingles como lenguaje principal. (Debe reiniciarse el programa para que tenga efecto)";
            }
        }

        /// <summary>
        /// Copies the language radio buttons into the two flags that every other handler reads, so
        /// it must run before any message is shown. Only the Spanish case rewrites control texts;
        /// with English checked, the controls keep their existing text.
        /// </summary>
        private void LoadLanguage()
        {
            this.languagesettedspanish = this.radioButtonspanish.Checked;
            this.languagesettedenglish = this.radioButtonenglish.Checked;
            if (this.radioButtonspanish.Checked == true)
            {
                this.groupBox1.Text = "Propiedades de Video";
                this.label2.Text = "Dispositivo";
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad";
                this.label3.Text = "Estado: Esperando...";
                this.label5.Text = "Resolución";
                this.buttonscreen.Text = "Pantalla";
                this.buttoncamera.Text = "Cámara";
                this.buttonloadcamera.Text = "Cargar dispositivo";
                this.buttonresolution.Text = "Cargar Resolución";
                this.buttonsavesnapshot.Text = "Guardar";
                this.groupBox2.Text = "Propiedades de Grabación";
                this.label6.Text = "Conteo";
                this.label7.Text = "Calidad:";
                this.groupBox3.Text = "Propiedades de Archivo";
                this.textBoxsnapshotfilename.Text = "mi foto del video";
                this.label9.Text = "Nombre para la foto";
                this.textBoxmediafilename.Text = "mi archivo grabado";
                this.label8.Text = "Nombre para la grabación";
                this.buttontakesnapshot.Text = "Tomar";
                this.labelrate.Text = "Frecuencia:";
                this.buttonStop.Text = "Parar Cámara";
                this.buttonStart.Text = "Iniciar Cámara";
                this.checkBox1.Text = "Sobreescribir archivo";
                this.checkBox2.Text = "Usar -->";
                this.label12.Text = "Fps Definido";
                this.label11.Text = "Fps Actual";
                this.radioButtonnonefilter.Text = "Sin Filtro";
                this.radioButtonsepia.Text = "Sepia";
                this.radioButtonnegative.Text = "Negativo";
                this.radioButtonmirror.Text = "Espejo";
                this.radioButtongray.Text = "Escala de Gris";
                this.buttonsetaudio.Text = "Usar";
                this.buttonhighefficiency.Text = "Grabación Directa";
                this.label10.Text = "Idioma";
                // These assignments come after the earlier ones to the same two text boxes, so "mi
                // grabacion" and "mi foto" are the values left in them.
                this.textBoxmediafilename.Text = "mi grabacion";
                this.textBoxsnapshotfilename.Text = "mi foto";
                this.checkBoxdefaultcompressor.Text = "Usar compresor interno";
                this.labelstop.Text = "Parar en:";
                this.checkBox3.Text = "Usar temporizador límite";
                this.checkBoxcrop.Text = "Usar Cortar";
                this.buttoncrop.Text = "Cortar";
                this.labelbits.Text = "Bits Por Pixel:";
                this.checkBox4.Text = "Audio/Video";
                this.button1buy.Text =  "Compra LR";
                this.checkBoxcursor.Text = "Puntero";
                this.checkBoxsystem.Text = "Sistema";
            }
        }
               
        /// <summary>
        /// Intercepts the window procedure so that a message with the id NativeMethods.WM_SHOWME
        /// brings this window forward.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }
            // The base procedure still runs for every message, including WM_SHOWME, so normal form
            // handling is untouched.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Restores the window if it is minimized, then raises it by briefly setting TopMost to
        /// true. The previous TopMost value is put back right away, so the form does not stay
        /// always-on-top.
        /// </summary>
        private void ShowMe()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            bool top = TopMost;
            TopMost = true;
            TopMost = top;
        }
 
        /// <summary>
        /// Starts direct recording. A trial notice is shown first on every click, even when the
        /// audio check then refuses to continue. With at least one audio device, the method saves
        /// the settings, stops any current recording and preview, then hides this form and opens
        /// the camera or screen recording window for the current mode.
        /// </summary>
        private void buttonhighefficiency_Click(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                System.Windows.Forms.MessageBox.Show("If you want to add filters to your video, crop your video and only record the part that you want, record more than 5 minutes, or enable the disable properties buy Pelberix Recorder.", "Trial Version");
            }
            if (this.languagesettedspanish == true)
            {
                System.Windows.Forms.MessageBox.Show("Si quieres agregar filtros, recortar el video y grabar sólo la parte que tu quieres, grabar más de 5 minutos, además de habilitar otras funciones bloqueadas compra Pelberix Recorder.", "Versión de Demostración");
            }
            try
            {
                HighEfficiencyRecordingForm highefficiency;
                HighScreenRecordingForm highscreen;
                // Zero audio devices ends the method after the message, with no settings saved and
                // no window opened. The message caption shows the device count, which is 0 here.
                if (audiodevices.Count == 0)
                {
                    if (this.languagesettedenglish == true)
                    {
                        System.Windows.Forms.MessageBox.Show("You can´t initiate a Recording process without an audio Input device.", "Number of Audio Devices: " + audiodevices.Count.ToString());
                    }
                    if (this.languagesettedspanish == true)
                    {
                        System.Windows.Forms.MessageBox.Show("No puedes iniciar una grabación sin un dispositivo de Audio.", "Número de Dispositivos de Audio: " + audiodevices.Count.ToString());
                    }
                }
                else
                {
                    // Empty file-name boxes do not overwrite the stored names, so the last
                    // non-empty name is kept. The countdown and frame-rate texts are stored as
                    // they are, even when empty.
                    if (!string.IsNullOrEmpty(this.textBoxsnapshotfilename.Text))
                    {
                        viewerlp.Properties.Settings.Default.snapshotfilename = this.textBoxsnapshotfilename.Text;
                    }
                    if (!string.IsNullOrEmpty(this.textBoxmediafilename.Text))
                    {
                        viewerlp.Properties.Settings.Default.mediafilename = this.textBoxmediafilename.Text;
                    }
                    viewerlp.Properties.Settings.Default.dountdown = this.listBoxcountdown.Text;
                    viewerlp.Properties.Settings.Default.customframerate = this.comboBox2.Text;
                    // Settings are saved before the recording window opens, so that window can
                    // read the current values from the same settings object.
                    viewerlp.Properties.Settings.Default.Save();
                    // Any recording in progress is stopped before the preview source is released
                    // below.
                    this.StopRecording();
                    // For a camera or screen preview, the video player is signalled to stop and
                    // then waited on, so no frame is still being delivered when the form hides.
                    if (this.solocamera || this.soloscreen == true)
                    {
                        videoplayer.SignalToStop();
                        videoplayer.WaitForStop();
                        // Clears the execution state that capture set, then restores
                        // the screen saver timeout from screensavertimeout if capture turned the
                        // screen saver off.
                        MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS);
                        MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_SYSTEM_REQUIRED);
                        if (screensavertimeout != 0)
                        {
                            ScreenSaver.SetScreenSaverTimeout(screensavertimeout);
                            ScreenSaver.SetScreenSaverActive(1);
                            screensavertimeout = 0;
                        }
                    }
                    // Direct recording starts only after any pending mixing has finished. The main
                    // label shows a wait message while mixingcompleted is false, and is reset to
                    // the general hint afterwards.
                    if (this.mixingcompleted == false)
                    {
                        CheckForIllegalCrossThreadCalls = false;
                        while (this.mixingcompleted == false)
                        {
                            if (this.languagesettedenglish == true)
                            {
                                this.label1.Text = "Wait... we are finishing some processes.";
                            }
                            if (this.languagesettedspanish == true)
                            {
                                this.label1.Text = "Espera estamos terminando unos procesos.";
                            }
                        }
                        if (this.languagesettedenglish == true)
                        {
                            this.label1.Text = "Move your mouse over a control to know its attributes.";
                        }
                        if (this.languagesettedspanish == true)
                        {
                            this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
                        }
                    }
                    // This form stays hidden while the recording window is open. The FormClosing
                    // handlers attached below make it visible again.
                    this.Hide();

                    // Camera mode opens HighEfficiencyRecordingForm, which gets the language flags
                    // and has its own LoadLanguage called before Show.
                    if (cameramode == true)
                    {
                        highefficiency = new HighEfficiencyRecordingForm();
                        highefficiency.languageenglish = this.languagesettedenglish;
                        highefficiency.languagespanish = this.languagesettedspanish;
                        highefficiency.LoadLanguage();
                        highefficiency.Enabled = true;
                        highefficiency.Show();
                        highefficiency.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.highefficiency_FormClosing);
                    }
                    // Screen mode opens HighScreenRecordingForm, which gets the language flags but
                    // has no LoadLanguage call here. cameramode and screenmode are separate ifs,
                    // so both windows open if both flags are true.
                    if (screenmode == true)
                    {
                        highscreen = new HighScreenRecordingForm();
                        highscreen.englishlanguage = this.languagesettedenglish;
                        highscreen.spanishlanguage = this.languagesettedspanish;
                        highscreen.Show();
                        highscreen.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.highscreen_FormClosing);
                    }
                }                
            }
            catch (Exception ex)
            {
                // The message body shows the inner exception when there is one, otherwise the
                // exception itself. The caption is the outer message.
                System.Windows.Forms.MessageBox.Show(ex.InnerException != null ? ex.InnerException.ToString() : ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// When the screen recording window closes, this form is made visible again and activated.
        /// </summary>
        private void highscreen_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.Visible = true;
            base.Activate();
        }

        /// <summary>
        /// Same as highscreen_FormClosing, for the camera recording window.
        /// </summary>
        private void highefficiency_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.Visible = true;
            base.Activate();
        }

        /// <summary>
        /// Creates the hotkey hook and registers Ctrl+A, Ctrl+S, Ctrl+O and Ctrl+P, all handled by
        /// keyboardhook_KeyPressed. If any step throws, the registrations after it are not reached
        /// and the error is shown in a message box.
        /// </summary>
        private void setHotKeys()
        {
            try
            {
                // The handler is attached before the keys are registered, so no key press can
                // arrive without a subscriber.
                this.keyboardhook = new global::viewerlp.KeyboardHook();
                this.keyboardhook.KeyPressed += new System.EventHandler<KeyPressedEventArgs>(this.keyboardhook_KeyPressed); // This event will occur when we press the registered keys.
                this.keyboardhook.RegisterHotKey(global::viewerlp.ModifierKeys.Control, System.Windows.Forms.Keys.A); // Register hot key.
                this.keyboardhook.RegisterHotKey(global::viewerlp.ModifierKeys.Control, System.Windows.Forms.Keys.S);
                this.keyboardhook.RegisterHotKey(global::viewerlp.ModifierKeys.Control, System.Windows.Forms.Keys.O);
                this.keyboardhook.RegisterHotKey(global::viewerlp.ModifierKeys.Control, System.Windows.Forms.Keys.P);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.InnerException != null ? ex.InnerException.ToString() : ex.ToString(), ex.Message);
            }
        }

        // This is the function that is invok when the hotkeys are pressed.
        private void keyboardhook_KeyPressed(object sender, KeyPressedEventArgs e)
        {
            // Routes each registered hotkey by modifier and key. Ctrl+A repeats the record/pause
            // press logic, Ctrl+S stops, Ctrl+P takes a snapshot and Ctrl+O saves it, so Ctrl+P
            // must come before Ctrl+O. Errors not caught by the Ctrl+P block are shown by the
            // outer catch.
            try
            {
                if (e.Modifier == global::viewerlp.ModifierKeys.Control && e.Key == System.Windows.Forms.Keys.A) // Continue/Pause Recording.
                {
                    // Same terminated guard as ellipse_PreviewMouseLeftButtonDown. Only one
                    // transition (countdown toggle, pause, resume or start) happens per key press.
                    this.terminated = false;
                    if (this.countback == true)
                    {
                        if (this.InPause == false && this.terminated == false)
                        {
                            this.InPause = true;
                            this.terminated = true;

                        }
                        if (this.InPause == true && this.terminated == false)
                        {
                            this.InPause = false;
                            this.terminated = true;
                        }
                    }

                    if (this.recordingmedia == true) // Assert that we are recording.
                    {
                        if (this.InPause == false && this.terminated == false)
                        {
                            System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/pauserecbtntwopressed.png"), System.UriKind.Absolute);
                            System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                            this.brush2.ImageSource = image;
                            this.ellipse.Fill = this.brush2;
                            this.InPause = true;
                            this.chronometer.Stop();
                            this.terminated = true;
                        }
                        if (this.InPause == true && this.terminated == false)
                        {
                            System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtnpressed.png"), System.UriKind.Absolute);
                            System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                            this.brush2.ImageSource = image;
                            this.ellipse.Fill = this.brush2;
                            this.InPause = false;
                            this.chronometer.Start();
                            this.terminated = true;
                        }
                    }
                    if (this.recordingmedia == false && this.mixingcompleted == true)
                    {
                        System.Uri location = new System.Uri(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtnpressed.png"), System.UriKind.Absolute);
                        System.Windows.Media.Imaging.BitmapFrame image = System.Windows.Media.Imaging.BitmapFrame.Create(location);
                        this.brush2.ImageSource = image;
                        this.ellipse.Fill = this.brush2;
                        if (this.soloscreen == true || this.solocamera == true || this.audiomode == true)
                        {
                            this.InitiateCountDown();
                        }
                    }
                    // Unlike the mouse handler, Ctrl+A also reports a mixing still in progress.
                    // The message stays for 3000 milliseconds before the general hint returns.
                    // This block runs after the state blocks above, so a pause or resume in the
                    // same press still takes effect.
                    if (this.mixingcompleted == false)
                    {
                        if (this.languagesettedenglish == true)
                        {
                            this.label1.Text = "There is still a mixing process wait till its finished.";
                            System.Threading.Thread.Sleep(3000);
                            this.label1.Text = "Move your mouse over a control to know its attributes.";
                        }
                        if (this.languagesettedspanish == true)
                        {
                            this.label1.Text = "Hay aún un proceso de mezcla de archivos. Espera su finalización.";
                            System.Threading.Thread.Sleep(3000);
                            this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
                        }
                    }
                }
                // Ctrl+S behaves like a single press on the stop ellipse, without changing its
                // image.
                if (e.Modifier == global::viewerlp.ModifierKeys.Control && e.Key == System.Windows.Forms.Keys.S) // Stop Recording.
                {
                    this.StopRecording();
                }

                // Ctrl+O saves the snapshot currently shown in pictureBox2 as a JPEG file.
                // Example: English with the name box reading "my photo" gives the Personal folder
                // + "\Pelberix Recorder\Snapshot Photos\my photo.jpeg".
                if (e.Modifier == global::viewerlp.ModifierKeys.Control && e.Key == System.Windows.Forms.Keys.O) // Save Snapshot.
                {
                    // documents holds the Personal special folder. The subfolder
                    // name depends on the language, and with neither flag set, snapshotname keeps
                    // its previous value.
                    string documents = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    if (this.languagesettedenglish == true)
                    {
                        this.snapshotname = documents + "\\Pelberix Recorder\\Snapshot Photos\\";
                    }
                    if (this.languagesettedspanish == true)
                    {
                        this.snapshotname = documents + "\\Pelberix Recorder\\Fotos\\";
                    }
                    // The folder is created before the image check below, so it exists even when
                    // there is no snapshot to save.
                    if (!Directory.Exists(this.snapshotname))
                    {
                        Directory.CreateDirectory(this.snapshotname);
                    }
                    if (!string.IsNullOrEmpty(this.textBoxsnapshotfilename.Text))
                    {
                        this.snapshotname = this.snapshotname + this.textBoxsnapshotfilename.Text + ".jpeg";
                    }
                    // An empty name box is filled with a default name in the current language, and
                    // that name is used for the path.
                    if (string.IsNullOrEmpty(this.textBoxsnapshotfilename.Text))
                    {
                        if (this.languagesettedenglish == true)
                        {
                            this.textBoxsnapshotfilename.Text = "my photo";
                        }
                        if (this.languagesettedspanish == true)
                        {
                            this.textBoxsnapshotfilename.Text = "mi foto";
                        }
                        this.snapshotname = this.snapshotname + this.textBoxsnapshotfilename.Text + ".jpeg";
                    }
                    // When checkBox1 is unchecked, the composed path is passed through
                    // getNextFileName before saving. When it is checked, the path is used as
                    // composed.
                    if (this.checkBox1.Checked == false)
                    {
                        this.snapshotname = this.getNextFileName(this.snapshotname);
                    }
                    // With no snapshot taken yet, nothing is written and no message appears.
                    if (this.pictureBox2.Image != null)
                    {
                        this.pictureBox2.Image.Save(this.snapshotname, ImageFormat.Jpeg);
                    }
                }
                // Ctrl+P replaces the shown snapshot with the video player's current frame. The
                // old picture box image and snapshotbitmap are disposed and cleared first, so the
                // previous bitmap is not left alive.
                if (e.Modifier == global::viewerlp.ModifierKeys.Control && e.Key == System.Windows.Forms.Keys.P) // Take Snapshot.
                {
                    try
                    {
                        if (this.pictureBox2.Image != null)
                        {
                            this.pictureBox2.Image.Dispose();
                            this.pictureBox2.Image = null;
                        }

                        if (this.snapshotbitmap != null)
                        {
                            this.snapshotbitmap.Dispose();
                            this.snapshotbitmap = null;
                        }
                        this.snapshotbitmap = new System.Drawing.Bitmap(this.newwidth, this.newheigh);
                        // The frame from GetCurrentVideoFrame becomes both snapshotbitmap and the
                        // picture box image. It is stretched to fit the box and is the image that
                        // Ctrl+O saves.
                        this.snapshotbitmap = videoplayer.GetCurrentVideoFrame();
                        this.pictureBox2.Image = this.snapshotbitmap;
                        this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
                    } catch (Exception exe)
                    {
                        // A snapshot error is shown in the exception object rather than a message
                        // box: its Text gets the message, its label1 gets the details, and it is
                        // made visible and focused.
                        this.exception.Text = exe.Message;
                        this.exception.label1.Text = (exe.InnerException != null ? exe.InnerException.ToString() : exe.ToString()) + ". " + exe.Data.ToString() + ".";
                        this.exception.Visible = true;
                        this.exception.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.InnerException != null ? ex.InnerException.ToString() : ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Hover help pair for the help button.
        /// </summary>
        private void buttonhelp_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "User Guide.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Guía del Usuario.";
            }
        }

        private void buttonhelp_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// Opens the user guide PDF for the current language from the application folder through
        /// the shell, which uses the file's associated viewer. With neither language flag set,
        /// nothing opens.
        /// </summary>
        private void buttonhelp_Click(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "User Guide.pdf"));
            }
            if (this.languagesettedspanish == true)
            {
                Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Guia de Usuario.pdf"));
            }
        }

        /// <summary>
        /// Hover help pair for the frame-rate correction check box.
        /// </summary>
        private void checkBoxsolveframerate_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void checkBoxsolveframerate_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Makes an internal correction of the Fps attribute in order to try to solve CPU usage issues.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Realiza una corrección interna de Fps en el proceso de grabación.";
            }
        }

        /// <summary>
        /// Shows the about box modally, owned by this form. The language flags are set before its
        /// LoadLanguage call so the right texts are loaded.
        /// </summary>
        private void buttonabout_Click(object sender, EventArgs e)
        {
            AboutPelberixRecorder aboutPelberixRecorder = new AboutPelberixRecorder();
            aboutPelberixRecorder.spanishlanguage = this.languagesettedspanish;
            aboutPelberixRecorder.englishlanguage = this.languagesettedenglish;
            aboutPelberixRecorder.LoadLanguage();
            aboutPelberixRecorder.Owner = this;
            aboutPelberixRecorder.ShowDialog(this);
        }

        private void checkBoxusecompression_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// The English hint here needs both the English radio button and the English flag. The
        /// Spanish hint needs only the Spanish flag.
        /// </summary>
        private void checkBoxusecompression_MouseEnter(object sender, EventArgs e)
        {
            if (this.radioButtonenglish.Checked == true && this.languagesettedenglish == true)
            {
                this.label1.Text = "While checked no media compression will be used in a recording process.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Al seleccionarlo no se utilizará compresión alguna en la grabación.";
            }
        }


        private void checkBox2_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// The hint depends on the capture mode. The two mode checks are separate ifs, so when both
        /// flags are true the camera-mode text is the one left.
        /// </summary>
        private void checkBox2_MouseEnter(object sender, EventArgs e)
        {
            if (this.screenmode == true)
            {
                if (this.languagesettedenglish == true)
                {
                    this.label1.Text = "The recording process frame rate is camera defined.";
                }
                if (this.languagesettedspanish == true)
                {
                    this.label1.Text = "Se utilizaría el Fps recibido por la Cámara.";
                }
            }
            if (this.cameramode == true)
            {
                if (this.languagesettedenglish == true)
                {
                    this.label1.Text = "The recording process frame rate is system defined.";
                }
                if (this.languagesettedspanish == true)
                {
                    this.label1.Text = "Se utilizaría el Fps recibido por el sistema.";
                }
            }
        }

        private void checkBox1_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// Hint for the overwrite check box, which decides in the Ctrl+O handler whether
        /// getNextFileName is applied to the snapshot path.
        /// </summary>
        private void checkBox1_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "When unchecked every new file will be numerated.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Determina si los nuevos archivos no sobreescribiran a los ya existentes.";
            }
        }

        private void buttonStop_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// The stop-preview hint names the screen or the camera according to the mode flags. As
        /// with checkBox2, the camera text wins if both flags are set.
        /// </summary>
        private void buttonStop_MouseEnter(object sender, EventArgs e)
        {
            if (this.screenmode == true)
            {
                if (this.languagesettedenglish == true)
                {
                    this.label1.Text = "Stop Screen Preview.";
                }
                if (this.languagesettedspanish == true)
                {
                    this.label1.Text = "Detiene la captura de la pantalla.";
                }
            }
            if (this.cameramode == true)
            {
                if (this.languagesettedenglish == true)
                {
                    this.label1.Text = "Stop Camera Preview.";
                }
                if (this.languagesettedspanish == true)
                {
                    this.label1.Text = "Detiene la captura de la cámara.";
                }
            }
        }

        private void buttontakesnapshot_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// Hint for the snapshot button, naming Ctrl+P, the hotkey that takes the same kind of
        /// snapshot in keyboardhook_KeyPressed.
        /// </summary>
        private void buttontakesnapshot_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish == true)
            {
                this.label1.Text = "Take a Photo of the current video frame. (Hotkey: Ctrl + P)";
            }
            if (this.languagesettedspanish == true)
            {
                this.label1.Text = "Toma una foto de la imagen disponible en la captura de video. (Hotkey: Ctrl + P)";
            }
        }
    }
}
