/*
 * Sets up the recorder's main window: it restores saved settings into the controls, wires every
 * control to its handler, and enables only the capture modes that can start. It also styles three
 * hosted WPF shapes as image buttons. Most handlers either put a help sentence into label1 in the
 * language chosen by the two language flags, or copy a checkbox state into a field that recording
 * code reads later. Region cropping needs a set order of steps. First, checkBoxcrop sets
 * cropingimage while in screen mode. Then buttoncrop opens a windowsselector dialog while the
 * player runs. A left-button drag on that dialog then builds the Crop filter and sets cropimage.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AForge.Controls;
using AForge.Imaging.Filters;
using AForge.Video;
using AForge.Video.DirectShow;
using DirectShowLib;
using DirectX.Capture;
using NAudio.Wave;
using SharpAvi;
using SharpAvi.Codecs;
using SharpAvi.Output;
using BitmapSource = System.Windows.Media.Imaging.BitmapSource;
using FilterCategory = AForge.Video.DirectShow.FilterCategory;

namespace viewerlp
{
    public partial class Form1 : Form
    {
        #region Variables

        /// <summary>
        /// Each brush backs one hosted shape: brush2 fills ellipse, brush1 fills ellipse1 and
        /// brush3 fills rectangle1. The mouse handlers swap a brush's ImageSource and reassign Fill
        /// to change that button's look.
        /// </summary>
        ImageBrush brush1 = new ImageBrush();
        ImageBrush brush2 = new ImageBrush();
        ImageBrush brush3 = new ImageBrush();
        /// <summary>
        /// Starts true, but the constructor overwrites it with the saved setting. After that,
        /// checkBoxdefaultcompressor_CheckedChanged keeps it in step with the checkbox.
        /// </summary>
        bool usedefaultcompressor = true;
  

        public VideoCaptureDevice videoSource = new VideoCaptureDevice();


        private Sepia sepiafilter = new Sepia();
        /// <summary>
        /// The weights 0.2125, 0.7154 and 0.0721 are the BT.709 red, green and blue luma
        /// coefficients, and they sum to 1.0.
        /// </summary>
        private Grayscale grayscalefilter = new Grayscale(0.2125, 0.7154, 0.0721);
        private Mirror mirrorfilter = new Mirror(false, true);

  

        /// <summary>
        /// The device list is taken once, when the form is built, so devices plugged in later do
        /// not appear until the next run.
        /// </summary>
        FilterInfoCollection audiodevices = new FilterInfoCollection(FilterCategory.AudioInputDevice);


        /// <summary>
        /// Starts true, so no mix counts as pending before any recording has run.
        /// </summary>
        bool mixingcompleted = true;
        /// <summary>
        /// NAudio's parameterless WaveFormat is 44.1 kHz, 16-bit, stereo PCM.
        /// </summary>
        WaveFormat waveformat = new WaveFormat();

        int[] statcount = new int[statLength];
        TimeSpan chrono = new TimeSpan();
        public Stopwatch chronometer = new Stopwatch();

        public bool videopermise = true, audiopermise = true;


        /// <summary>
        /// Holds the corner where a crop drag starts, in the selector window's client coordinates.
        /// After cropselector_MouseUp it holds the top-left corner of the chosen rectangle. The value of 100
        /// only matters if a release arrives with no press before it.
        /// </summary>
        int cropinitialx = 100, cropinitialy = 100;

        
     
#endregion
        
      
        public Form1()
        {
            // An empty culture name gives the invariant culture. This is set on the UI thread
            // before InitializeComponent, so resources loaded while the controls are built resolve
            // against it.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("");
           
            InitializeComponent();
            // The error window is created once and owned by this form, so it stays with the main
            // window instead of standing alone in the taskbar. It is hidden until an error needs
            // it.
            exception = new ExceptionWindow();
            exception.Owner = this;
            exception.ShowInTaskbar = false;


            // Each WPF shape gets the size of its ElementHost, so its image brush covers the whole
            // host area.
            ellipse.RenderSize = new System.Windows.Size(elementHost1.Width, elementHost1.Height);
            ellipse1.RenderSize = new System.Windows.Size(elementHost2.Width, elementHost2.Height);
            rectangle1.RenderSize = new System.Windows.Size(elementHost3.Width, elementHost3.Height);

            elementHost3.Visible = true;
            elementHost2.Visible = true;
            elementHost1.Visible = true;

            exception.Hide();

            #region Eventos


            // Handler names do not always match control names: buttonsetaudio goes to
            // button3_Click, buttonStart to button1_Click and buttonStop to button2_Click.
            buttoncamera.Click += new EventHandler(buttoncamera_Click);
            buttonaudio.Click += new EventHandler(buttonaudio_Click);
            this.Activated += new EventHandler(Form1_Activated);
            this.GotFocus += new EventHandler(Form1_GotFocus);

            buttonloadcamera.Click += new EventHandler(buttonloadcamera_Click);
            buttonresolution.Click += new EventHandler(buttonresolution_Click);
            buttonsavesnapshot.Click += new EventHandler(buttonsavesnapshot_Click);
            buttonscreen.Click += new EventHandler(buttonscreen_Click);
            this.FormClosing += new FormClosingEventHandler(Form1_FormClosing);
            buttonsetaudio.Click += new EventHandler(button3_Click);
            buttonStart.Click += new EventHandler(button1_Click);

            buttonStop.Click += new EventHandler(button2_Click);
            buttontakesnapshot.Click += new EventHandler(buttontakesnapshot_Click);

            buttonhighefficiency.Click += new EventHandler(buttonhighefficiency_Click);
            radioButtonenglish.MouseEnter += new EventHandler(radioButtonenglish_MouseEnter);
            radioButtonenglish.MouseLeave += new EventHandler(radioButtonenglish_MouseLeave);
            radioButtonspanish.MouseEnter += new EventHandler(radioButtonspanish_MouseEnter);
            radioButtonspanish.MouseLeave += new EventHandler(radioButtonspanish_MouseLeave);
            this.Shown += new EventHandler(Form1_Shown);
            buttonhelp.Click += new EventHandler(buttonhelp_Click);
            buttonhelp.MouseEnter += new EventHandler(buttonhelp_MouseEnter);
            buttonhelp.MouseLeave += new EventHandler(buttonhelp_MouseLeave);
            // comboBox2 and the list boxes below are BetterListBox controls, which raise their own
            // Scroll delegate instead of a standard Windows Forms event.
            comboBox2.Scroll += new BetterListBox.BetterListBoxScrollDelegate(comboBox2_Scroll);
            radioButtongray.CheckedChanged += new EventHandler(radioButtongray_CheckedChanged);
            radioButtonmirror.CheckedChanged += new EventHandler(radioButtonmirror_CheckedChanged);

            radioButtonnegative.CheckedChanged += new EventHandler(radioButtonnegative_CheckedChanged);
            radioButtonnonefilter.CheckedChanged += new EventHandler(radioButtonnonefilter_CheckedChanged);
            radioButtonsepia.CheckedChanged += new EventHandler(radioButtonsepia_CheckedChanged);
            // These CheckedChanged handlers are attached before the settings are restored further
            // down. If a restored Checked value differs from the designer value, its handler runs
            // during construction.
            checkBox2.CheckedChanged += new EventHandler(checkBox2_CheckedChanged);
            checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);

            listBoxcountdown.Scroll += new BetterListBox.BetterListBoxScrollDelegate(listBoxcountdown_Scroll);
            listBoxresolution.Scroll += new BetterListBox.BetterListBoxScrollDelegate(listBoxresolution_Scroll);
            listBoxvideodevice.Scroll += new BetterListBox.BetterListBoxScrollDelegate(listBoxvideodevice_Scroll);

            comboBox2.MouseEnter += new EventHandler(comboBox2_MouseEnter);
            comboBox2.MouseLeave += new EventHandler(comboBox2_MouseLeave);

            listBoxcountdown.MouseEnter += new EventHandler(listBoxcountdown_MouseEnter);
            listBoxcountdown.MouseLeave += new EventHandler(listBoxcountdown_MouseLeave);

            listBoxresolution.MouseEnter += new EventHandler(listBoxresolution_MouseEnter);
            listBoxresolution.MouseLeave += new EventHandler(listBoxresolution_MouseLeave);

            listBoxvideodevice.MouseEnter += new EventHandler(listBoxvideodevice_MouseEnter);
            listBoxvideodevice.MouseLeave += new EventHandler(listBoxvideodevice_MouseLeave);

            pictureBox2.MouseEnter += new EventHandler(pictureBox2_MouseEnter);
            pictureBox2.MouseLeave += new EventHandler(pictureBox2_MouseLeave);

            radioButtongray.MouseEnter += new EventHandler(radioButtongray_MouseEnter);
            radioButtongray.MouseLeave += new EventHandler(radioButtongray_MouseLeave);

            radioButtonmirror.MouseEnter += new EventHandler(radioButtonmirror_MouseEnter);
            radioButtonmirror.MouseLeave += new EventHandler(radioButtonmirror_MouseLeave);

            radioButtonnegative.MouseEnter += new EventHandler(radioButtonnegative_MouseEnter);
            radioButtonnegative.MouseLeave += new EventHandler(radioButtonnegative_MouseLeave);

            radioButtonnonefilter.MouseEnter += new EventHandler(radioButtonnonefilter_MouseEnter);
            radioButtonnonefilter.MouseLeave += new EventHandler(radioButtonnonefilter_MouseLeave);

            radioButtonsepia.MouseEnter += new EventHandler(radioButtonsepia_MouseEnter);
            radioButtonsepia.MouseLeave += new EventHandler(radioButtonsepia_MouseLeave);

            textBoxmediafilename.MouseEnter += new EventHandler(textBoxmediafilename_MouseEnter);
            textBoxmediafilename.MouseLeave += new EventHandler(textBoxmediafilename_MouseLeave);

            textBoxsnapshotfilename.MouseEnter += new EventHandler(textBoxsnapshotfilename_MouseEnter);
            textBoxsnapshotfilename.MouseLeave += new EventHandler(textBoxsnapshotfilename_MouseLeave);

            videoplayer.MouseEnter += new EventHandler(videoplayer_MouseEnter);
            videoplayer.MouseLeave += new EventHandler(videoplayer_MouseLeave);

            buttonsetaudio.MouseEnter += new EventHandler(buttonsetaudio_MouseEnter);
            buttonsetaudio.MouseLeave += new EventHandler(buttonsetaudio_MouseLeave);

            buttonaudio.MouseEnter += new EventHandler(buttonaudio_MouseEnter);
            buttonaudio.MouseLeave += new EventHandler(buttonaudio_MouseLeave);

            buttoncamera.MouseEnter += new EventHandler(buttoncamera_MouseEnter);
            buttoncamera.MouseLeave += new EventHandler(buttoncamera_MouseLeave);

            buttonloadcamera.MouseEnter += new EventHandler(buttonloadcamera_MouseEnter);
            buttonloadcamera.MouseLeave += new EventHandler(buttonloadcamera_MouseLeave);

            buttonresolution.MouseEnter += new EventHandler(buttonresolution_MouseEnter);
            buttonresolution.MouseLeave += new EventHandler(buttonresolution_MouseLeave);

            buttonsavesnapshot.MouseEnter += new EventHandler(buttonsavesnapshot_MouseEnter);
            buttonsavesnapshot.MouseLeave += new EventHandler(buttonsavesnapshot_MouseLeave);

            buttonscreen.MouseEnter += new EventHandler(buttonscreen_MouseEnter);
            buttonscreen.MouseLeave += new EventHandler(buttonscreen_MouseLeave);

            buttonStart.MouseEnter += new EventHandler(buttonStart_MouseEnter);
            buttonStart.MouseLeave += new EventHandler(buttonStart_MouseLeave);


            buttontakesnapshot.MouseEnter += new EventHandler(buttontakesnapshot_MouseEnter);
            buttontakesnapshot.MouseLeave += new EventHandler(buttontakesnapshot_MouseLeave);

            buttonStop.MouseEnter += new EventHandler(buttonStop_MouseEnter);
            buttonStop.MouseLeave += new EventHandler(buttonStop_MouseLeave);

            checkBox1.MouseEnter += new EventHandler(checkBox1_MouseEnter);
            checkBox1.MouseLeave += new EventHandler(checkBox1_MouseLeave);

            checkBox2.MouseEnter += new EventHandler(checkBox2_MouseEnter);
            checkBox2.MouseLeave += new EventHandler(checkBox2_MouseLeave);


            checkBoxdefaultcompressor.MouseEnter += new EventHandler(checkBoxdefaultcompressor_MouseEnter);
            checkBoxdefaultcompressor.MouseLeave += new EventHandler(checkBoxdefaultcompressor_MouseLeave);
            checkBoxdefaultcompressor.CheckedChanged += new EventHandler(checkBoxdefaultcompressor_CheckedChanged);

            buttonabout.Click += new EventHandler(buttonabout_Click);
            checkBox3.CheckedChanged += new EventHandler(checkBox3_CheckedChanged);
            checkBox3.MouseEnter += new EventHandler(checkBox3_MouseEnter);
            checkBox3.MouseLeave += new EventHandler(checkBox3_MouseLeave);

            checkBoxcrop.CheckedChanged += new EventHandler(checkBoxcrop_CheckedChanged);
            checkBoxcrop.MouseEnter += new EventHandler(checkBoxcrop_MouseEnter);
            checkBoxcrop.MouseLeave += new EventHandler(checkBoxcrop_MouseLeave);

            buttoncrop.MouseEnter += new EventHandler(buttoncrop_MouseEnter);
            buttoncrop.MouseLeave += new EventHandler(buttoncrop_MouseLeave);

            checkBox4.MouseEnter += new EventHandler(checkBox4_MouseEnter);
            checkBox4.MouseLeave += new EventHandler(checkBox4_MouseLeave);

            checkBoxmic.MouseEnter += new EventHandler(checkBoxmic_MouseEnter);
            checkBoxmic.MouseLeave += new EventHandler(checkBoxmic_MouseLeave);

            checkBoxsystem.MouseEnter += new EventHandler(checkBoxsystem_MouseEnter);
            checkBoxsystem.MouseLeave += new EventHandler(checkBoxsystem_MouseLeave);
#endregion
            
            // Camera mode is allowed only when at least one video input device is found. With a
            // count of zero, buttoncamera is disabled and cameramodeispermited becomes false.
            videosources = new FilterInfoCollection(FilterCategory.VideoInputDevice);

           

            if (videosources != null)
            {
                if (videosources.Count == 0)
                {
                    cameramodeispermited = false;
                    buttoncamera.Enabled = false;
                }
                else
                {
                    cameramodeispermited = true;
                    buttoncamera.Enabled = true;
                }
               
                
            }


            // The countdown list holds the values 0 to 99. It is filled before the saved text is
            // assigned, so the restored value can match an existing item.
            for (int i = 0; i < 100; i++)
            {
                listBoxcountdown.Items.Add(i);
                
            }
            // Each control is given its last saved value. The language radio buttons are set here,
            // before LoadLanguage runs further down, so the text loaded there follows the saved
            // language.
            listBoxcountdown.Text = Properties.Settings.Default.dountdown;
            comboBox2.Text = Properties.Settings.Default.customframerate;
            radioButtonspanish.Checked = Properties.Settings.Default.español;
            radioButtonenglish.Checked = Properties.Settings.Default.ingles;
            textBoxmediafilename.Text = Properties.Settings.Default.mediafilename;
            textBoxsnapshotfilename.Text = Properties.Settings.Default.snapshotfilename;
            checkBox2.Checked = Properties.Settings.Default.checkeduse;
            checkBoxdefaultcompressor.Checked = Properties.Settings.Default.usedefaultfilter;


            // Until a source is chosen, only screen mode, audio and (when devices exist) camera
            // can be used. Recording, snapshot, resolution and device-loading buttons stay off
            // until a source enables them.
            buttonStart.Enabled = false;
            buttonStop.Enabled = false;
            buttonloadcamera.Enabled = false;
            buttonresolution.Enabled = false;
            buttonsavesnapshot.Enabled = false;
            buttontakesnapshot.Enabled = false;
            buttonscreen.Enabled = true;
            buttonaudio.Enabled = true;
            buttonhighefficiency.Enabled = false;
            
         


            setHotKeys();


            //Medio

            rectangle1.MouseEnter += new System.Windows.Input.MouseEventHandler(rectangle1_MouseEnter);
            // The three hosted shapes act as buttons: rectangle1 opens the output folder, ellipse
            // is the record image and ellipse1 is the stop image. Enter, leave, press and release
            // each swap in a different picture.
            rectangle1.MouseLeave += new System.Windows.Input.MouseEventHandler(rectangle1_MouseLeave);
            rectangle1.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(rectangle1_PreviewMouseLeftButtonDown);
            rectangle1.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(rectangle1_PreviewMouseLeftButtonUp);

            //Izquierda

            ellipse.MouseEnter += new System.Windows.Input.MouseEventHandler(ellipse_MouseEnter);
            ellipse.MouseLeave += new System.Windows.Input.MouseEventHandler(ellipse_MouseLeave);
            ellipse.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(ellipse_PreviewMouseLeftButtonDown);
            ellipse.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(ellipse_PreviewMouseLeftButtonUp);


            //Derecha

            ellipse1.MouseEnter += new System.Windows.Input.MouseEventHandler(ellipse1_MouseEnter);
            ellipse1.MouseLeave += new System.Windows.Input.MouseEventHandler(ellipse1_MouseLeave);
            ellipse1.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(ellipse1_PreviewMouseLeftButtonDown);
            ellipse1.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(ellipse1_PreviewMouseLeftButtonUp);

            // The resting images are loaded from the Resources folder under the application's
            // startup path: recbtn for ellipse, stoprecbtn for ellipse1 and openfolderleave for
            // rectangle1.
            var url = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtn.png"), System.UriKind.Absolute);
            var src = System.Windows.Media.Imaging.BitmapFrame.Create(url);

            brush2.ImageSource = src;

            ellipse.Fill = brush2;

            var url1 = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/stoprecbtn.png"), System.UriKind.Absolute);
            var src1 = System.Windows.Media.Imaging.BitmapFrame.Create(url1);

            brush1.ImageSource = src1;

            ellipse1.Fill = brush1;

            var url2 = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/openfolderleave.png"), System.UriKind.Absolute);
            var src2 = System.Windows.Media.Imaging.BitmapFrame.Create(url2);

            brush3.ImageSource = src2;

            rectangle1.Fill = brush3;

            // Captures checkBox2's state after its saved value has been restored, so usemeasuredfps
            // starts in agreement with the control.
            usemeasuredfps = checkBox2.Checked;

            button1buy.Click += new EventHandler(button1buy_Click);

            // Called after the language radio buttons have been restored from settings, so the
            // label texts match the saved language choice.
            LoadLanguage();

            // Minute and second lists run from 0 to 59. The quality list, filled next, runs from 0
            // to 100.
            for (int i = 0; i < 60;i++ )
            {
                comboBoxminute.Items.Add(i);
                comboBoxsecond.Items.Add(i);
            }
            for (int i = 0; i < 101; i++)
            {
                comboBoxquality.Items.Add(i);
            }
          
            // The timer and quality texts are restored only after their lists are filled, so a
            // saved value such as "30" can match an item.
            comboBoxquality.Text = Properties.Settings.Default.audiocodec;
            checkBox3.Checked = Properties.Settings.Default.limiter;
            comboBoxsecond.Text = Properties.Settings.Default.second;
            comboBoxminute.Text = Properties.Settings.Default.minute;
            comboBoxhour.Text = Properties.Settings.Default.hour;
            checkBoxmic.Checked = Properties.Settings.Default.micrecord;
            checkBoxsystem.Checked = Properties.Settings.Default.systemrecord;



            // Set directly because CheckedChanged fires only when Checked actually changes. If the
            // saved value equals the designer value, checkBox3_CheckedChanged never runs and
            // usetimer would otherwise keep its initial value.
            usetimer = checkBox3.Checked;
            // Same reason as usetimer: a saved value equal to the designer default does not raise
            // CheckedChanged, so the field is copied from the checkbox here.
            usedefaultcompressor = checkBoxdefaultcompressor.Checked;

            buttoncrop.Click += new EventHandler(buttoncrop_Click);

            checkBox4.Checked = Properties.Settings.Default.audiovideofile;

            // Unlike the other options, comboBox1 is not restored from settings and starts at "24"
            // on every run.
            comboBox1.Text = "24";


            // The cursor checkbox is wired here but not restored from settings, so showcursor
            // changes only when the user toggles it.
            checkBoxcursor.CheckedChanged += new EventHandler(checkBoxcursor_CheckedChanged);
            checkBoxcursor.MouseEnter += new EventHandler(checkBoxcursor_MouseEnter);
            checkBoxcursor.MouseLeave += new EventHandler(checkBoxcursor_MouseLeave);


            // comboBox3 also starts at a fixed "22050" on every run and is not restored from
            // settings.
            comboBox3.Text = "22050";
        }

      
        /// <summary>
        /// Every leave handler of this kind resets label1 to the default help sentence. The two
        /// language flags are tested separately: if both are true, the Spanish text wins because it
        /// is written last, and if neither is true, label1 keeps its current text.
        /// </summary>
        private void checkBoxsystem_MouseLeave(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// The enter handlers all follow one pattern: they describe the hovered control in label1,
        /// in the language whose flag is set.
        /// </summary>
        private void checkBoxsystem_MouseEnter(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Checked: Record System Sound. UnChecked: Record Selected Device. Must be set before recording.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Seleccionado: Grabar Sonido Sistema. Deseleccionado: Grabar Dispositivo. Determinar antes de Grabar.";
            }
        }

        private void checkBoxmic_MouseLeave(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void checkBoxmic_MouseEnter(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "If Checked record the microphone while recording the System Sound. Must be set before recording.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Estando seleccionado se grabará el micrófono cuando se graba el sistema. Determinar antes de Grabar.";
            }
        }

        private void checkBoxcursor_MouseLeave(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void checkBoxcursor_MouseEnter(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Add your pointer to your screen capture.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Agrega tu puntero a la captura de pantalla.";
            }
        }

        /// <summary>
        /// showcursor mirrors the checkbox. Screen-capture code reads it to decide whether the
        /// pointer is drawn into frames.
        /// </summary>
        private void checkBoxcursor_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxcursor.Checked == true)
            {
                showcursor = true;
                
            }
            else
            {
                showcursor = false;
                
            }
        }

        /// <summary>
        /// The trial window takes its language from the saved settings, not from the current radio
        /// buttons. Both flags must be set before its LoadLanguage call, and the window is shown
        /// modally, so this handler returns only when it closes.
        /// </summary>
        private void button1buy_Click(object sender, EventArgs e)
        {
            TrialWindow trialwindow = new TrialWindow();
            trialwindow.languageenglish = Properties.Settings.Default.ingles;
            trialwindow.languagespanish = Properties.Settings.Default.español;
            trialwindow.LoadLanguage();
            trialwindow.ShowDialog();
        }



        private void checkBox4_MouseLeave(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void checkBox4_MouseEnter(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Video and Audio will not be mixed. You could mix your files later and use them for editing purpose.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Video y Audio no estaran mezclados. Puedes no mezclar tus archivos y utilizarlos para editarlos.";
            }
        }

        private void buttoncrop_MouseEnter(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Decide with your mouse which part of the screen you would Record. Draw a rectangle with your pointer.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Decide que parte de la pantalla será grabada. Dibuja un rectangulo con tu puntero.";
            }
        }

        private void buttoncrop_MouseLeave(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Move your mouse over a control to know its attributes. Just for Screen Mode.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad. Sólo para modo Cámara.";
            }
        }

        private void checkBoxcrop_MouseEnter(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Activate crop picture. Just for Screen Mode.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Activa selector de región. Sólo para modo Cámara.";
            }
        }

        private void checkBoxcrop_MouseLeave(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// Checking the box enables region selection only in screen mode (soloscreen). Unchecking
        /// clears both cropingimage and cropimage, so an existing crop stops applying at once.
        /// Checking outside screen mode leaves cropimage as it was.
        /// </summary>
        private void checkBoxcrop_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxcrop.Checked == true)
            {
                
                if (soloscreen == true)
                {
                    cropingimage = true;

                }
                else
                {
                    cropingimage = false;
                }

            }
            else
            {
                cropingimage = false;
                cropimage = false;
            }
        }

       
        /// <summary>
        /// The selector opens only when all three hold: crop selection is enabled, screen mode is
        /// active and the video player is running. The mouse handlers are attached before
        /// ShowDialog because ShowDialog blocks until the selector closes. The drag's result
        /// arrives through cropselector_MouseDown and cropselector_MouseUp.
        /// </summary>
        private void buttoncrop_Click(object sender, EventArgs e)
        {
            try
            {
                if (cropingimage == true && soloscreen == true && videoplayer.IsRunning == true)
                {
                    cropselector = new windowsselector();
                    cropselector.MouseUp += new System.Windows.Forms.MouseEventHandler(cropselector_MouseUp);
                    cropselector.MouseDown += new System.Windows.Forms.MouseEventHandler(cropselector_MouseDown);


                    cropselector.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // The exception is shown with its inner exception when one exists, and the
                // selector is closed so a failed selection does not leave a modal window open.
                System.Windows.Forms.MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
                cropselector.Close();
            }
        }

        /// <summary>
        /// A left press starts a new selection. Clearing cropimage first means the previous crop
        /// stops applying while the new rectangle is drawn, and clearing the size means a release
        /// on the press row or column gives no crop. The press point becomes the anchor corner.
        /// </summary>
        private void cropselector_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (cropingimage == true && soloscreen == true)
                {
                    if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    {

                        cropimage = false;
                        cropwidth = 0;
                        cropheight = 0;


                        cropinitialx = e.X;
                        cropinitialy = e.Y;


                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
                cropselector.Close();
            }
        }

        /// <summary>
        /// Turns the press and release points into a rectangle with a top-left origin and positive
        /// size, whichever way the drag went. Each branch that runs moves the anchor onto the
        /// release point along the axis the release lies before, so at most one branch matches. Any
        /// button release still closes the selector at the end.
        /// </summary>
        private void cropselector_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (cropingimage == true && soloscreen == true)
                {
                    if (e.Button == System.Windows.Forms.MouseButtons.Left && cropimage == false)
                    {

                        // Drag up and right. Example: press (100,300), release (400,100) gives
                        // height 200, width 300, and the origin moves to y=100.
                        if (e.Y < cropinitialy && e.X > cropinitialx)
                        {
                            cropheight = cropinitialy - e.Y;
                            cropwidth = e.X - cropinitialx;
                            cropinitialy = e.Y;
                        }
                        // Drag down and left. Example: press (300,100), release (100,250) gives
                        // width 200, height 150, and the origin moves to x=100.
                        if (e.Y > cropinitialy && e.X < cropinitialx)
                        {

                            cropheight = e.Y - cropinitialy;
                            cropwidth = cropinitialx - e.X;
                            cropinitialx = e.X;
                        }
                        // Drag down and right: the press point is already the top-left corner.
                        // Example: press (50,60), release (250,160) gives width 200, height 100.
                        if (e.Y > cropinitialy && e.X > cropinitialx)
                        {
                            cropheight = e.Y - cropinitialy;
                            cropwidth = e.X - cropinitialx;
                        }
                        // Drag up and left: the release point becomes the origin. Example: press
                        // (300,200), release (100,50) gives width 200, height 150, origin
                        // (100,50).
                        if (e.Y < cropinitialy && e.X < cropinitialx)
                        {
                            cropheight = cropinitialy - e.Y;
                            cropwidth = cropinitialx - e.X;
                            cropinitialx = e.X;
                            cropinitialy = e.Y;
                        }

                        // Both sides must exceed 10 pixels, so 11 by 11 is the smallest crop
                        // accepted. A smaller drag leaves cropimage false, which means no crop,
                        // because the press already cleared it.
                        if (cropwidth > 10 && cropheight > 10)
                        {

                            // AForge's Crop filter cuts frames to this rectangle. cropimage is set
                            // only after the filter exists, so code that checks the flag finds a
                            // filter ready.
                            cropfilter = new Crop(new Rectangle(cropinitialx, cropinitialy, cropwidth, cropheight));

                            cropimage = true;
                        }
                    }
                }

                // The selector closes after any release, whether or not a crop was accepted, so
                // each opening gives one selection attempt.
                cropselector.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
                cropselector.Close();
            }
        }

        private void checkBox3_MouseLeave(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void checkBox3_MouseEnter(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Activate/Deactivate Timer Limit. Must be set before start recording.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Activar o Desactivar temporizador límite. Debe seleccionarse antes de grabar.";
            }
        }

        /// <summary>
        /// usetimer mirrors the checkbox. The labels say the time limit must be set before
        /// recording starts.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked == true)
            {
                usetimer = true;
            }
            else
            {
                usetimer = false;
            }
        }

        /// <summary>
        /// Keeps usedefaultcompressor in step with the checkbox after construction, including when
        /// a restored setting changes it.
        /// </summary>
        private void checkBoxdefaultcompressor_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxdefaultcompressor.Checked == true)
            {
                usedefaultcompressor = true;
            }
            else
            {
                usedefaultcompressor = false;
            }
        }

        private void checkBoxdefaultcompressor_MouseLeave(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void checkBoxdefaultcompressor_MouseEnter(object sender, EventArgs e)
        {
            if (languagesettedenglish == true)
            {
                label1.Text = "If selected, the default used Compressor will be the default Pelberix Recorder Compressor.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Determina si el compressor usado será el predeterminado por Pelberix Recorder.";
            }
        }

        /// <summary>
        /// On release the pointer is still over the shape, so the hover image is shown rather than
        /// the resting one.
        /// </summary>
        private void rectangle1_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var url = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/openfolderenter.png"), System.UriKind.Absolute);
            var src = System.Windows.Media.Imaging.BitmapFrame.Create(url);
            brush3.ImageSource = src;


            rectangle1.Fill = brush3;
        }

        /// <summary>
        /// The output folder opens on press, not on release, right after the pressed image is
        /// shown.
        /// </summary>
        private void rectangle1_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var url = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/openfolderpressed.png"), System.UriKind.Absolute);
            var src = System.Windows.Media.Imaging.BitmapFrame.Create(url);
            brush3.ImageSource = src;


            rectangle1.Fill = brush3;

            OpenPelberixRecorderOutputDirectory(); 
        }

        /// <summary>
        /// Leaving restores the resting image and resets the help text, even if the button was
        /// pressed and never released over the shape.
        /// </summary>
        private void rectangle1_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var url = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/openfolderleave.png"), System.UriKind.Absolute);
            var src = System.Windows.Media.Imaging.BitmapFrame.Create(url);
            brush3.ImageSource = src;


            rectangle1.Fill = brush3;

            if (languagesettedenglish == true)
            {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// The hover image and help text are set together, and rectangle1_MouseLeave undoes both.
        /// </summary>
        private void rectangle1_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var url = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/openfolderenter.png"), System.UriKind.Absolute);
            var src = System.Windows.Media.Imaging.BitmapFrame.Create(url);
            brush3.ImageSource = src;


            rectangle1.Fill = brush3;

            if (languagesettedenglish == true)
            {
                label1.Text = "Shortcut to recorded files.";
            }
            if (languagesettedspanish == true)
            {
                label1.Text = "Abrir Carpeta Contenedora de Archivos Guardados.";
            }
        }

        /// <summary>
        /// As with rectangle1, releasing over the stop shape shows its hover image,
        /// stoprecbtnenter, instead of the resting one.
        /// </summary>
        private void ellipse1_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var url = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/stoprecbtnenter.png"), System.UriKind.Absolute);
            var src = System.Windows.Media.Imaging.BitmapFrame.Create(url);
            brush1.ImageSource = src;


            ellipse1.Fill = brush1;
        }

    }
}
