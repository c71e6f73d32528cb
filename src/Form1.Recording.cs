/*
 * Starts a recording in one of three forms: sound alone into a WAV file, one AVI holding video and
 * audio, or a video-only AVI with a separate WAV beside it, all under a folder in the user's
 * Documents. StartRecording picks the form from the mode flags and check boxes, opens the writers,
 * starts the NAudio capture objects and, for the AVI forms, hands stream setup to a
 * BackgroundWorker. Captured sound reaches the files through the DataAvailable handlers, and
 * wasapi_DataAvailable routes each buffer by the audiovideo flag. A 100 ms WinForms timer drives
 * counter_Tick, which shows elapsed time and stops at the user's limit. Each stage reports a
 * failure in the exception form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using AForge.Video.DirectShow;
using DirectX.Capture;
using System.Threading;
using System.Resources;
using System.ServiceModel;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SharpAvi;
using SharpAvi.Codecs;
using SharpAvi.Output;
using SharpAviAudio.Output;
using SharpAviAudio.Codecs;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using NAudio.CoreAudioApi;
using NAudio.Wave;

namespace viewerlp
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds and starts the capture chain for the current mode. The audio-only block and the
        /// canrecord block are separate ifs, so both run when audiomode and canrecord are both set.
        /// A return in the no-device branches leaves before the timer starts or any recording flag
        /// is set. Any exception lands in the catch at the end, which puts the form back into its
        /// waiting state.
        /// </summary>
        private void StartRecording()
        {
            {
                try
                {
                    // The frame-rate text is parsed before anything is opened, so text that is not
                    // a number throws straight into the catch before any file or device is
                    // touched.
                    framerate = Convert.ToDecimal(comboBox2.Text);
                    if (!checkBox3.Checked)
                    {
                        usetimer = false;
                    }
                    // The three list boxes give the stop time that counter_Tick compares with the
                    // chronometer one field at a time.
                    if (checkBox3.Checked)
                    {
                        usetimer = true;
                        hourlimit = Convert.ToInt32(comboBoxhour.SelectedItem.ToString());
                        minutelimite = Convert.ToInt32(comboBoxminute.SelectedItem.ToString());
                        secondlimit = Convert.ToInt32(comboBoxsecond.SelectedItem.ToString());
                        // Limits under ten seconds are refused. For example, 0 h 0 min 9 s sets
                        // usetimer back to false and shows a message, but the recording still goes
                        // ahead without a limit. A limit of 0 h 0 min 10 s is accepted.
                        if (hourlimit == 0 && minutelimite == 0 && secondlimit < 10)
                        {
                            if (languagesettedenglish)
                            {
                                System.Windows.MessageBox.Show("Current Selected Timer is not accepted");
                            }
                            if (languagesettedspanish)
                            {
                                System.Windows.MessageBox.Show("El temporizador seleccionado no es acceptable.");
                            }
                            usetimer = false;
                        }
                    }
                    // Audio-only path. Sound goes straight into a WAV file through writersound.
                    if (audiomode)
                    {
                        audiovideo = false;
                        // SpecialFolder.Personal is the user's Documents folder, and every output
                        // path is built under it.
                        string documentspath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        newpath = documentspath + "\\Pelberix Recorder\\";
                        audiopath = documentspath + "\\Pelberix Recorder\\";
                        // videopath depends on both the radio button and the language flag. If
                        // neither pair matches, it keeps whatever value it had before.
                        if (radioButtonenglish.Checked && languagesettedenglish)
                        {
                            videopath = documentspath + "\\Pelberix Recorder\\Separated Files\\";
                        }
                        if (radioButtonspanish.Checked && languagesettedspanish)
                        {
                            videopath = documentspath + "\\Pelberix Recorder\\Archivos Separados\\";
                        }
                        // checkpaths runs before any writer is created, and all three path fields
                        // are set before the call.
                        checkpaths();
                        // When checkBox1 is clear, the path is passed through getNextFileName so
                        // that an existing file is not overwritten. When it is checked, the path
                        // is used as it stands.
                        if (!checkBox1.Checked)
                        {
                            audiopath = getNextFileName(audiopath);
                        }
                        if (checkBoxsystem.Checked)
                        {
                            // Loopback capture records what the system is playing. The WAV writer
                            // takes its format from the capture object, so the header matches the
                            // bytes that wasapi_DataAvailable writes unchanged.
                            wasapi = new WasapiLoopbackCapture();
                            wasapi.DataAvailable += wasapi_DataAvailable;
                            writersound = new WaveFileWriter(audiopath, wasapi.WaveFormat);
                            wasapi.StartRecording();
                            recordsystem = true;
                            // With system sound also chosen, the microphone is opened in the
                            // loopback format. Its input is routed through a BufferedWaveProvider
                            // to a WaveOut with 150 ms latency, so waveOut plays whatever is added
                            // to waveProvider.
                            if (checkBoxmic.Checked)
                            {
                                if (audiodevices.Count > 0)
                                {
                                    wavein = new WaveIn();
                                    wavein.WaveFormat = wasapi.WaveFormat;
                                    wavein.DataAvailable += wavein_DataAvailable;
                                    waveProvider = new BufferedWaveProvider(wavein.WaveFormat);
                                    waveOut = new WaveOut();
                                    waveOut.DesiredLatency = 150;
                                    waveOut.Init(waveProvider);
                                    wavein.StartRecording();
                                    waveOut.Play();
                                    recordmic = true;
                                }
                                else
                                {
                                    // With no input device, recording goes on with system sound
                                    // only. The mic box is unchecked so the screen matches
                                    // recordmic.
                                    if (languagesettedenglish)
                                    {
                                        System.Windows.Forms.MessageBox.Show("No mic found. Sistem will be recorded without mic input. Conect your mic and restart Pelberix Camera studio in order to have mic capture.", "Number of Audio Devices: " + audiodevices.Count.ToString());
                                    }
                                    if (languagesettedspanish)
                                    {
                                        System.Windows.Forms.MessageBox.Show("No se econtro micrófono. Se realizará grabación del sistema sin micrófono. Conecte el micróno y reinicie Pelberix Camera Studio para agregar micrófono.", "Número de Dispositivos de Audio: " + audiodevices.Count.ToString());
                                    }
                                    recordmic = false;
                                    checkBoxmic.Checked = false;
                                }
                            }
                            else
                            {
                                recordmic = false;
                            }
                        }
                        // Microphone-only path. The format is the sample rate from comboBox3,
                        // 16-bit and stereo. For example, 44100 gives 176400 bytes per second in
                        // the WAV file.
                        if (!checkBoxsystem.Checked)
                        {
                            if (audiodevices.Count > 0)
                            {
                                wavein = new WaveIn();
                                wavein.WaveFormat = new WaveFormat(Convert.ToInt32(comboBox3.Text), 16, 2);
                                // The device index is the position in the combo box, so the order
                                // of comboBoxaudiodevice must match the WaveIn device numbering.
                                wavein.DeviceNumber = comboBoxaudiodevice.SelectedIndex;
                                writersound = new WaveFileWriter(audiopath, wavein.WaveFormat);
                                wavein.DataAvailable += wavein_DataAvailable;
                                wavein.StartRecording();
                                recordsystem = false;
                            }
                            else
                            {
                                // With no input device there is nothing to record. The button
                                // image goes back to the record icon, any file already at
                                // audiopath is removed, and the method returns before the timer
                                // and flags are set.
                                if (languagesettedenglish)
                                {
                                    System.Windows.Forms.MessageBox.Show("You can´t initiate a Recording process without an audio Input device.", "Number of Audio Devices: " + audiodevices.Count.ToString());
                                }
                                if (languagesettedspanish)
                                {
                                    System.Windows.Forms.MessageBox.Show("No puedes iniciar una grabación sin un dispositivo de Audio.", "Número de Dispositivos de Audio: " + audiodevices.Count.ToString());
                                }
                                Uri uri = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtn.png"), UriKind.Absolute);
                                BitmapFrame frame = BitmapFrame.Create(uri);
                                brush2.ImageSource = frame;
                                ellipse.Fill = brush2;
                                if (File.Exists(audiopath))
                                {
                                    File.Delete(audiopath);
                                }
                                return;
                            }
                        }
                        // A fresh 100 ms timer is created for each recording, and counter_Tick is
                        // attached before it starts.
                        counter = new System.Windows.Forms.Timer();
                        counter.Interval = 100;
                        counter.Tick += new System.EventHandler(counter_Tick);
                        // Execution stays here while lipsynck is above zero. The chronometer and
                        // timer start only after it drops.
                        while (lipsynck > 0)
                        {
                            Console.Write("I´m Waiting to synck");
                        }
                        chronometer.Start();
                        counter.Start();
                        // recordingmedia is set only after capture has started.
                        // wasapi_DataAvailable drops buffers until this flag is true and InPause
                        // is false.
                        recordingmedia = true;
                        InPause = false;
                        if (languagesettedenglish)
                        {
                            label3.Text = "Status: Recording";
                        }
                        if (languagesettedspanish)
                        {
                            label3.Text = "Estado: Grabando";
                        }
                        // The round button now shows the pause icon to signal an active recording.
                        Uri uri1 = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/pauserecbtn.png"), UriKind.Absolute);
                        BitmapFrame frame1 = BitmapFrame.Create(uri1);
                        brush2.ImageSource = frame1;
                        ellipse.Fill = brush2;
                    }
                    // Video paths. They need canrecord, a screen or camera mode, and that mode's
                    // prepare flag. checkBox4 chooses one mixed AVI over separate video and WAV
                    // files.
                    if (canrecord)
                    {
                        if (screenmode || cameramode)
                        {
                            if (screenprepare || cameraprepare)
                            {
                                if (checkBox4.Checked)
                                {
                                    // audiovideo tells wasapi_DataAvailable to write into the AVI
                                    // audio stream instead of a WAV file.
                                    audiovideo = true;
                                    string documentspath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    newpath = documentspath + "\\Pelberix Recorder\\";
                                    if (languagesettedenglish)
                                    {
                                        videopath = documentspath + "\\Pelberix Recorder\\Separated Files\\";
                                        audiopath = documentspath + "\\Pelberix Recorder\\Separated Files\\";
                                    }
                                    if (languagesettedspanish)
                                    {
                                        videopath = documentspath + "\\Pelberix Recorder\\Archivos Separados\\";
                                        audiopath = documentspath + "\\Pelberix Recorder\\Archivos Separados\\";
                                    }
                                    checkpaths();
                                    // Here overridefile decides whether the name is made unique,
                                    // while the other paths use checkBox1.
                                    if (!overridefile)
                                    {
                                        newpath = getNextFileName(newpath);
                                    }
                                    // The mixed AVI writer is created here, but its streams are
                                    // added later by mixerworker_DoWork.
                                    mixedavi = new SharpAviAudio.Output.AviWriter(newpath);
                                    // With usemeasuredfps set, the rate comes from fps.
                                    // Convert.ToInt32 rounds, so fps 2.4 becomes 2, which is under
                                    // 3 and forces 3 fps. fps 2.6 becomes 3, so the writer gets
                                    // 2.600. fps 29.97 gives 29.970 after rounding to three
                                    // places.
                                    if (usemeasuredfps)
                                    {
                                        if (Convert.ToInt32(fps) < 3)
                                        {
                                            mixedavi.FramesPerSecond = 3m;
                                            newframerate = 3m;
                                        }
                                        else
                                        {
                                            newframerate = Convert.ToDecimal(fps);
                                            newframerate = decimal.Round(newframerate, 3);
                                            mixedavi.FramesPerSecond = newframerate;
                                        }
                                        if (newframerate <= 1)
                                        {
                                            newframerate = 2;
                                        }
                                    }
                                    // Otherwise the user's framerate is used, rounded to three
                                    // decimals. If that is 1 or less, only newframerate is raised
                                    // to 2. The writer keeps the lower value already assigned, so
                                    // 0.5 leaves FramesPerSecond at 0.5 and newframerate at 2.
                                    if (!usemeasuredfps)
                                    {
                                        newframerate = framerate;
                                        newframerate = decimal.Round(newframerate, 3);
                                        mixedavi.FramesPerSecond = newframerate;
                                        if (newframerate <= 1)
                                        {
                                            newframerate = 2;
                                        }
                                    }
                                    if (checkBoxsystem.Checked)
                                    {
                                        wasapi = new WasapiLoopbackCapture();
                                        wasapi.DataAvailable += wasapi_DataAvailable;
                                        // The capture format is copied into fields because
                                        // mixerworker_DoWork reads channelcount, sampleRate and
                                        // bitsPerSample to build the AVI audio stream. They must
                                        // be set before the worker starts.
                                        bytesPerSecond = wasapi.WaveFormat.AverageBytesPerSecond;
                                        granularity = wasapi.WaveFormat.BlockAlign;
                                        channelcount = wasapi.WaveFormat.Channels;
                                        bitsPerSample = wasapi.WaveFormat.BitsPerSample;
                                        sampleRate = wasapi.WaveFormat.SampleRate;
                                        averageBytesPerSecond = wasapi.WaveFormat.AverageBytesPerSecond;
                                        // Capture starts before the AVI audio stream exists.
                                        // wasapi_DataAvailable checks audstream for null, so early
                                        // buffers are skipped instead of failing.
                                        wasapi.StartRecording();
                                        recordsystem = true;
                                        if (checkBoxmic.Checked)
                                        {
                                            if (audiodevices.Count > 0)
                                            {
                                                wavein = new WaveIn();
                                                wavein.WaveFormat = wasapi.WaveFormat;
                                                wavein.DataAvailable += wavein_DataAvailable;
                                                waveProvider = new BufferedWaveProvider(wavein.WaveFormat);
                                                waveOut = new WaveOut();
                                                waveOut.DesiredLatency = 150;
                                                waveOut.Init(waveProvider);
                                                wavein.StartRecording();
                                                waveOut.Play();
                                                recordmic = true;
                                            }
                                            else
                                            {
                                                if (languagesettedenglish)
                                                {
                                                    System.Windows.Forms.MessageBox.Show("No mic found. Sistem will be recorded without mic input. Conect your mic and restart Pelberix Camera studio in order to have mic capture.", "Number of Audio Devices: " + audiodevices.Count.ToString());
                                                }
                                                if (languagesettedspanish)
                                                {
                                                    System.Windows.Forms.MessageBox.Show("No se econtro micrófono. Se realizará grabación del sistema sin micrófono. Conecte el micróno y reinicie Pelberix Camera Studio para agregar micrófono.", "Número de Dispositivos de Audio: " + audiodevices.Count.ToString());
                                                }
                                                recordmic = false;
                                                checkBoxmic.Checked = false;
                                            }
                                        }
                                        else
                                        {
                                            recordmic = false;
                                        }
                                    }
                                    if (!checkBoxsystem.Checked)
                                    {
                                        // Microphone-only sound for the mixed AVI. The format
                                        // fields are filled from the WaveIn format for the worker,
                                        // in the same way as the loopback branch.
                                        if (audiodevices.Count > 0)
                                        {
                                            wavein = new WaveIn();
                                            wavein.WaveFormat = new WaveFormat(Convert.ToInt32(comboBox3.Text), 16, 2);
                                            wavein.BufferMilliseconds = Convert.ToInt32(newframerate);
                                            wavein.DeviceNumber = comboBoxaudiodevice.SelectedIndex;
                                            bytesPerSecond = wavein.WaveFormat.AverageBytesPerSecond;
                                            granularity = wavein.WaveFormat.BlockAlign;
                                            channelcount = wavein.WaveFormat.Channels;
                                            bitsPerSample = wavein.WaveFormat.BitsPerSample;
                                            sampleRate = wavein.WaveFormat.SampleRate;
                                            averageBytesPerSecond = wavein.WaveFormat.AverageBytesPerSecond;
                                            wavein.DataAvailable += wavein_DataAvailable;
                                            wavein.StartRecording();
                                            recordsystem = false;
                                        }
                                        else 
                                        {
                                            // With no input device the mixed recording is
                                            // abandoned. mixedavi is closed without streams, the
                                            // button goes back to the record icon and the method
                                            // returns.
                                            if (languagesettedenglish)
                                            {
                                                System.Windows.Forms.MessageBox.Show("You can´t initiate a Recording process without an audio Input device.", "Number of Audio Devices: " + audiodevices.Count.ToString());
                                            }
                                            if (languagesettedspanish)
                                            {
                                                System.Windows.Forms.MessageBox.Show("No puedes iniciar una grabación sin un dispositivo de Audio.", "Número de Dispositivos de Audio: " + audiodevices.Count.ToString());
                                            }
                                            mixedavi.Close();
                                            mixedavi = null;
                                            Uri uri1 = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtn.png"), UriKind.Absolute);
                                            BitmapFrame frame1 = BitmapFrame.Create(uri1);
                                            brush2.ImageSource = frame1;
                                            ellipse.Fill = brush2;
                                            return;
                                        }
                                    }
                                    // The timer is set up before the worker, but it starts only
                                    // after the wait below, so elapsed time counts from the point
                                    // where capture is flagged as running.
                                    counter = new System.Windows.Forms.Timer();
                                    counter.Interval = 100;
                                    counter.Tick += new System.EventHandler(counter_Tick);
                                    // Stream setup for the mixed AVI runs on a background thread.
                                    // This method does not wait for it to finish.
                                    mixerworker = new System.ComponentModel.BackgroundWorker();
                                    mixerworker.DoWork += new DoWorkEventHandler(mixerworker_DoWork);
                                    mixerworker.RunWorkerAsync();
                                    while (lipsynck > 0)
                                    {
                                        Console.Write("I´m Waiting to synck");
                                    }
                                    counter.Start();
                                    chronometer.Start();
                                    recordingmedia = true;
                                    InPause = false;
                                    // videopermise and formatlocked are set together with
                                    // recordingmedia once the recording is live.
                                    videopermise = true;
                                    formatlocked = true;
                                    if (languagesettedenglish)
                                    {
                                        label3.Text = "Status: Recording";
                                    }
                                    if (languagesettedspanish)
                                    {
                                        label3.Text = "Estado: Grabando";
                                    }
                                    Uri uri = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/pauserecbtn.png"), UriKind.Absolute);
                                    BitmapFrame frame = BitmapFrame.Create(uri);
                                    brush2.ImageSource = frame;
                                    ellipse.Fill = brush2;
                                    // writerpending is set only at the very end of a successful video start,
                                    // in both video paths.
                                    writerpending = true;
                                }
                                else
                                {
                                    // Separate-files path: a video-only AVI at videopath and a WAV
                                    // at audiopath, both in the separated-files folder.
                                    audiovideo = false;
                                    string documentspath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    newpath = documentspath + "\\Pelberix Recorder\\";
                                    if (languagesettedenglish)
                                    {
                                        videopath = documentspath + "\\Pelberix Recorder\\Separated Files\\";
                                        audiopath = documentspath + "\\Pelberix Recorder\\Separated Files\\";
                                    }
                                    if (languagesettedspanish)
                                    {
                                        videopath = documentspath + "\\Pelberix Recorder\\Archivos Separados\\";
                                        audiopath = documentspath + "\\Pelberix Recorder\\Archivos Separados\\";
                                    }
                                    checkpaths();
                                    // Both names are made unique independently when checkBox1 is
                                    // clear.
                                    if (!checkBox1.Checked)
                                    {
                                        videopath = getNextFileName(videopath);
                                        audiopath = getNextFileName(audiopath);
                                    }
                                    // The video-only writer uses the SharpAvi library. The mixed
                                    // path uses the SharpAviAudio variant, which can add an audio
                                    // stream.
                                    videoavi = new SharpAvi.Output.AviWriter(videopath);
                                    // The frame rate is chosen the same way as in the mixed path,
                                    // but it is applied to videoavi.
                                    if (usemeasuredfps)
                                    {
                                        if (Convert.ToInt32(fps) < 3)
                                        {
                                            videoavi.FramesPerSecond = 3m;
                                            newframerate = 3m;
                                        }
                                        else
                                        {
                                            newframerate = Convert.ToDecimal(fps);
                                            newframerate = decimal.Round(newframerate, 3);
                                            videoavi.FramesPerSecond = newframerate;
                                        }
                                        if (newframerate <= 1)
                                        {
                                            newframerate = 2;
                                        }
                                    }
                                    if (!usemeasuredfps)
                                    {
                                        newframerate = framerate;
                                        newframerate = decimal.Round(newframerate, 3);
                                        videoavi.FramesPerSecond = newframerate;
                                        if (newframerate <= 1)
                                        {
                                            newframerate = 2;
                                        }
                                    }
                                    // System sound goes to its own WAV file, whose format comes
                                    // from the loopback capture.
                                    if (checkBoxsystem.Checked)
                                    {
                                        wasapi = new WasapiLoopbackCapture();
                                        wasapi.DataAvailable += wasapi_DataAvailable;
                                        writersound = new WaveFileWriter(audiopath, wasapi.WaveFormat);
                                        wasapi.StartRecording();
                                        recordsystem = true;
                                        if (checkBoxmic.Checked)
                                        {
                                            if (audiodevices.Count > 0)
                                            {
                                                wavein = new WaveIn();
                                                wavein.WaveFormat = wasapi.WaveFormat;
                                                wavein.DataAvailable += wavein_DataAvailable;
                                                waveProvider = new BufferedWaveProvider(wavein.WaveFormat);
                                                waveOut = new WaveOut();
                                                waveOut.DesiredLatency = 150;
                                                waveOut.Init(waveProvider);
                                                wavein.StartRecording();
                                                waveOut.Play();
                                                recordmic = true;
                                            }
                                            else
                                            {
                                                if (languagesettedenglish)
                                                {
                                                    System.Windows.Forms.MessageBox.Show("No mic found. Sistem will be recorded without mic input. Conect your mic and restart Pelberix Camera studio in order to have mic capture.", "Number of Audio Devices: " + audiodevices.Count.ToString());
                                                    
                                                }
                                                if (languagesettedspanish)
                                                {
                                                    System.Windows.Forms.MessageBox.Show("No se econtro micrófono. Se realizará grabación del sistema sin micrófono. Conecte el micróno y reinicie Pelberix Camera Studio para agregar micrófono.", "Número de Dispositivos de Audio: " + audiodevices.Count.ToString());
                                                }
                                                recordmic = false;
                                                checkBoxmic.Checked = false;
                                            }
                                        }
                                        else
                                        {
                                            recordmic = false;
                                        }
                                    }
                                    // Microphone-only WAV at the rate chosen in comboBox3, 16-bit
                                    // stereo, from the device picked in comboBoxaudiodevice.
                                    if (!checkBoxsystem.Checked)
                                    {
                                        if (audiodevices.Count > 0)
                                        {
                                            wavein = new WaveIn();
                                            wavein.WaveFormat = new WaveFormat(Convert.ToInt32(comboBox3.Text), 16, 2);
                                            wavein.DeviceNumber = comboBoxaudiodevice.SelectedIndex;
                                            writersound = new WaveFileWriter(audiopath, wavein.WaveFormat);
                                            wavein.DataAvailable += wavein_DataAvailable;
                                            wavein.StartRecording();
                                            recordsystem = false;
                                        }
                                        else
                                        {
                                            // With no input device this path also returns early
                                            // and removes any file at audiopath. The AVI already
                                            // opened at videopath is closed.
                                            if (languagesettedenglish)
                                            {
                                                System.Windows.Forms.MessageBox.Show("You can´t initiate a Recording process without an audio Input device.", "Number of Audio Devices: " + audiodevices.Count.ToString());
                                            }
                                            if (languagesettedspanish)
                                            {
                                                System.Windows.Forms.MessageBox.Show("No puedes iniciar una grabación sin un dispositivo de Audio.", "Número de Dispositivos de Audio: " + audiodevices.Count.ToString());
                                            }
                                            videoavi.Close();
                                            videoavi = null;
                                            Uri uri2 = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtn.png"), UriKind.Absolute);
                                            BitmapFrame frame2 = BitmapFrame.Create(uri2);
                                            brush2.ImageSource = frame2;
                                            ellipse.Fill = brush2;
                                            if (File.Exists(audiopath))
                                            {
                                                File.Delete(audiopath);
                                            }
                                            return;
                                        }
                                    }
                                    counter = new System.Windows.Forms.Timer();
                                    counter.Interval = 100;
                                    counter.Tick += new System.EventHandler(counter_Tick);
                                    // customworker_DoWork adds and configures the single video
                                    // stream of videoavi on a background thread.
                                    customworker = new System.ComponentModel.BackgroundWorker();
                                    customworker.DoWork += new DoWorkEventHandler(customworker_DoWork);
                                    customworker.RunWorkerAsync();
                                    while (lipsynck > 0)
                                    {
                                        Console.Write("I´m Waiting to synck");
                                    }
                                    counter.Start();
                                    chronometer.Start();
                                    recordingmedia = true;
                                    InPause = false;
                                    videopermise = true;
                                    formatlocked = true;
                                    if (languagesettedenglish)
                                    {
                                        label3.Text = "Status: Recording";
                                    }
                                    if (languagesettedspanish)
                                    {
                                        label3.Text = "Estado: Grabando";
                                    }
                                    Uri uri1 = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/pauserecbtn.png"), UriKind.Absolute);
                                    BitmapFrame frame1 = BitmapFrame.Create(uri1);
                                    brush2.ImageSource = frame1;
                                    ellipse.Fill = brush2;
                                    writerpending = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failure anywhere in setup puts the form back into the waiting state. The
                    // writers are closed and their references cleared so a later start begins from
                    // scratch.
                    recordingmedia = false;
                    InPause = false;
                    formatlocked = false;
                    videopermise = false;
                    videoavistream = null;
                    if (videoavi != null)
                    {
                        try { videoavi.Close(); } catch { }
                    }
                    videoavi = null;
                    if (mixedavi != null)
                    {
                        try { mixedavi.Close(); } catch { }
                        mixedavi = null;
                    }
                    if (languagesettedenglish)
                    {
                        label3.Text = "Status: Waiting...";
                    }
                    if (languagesettedspanish)
                    {
                        label3.Text = "Estado: Esperando...";
                    }
                    // Each audio object is checked for null because the exception may come before
                    // it was created.
                    if (wavein != null)
                    {
                        wavein.Dispose();
                        wavein = null;
                    }
                    if (waveOut != null)
                    {
                        waveOut.Dispose();
                        waveOut = null;
                    }
                    if (wasapi != null)
                    {
                        wasapi.Dispose();
                        wasapi = null;
                    }
                    if (writersound != null)
                    {
                        writersound.Dispose();
                        writersound = null;
                    }
                    if (counter != null)
                    {
                        // Stopping the timer and chronometer is wrapped in its own try, so a
                        // failure there cannot keep the error form from appearing.
                        try
                        {
                            counter.Stop();
                            chronometer.Stop();
                            chronometer.Reset();
                        }
                        catch { }
                    }
                    // The button goes back to the record icon.
                    Uri uri1 = new Uri(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources/recbtn.png"), UriKind.Absolute);
                    BitmapFrame frame1 = BitmapFrame.Create(uri1);
                    brush2.ImageSource = frame1;
                    ellipse.Fill = brush2;
                    // The error form shows the message as its title. The label shows the inner
                    // exception if there is one, otherwise the message, followed by the
                    // exception's Data.
                    exception.Text = ex.Message;
                    exception.label1.Text = (ex.InnerException != null ? ex.InnerException.ToString() : ex.Message) + ". " + ex.Data.ToString() + ".";
                    exception.Visible = true;
                    exception.Focus();
                }
            }
        }
        /// <summary>
        /// Handles each loopback buffer on NAudio's capture thread. Only the first BytesRecorded
        /// bytes of the buffer are valid, so only those are written.
        /// </summary>
        void wasapi_DataAvailable(object sender, WaveInEventArgs e)
        {
            try
            {
                // Buffers that arrive while paused or before recordingmedia is set are dropped, so
                // a pause leaves a gap instead of queuing sound.
                if (!InPause && recordingmedia)
                {
                    // audiovideo decides the target: the AVI audio stream for a mixed recording,
                    // the WAV writer otherwise. Only one of the two branches can run for a given
                    // buffer.
                    if (audstream != null && audiovideo)
                    {
                        audstream.WriteBlock(e.Buffer, 0, e.BytesRecorded);

                    }
                    if (writersound != null && !audiovideo)
                    {
                        writersound.Write(e.Buffer, 0, e.BytesRecorded);
                    }
                }
            }
            catch (Exception ex)
            {
                // A write failure ends the recording through StopRecording before the error form
                // is filled in.
                StopRecording();
                if (languagesettedenglish)
                {
                    exception.Text = "Audio Conection Exception";
                    exception.label1.Text = "An Exception ocurred while recording system sound.";
                }
                if (languagesettedspanish)
                {
                    exception.Text = "Excepción en la captura de audio";
                    exception.label1.Text = "Una excepción ocurrio mientras se grababa el audio del sistema.";
                }
                exception.Visible = true;
                // When the inner exception has a TargetSite, that method's signature replaces the
                // friendly text in the label.
                if (ex.InnerException != null && ex.InnerException.TargetSite != null)
                {
                    exception.label1.Text = ex.InnerException.TargetSite.ToString();
                }
                exception.Focus();
            }
        }
        /// <summary>
        /// Handles each microphone buffer on NAudio's capture thread. When system sound is also
        /// recorded, the buffer goes to waveProvider, which waveOut plays so that the loopback
        /// capture takes it in; otherwise it is routed by audiovideo like a loopback buffer.
        /// </summary>
        void wavein_DataAvailable(object sender, WaveInEventArgs e)
        {
            try
            {
                if (!InPause && recordingmedia)
                {
                    if (recordmic && recordsystem)
                    {
                        if (waveProvider != null)
                        {
                            waveProvider.AddSamples(e.Buffer, 0, e.BytesRecorded);
                        }
                    }
                    else
                    {
                        if (audstream != null && audiovideo)
                        {
                            audstream.WriteBlock(e.Buffer, 0, e.BytesRecorded);
                        }
                        if (writersound != null && !audiovideo)
                        {
                            writersound.Write(e.Buffer, 0, e.BytesRecorded);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                StopRecording();
                if (languagesettedenglish)
                {
                    exception.Text = "Audio Conection Exception";
                    exception.label1.Text = "An Exception ocurred while recording microphone sound.";
                }
                if (languagesettedspanish)
                {
                    exception.Text = "Excepción en la captura de audio";
                    exception.label1.Text = "Una excepción ocurrio mientras se grababa el audio del micrófono.";
                }
                exception.Visible = true;
                if (ex.InnerException != null && ex.InnerException.TargetSite != null)
                {
                    exception.label1.Text = ex.InnerException.TargetSite.ToString();
                }
                exception.Focus();
            }
        }
        /// <summary>
        /// Adds the video and audio streams to mixedavi. It relies on newwidth, newheigh,
        /// channelcount, sampleRate and bitsPerSample having been set by StartRecording before
        /// RunWorkerAsync. seguidor is reset to 0 at the start of each recording.
        /// </summary>
        private void mixerworker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                seguidor = 0;
                // The 1×1 size given here is replaced at once by the capture size. The stream then
                // gets Motion JPEG encoding at quality 100.
                vidstream = mixedavi.AddVideoStream(1, 1, SharpAviAudio.BitsPerPixel.Bpp32);
                vidstream.Width = newwidth;
                vidstream.Height = newheigh;
                SharpAviAudio.Codecs.MotionJpegVideoEncoderWpf motionjpegencoder = new SharpAviAudio.Codecs.MotionJpegVideoEncoderWpf(newwidth, newheigh, 100);
                vidstream.Codec = motionjpegencoder.Codec;
                // multiplier holds bytes per pixel for the chosen depth: 32 gives 4, 24 gives 3
                // and 16 gives 2. Any other value leaves both multiplier and BitsPerPixel
                // unchanged.
                bitsperpixel = Convert.ToInt32(comboBox1.Text);
                if (bitsperpixel == 32)
                {
                    multiplier = 4;
                    vidstream.BitsPerPixel = SharpAviAudio.BitsPerPixel.Bpp32;
                }
                if (bitsperpixel == 24)
                {
                    multiplier = 3;
                    vidstream.BitsPerPixel = SharpAviAudio.BitsPerPixel.Bpp24;
                }
                if (bitsperpixel == 16)
                {
                    multiplier = 2;
                    vidstream.BitsPerPixel = SharpAviAudio.BitsPerPixel.Bpp16;
                }
                // The audio stream is added with the capture format copied earlier, then its
                // header fields are set explicitly.
                audstream = mixedavi.AddAudioStream(channelcount, sampleRate, bitsPerSample);
                // The branch is chosen by whether wasapi holds a capture object. With it, the
                // stream is labelled IEEE float, to go with the loopback format.
                if (wasapi != null)
                {
                    audstream.Format = SharpAviAudio.AudioFormats.IeeeFloat;
                    audstream.ChannelCount = channelcount;
                    audstream.BitsPerSample = bitsPerSample;
                    audstream.SamplesPerSecond = sampleRate;
                    // Granularity and bytes per second are worked out in bits, then divided by 8.
                    // For example, 2 channels of 32-bit float at 48000 Hz give 64/8 = 8 bytes per
                    // block and 48000*32*2/8 = 384000 bytes per second.
                    granularity = channelcount * bitsPerSample;
                    audstream.Granularity = granularity / 8;
                    averageBytesPerSecond = sampleRate * bitsPerSample * channelcount;
                    audstream.BytesPerSecond = averageBytesPerSecond / 8;
                }
                // Microphone sound is labelled PCM. Using the 16-bit stereo WaveIn format at 44100
                // Hz gives 2*16/8 = 4 bytes per block and 176400 bytes per second.
                if (wasapi == null)
                {
                    audstream.Format = SharpAviAudio.AudioFormats.Pcm;
                    audstream.ChannelCount = channelcount;
                    audstream.BitsPerSample = bitsPerSample;
                    audstream.SamplesPerSecond = sampleRate;
                    granularity = channelcount * bitsPerSample;
                    audstream.Granularity = granularity / 8;
                    averageBytesPerSecond = sampleRate * bitsPerSample * channelcount;
                    audstream.BytesPerSecond = averageBytesPerSecond / 8;
                }
            }
            catch (Exception ex)
            {
                // On failure the timer is stopped, disposed and cleared, and the chronometer is
                // reset, each inside its own try.
                if (counter != null)
                {
                    try
                    {
                        counter.Stop();
                        counter.Dispose();
                        counter = null;
                    }
                    catch { }
                }
                try
                {
                    chronometer.Stop();
                    chronometer.Reset();
                }
                catch { }
                recordingmedia = true;
                InPause = false;
                formatlocked = true;
                videopermise = true;
                // The writer is closed and the stream and writer references are dropped, so
                // wasapi_DataAvailable sees a null audstream and skips writing.
                vidstream = null;
                audstream = null;
                try { mixedavi.Close(); } catch { }
                mixedavi = null;
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                // The error details are reported the same way as in StartRecording's catch.
                exception.Text = ex.Message;
                exception.label1.Text = (ex.InnerException != null ? ex.InnerException.ToString() : ex.Message) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }
        /// <summary>
        /// Runs on the UI thread every 100 ms while the counter timer is running. It does nothing
        /// unless recordingmedia is set.
        /// </summary>
        private void counter_Tick(object sender, EventArgs e)
        {
            if (recordingmedia)
            {
                chrono = chronometer.Elapsed;
                int milliseconds = chrono.Milliseconds;
                int seconds = chrono.Seconds;
                int minutes = chrono.Minutes;
                // The label shows minutes, seconds and hundredths. Hours are not shown:
                // 1:02:03.456 elapsed displays as 02:03:45.
                labeltimer.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", minutes, seconds, milliseconds / 10);
                // The stop test compares hours, minutes and seconds separately and ignores the
                // milliseconds. Because ticks come every 100 ms, about ten ticks fall inside the
                // target second, and the recordingmedia check limits the stop to while recording
                // is still on.
                if (usetimer)
                {
                    if (chrono.Hours == hourlimit && chrono.Minutes == minutelimite && chrono.Seconds == secondlimit && recordingmedia)
                    {
                        StopRecording();
                    }
                }
            }
        }
        /// <summary>
        /// Byte array property, set and read outside the methods here.
        /// </summary>
        private byte[] jpegframe { get; set; }
        /// <summary>
        /// Adds the single video stream to videoavi for a separate-files recording. It is sized from
        /// newwidth and newheigh and encoded as Motion JPEG at quality 100. seguidor is reset to 0
        /// here as well.
        /// </summary>
        void customworker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                seguidor = 0;
                videoavistream = videoavi.AddVideoStream();
                videoavistream.Width = newwidth;
                videoavistream.Height = newheigh;
                SharpAvi.Codecs.MotionJpegVideoEncoderWpf motionjpegencoder = new SharpAvi.Codecs.MotionJpegVideoEncoderWpf(newwidth, newheigh, 100);
                videoavistream.Codec = motionjpegencoder.Codec;
                // Only 32, 24 and 16 from comboBox1 change the stream depth. As in the mixed
                // worker, multiplier gets the bytes per pixel.
                bitsperpixel = Convert.ToInt32(comboBox1.Text);
                if (bitsperpixel == 32)
                {
                    multiplier = 4;
                    videoavistream.BitsPerPixel = SharpAvi.BitsPerPixel.Bpp32;
                }
                if (bitsperpixel == 24)
                {
                    multiplier = 3;
                    videoavistream.BitsPerPixel = SharpAvi.BitsPerPixel.Bpp24;
                }
                if (bitsperpixel == 16)
                {
                    multiplier = 2;
                    videoavistream.BitsPerPixel = SharpAvi.BitsPerPixel.Bpp16;
                }
            }
            catch (Exception ex)
            {
                if (counter != null)
                {
                    try
                    {
                        counter.Stop();
                        counter.Dispose();
                        counter = null;
                    }
                    catch { }
                }
                // The WAV writer is disposed together with the chronometer in one try, so a null
                // writersound also skips the chronometer reset.
                try
                {
                    writersound.Dispose();
                    writersound = null;
                    chronometer.Stop();
                    chronometer.Reset();
                }
                catch { }
                recordingmedia = true;
                InPause = false;
                formatlocked = true;
                videopermise = true;
                // Closing videoavi and clearing videoavistream and videoavi drops the video stream and its writer.
                videoavistream = null;
                try { videoavi.Close(); } catch { }
                videoavi = null;
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                exception.Text = ex.Message;
                exception.label1.Text = (ex.InnerException != null ? ex.InnerException.ToString() : ex.Message) + ". " + ex.Data.ToString() + ".";
                exception.Visible = true;
                exception.Focus();
            }
        }
        /// <summary>
        /// Returns a path that does not exist yet by adding or raising a number in brackets before
        /// the extension. For example, clip.avi becomes clip(1).avi, and if that also exists,
        /// clip(2).avi, and so on. A path that does not exist is returned unchanged.
        /// </summary>
        private string getNextFileName(string fileName)
        {
            // The extension text is the anchor for each Replace. Replace changes every match of
            // that text in the path, not only the last one.
            string extension = Path.GetExtension(fileName);
            int i = 0;
            while (File.Exists(fileName))
            {
                // On the first clash there is no number yet, so "(1)" is put in front of the
                // extension.
                if (i == 0)
                {
                    fileName = fileName.Replace(extension, "(" + ++i + ")" + extension);
                }
                else
                {
                    // Later clashes swap the current "(i)" for "(i+1)". The counter is raised
                    // inside the expression, so i already holds the new number for the next pass.
                    fileName = fileName.Replace("(" + i + ")" + extension, "(" + ++i + ")" + extension);
                }
            }
            // The loop ends once File.Exists reports no file at the candidate path.
            return fileName;
        }
    }
}
