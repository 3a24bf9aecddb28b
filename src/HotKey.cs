using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace YouBook
{
    [Flags]
    public enum KeyModifiers
    {
        None = 0,
        Alt = 1,
        Ctrl = 2,
        Shift = 4,
        Windows = 8
    }

    public class HotKeyEventArgs : EventArgs
    {
    }

    /// <summary>
    /// 全局热键组件：通过 Windows 的 RegisterHotKey 注册，按下时触发 HotKeyTrigger
    /// </summary>
    public class HotKey : Component
    {
        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);

        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        private const int WM_HOTKEY = 0x0312;

        private const int HOTKEY_ID = 0x4B59;

        private HotKeyWindow window;

        private bool enabled;

        private Keys key;

        private KeyModifiers keyModifier;

        private bool registered;

        public event EventHandler<HotKeyEventArgs> HotKeyTrigger;

        public HotKey(IContainer container)
        {
            container.Add(this);
        }

        public object Tag { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Register(); }
        }

        public Keys Key
        {
            get { return key; }
            set { key = value; Register(); }
        }

        public KeyModifiers KeyModifier
        {
            get { return keyModifier; }
            set { keyModifier = value; Register(); }
        }

        // 全局热键是 Windows 的功能（user32），其他系统上不注册
        private void Register()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            if (window == null)
            {
                window = new HotKeyWindow(this);
            }
            if (registered)
            {
                UnregisterHotKey(window.Handle, HOTKEY_ID);
                registered = false;
            }
            if (enabled && key != Keys.None)
            {
                registered = RegisterHotKey(window.Handle, HOTKEY_ID, keyModifier, key);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (window != null)
            {
                if (registered)
                {
                    UnregisterHotKey(window.Handle, HOTKEY_ID);
                }
                window.DestroyHandle();
                window = null;
            }
            base.Dispose(disposing);
        }

        private class HotKeyWindow : NativeWindow
        {
            private HotKey owner;

            public HotKeyWindow(HotKey owner)
            {
                this.owner = owner;
                CreateHandle(new CreateParams());
            }

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_HOTKEY && owner.HotKeyTrigger != null)
                {
                    owner.HotKeyTrigger(owner, new HotKeyEventArgs());
                }
                base.WndProc(ref m);
            }
        }
    }
}
