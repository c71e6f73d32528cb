/*
 * Runs the main recorder window's hover help, mode switching, preview start and stop, snapshots,
 * filter flags and saving settings on close. Each MouseEnter handler writes a short help text into
 * label1 in English or Spanish, picked by the language flags. The matching MouseLeave handler puts
 * back the general prompt. The mode buttons share one teardown path: StopRecording, then the
 * fps timer, then the video player, then the sources are detached. After that they set the
 * screenmode, cameramode and audiomode flags and enable the buttons for the new mode. Every click
 * handler routes failures into the shared exception window instead of letting them escape.
 */
namespace viewerlp {
    using BetterListBox;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;

    public partial class Form1 : Form {

        /// <summary>
        /// Restores the general hover prompt. Both language flags are tested on their own, so if
        /// neither is set the label keeps its last text, and if both are set the Spanish text wins
        /// because it is written second.
        /// </summary>
        private void buttonStart_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// The help text depends on the active mode. In audio mode, when neither screenmode nor
        /// cameramode is set, nothing is written and label1 keeps whatever was there before.
        /// </summary>
        private void buttonStart_MouseEnter(object sender, EventArgs e)
        {
            // Screen mode is tested before camera mode. If both flags were ever true, the camera
            // text would overwrite the screen text.
            if (this.screenmode)
            {
                if (this.languagesettedenglish)
                {
                    this.label1.Text = "Start Screen Preview.";
                }
                if (this.languagesettedspanish)
                {
                    this.label1.Text = "Iniciar Captura de Pantalla.";
                }
            }
            if (this.cameramode)
            {
                if (this.languagesettedenglish)
                {
                    this.label1.Text = "Start Camera Preview.";
                }
                if (this.languagesettedspanish)
                {
                    this.label1.Text = "Iniciar Captura de Cámara.";
                }
            }
        }

