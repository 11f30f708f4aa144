// Stand-in for the Windows global keyboard hook library, which can't be had here. It watches the
// whole X display instead: it asks the X server (XInput 2) for every key release on any window, and a
// timer reads them about every 20 ms and raises KeyUp on the thread that added the first handler.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Gma.UserActivityMonitor
{
    public static class HookManager
    {
        private const int GenericEvent = 35;
        private const int XIAllMasterDevices = 1;
        private const int XIRawKeyRelease = 14;

        private static IntPtr _display;
        private static readonly IntPtr Event = Marshal.AllocHGlobal(256);
        private static Timer _timer;
        private static KeyEventHandler _keyUp;

        public static event KeyEventHandler KeyUp
        {
            add
            {
                if (_timer == null)
                {
                    _display = XOpenDisplay(null);
                    int major = 2, minor = 2;
                    if (_display == IntPtr.Zero || XIQueryVersion(_display, ref major, ref minor) != 0)
                        throw new InvalidOperationException("Cannot watch the keyboard: no X display with XInput 2.");
                    var mask = new byte[4];
                    mask[XIRawKeyRelease / 8] = 1 << (XIRawKeyRelease % 8);
                    var handle = GCHandle.Alloc(mask, GCHandleType.Pinned);
                    var eventMask = new XIEventMask { DeviceId = XIAllMasterDevices, MaskLength = mask.Length, Mask = handle.AddrOfPinnedObject() };
                    XISelectEvents(_display, XDefaultRootWindow(_display), ref eventMask, 1);
                    XFlush(_display);
                    handle.Free();
                    _timer = new Timer { Interval = 20 };
                    _timer.Tick += ReadKeyReleases;
                    _timer.Start();
                }
                _keyUp += value;
            }
            // Removing the last handler leaves the timer and display open here, whereas the
            // Windows library unhooks once no handler is left.
            remove { _keyUp -= value; }
        }

        private static void ReadKeyReleases(object sender, EventArgs e)
        {
            while (XPending(_display) > 0)
            {
                XNextEvent(_display, Event);
                if (Marshal.ReadInt32(Event) != GenericEvent || !XGetEventData(_display, Event))
                    continue;
                var cookie = Marshal.PtrToStructure<XGenericEventCookie>(Event);
                var key = Keys.None;
                if (cookie.Head.EventType == XIRawKeyRelease)
                    key = ToKeys(XkbKeycodeToKeysym(_display, (uint)Marshal.PtrToStructure<XIRawEvent>(cookie.Data).Detail, 0, 0).ToUInt64());
                XFreeEventData(_display, Event);
                if (key != Keys.None)
                    _keyUp?.Invoke(null, new KeyEventArgs(key));
            }
        }

        /// <summary>F1 to F12, letters and digits; Keys.None for any other keysym.</summary>
        private static Keys ToKeys(ulong keysym)
        {
            // Releases of any other key are dropped here, whereas the Windows hook library raises
            // KeyUp for every key.
            if (keysym >= 0xFFBE && keysym <= 0xFFC9)
                return Keys.F1 + (int)(keysym - 0xFFBE);
            if (keysym >= 'a' && keysym <= 'z')
                return Keys.A + (int)(keysym - 'a');
            if (keysym >= '0' && keysym <= '9')
                return Keys.D0 + (int)(keysym - '0');
            return Keys.None;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct XIEventMask
        {
            public int DeviceId;
            public int MaskLength;
            public IntPtr Mask;
        }

        /// <summary>The fields that a generic event's cookie and the XInput event it points to begin with.</summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct XGenericEventHead
        {
            public int Type;
            public UIntPtr Serial;
            public int SendEvent;
            public IntPtr Display;
            public int Extension;
            public int EventType;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct XGenericEventCookie
        {
            public XGenericEventHead Head;
            public uint Cookie;
            public IntPtr Data;
        }

        /// <summary>The head of XIRawEvent, up to the keycode (detail).</summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct XIRawEvent
        {
            public XGenericEventHead Head;
            public UIntPtr Time;
            public int DeviceId;
            public int SourceId;
            public int Detail;
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string displayName);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern int XFlush(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern int XPending(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern int XNextEvent(IntPtr display, IntPtr xevent);

        [DllImport("libX11.so.6")]
        private static extern bool XGetEventData(IntPtr display, IntPtr cookie);

        [DllImport("libX11.so.6")]
        private static extern void XFreeEventData(IntPtr display, IntPtr cookie);

        [DllImport("libX11.so.6")]
        private static extern UIntPtr XkbKeycodeToKeysym(IntPtr display, uint keycode, int group, int level);

        [DllImport("libXi.so.6")]
        private static extern int XIQueryVersion(IntPtr display, ref int major, ref int minor);

        [DllImport("libXi.so.6")]
        private static extern int XISelectEvents(IntPtr display, IntPtr window, ref XIEventMask masks, int count);
    }
}
