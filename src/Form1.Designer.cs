using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using viewerlp;
namespace viewerlp
{
    public partial class Form1 : Form
    {
		private void ellipse1_MouseLeave(System.Object sender, System.Windows.Input.MouseEventArgs e)
		{
			var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "stoprecbtn.png"), System.UriKind.Relative);
            System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
            brush1.ImageSource = resource2;
            ellipse1.Fill = brush1;
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
		}

		private void ellipse1_MouseEnter(System.Object sender, System.Windows.Input.MouseEventArgs e)
		{
			var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "stoprecbtnenter.png"), System.UriKind.Relative);
            System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
            brush1.ImageSource = resource2;
            ellipse1.Fill = brush1;
            if (languagesettedenglish) {
                label1.Text = "Stop Recording. (Hotkey: Ctrl + S)";
            }

            if (languagesettedspanish) {
                label1.Text = "Para la Grabación. (Hotkey: Ctrl + S)";
            }
		}

		private void ellipse_PreviewMouseLeftButtonUp(System.Object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (recordingmedia == true) {
				if (InPause == true) {
					var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "recbtnenter.png"), System.UriKind.Relative);
				    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                    brush2.ImageSource = resource2;
                    ellipse.Fill = brush2;
				}

				if (InPause == false) {
                    var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "pauserecbtntwo.png"), System.UriKind.Relative);
				    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                    brush2.ImageSource = resource2;
                    ellipse.Fill = brush2;
				}
			}

			if (recordingmedia == false) {
				var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "recbtnenter.png"), System.UriKind.Relative);
			    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                brush2.ImageSource = resource2;
                ellipse.Fill = brush2;
			}
		}

		private void ellipse_PreviewMouseLeftButtonDown(System.Object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			terminated = false;
			if (countback) {
				if (InPause == false & terminated == false) {
					InPause = true;
					terminated = true;
				}

				if (InPause == true & terminated == false) {
					InPause = false;
					terminated = true;
				}
			}

			if (recordingmedia) {
				if (InPause == false & terminated == false) {
                    var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "pauserecbtntwopressed.png"), System.UriKind.Relative);
				    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                    brush2.ImageSource = resource2;
                    ellipse.Fill = brush2;
                    InPause = true;
                    chronometer.Stop();
                    terminated = true;
                }

                if (InPause == true & terminated == false) {
                    var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "recbtnpressed.png"), System.UriKind.Relative);
				    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                    brush2.ImageSource = resource2;
                    ellipse.Fill = brush2;
                    InPause = false;
                    chronometer.Start();
                    terminated = true;
                }
			}

			if (recordingmedia == false && mixingcompleted == true) {
				var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "recbtnpressed.png"), System.UriKind.Relative);
			    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                brush2.ImageSource = resource2;
                ellipse.Fill = brush2;
                if (soloscreen || solocamera || audiomode) {
                    InitiateCountDown();
                }
			}
		}

		private void ellipse_MouseLeave(System.Object sender, System.Windows.Input.MouseEventArgs e)
		{
			if (recordingmedia) {
				if (InPause == true) {
					var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "recbtn.png"), System.UriKind.Relative);
				    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                    brush2.ImageSource = resource2;
                    ellipse.Fill = brush2;
				}

				if (InPause == false) {
                    var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "pauserecbtn.png"), System.UriKind.Relative);
				    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                    brush2.ImageSource = resource2;
                    ellipse.Fill = brush2;
				}
			}

			if (recordingmedia == false) {
				var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "recbtn.png"), System.UriKind.Relative);
			    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                brush2.ImageSource = resource2;
                ellipse.Fill = brush2;
			}

			if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
		}

		private void ellipse_MouseEnter(System.Object sender, System.Windows.Input.MouseEventArgs e)
		{
			if (recordingmedia) {
				if (InPause == true) {
                    var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "recbtnenter.png"), System.UriKind.Relative);
				    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                    brush2.ImageSource = resource2;
                    ellipse.Fill = brush2;
                    if (languagesettedenglish) {
                        label1.Text = "Continue Recording. (Hotkey: Ctrl + A)";
                    }

                    if (languagesettedspanish) {
                        label1.Text = "Continuar Grabando. (Hotkey: Ctrl + A)";
                    }
				}

				if (InPause == false) {
					var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "pauserecbtntwo.png"), System.UriKind.Relative);
				    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                    brush2.ImageSource = resource2;
                    ellipse.Fill = brush2;
                    if (languagesettedenglish) {
                        label1.Text = "Pause Recording. (Hotkey: Ctrl + A)";
                    }

                    if (languagesettedspanish) {
                        label1.Text = "Pausar Grabación. (Hotkey: Ctrl + A)";
                    }
				}
			}

			if (recordingmedia == false) {
				var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "recbtnenter.png"), System.UriKind.Relative);
			    System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                brush2.ImageSource = resource2;
                ellipse.Fill = brush2;
                if (languagesettedenglish) {
                        label1.Text = "Start Recording. (Hotkey: Ctrl + A)";
                    }

                    if (languagesettedspanish) {
                        label1.Text = "Comenzar Grabación. (Hotkey: Ctrl + A)";
                    }
			}
		}

        private void Form1_GotFocus(System.Object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void Form1_Activated(System.Object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void radioButtonspanish_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void radioButtonspanish_MouseEnter(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Spanish language selection. (The program must be rebooted in order to this option to work)";
            }

            if (languagesettedspanish) {
                label1.Text = "Español como lenguaje principal. (Debe reiniciarse el programa para que tenga efecto)";
            }
        }

        private void radioButtonenglish_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void radioButtonenglish_MouseEnter(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "English language selection. (The program must be rebooted in order to this option to work)";
            }

            if (languagesettedspanish) {
                label1.Text = "Ingles como lenguaje principal. (Debe reiniciarse el programa para que tenga efecto)";
            }
        }

        private void LoadLanguage()
        {
            languagesettedspanish = radioButtonspanish.Checked == true;
            languagesettedenglish = radioButtonenglish.Checked == true;
            if (radioButtonspanish.Checked == true) {
                groupBox1.Text = "Propiedades de Video";
                label2.Text = "Dispositivo";
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad";
                label3.Text = "Estado: Esperando...";
                label5.Text = "Resolución";
                buttonscreen.Text = "Pantalla";
                buttoncamera.Text = "Cámara";
                buttonloadcamera.Text = "Cargar dispositivo";
                buttonresolution.Text = "Cargar Resolución";
                buttonsavesnapshot.Text = "Guardar";
                groupBox2.Text = "Propiedades de Grabación";
                label6.Text = "Conteo";
                label7.Text = "Calidad:";
                groupBox3.Text = "Propiedades de Archivo";
                textBoxsnapshotfilename.Text = "mi foto del video";
                label9.Text = "Nombre para la foto";
                textBoxmediafilename.Text = "mi archivo grabado";
                label8.Text = "Nombre para la grabación";
                buttonstartstop.Text = "Tomar";
                labelrate.Text = "Frecuencia:";
                buttonStop.Text = "Parar Cámara";
                buttonStart.Text = "Iniciar Cámara";
                checkBox1.Text = "Sobreescribir archivo";
                checkBox2.Text = "Usar -->";
                label12.Text = "Fps Definido";
                label11.Text = "Fps Actual";
                radioButtonnonefilter.Text = "Sin Filtro";
                radioButtonsepia.Text = "Sepia";
                radioButtonnegative.Text = "Negativo";
                radioButtonmirror.Text = "Espejo";
                radioButtongray.Text = "Escala de Gris";
                buttonsetaudio.Text = "Usar";
                buttonhighefficiency.Text = "Grabación Directa";
                label10.Text = "Idioma";
                textBoxmediafilename.Text = "mi grabacion";
                textBoxsnapshotfilename.Text = "mi foto";
                checkBoxdefaultcompressor.Text = "Usar compresor interno";
                labelstop.Text = "Parar en:";
                checkBox3.Text = "Usar temporizador límite";
                checkBoxcrop.Text = "Usar Cortar";
                buttonhhhh.Text = "Cortar";
                labelbits.Text = "Bits Por Pixel:";
                checkBox4.Text = "Audio/Video";
                button1buy.Text = "Compra LR";
                checkBoxcursor.Text = "Puntero";
                checkBoxsystem.Text = "Sistema";
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }
            base.WndProc(ref m);
        }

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

        private void buttonhighefficiency_Click(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                MessageBox.Show("If you want to add filters to your video, crop your video and only record the part that you want, record more than 3 minutes, or enable the disable properties buy Lesop Recorder.", "Trial Version");
            }

            if (languagesettedspanish) {
                MessageBox.Show("Si quieres agregar filtros, recortar el video y grabar sólo la parte que tu quieres, grabar más de 3 minutos, además de habilitar otras funciones bloqueadas compra Lesop Recorder.", "Versión de Demostración");
            }
        }

        private void highscreen_FormClosing(System.Object sender, FormClosingEventArgs e)
        {
            Visible = true;
            this.Activate();
        }

        private void hiegefficiency_FormClosing(System.Object sender, FormClosingEventArgs e)
        {
            Visible = true;
            this.Activate();
        }

        private void setHotKeys()
        {
            try {
                keyboardhook = new KeyboardHook();
                keyboardhook.KeyPressed += new EventHandler<viewerlp.KeyPressedEventArgs>(keyboardhook_KeyPressed);
                keyboardhook.RegisterHotKey(viewerlp.ModifierKeys.Control, System.Windows.Forms.Keys.A);
                keyboardhook.RegisterHotKey(viewerlp.ModifierKeys.Control, System.Windows.Forms.Keys.S);
                keyboardhook.RegisterHotKey(viewerlp.ModifierKeys.Control, System.Windows.Forms.Keys.O);
                keyboardhook.RegisterHotKey(viewerlp.ModifierKeys.Control, System.Windows.Forms.Keys.P);
            }
            catch (Exception ex) {
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }

        void keyboardhook_KeyPressed(object sender, KeyPressedEventArgs e)
        {
            try {
                if (e.Modifier == viewerlp.ModifierKeys.Control & e.Key == System.Windows.Forms.Keys.A) {
                    terminated = false;
                    if (countback) {
                        if (InPause == false & terminated == false) {
                            InPause = true;
                            terminated = true;
                        }

                        if (InPause == true & terminated == false) {
                            InPause = false;
                            terminated = true;
                        }
                    }

                    if (recordingmedia) {
                        if (InPause == false & terminated == false) {
                            var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "pauserecbtntwopressed.png"), System.UriKind.Relative);
                            System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                            brush2.ImageSource = resource2;
                            ellipse.Fill = brush2;
                            InPause = true;
                            chronometer.Stop();
                            terminated = true;
                        }

                        if (InPause == true & terminated == false) {
                            var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "recbtnpressed.png"), System.UriKind.Relative);
                            System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                            brush2.ImageSource = resource2;
                            ellipse.Fill = brush2;
                            InPause = false;
                            chronometer.Start();
                            terminated = true;
                        }
                    }

                    if (recordingmedia == false && mixingcompleted == true) {
                        var resource1 = new System.Uri(Path.Combine(Application.StartupPath, @"Resources/" + "recbtnpressed.png"), System.UriKind.Relative);
                        System.Windows.Media.Imaging.BitmapFrame resource2 = System.Windows.Media.Imaging.BitmapFrame.Create(resource1);
                        brush2.ImageSource = resource2;
                        ellipse.Fill = brush2;
                        if (soloscreen || solocamera || audiomode) {
                            InitiateCountDown();
                        }
                    }
                    if (mixingcompleted != true) {
                        if (languagesettedenglish) {
                            label1.Text = "There is still a mixing process wait till its finished.";
                            Thread.Sleep(3000);
                            label1.Text = "Move your mouse over a control to know its attributes.";
                        }

                        if (languagesettedspanish) {
                            label1.Text = "Hay aún un proceso de mezcla de archivos. Espera su finalización.";
                            Thread.Sleep(3000);
                            label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
                        }
                    }
                }
                if (e.Modifier == viewerlp.ModifierKeys.Control && e.Key == System.Windows.Forms.Keys.S) {
                    StopRecording();
                }
                if (e.Modifier == viewerlp.ModifierKeys.Control & e.Key == System.Windows.Forms.Keys.O) {
                    string filename = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    if (languagesettedenglish) {
                        snapshotname = filename + "\\Lesop Recorder\\Snapshot Photos\\";
                    }

                    if (languagesettedspanish) {
                        snapshotname = filename + "\\Lesop Recorder\\Fotos\\";
                    }

                    if (!Directory.Exists(snapshotname)) {
                        Directory.CreateDirectory(snapshotname);
                    }

                    if (!string.IsNullOrEmpty(textBoxsnapshotfilename.Text)) {
                        snapshotname = snapshotname + textBoxsnapshotfilename.Text + ".jpeg";
                    }

                    if (string.IsNullOrEmpty(textBoxsnapshotfilename.Text)) {
                        if (languagesettedenglish) {
                            textBoxsnapshotfilename.Text = "my photo";
                        }

                        if (languagesettedspanish) {
                            textBoxsnapshotfilename.Text = "mi foto";
                        }
                        snapshotname = snapshotname + textBoxsnapshotfilename.Text + ".jpeg";
                    }

                    if (!checkBox1.Checked) {
                        snapshotname = getNextFileName(snapshotname);
                    }

                    if (pictureBox2.Image != null) {
                        pictureBox2.Image.Save(snapshotname, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }

                if (e.Modifier == viewerlp.ModifierKeys.Control && e.Key == System.Windows.Forms.Keys.P) {
                    try {
                        if (pictureBox2.Image != null) {
                            pictureBox2.Image.Dispose();
                            pictureBox2.Image = null;
                        }

                        if (snapshotbitmap != null) {
                            snapshotbitmap.Dispose();
                            snapshotbitmap = null;
                        }

                        snapshotbitmap = new System.Drawing.Bitmap(newwidth, newheigh);

                        snapshotbitmap = videoplayer.GetCurrentVideoFrame();
                        pictureBox2.Image = snapshotbitmap;
                        pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
                    }
                    catch (Exception ex) {
                        exception.Text = ex.Message;
                        exception.label1.Text = (ex.InnerException ?? ex).ToString() + (". " + ex.Data.ToString() + ".");
                        exception.Visible = true;
                        exception.Focus();
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }

        private void buttonhelp_MouseEnter(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "User Guide.";
            }

            if (languagesettedspanish) {
                label1.Text = "Guía del Usuario.";
            }
        }

        private void buttonhelp_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void buttonhelp_Click(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                Process.Start(Path.Combine(Application.StartupPath, "User Guide.pdf"));
            }

            if (languagesettedspanish) {
                Process.Start(Path.Combine(Application.StartupPath, @"Guia de Usuario.pdf"));
            }

        }

        private void checkBoxsolveframerate_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void checkBoxsolveframerate_MouseEnter(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Makes an internal correction of the Fps attribute in order to try to solve CPU usage issues.";
            }

            if (languagesettedspanish) {
                label1.Text = "Realiza una corrección interna de Fps en el proceso de grabación.";
            }
        }

        private void buttonabout_Click(object sender, EventArgs e)
        {
            AboutLesopRecorder abt = new AboutLesopRecorder();
            abt.spanishlanguage = languagesettedspanish;
            abt.englishlanguage = languagesettedenglish;
            abt.LoadLanguage();
            abt.Owner = this;
            abt.ShowDialog(this);
        }

        private void checkBoxusecompression_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void checkBoxusecompression_MouseEnter(System.Object sender, EventArgs e)
        {
            if (radioButtonenglish.Checked == true && languagesettedenglish) {
                label1.Text = "While checked no media compression will be used in a recording process.";
            }

            if (languagesettedspanish) {
                label1.Text = "Al seleccionarlo no se utilizará compresión alguna en la grabación.";
            }
        }

        private void checkBox2_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void checkBox2_MouseEnter(System.Object sender, EventArgs e)
        {
            if (screenmode) {
                if (languagesettedenglish) {
                    label1.Text = "The recording process frame rate is camera defined.";
                }

                if (languagesettedspanish) {
                    label1.Text = "Se utilizaría el Fps recibido por la Cámara.";
                }
            }

            if (cameramode) {
                if (languagesettedenglish) {
                    label1.Text = "The recording process frame rate is system defined.";
                }

                if (languagesettedspanish) {
                    label1.Text = "Se utilizaría el Fps recibido por el sistema.";
                }
            }
        }

        private void checkBox1_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void checkBox1_MouseEnter(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "When unchecked every new file will be numerated.";
            }

            if (languagesettedspanish) {
                label1.Text = "Determina si los nuevos archivos no sobreescribiran a los ya existentes.";
            }
        }

        private void buttonStop_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void buttonStop_MouseEnter(System.Object sender, EventArgs e)
        {

            if (screenmode) {
                if (languagesettedenglish) {
                    label1.Text = "Stop Screen Preview.";
                }

                if (languagesettedspanish) {
                    label1.Text = "Detiene la captura de la pantalla.";
                }
            }

            if (cameramode) {
                if (languagesettedenglish) {
                    label1.Text = "Stop Camera Preview.";
                }

                if (languagesettedspanish) {
                    label1.Text = "Detiene la captura de la cámara.";
                }
            }
        }

        private void buttonstartstop_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void buttonstartstop_MouseEnter(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Take a Photo of the current video frame. (Hotkey: Ctrl + P)";
            }

            if (languagesettedspanish) {
                label1.Text = "Toma una foto de la imagen disponible en la captura de video. (Hotkey: Ctrl + P)";
            }
        }

        private void buttonStart_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void buttonStart_MouseEnter(System.Object sender, EventArgs e)
        {
            if (screenmode) {
                if (languagesettedenglish) {
                    label1.Text = "Start Screen Preview.";
                }

                if (languagesettedspanish) {
                    label1.Text = "Iniciar Captura de Pantalla.";
                }
            }

            if (cameramode) {
                if (languagesettedenglish) {
                    label1.Text = "Start Camera Preview.";
                }

                if (languagesettedspanish) {
                    label1.Text = "Iniciar Captura de Cámara.";
                }
            }
        }

        private void buttonscreen_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void buttonscreen_MouseEnter(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Select Screen Recording Mode.";
            }

            if (languagesettedspanish) {
                label1.Text = "Habilita Modo Grabación de Pantalla.";
            }
        }

        private void buttonsavesnapshot_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void buttonsavesnapshot_MouseEnter(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Save the current photo. (Hotkey: Ctrl + O)";
            }

            if (languagesettedspanish) {
                label1.Text = "Guarda la foto tomada. (Hotkey: Ctrl + O)";
            }
        }

        private void buttonresolution_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void buttonresolution_MouseEnter(System.Object sender, EventArgs e)
        {
            if (cameramode) {
                if (languagesettedenglish) {
                    label1.Text = "Set the resolution for the Camera preview.";
                }

                if (languagesettedspanish) {
                    label1.Text = "Determina la Resolución de la Cámara.";
                }
            }

            if (screenmode) {
                if (languagesettedenglish) {
                    label1.Text = "Set the resolution for the Screen preview.";
                }

                if (languagesettedspanish) {
                    label1.Text = "Determina la Resolución de la Captura de Pantalla.";
                }
            }
        }

        private void buttonloadcamera_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void buttonloadcamera_MouseEnter(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Load the selected Camera device for the video preview.";
            }

            if (languagesettedspanish) {
                label1.Text = "Prepara el dispositivo seleccionado para la captura de video.";
            }
        }

        private void buttoncamera_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }

        private void buttoncamera_MouseEnter(System.Object sender, EventArgs e)
        {
           if (languagesettedenglish) {
                label1.Text = "Select Camera Recording Mode.";
            }

            if (languagesettedspanish) {
                label1.Text = "Habilita Modo Grabación de Cámara.";
            }
        }

        private void buttonaudio_MouseLeave(System.Object sender, EventArgs e)
        {
            if (languagesettedenglish) {
                label1.Text = "Move your mouse over a control to know its attributes.";
            }

            if (languagesettedspanish) {
                label1.Text = "Mueve tu puntero sobre un determinado control para identificar su funcionalidad.";
            }
        }
    }
}
