/*
 * Reads and writes the screensaver's enabled flag and timeout (in seconds) through user32
 * SystemParametersInfo, so recording can turn the screensaver off and put it back afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace viewerlp {
    public static class ScreenSaver {
        private const int SPI_GETSCREENSAVETIMEOUT = 14;
        private const int SPI_SETSCREENSAVETIMEOUT = 15;
        private const int SPI_GETSCREENSAVEACTIVE = 16;
        private const int SPI_SETSCREENSAVEACTIVE = 17;
        /// <summary>
        /// Broadcasts WM_SETTINGCHANGE so other programs see the new value.
        /// </summary>
        private const int SPIF_SENDWININICHANGE = 2;
        
        [DllImport("user32.dll")]
        private static extern bool SystemParametersInfo(int uAction, int uParam, ref int lpvParam, int fWinIni);
        
        public static bool GetScreenSaverActive() {
            int active = 0;
            SystemParametersInfo(SPI_GETSCREENSAVEACTIVE, 0, ref active, 0);
            return active != 0;
        }
        
        /// <summary>
        /// 1 turns the screensaver on, 0 turns it off.
        /// </summary>
        public static void SetScreenSaverActive(int active) {
            int nullVar = 0;
            SystemParametersInfo(SPI_SETSCREENSAVEACTIVE, active, ref nullVar, SPIF_SENDWININICHANGE);
        }
        
        /// <summary>
        /// Timeout in seconds.
        /// </summary>
        public static int GetScreenSaverTimeout() {
            int value = 0;
            SystemParametersInfo(SPI_GETSCREENSAVETIMEOUT, 0, ref value, 0);
            return value;
        }
        
        public static void SetScreenSaverTimeout(int value) {
            int nullVar = 0;
            SystemParametersInfo(SPI_SETSCREENSAVETIMEOUT, value, ref nullVar, SPIF_SENDWININICHANGE);
        }
    }
}
