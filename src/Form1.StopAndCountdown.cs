/*
 * Stops an active recording and releases its writers and audio devices, runs an optional countdown
 * before recording, and builds the output paths. StopRecording picks its teardown by mode: screen
 * or camera recording with separate sound, screen or camera recording into one mixed AVI, or sound
 * only. In every mode it stops the timers, closes the writers, stops each capture device and
 * resets the status label. InitiateCountDown either calls StartRecording at once or opens a
 * CountdownWindow driven by a one-second timer, whose countdown_Tick calls StartRecording when the
 * count reaches zero. checkpaths creates the output folders and then appends the file name and
 * extension to newpath, videopath and audiopath.
 */
using viewerlp.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using AForge.Video.DirectShow;
using DirectX.Capture;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using AForge.Controls;
using AForge.Imaging;
using System.Windows.Interop;
using System.Windows.Media;
using SharpAvi;
using System.Windows.Media.Imaging;
using NAudio.Wave;
using NAudio.CoreAudioApi;
using NAudio.Wave.SampleProviders;
using viewerlp;
using SharpAvi.Output;
using SharpAviAudio.Output;

namespace viewerlp
{
    public partial class Form1 : Form
    {
        private void StopRecording()
        {
            try
            {
                // Unlocking the format runs first, so it happens even when no recording is active
                // and only a countdown is being cancelled.
                formatlocked = false;

                if (recordingmedia == true)
                {
                    //CHANGE THE RECORDING RED BUTTON IMAGE TO THE RECORD WITHOUT THE RED CIRCLE
                    Uri uri1 = new Uri(Path.Combine(Application.StartupPath, "Resources/recbtn.png"), UriKind.Absolute);
                    // BitmapFrame.Create loads the image from the absolute file URI, so a missing
                    // Resources/recbtn.png throws here and the catch block runs the fallback
                    // teardown.
                    BitmapFrame theBitmapFrame1 = BitmapFrame.Create(uri1);
                    brush2.ImageSource = theBitmapFrame1;
                    ellipse.Fill = brush2;

                    if (screenmode == true || cameramode == true)
                    {
                        // Without audiovideo, video and sound go to separate writers, videoavi and
                        // writersound. With it, a single mixedavi holds both streams.
                        if (audiovideo == false)
                        {
                            lipsynck = 9;
                            writeposible = false;
                            recordingmedia = false;
                            InPause = false;
                            chronometer.Stop();
                            chronometer.Reset();

                            // The counter timer is stopped, disposed and nulled, so the catch
                            // block's null check can tell whether it was already released.
                            counter.Stop();
                            counter.Dispose();
                            counter = null;
                            writersound.Close();
                            writersound.Dispose();

                            // With system sound on, wasapi is the capture, and the microphone
                            // objects (wavein, waveOut, waveProvider) are stopped only when
                            // recordmic is set. waveOut is nulled either way. Without system
                            // sound, wavein alone is the source.
                            if (recordsystem == true)
                            {
                                wasapi.StopRecording();
                                if (recordmic == true)
                                {
                                    wavein.StopRecording();
                                    waveOut.Stop();
                                    waveProvider = null;
                                    waveOut.Dispose();
                                    wavein.Dispose();
                                    wavein = null;
                                }
                                wasapi.Dispose();
                                wasapi = null;
                                waveOut = null;
                            }
                            if (recordsystem == false)
                            {
                                wavein.StopRecording();
                                wavein.Dispose();
                                wavein = null;
                            }
                            // The AVI writer is closed before its reference and the stream and
                            // frame fields are cleared.
                            videoavi.Close();
                            videoavi = null;
                            videoavistream = null;
                            jpegframe = null;
                            // The two language flags are checked on their own, so if neither is
                            // set the label keeps its recording text.
                            if (languagesettedenglish == true)
                            {
                                label3.Text = "Status: Waiting...";
                            }
                            if (languagesettedspanish == true)
                            {
                                label3.Text = "Estado: Esperando...";
                            }

                            // Unless overwriting is allowed, newpath is replaced by
                            // getNextFileName's result. The mixed-AVI branch below leaves newpath
                            // unchanged.
                            if (overridefile == false)
                            {
                                newpath = getNextFileName(newpath);
                            }
                        }
                        else
                        {
                            lipsynck = 9;
                            writeposible = false;
                            recordingmedia = false;
                            InPause = false;
                            chronometer.Stop();
                            chronometer.Reset();

                            counter.Stop();
                            counter.Dispose();
                            counter = null;

                            if (recordsystem == true)
                            {
                                wasapi.StopRecording();
                                if (recordmic == true)
                                {
                                    wavein.StopRecording();
                                    waveOut.Stop();
                                    waveProvider = null;
                                    waveOut.Dispose();
                                    wavein.Dispose();
                                    wavein = null;
                                }
                                wasapi.Dispose();
                                wasapi = null;
                                waveOut = null;
                            }
                            if (recordsystem == false)
                            {
                                wavein.StopRecording();
                                wavein.Dispose();
                                wavein = null;
                            }
                            // Here one writer holds both streams, so closing mixedavi ends the
                            // video and the audio together, and there is no writersound to close.
                            mixedavi.Close();
                            mixedavi = null;
                            vidstream = null;
                            audstream = null;
                            jpegframe = null;

                            if (languagesettedenglish == true)
                            {
                                label3.Text = "Status: Waiting...";
                            }
                            if (languagesettedspanish == true)
                            {
                                label3.Text = "Estado: Esperando...";
                            }
                        }
                    }

                    // Sound-only teardown closes writersound and the capture devices. It has no
                    // AVI writer and leaves lipsynck and writeposible unchanged.
                    if (audiomode == true)
                    {
                        recordingmedia = false;
                        InPause = false;
                        chronometer.Stop();
                        chronometer.Reset();

                        counter.Stop();
                        counter.Dispose();
                        counter = null;
                        writersound.Close();
                        writersound.Dispose();
                        if (recordsystem == true)
                        {
                            wasapi.StopRecording();
                            if (recordmic == true)
                            {
                                wavein.StopRecording();
                                waveOut.Stop();
                                waveProvider = null;
                                waveOut.Dispose();
                                wavein.Dispose();
                                wavein = null;
                            }
                            wasapi.Dispose();
                            wasapi = null;
                            waveOut = null;
                        }
                        if (recordsystem == false)
                        {
                            wavein.StopRecording();
                            wavein.Dispose();
                            wavein = null;
                        }
                        if (languagesettedenglish == true)
                        {
                            label3.Text = "Status: Waiting...";
                        }
                        if (languagesettedspanish == true)
                        {
                            label3.Text = "Estado: Esperando...";
                        }
                    }
                }
                // A countdown still pending when stop is requested is not simply cancelled. The
                // window is hidden and StartRecording is called at once, and only then is the
                // countdown timer stopped and released, so its tick cannot call StartRecording
                // again.
                if (countback == true)
                {
                    countback = false;
                    contador.Hide();
                    contador.TopMost = true;
                    StartRecording();
                    countback = false;
                    countdown.Stop();
                    countdown.Dispose();
                    countdown = null;
                }
            }
            catch (Exception ex)
            {
                //CHANGE THE RECORDING RED BUTTON IMAGE TO THE RECORD WITHOUT THE RED CIRCLE
                Uri uri1 = new Uri(Path.Combine(Application.StartupPath, "Resources/recbtn.png"), UriKind.Absolute);
                BitmapFrame theBitmapFrame1 = BitmapFrame.Create(uri1);
                brush2.ImageSource = theBitmapFrame1;
                ellipse.Fill = brush2;

                // Each resource gets its own null check and try block, so a failure while closing
                // one still lets the later ones be released. Each inner catch still nulls the
                // field.
                if (counter != null)
                {
                    counter.Dispose();
                    counter = null;
                }
                if (videoavi != null)
                {
                    try
                    {
                        // If Close throws, the AVI writer field is nulled without a further call.
                        videoavi.Close();
                        videoavi = null;
                    }
                    catch
                    {
                        videoavi = null;
                    }
                }
                if (writersound != null)
                {
                    try
                    {
                        writersound.Close();
                        writersound.Dispose();
                        writersound = null;
                    }
                    catch
                    {
                        writersound.Dispose();
                        writersound = null;
                    }
                }
                if (wavein != null)
                {
                    try
                    {
                        wavein.StopRecording();
                        wavein.Dispose();
                        wavein = null;
                    }
                    catch
                    {
                        wavein.Dispose();
                        wavein = null;
                    }
                }
                if (wasapi != null)
                {
                    try
                    {
                        wasapi.StopRecording();
                        wasapi.Dispose();
                        wasapi = null;
                    }
                    catch
                    {
                        wasapi.Dispose();
                        wasapi = null;
                    }
                }
                if (waveOut != null)
                {
                    try
                    {
                        waveOut.Stop();
                        waveOut.Dispose();
                        waveOut = null;
                    }
                    catch
                    {
                        waveOut.Dispose();
                        waveOut = null;
                    }
                }
                if (mixedavi != null)
                {
                    try
                    {
                        mixedavi.Close();
                        mixedavi = null;
                    }
                    catch
                    {
                        mixedavi = null;
                    }
                }
                // The state flags are reset whichever resource failed, so the form leaves
                // recording mode even after a partial teardown.
                recordingmedia = false;
                InPause = false;
                videopermise = false;
                exception.Text = ex.Message;
                // Convert.ToString turns a null InnerException into an empty string, so the text
                // then starts with ". ".
                exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }

        private void InitiateCountDown()
        {
            try
            {
                // A countdown or recording starts only when all three gates pass. Audio mode
                // passes the first two on its own, and there must be no recording in progress with
                // mixingcompleted set.
                if (canrecord == true || audiomode == true)
                {
                    if (soloscreen == true || solocamera == true || audiomode == true)
                    {
                        if (recordingmedia == false && mixingcompleted == true)
                        {
                            // Convert.ToInt16 throws on empty or non-numeric text, and the catch
                            // below shows the error without starting anything. A negative value
                            // matches neither branch, so nothing happens.
                            countdownseconds = Convert.ToInt16(listBoxcountdown.Text);
                            if (countdownseconds > 0)
                            {
                                countdown = new System.Windows.Forms.Timer();
                                // One tick per second. With countdownseconds = 3 the ticks at about 1 s and 2 s
                                // show 3 and 2. The third tick sets 1, reaches zero and starts
                                // recording in the same call, so recording begins about 3 s after
                                // Start.
                                countdown.Interval = 1000;
                                contador = new CountdownWindow();
                                // The window is placed so its bottom-right corner meets the
                                // bottom-right corner of the primary screen's full bounds.
                                contador.Location = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Width - contador.Width, Screen.PrimaryScreen.Bounds.Height - contador.Height);
                                contador.ShowInTaskbar = false;
                                contador.Show();
                                // The Tick handler is attached before Start, so the first tick at
                                // about one second already reaches countdown_Tick.
                                countdown.Tick += new EventHandler(countdown_Tick);
                                countdown.Start();
                                // countback marks a pending countdown, which is how StopRecording
                                // knows to end it.
                                countback = true;
                            }
                            // With zero seconds no window or timer is made and recording starts
                            // straight away.
                            if (countdownseconds == 0)
                            {
                                StartRecording();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                exception.Text = e.Message;
                exception.label1.Text = Convert.ToString(e.InnerException) + ". " + e.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }

        private void countdown_Tick(object sender, EventArgs e)
        {
            try
            {
                // While paused, the tick leaves countdownseconds alone, so the countdown freezes and resumes
                // where it stopped. The timer keeps firing and only refreshes the status label.
                if (InPause == false)
                {
                    // The cross-thread check is a static setting, so turning it off here turns it
                    // off for every control in the process.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    if (countdownseconds > 0)
                    {
                        // The window is made visible and topmost again on each tick, so it stays
                        // visible even if it was hidden since the last tick.
                        contador.Visible = true;
                        contador.TopMost = true;
                        contador.label1.Text = countdownseconds.ToString();
                        countdownseconds--;
                        countback = true;
                    }
                    // This check follows the decrement in the same call. With one second left, the
                    // tick shows 1, drops the count to 0 and starts recording at once.
                    if (countdownseconds == 0)
                    {
                        // The window is closed and disposed before StartRecording. The timer is
                        // stopped afterwards, so no later tick finds a null contador.
                        contador.Close();
                        contador.Dispose();
                        contador = null;
                        StartRecording();
                        countback = false;
                        countdown.Stop();
                        countdown.Dispose();
                        countdown = null;
                    }
                }

                // Both pause checks run on every tick, so during a pause the status label is
                // written again each second.
                if (InPause == true)
                {
                    Control.CheckForIllegalCrossThreadCalls = false;
                    if (languagesettedenglish == true)
                    {
                        label3.Text = "Status: Paused...";
                    }
                    if (languagesettedspanish == true)
                    {
                        label3.Text = "Estado: En Pausa...";
                    }
                }
            }
            catch (Exception ex)
            {
                // Clearing countback means a later StopRecording no longer treats the countdown as
                // pending. The timer itself is not stopped here.
                countback = false;
                Control.CheckForIllegalCrossThreadCalls = false;
                contador.Hide();
                contador.TopMost = false;
                exception.Text = ex.Message;
                exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }

        private void checkpaths()
        {
            try
            {
                // Directory.CreateDirectory also creates any missing parent folders. The Exists
                // checks skip the call for folders already present.
                if (!Directory.Exists(newpath))
                {
                    Directory.CreateDirectory(newpath);
                }

                if (!Directory.Exists(videopath))
                {
                    Directory.CreateDirectory(videopath);
                }

                if (!Directory.Exists(audiopath))
                {
                    Directory.CreateDirectory(audiopath);
                }

                if (!String.IsNullOrEmpty(this.textBoxmediafilename.Text))
                {
                    // The name is joined by plain concatenation, so each base path must already
                    // end in a separator. For example, a folder path ending in "Videos\" with the
                    // name "clip" gives "Videos\clip.avi". The paths are extended from their
                    // current values and are not reset first.
                    newpath = newpath + this.textBoxmediafilename.Text + ".avi";
                    videopath = videopath + this.textBoxmediafilename.Text + ".avi";
                    audiopath = audiopath + this.textBoxmediafilename.Text + ".wav";
                }

                //To confirm the filename in case the box is empty
                if (String.IsNullOrEmpty(this.textBoxmediafilename.Text))
                {
                    if (languagesettedenglish == true)
                    {
                        this.textBoxmediafilename.Text = "my recorded media";
                    }
                    if (languagesettedspanish == true)
                    {
                        this.textBoxmediafilename.Text = "mi grabacion";
                    }
                    newpath = newpath + this.textBoxmediafilename.Text + ".avi";
                    videopath = videopath + this.textBoxmediafilename.Text + ".avi";
                    audiopath = audiopath + this.textBoxmediafilename.Text + ".wav";
                }
            }
            catch (Exception e)
            {
                exception.Text = e.Message;
                exception.label1.Text = Convert.ToString(e.InnerException) + ". " + e.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }
    }
}
