/*
 * Startup reads an expiry timestamp from the current user's registry and creates it on first run
 * as today plus the trial length. Once that date has passed, it shows the trial window in the
 * saved language and exits before anything else starts. Otherwise it routes unhandled errors to a
 * message box and tries the named mutex without waiting. The process that gets the mutex runs the
 * main form, and any other process posts WM_SHOWME and exits. Interop declarations for a callback,
 * a GUID layout, execution-state flags and modifier keys follow.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
namespace viewerlp {
    public interface IDESCombineCB {
        int BufferCB(string sFileName,double SampleTime,IntPtr pBuffer,int BufferLen);
    }
    internal static class Program {
        /// <summary>
        /// A later process that opens the same name does not get initial ownership, so its
        /// zero-timeout WaitOne below fails.
        /// </summary>
        private static Mutex mutex = new Mutex(true, "{6ec4da47-fd35-4521-a9e4-8d2c1ad48699}");
        [STAThread]

        static void Main() {
             
            int trialDays = 14;  // default trial period
            const string registryPath = @"Software\Rano\SomeApp";

            //use the date from the system clock
            long today = DateTime.Today.Ticks;

            //read the registry value
            RegistryKey key = Registry.CurrentUser;
            RegistryKey myKey = key.OpenSubKey(registryPath);

            // if the registry setting does not exist, 
            // create it and write the expiry date setting of current date + $trialDays
            if (myKey == null) {
                myKey = key.CreateSubKey(registryPath);
                // Expiry is stored as midnight ticks in a QWord, and the strict greater-than check
                // below still allows the expiry day itself: installed on day D, the viewer runs
                // through D+14 and is blocked from D+15.
                long expiryDate = DateTime.Today.AddDays(trialDays).Ticks;
                myKey.SetValue("expiry", expiryDate, RegistryValueKind.QWord);
                myKey.Close();
            } else {
                //check the expiry date
                long expiryDate = (long)myKey.GetValue("expiry");
                myKey.Close();

                //is current date past the end of trial date?
                if (today > expiryDate) {
                    //yes
                    Console.WriteLine("Your free trial has expired. Please register to continue using the application");
                    // Both language settings are copied onto the window before LoadLanguage runs,
                    // and ShowDialog blocks until the notice is closed.
                    var trialWindow = new TrialWindow();
                    trialWindow.languageenglish = Properties.Settings.Default.ingles;
                    trialWindow.languagespanish = Properties.Settings.Default.español;
                    trialWindow.LoadLanguage();
                    trialWindow.ShowDialog();

                    // Returning here skips the error handler and the mutex, so an expired trial
                    // never reaches the main form.
                    return;

                }
            }

            Console.WriteLine("Rest of application continuing ...");




            AppDomain.CurrentDomain.UnhandledException +=
    new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);


            if (mutex.WaitOne(TimeSpan.Zero, true))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Run blocks until the main form closes, so the mutex is released only after the
                // viewer shuts down.
                Application.Run(CreateMainForm());

                //allow other instances to run again
                mutex.ReleaseMutex();
            }
            else
            {
                // PostMessage queues the message to every top-level window and returns without
                // waiting for any of them to handle it.
                NativeMethods.PostMessage(NativeMethods.HWND_BROADCAST,
   NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
            }
        }
        /// <summary>
        /// Form1 is created apart from Main, so that a runtime without WPF (Mono) fails only when
        /// the main form opens, after the trial check and the single-instance check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static Form CreateMainForm() {
            return new Form1();
        }
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            // ToString includes the stack trace, but showing it does not stop the process from
            // terminating.
            MessageBox.Show(e.ExceptionObject.ToString());
        }


    }
    public class FOURCCHANDLER {
        /// <summary>
        /// The fields give the 16-byte Windows GUID layout: 4 + 2 + 2 + 8, with Data4 marshalled
        /// inline as exactly 8 bytes.
        /// </summary>
        public struct GUID {
            public UInt32 Data1;
            public UInt16 Data2;
            public UInt16 Data3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] Data4;
        }
    }
    internal static class MiscNativeMethods {
        // https://msdn.microsoft.com/en-us/library/windows/desktop/aa373208(v=vs.85).aspx
        public const uint ES_CONTINUOUS = 0x80000000;
        public const uint ES_SYSTEM_REQUIRED = 0x00000001;
        public const uint ES_AWAYMODE_REQUIRED = 0x00000040;
        public const uint ES_DISPLAY_REQUIRED = 0x00000002;
        /// <summary>
        /// Combining ES_CONTINUOUS with another flag keeps that state until the next call; the
        /// return value is the previous state, or zero on failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern uint SetThreadExecutionState(uint esFlags);
    }
    /// <summary>
    /// Each value is a distinct bit so keys combine, for example Control | Shift is 6.
    /// </summary>
    [Flags]
    public enum ModifierKeys : uint {
        /// <summary>Specifies that the Alt key was held down.</summary>
        Alt = 1,
        /// <summary>Specifies that the Ctrl key was held down.</summary>
        Control = 2,
        /// <summary>Specifies that the Shift key was held down.</summary>
        Shift = 4,
        /// <summary>Specifies that the Windows logo key was held down.</summary>
        Win = 8
    }




}
