/*
 * Global hotkeys: KeyboardHook registers key combinations with user32 RegisterHotKey on the handle
 * of a hidden NativeWindow it creates, and turns each WM_HOTKEY that window receives into a
 * KeyPressed event on the thread that created the hook (the UI thread). Dispose unregisters every
 * id and destroys the window (under Mono it only lets it go).
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace viewerlp {
    public sealed class KeyboardHook : IDisposable {
        
        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);
        
        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);
        
        /// <summary>
        /// Hidden window that only receives the WM_HOTKEY messages of the registered ids.
        /// </summary>
        private class Window : NativeWindow, IDisposable {
            private const int WM_HOTKEY = 0x0312;
            
            public event EventHandler<KeyPressedEventArgs> KeyPressed;
            
            /// <summary>
            /// The caption is set because Mono's X11 driver fails on a null one.
            /// </summary>
            public Window() {
                CreateParams cp = new CreateParams();
                cp.Caption = string.Empty;
                this.CreateHandle(cp);
            }
            
            /// <summary>
            /// The low word of lParam holds the modifiers and the high word the virtual key.
            /// </summary>
            protected override void WndProc(ref Message m) {
                base.WndProc(ref m);
                if (m.Msg == WM_HOTKEY) {
                    long lparam = m.LParam.ToInt64();
                    Keys key = (Keys)((lparam >> 16) & 0xFFFF);
                    ModifierKeys modifier = (ModifierKeys)(lparam & 0xFFFF);
                    if (this.KeyPressed != null) {
                        this.KeyPressed(this, new KeyPressedEventArgs(modifier, key));
                    }
                }
            }
            
            /// <summary>
            /// Mono's X11 driver can only destroy the windows of controls, so under Mono the hidden
            /// window is only let go and goes away with the process.
            /// </summary>
            public void Dispose() {
                if (Type.GetType("Mono.Runtime") != null) {
                    this.ReleaseHandle();
                }
                else {
                    this.DestroyHandle();
                }
            }
        }
        
        private Window window = new Window();
        /// <summary>
        /// Last id handed to RegisterHotKey; ids run from 1 to currentId.
        /// </summary>
        private int currentId;
        
        public event EventHandler<KeyPressedEventArgs> KeyPressed;
        
        public KeyboardHook() {
            this.window.KeyPressed += delegate (object sender, KeyPressedEventArgs args) {
                if (this.KeyPressed != null) {
                    this.KeyPressed(this, args);
                }
            };
        }
        
        /// <summary>
        /// Registers modifier + key for the whole desktop. Throws InvalidOperationException when
        /// the system refuses it, for example because the combination is already taken.
        /// </summary>
        public void RegisterHotKey(ModifierKeys modifier, Keys key) {
            this.currentId = this.currentId + 1;
            if (!RegisterHotKey(this.window.Handle, this.currentId, (uint)modifier, (uint)key)) {
                throw new InvalidOperationException("Couldn't register the hot key.");
            }
        }
        
        public void Dispose() {
            for (int i = this.currentId; i > 0; i--) {
                UnregisterHotKey(this.window.Handle, i);
            }
            this.window.Dispose();
        }
    }
    
    /// <summary>
    /// The combination of a registered hotkey that was pressed.
    /// </summary>
    public class KeyPressedEventArgs : EventArgs {
        private ModifierKeys modifier;
        private Keys key;
        
        internal KeyPressedEventArgs(ModifierKeys modifier, Keys key) {
            this.modifier = modifier;
            this.key = key;
        }
        
        public ModifierKeys Modifier {
            get { return this.modifier; }
        }
        
        public Keys Key {
            get { return this.key; }
        }
    }
}
