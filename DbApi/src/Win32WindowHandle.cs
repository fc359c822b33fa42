/*
 * Exposes a raw window handle through IWin32Window, explicitly implemented, so Handle is readable
 * only via that interface.
 */
using System;
using System.Windows.Forms;

namespace DbApi
{
    public class Win32WindowHandle : IWin32Window
    {
        private IntPtr handle;
        
        public Win32WindowHandle(IntPtr handle)
        {
            this.handle = handle;
        }

        IntPtr IWin32Window.Handle
        {
            get{ return this.handle;}
        }
    }
  
}
