using System;
using System.Runtime.InteropServices;

namespace MyAlbum.Controls.Win32
{
    public interface IUnknown
    {
        int Release();
    }

    internal static class WindowsAPI
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        // Memory handed out by the shell comes from the COM task allocator.
        [DllImport("ole32.dll", EntryPoint = "CoTaskMemFree")]
        public static extern void SHFreeMalloc(IntPtr handle);
    }
}
