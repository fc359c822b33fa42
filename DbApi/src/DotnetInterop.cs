/*
 * Exposes a COM-visible object that page script in a web view can call. Calling close() raises
 * WindowExternalClose with null event args, and a subscriber reacts by closing its window. It also
 * implements INotifyPropertyChanged, with an overload that fills in the caller's member name.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace DbApi
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class DotnetInterop : INotifyPropertyChanged
    {
        /// <summary>
        /// Event raised when a property in this class is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        /// <summary>
        /// When called with no argument from inside a property, the compiler passes that property's
        /// name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler WindowExternalClose;

        //
        // Summary:
        //     Called by the page script to close the web view.
        [ComVisible(true)]
        public void close()
        {
            // Copying the delegate to a local keeps it from turning null between the check and the
            // call if a handler unsubscribes.
            PropertyChangedEventHandler handler = this.WindowExternalClose;
            if (handler != null)
                handler(this, null);
        }
    }
}