        /// <summary>
        /// Same general prompt as every other MouseLeave handler in this class. Any change to that
        /// prompt has to be made in each copy.
        /// </summary>
        private void buttonscreen_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void buttonscreen_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Select Screen Recording Mode.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Habilita Modo Grabación de Pantalla.";
            }
        }

        private void buttonsavesnapshot_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        /// <summary>
        /// The Ctrl + O hotkey named here is only help text. The hotkey itself comes from
        /// keyboardhook, which FormClosing disposes.
        /// </summary>
        private void buttonsavesnapshot_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Save the current photo. (Hotkey: Ctrl + O)";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Guarda la foto tomada. (Hotkey: Ctrl + O)";
            }
        }

        private void buttonresolution_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        /// <summary>
        /// Checks camera mode first and screen mode second, the reverse of buttonStart_MouseEnter.
        /// In audio mode neither branch runs and the label is left unchanged.
        /// </summary>
        private void buttonresolution_MouseEnter(object sender, EventArgs e)
        {
            if (this.cameramode)
            {
                if (this.languagesettedenglish)
                {
                    this.label1.Text = "Set the resolution for the Camera preview.";
                }
                if (this.languagesettedspanish)
                {
                    this.label1.Text = "Determina la Resolución de la Cámara.";
                }
            }
            if (this.screenmode)
            {
                if (this.languagesettedenglish)
                {
                    this.label1.Text = "Set the resolution for the Screen preview.";
                }
                if (this.languagesettedspanish)
                {
                    this.label1.Text = "Determina la Resolución de la Captura de Pantalla.";
                }
            }            
        }
        private void buttonloadcamera_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void buttonloadcamera_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Load the selected Camera device for the video preview.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Prepara el dispositivo seleccionado para la captura de video.";
            }
        }
        private void buttoncamera_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void buttoncamera_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Select Camera Recording Mode.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Habilita Modo Grabación de Cámara.";
            }
        }
        private void buttonaudio_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void buttonaudio_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Select Audio Recording Mode.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Habilita Modo Grabación sólo Audio.";
            }
        }
        private void buttonsetaudio_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        /// <summary>
        /// This button's help describes video quality. Its click handler (button3_Click) saves
        /// comboBoxquality into the audiocodec setting.
        /// </summary>
        private void buttonsetaudio_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Set the default video quality. File size might be affected.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Determina el nivel de calidad del video. Afecta el tamaño del archivo.";
            }
        }
        private void videoplayer_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        /// <summary>
        /// The preview's hover text follows the active mode. In audio mode no branch matches, so
        /// the previous label text stays.
        /// </summary>
        private void videoplayer_MouseEnter(object sender, EventArgs e)
        {
            if (this.cameramode)
            {
                if (this.languagesettedenglish)
                {
                    this.label1.Text = "Camera Preview";
                }
                if (this.languagesettedspanish)
                {
                    this.label1.Text = "Imagen recibida de la Cámara";
                }
            }
            if (this.screenmode)
            {
                if (this.languagesettedenglish)
                {
                    this.label1.Text = "Screen Preview";
                }
                if (this.languagesettedspanish)
                {
                    this.label1.Text = "Imagen recibida de la Captura de Pantalla";
                }
            }
        }
        private void textBoxsnapshotfilename_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void textBoxsnapshotfilename_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Set the default name for the photo.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Determina el Nombre de la foto a tomar.";
            }
        }
        private void textBoxmediafilename_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void textBoxmediafilename_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Set the default name for the recording files.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Determina el Nombre de la Grabación a Realizar.";
            }
        }
        private void radioButtonsepia_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void radioButtonsepia_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Add a Sepia Filter to the preview.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Agregar Filtro Sepia a la Imagen.";
            }
        }
        private void radioButtonnonefilter_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void radioButtonnonefilter_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Add no filter to the preview.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "No agregar Filtroa a la Imagen.";
            }
        }
        private void radioButtonnegative_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void radioButtonnegative_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Add a Negative Filter to the preview.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Agregar Filtro Negativo a la Imagen.";
            }
        }
        private void radioButtonmirror_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void radioButtonmirror_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Add a Mirror Filter to the preview.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Agregar Filtro Espejo a la Imagen.";
            }
        }
        private void radioButtongray_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        /// <summary>
        /// The English text names the gray scale filter; the Spanish branch writes its own string.
        /// </summary>
        private void radioButtongray_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Add a Gray Scale Filter to the preview.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Agregar Filtro Sepia a la Imagen.";
            }
        }
        private void radioButtondelete_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        /// <summary>
        /// This and radioButtoncreate_MouseEnter describe the two choices for the intermediate
        /// files that are combined into the final recording.
        /// </summary>
        private void radioButtondelete_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Delete the uncompressed and separated files used for the final recorded file.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Elimina los archivos separados y sin compresión utilizados para la creación del archivo final.";
            }
        }
        private void radioButtoncreate_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void radioButtoncreate_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Won't delete the uncompressed and separated files used for the final recorded file.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "No se eliminaran los archivos separados y sin compresión utilizados para la creación del archivo final.";
            }
        }
        private void pictureBox2_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void pictureBox2_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Preview of the taken photo.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Muestra el estado de la foto tomada.";
            }
        }
        private void listBoxvideodevice_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void listBoxvideodevice_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Select the Camera device for the Camera preview.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Selecciona el Dispositivo para la grabación.";
            }
        }
        private void listBoxresolution_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void listBoxresolution_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Select the resolution for the Camera preview.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Selecciona la resolución deseada para el video.";
            }
        }
        private void listBoxdecoder_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        private void listBoxdecoder_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Select the video Compressor installed in your system.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Selecciona el Compressor de video deseado.";
            }
        }
        private void listBoxcountdown_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        /// <summary>
        /// The English and Spanish texts differ in length. Both describe the countdown list whose
        /// selected text FormClosing saves.
        /// </summary>
        private void listBoxcountdown_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Determine the number of seconds that would have to pass before initializing the recording process.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Conteo Atras para iniciar la grabación";
            }
        }
        private void comboBox2_MouseLeave(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Move your mouse over a control to know its attributes.";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
        /// <summary>
        /// Describes the custom frame rate list, whose text FormClosing saves into customframerate.
        /// </summary>
        private void comboBox2_MouseEnter(object sender, EventArgs e)
        {
            if (this.languagesettedenglish)
            {
                this.label1.Text = "Determine a user predefined framerate. It won't be affected from Fps correction";
            }
            if (this.languagesettedspanish)
            {
                this.label1.Text = "Determina un Fps definido por el usuario. No es afectado por el Corrector Fps";
            }
        }
        /// <summary>
        /// Opens Windows Explorer on the recorder folder inside the user's Documents (Personal)
        /// folder. If that folder does not exist yet, it opens the Documents folder itself, so the
        /// user always lands somewhere.
        /// </summary>
        private void OpenPelberixRecorderOutputDirectory()
        {
            try
            {
                string location = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // Builds a path with a trailing separator, for example Documents\Pelberix
                // Recorder\. Explorer then opens that directory.
                location += "\\Pelberix Recorder\\";
                if (Directory.Exists(location))
                {
                    Process.Start("explorer", location);
                }
                else
                {
                    location = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    Process.Start("explorer", location);
                }
            }
            catch (Exception ex)
            {
                this.exception.Text = ex.Message;
                this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }
        /// <summary>
        /// Mirrors checkBox1 into overridefile. buttonsavesnapshot_Click reads checkBox1.Checked
        /// directly rather than this field.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                overridefile = true;
            }
            else
            {
                overridefile = false;
            }
        }
        /// <summary>
        /// Scrolling the list also selects the item now shown at the top. The user can pick a frame
        /// rate just by scrolling, and the Console line only traces the scroll position.
        /// </summary>
        private void comboBox2_Scroll(object Sender, BetterListBoxScrollArgs e)
        {
            Console.WriteLine("Scroll to {0}, tracking={1}", e.Top, e.Tracking);
            comboBox2.SelectedIndex = comboBox2.TopIndex;
        }
        /// <summary>
        /// The filter flags are read wherever the frames are processed. Each filter handler clears
        /// the other three flags before setting its own, so at no point are two filters flagged
        /// together.
        /// </summary>
        private void radioButtonsepia_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonsepia.Checked)
            {
                negativafilterbool = false;
                mirrorfilterbool = false;
                grayscalefilterbool = false;
                // Holds the UI thread for 50 ms between clearing the other flags and setting
                // sepia. During that time no filter flag is set.
                System.Threading.Thread.Sleep(50);
                sepiafilterbool = true;
            }
            else
            {
                sepiafilterbool = false;
            }
        }
        /// <summary>
        /// Clears all four filter flags, but only when radioButtonnegative is the checked button at
        /// the moment this event fires.
        /// </summary>
        private void radioButtonnonefilter_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonnegative.Checked)
            {
                negativafilterbool = false;
                mirrorfilterbool = false;
                grayscalefilterbool = false;
                sepiafilterbool = false;
            }
        }
        /// <summary>
        /// Same clear, pause, set order as the sepia handler, applied to the negative filter.
        /// </summary>
        private void radioButtonnegative_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonnegative.Checked)
            {
                sepiafilterbool = false;
                mirrorfilterbool = false;
                grayscalefilterbool = false;
                System.Threading.Thread.Sleep(50);
                negativafilterbool = true;
            }
            else
            {
                negativafilterbool = false;
            }
        }
        /// <summary>
        /// Same order for the mirror filter. Unchecking clears only the mirror flag and leaves any
        /// flag set by the newly checked button.
        /// </summary>
        private void radioButtonmirror_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonmirror.Checked)
            {
                sepiafilterbool = false;
                negativafilterbool = false;
                grayscalefilterbool = false;
                System.Threading.Thread.Sleep(50);
                mirrorfilterbool = true;
            }
            else
            {
                mirrorfilterbool = false;
            }
        }
        /// <summary>
        /// Same order for the gray scale filter.
        /// </summary>
        private void radioButtongray_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtongray.Checked)
            {
                sepiafilterbool = false;
                negativafilterbool = false;
                mirrorfilterbool = false;
                System.Threading.Thread.Sleep(50);
                grayscalefilterbool = true;
            }
            else
            {
                grayscalefilterbool = false;
            }
        }
        /// <summary>
        /// Writes the quality combo box text into the audiocodec setting and persists it at once,
        /// not just when the form closes.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.audiocodec = comboBoxquality.Text;
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Takes the photo. Any previous photo and snapshotbitmap are disposed first, then the
        /// current frame is grabbed from the running preview.
        /// </summary>
        private void buttontakesnapshot_Click(object sender, EventArgs e)
        {
            try
            {
                if (pictureBox2.Image != null)
                {
                    // The old image is disposed and then set to null, so the PictureBox never
                    // holds or paints a disposed bitmap.
                    pictureBox2.Image.Dispose();
                    pictureBox2.Image = null;
                }
                if (snapshotbitmap != null)
                {
                    snapshotbitmap.Dispose();
                    snapshotbitmap = null;
                }
                // With no running preview, the photo box is left empty after the clean-up above.
                // buttonsavesnapshot_Click then has nothing to save.
                if (videoplayer.IsRunning)
                {
                    pictureBox2.Image = videoplayer.GetCurrentVideoFrame();
                    pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
                }
            }
            catch (Exception ex)
            {
                this.exception.Text = ex.Message;
                this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
}
        /// <summary>
        /// Mirrors checkBox2 into usemeasuredfps. FormClosing also saves checkBox2.Checked directly
        /// as the checkeduse setting.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                usemeasuredfps = true;
            }
            else
            {
                usemeasuredfps = false;
            }
        }
        /// <summary>
        /// Looks up an installed DirectShow video compressor by display name and returns it as a
        /// filter. It returns null when no device matches.
        /// </summary>
        private DirectShowLib.IBaseFilter GetVideoCompressor(string sName)
        {
            DirectShowLib.IBaseFilter filter1 = null;
            // Lists every filter registered under the video compressor category. The list can be
            // empty, in which case the loop does not run.
            DirectShowLib.DsDevice[] devicesOfCat = DirectShowLib.DsDevice.GetDevicesOfCat(DirectShowLib.FilterCategory.VideoCompressorCategory);
            for (int index = 0; index < devicesOfCat.Length; index++)
            {
                // Uses an exact, case-sensitive string comparison. Only the first device with that
                // name is used, because the loop breaks after binding it.
                if (devicesOfCat[index].Name == sName)
                {
                    Guid guid = typeof(DirectShowLib.IBaseFilter).GUID;
                    object obj;
                    // Binds the device moniker to a COM object through the IBaseFilter interface
                    // GUID. The as cast yields null if the object does not expose that interface.
                    devicesOfCat[index].Mon.BindToObject(null, null, ref guid, out obj);
                    filter1 = obj as DirectShowLib.IBaseFilter;
                    break;
                }
            }
            return filter1;
        }
        /// <summary>
        /// Starts the preview only when a player exists and camera-only or screen-only capture is
        /// flagged. In any other state the click does nothing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (videoplayer != null)
                {
                    if (solocamera || soloscreen)
                    {
                        // Start is skipped if the player is already running. The buttons are still
                        // switched so that Start is disabled and Stop is enabled.
                        if (!videoplayer.IsRunning)
                        {
                            videoplayer.Start();
                        }
                        buttonStart.Enabled = false;
                        buttonStop.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                this.exception.Text = ex.Message;
                this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }
        /// <summary>
        /// Turns off Windows Forms' check that throws when a control is used from a thread other
        /// than the one that created it. It takes effect once the form is first shown.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
        }
        /// <summary>
        /// Like the frame rate list, scrolling selects the top visible device. The scroll position
        /// and the selection stay the same.
        /// </summary>
        private void listBoxvideodevice_Scroll(object Sender, BetterListBoxScrollArgs e)
        {
            Console.WriteLine("Scroll to {0}, tracking={1}", e.Top, e.Tracking);
            listBoxvideodevice.SelectedIndex = listBoxvideodevice.TopIndex;
        }
        /// <summary>
        /// Scrolling selects the resolution at the top of the visible list.
        /// </summary>
        private void listBoxresolution_Scroll(object Sender, BetterListBoxScrollArgs e)
        {
            Console.WriteLine("Scroll to {0}, tracking={1}", e.Top, e.Tracking);
            listBoxresolution.SelectedIndex = listBoxresolution.TopIndex;
        }
        /// <summary>
        /// Scrolling selects the countdown value at the top of the visible list. That value is what
        /// FormClosing saves.
        /// </summary>
        private void listBoxcountdown_Scroll(object Sender, BetterListBoxScrollArgs e)
        {
            Console.WriteLine("Scroll to {0}, tracking={1}", e.Top, e.Tracking);
            listBoxcountdown.SelectedIndex = listBoxcountdown.TopIndex;
        }
        /// <summary>
        /// Saves the user's choices, stops capture, restores the power and screen saver state,
        /// waits for mixing to finish and then exits the application.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The keyboard hook is disposed first, so no hotkey can start work while the form
                // is shutting down.
                if (keyboardhook != null)
                {
                    keyboardhook.Dispose();
                    keyboardhook = null;
                }
                // File names are saved only when not empty, so clearing a text box does not wipe
                // the stored name. Every other setting below is saved as it stands, even when
                // empty.
                if (!string.IsNullOrEmpty(textBoxsnapshotfilename.Text))
                {
                    Properties.Settings.Default.snapshotfilename = textBoxsnapshotfilename.Text;
                }
                if (!string.IsNullOrEmpty(textBoxmediafilename.Text))
                {
                    Properties.Settings.Default.mediafilename = textBoxmediafilename.Text;
                }
                Properties.Settings.Default.audiovideofile = checkBox4.Checked;
                Properties.Settings.Default.limiter = checkBox3.Checked;
                Properties.Settings.Default.second = comboBoxsecond.Text;
                Properties.Settings.Default.minute = comboBoxminute.Text;
                Properties.Settings.Default.hour = comboBoxhour.Text;
                Properties.Settings.Default.usedefaultfilter = checkBoxdefaultcompressor.Checked; 
                Properties.Settings.Default.checkeduse = checkBox2.Checked;
                Properties.Settings.Default.dountdown = listBoxcountdown.Text;
                Properties.Settings.Default.customframerate = comboBox2.Text;
                Properties.Settings.Default.ingles = radioButtonenglish.Checked;
                Properties.Settings.Default.español = radioButtonspanish.Checked;
                Properties.Settings.Default.micrecord = checkBoxmic.Checked;
                Properties.Settings.Default.systemrecord = checkBoxsystem.Checked;
                // Save writes all the values assigned above in one go. It must come before the
                // code that stops capture, so choices are kept even if that code throws.
                Properties.Settings.Default.Save();
                StopRecording();
                // The player is only stopped when camera-only or screen-only capture is flagged.
                // SignalToStop asks it to stop and WaitForStop blocks until its thread has ended.
                if (solocamera || soloscreen)
                {
                    videoplayer.SignalToStop();
                    videoplayer.WaitForStop();
                    // Resets the thread execution state with two native calls. If capture turned
                    // the screen saver off, its timeout is set back to the value held in
                    // screensavertimeout and it is switched on again.
                    MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS);
                    MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_SYSTEM_REQUIRED);
                    if (screensavertimeout != 0)
                    {
                        ScreenSaver.SetScreenSaverTimeout(screensavertimeout);
                        ScreenSaver.SetScreenSaverActive(1);
                        screensavertimeout = 0;
                    }
                }
                // Loops until mixingcompleted becomes true, rewriting the status label on each
                // pass. The flag has to be set from elsewhere for the loop to end.
                if (!mixingcompleted)
                {
                    while (!mixingcompleted)
                    {
                        if (this.languagesettedenglish)
                        {
                            this.label1.Text = "Finishing processes";
                        }
                        if (this.languagesettedspanish)
                        {
                            this.label1.Text = "Terminando procesos";
                        }
                    }
                    this.label1.Text = "Good Bye!!!";
                }
                System.Windows.Forms.Application.Exit();
            }
            catch (Exception ex)
            {
                this.exception.Text = ex.Message;
                this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.ShowDialog();
                System.Windows.Forms.Application.Exit();
            }
        }
        /// <summary>
        /// Switches to screen recording. It tears down any camera source in a fixed order:
        /// recording first, then the fps timer, then the player, then the source links.
        /// PrepareScreenCapture then runs on a clean player.
        /// </summary>
        private void buttonscreen_Click(object sender, EventArgs e)
        {
            try
            {
                StopRecording();
                if (fpstimer != null)
                {
                    // fpstimer is stopped, disposed and set to null, so a second click does not
                    // touch a disposed object.
                    fpstimer.Stop();
                    fpstimer.Dispose();
                    fpstimer = null;
                }
                if (videoplayer.IsRunning)
                {
                    // The player is stopped and waited on before its VideoSource is cleared. Its
                    // capture thread then no longer reads from the source being detached.
                    videoplayer.Stop();
                    videoplayer.WaitForStop();
                }
                if (videoplayer.VideoSource != null)
                {
                    videoplayer.VideoSource = null;
                }
                if (this.videoSource.Source != null)
                {
                    this.videoSource.Source = null;
                }
                screenmode = true;
                // The camera button is enabled only when the camera mode is permitted. Either way
                // cameramode is cleared, so just one capture mode is flagged.
                if (cameramodeispermited)
                {
                    buttoncamera.Enabled = true;
                    cameramode = false;
                }
                if (!cameramodeispermited)
                {
                    buttoncamera.Enabled = false;
                    cameramode = false;
                }
                audiomode = false;
                // Screen mode disables loading a camera and enables the resolution, snapshot and
                // photo buttons. Start and Stop stay disabled until PrepareScreenCapture or a
                // later step changes them.
                buttonloadcamera.Enabled = false;
                buttonresolution.Enabled = true;
                buttonsavesnapshot.Enabled = true;
                buttontakesnapshot.Enabled = true;
                buttonStart.Enabled = false;
                buttonStop.Enabled = false;
                buttonscreen.Enabled = false;
                buttonaudio.Enabled = true;
                buttonhighefficiency.Enabled = true;
                PrepareScreenCapture();
            }
            catch (Exception ex)
            {
                this.exception.Text = ex.Message;
                this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }
        /// <summary>
        /// Saves the photo shown in pictureBox2 as a JPEG under Documents\Pelberix Recorder, in a
        /// subfolder whose name depends on the interface language.
        /// </summary>
        private void buttonsavesnapshot_Click(object sender, EventArgs e)
        {
            try
            {
                string documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (languagesettedenglish)
                {
                    // For example, with English and a photo named my Photo, the path becomes
                    // Documents\Pelberix Recorder\Snapshot Photos\my Photo.jpeg.
                    snapshotname = documents + @"\Pelberix Recorder\Snapshot Photos\";
                }
                if (languagesettedspanish)
                {
                    snapshotname = documents + @"\Pelberix Recorder\Fotos\";
                }
                // The folder is created even when no photo has been taken, because the image check
                // comes last.
                if (!(Directory.Exists(snapshotname)))
                {
                    Directory.CreateDirectory(snapshotname);
                }
                if (!(string.IsNullOrEmpty(textBoxsnapshotfilename.Text)))
                {
                    snapshotname = snapshotname + textBoxsnapshotfilename.Text + ".jpeg";
                }
                // An empty name box is filled with a default name in the current language. The
                // same name is then used for this and later saves.
                if (string.IsNullOrEmpty(textBoxsnapshotfilename.Text))
                {
                    if (languagesettedenglish)
                    {
                        textBoxsnapshotfilename.Text = "my Photo";
                    }
                    if (languagesettedspanish)
                    {
                        textBoxsnapshotfilename.Text = "mi Foto";
                    }
                    snapshotname = snapshotname + textBoxsnapshotfilename.Text + ".jpeg";
                }
                // When checkBox1 is unchecked, the full path is passed through getNextFileName
                // before saving.
                if (!(checkBox1.Checked))
                {
                    snapshotname = getNextFileName(snapshotname);
                }
                // Without a photo, nothing is written and no error is shown.
                if (pictureBox2.Image != null)
                {
                    pictureBox2.Image.Save(snapshotname, ImageFormat.Jpeg);
                }
            }
            catch (Exception ex)
            {
                this.exception.Text = ex.Message;
                this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }
        /// <summary>
        /// Applies a new resolution. A running preview is first stopped, along with any recording,
        /// and the power and screen saver state are restored. Then the source is rebuilt for the
        /// active mode.
        /// </summary>
        private void buttonresolution_Click(object sender, EventArgs e)
        {
            try
            {
                if (cameramode)
                {
                    if (videoplayer.IsRunning)
                    {
                        StopRecording();
                        videoplayer.Stop();
                        videoplayer.WaitForStop();
                        // otherresolution is reset whenever a running preview is stopped here,
                        // before ChangeResolution runs.
                        otherresolution = false;
                        MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS);
                        MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_SYSTEM_REQUIRED);
                        if (screensavertimeout != 0)
                        {
                            ScreenSaver.SetScreenSaverTimeout(screensavertimeout);
                            ScreenSaver.SetScreenSaverActive(1);
                            screensavertimeout = 0;
                        }
                    }
                    // ChangeResolution runs whether or not the preview was running. It is the only
                    // camera step this handler takes after the optional stop.
                    ChangeResolution();
                }
                // Checked after the camera branch, not as an else. If both mode flags were set,
                // both branches would run in turn.
                if (screenmode)
                {
                    if (videoplayer.IsRunning)
                    {
                        StopRecording();
                        videoplayer.Stop();
                        videoplayer.WaitForStop();
                        otherresolution = false;
                        MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS);
                        MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_SYSTEM_REQUIRED);
                        if (screensavertimeout != 0)
                        {
                            ScreenSaver.SetScreenSaverTimeout(screensavertimeout);
                            ScreenSaver.SetScreenSaverActive(1);
                            screensavertimeout = 0;
                        }
                    }
                    // In screen mode the resolution change is made by reloading the screen source
                    // through LoadScreen.
                    LoadScreen();
                }
            }
            catch (Exception ex)
            {
                this.exception.Text = ex.Message;
                this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
}
        /// <summary>
        /// Reloads the capture source for the active mode. Recording and the running camera or
        /// screen source are stopped first, but only when the matching solo flag is set.
        /// </summary>
        private void buttonloadcamera_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (cameramode)
                {
                    if (solocamera)
                    {
                        StopRecording();
                        // StopCamera is called in both modes before the source is rebuilt, so the
                        // earlier source is stopped before LoadCamera or LoadScreen starts a new
                        // one.
                        StopCamera();
                    }
                    LoadCamera();
                }
                if (screenmode)
                {
                    if (soloscreen)
                    {
                        StopRecording();
                        StopCamera();
                    }
                    LoadScreen();
                }
            }
            catch (Exception ex)
            {
                this.exception.Text = ex.Message;
                this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }
        /// <summary>
        /// Switches to audio-only recording. It uses the same teardown order as buttonscreen_Click,
        /// and also clears stream and otherresolution.
        /// </summary>
        private void buttonaudio_Click(object sender, System.EventArgs e)
        {
            try
            {
                StopRecording();
                if (fpstimer != null)
                {
                    fpstimer.Stop();
                    fpstimer.Dispose();
                    fpstimer = null;
                }
                if (videoplayer.IsRunning)
                {
                    videoplayer.Stop();
                    videoplayer.WaitForStop();
                }
                if (videoplayer.VideoSource != null)
                {
                    videoplayer.VideoSource = null;
                }
                if (this.videoSource.Source != null)
                {
                    this.videoSource.Source = null;
                }
                // stream is set to null without any further call on it.
                if (stream != null)
                {
                    stream = null;
                }
                otherresolution = false;
                // Audio mode disables every video control: resolution, snapshot, photo, Start,
                // Stop and high efficiency. The screen button stays available to switch back.
                buttonscreen.Enabled = true;
                buttonaudio.Enabled = false;
                buttonloadcamera.Enabled = false;
                buttonresolution.Enabled = false;
                buttonsavesnapshot.Enabled = false;
                buttontakesnapshot.Enabled = false;
                buttonStart.Enabled = false;
                buttonStop.Enabled = false;
                buttonhighefficiency.Enabled = false;
                screenmode = false;
                // As in screen mode, the camera button depends on cameramodeispermited and
                // cameramode is cleared either way. After this block audiomode is the only mode
                // flag left set.
                if (cameramodeispermited)
                {
                    buttoncamera.Enabled = true;
                    cameramode = false;
                }
                if (!cameramodeispermited)
                {
                    buttoncamera.Enabled = false;
                    cameramode = false;
                }
                audiomode = true;
            }
            catch (Exception ex)
            {
                this.exception.Text = ex.Message;
                this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }
    }
}
