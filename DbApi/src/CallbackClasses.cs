/*
 * Two thin wrappers pass progress, cancellation and order-import results to the SmuiOrig.SmuiApi
 * layer, tagging each call with the owner handle given at construction.
 */
using System;

namespace DbApi
{
    internal class OrderImportResultCallBacks
    {
        long ownerHandle = 0;
        internal OrderImportResultCallBacks(){ }
        internal OrderImportResultCallBacks(long ownerHandle)
        {
            this.ownerHandle = ownerHandle;
        }

        internal void SetOrderImportAsyncResults(bool cancelRequested, int OrderCount, string xml)
        {
            // Passes ownerHandle through unchanged, so an instance built with the parameterless
            // constructor reports with handle 0.
            SmuiOrig.SmuiApi.SetOrderImportAsyncResults(cancelRequested, OrderCount, xml, ownerHandle);
        }
    }

    internal class ProgressCallbacks
    {
        private bool cancelRequested = false;
        /// <summary>
        /// Stays IntPtr.Zero with the parameterless constructor, which makes SetTotal and
        /// UpdateStatus do nothing.
        /// </summary>
        private IntPtr ownerHandle = IntPtr.Zero;
        internal ProgressCallbacks() { }
        internal ProgressCallbacks(IntPtr ownerHandle)
        {
            this.ownerHandle = ownerHandle;
        }

        // these just wrap the real callbacks as needed
        internal void SetTotal(int total)
        {
            if (ownerHandle != IntPtr.Zero)
            {
                SmuiOrig.SmuiApi.ProgressSetTotal(ownerHandle, total);
            }
        }

        internal void UpdateStatus(string message, int done)
        {
            if (ownerHandle != IntPtr.Zero)
            {
                SmuiOrig.SmuiApi.ProgressUpdateStatus(ownerHandle, message, done);
            }
        }

        /// <summary>
        /// With a handle, this asks the native side on each call and caches the answer. Without
        /// one, it returns the cached flag, which stays false.
        /// </summary>
        internal bool IsCancelRequested()
        {
            if (ownerHandle != IntPtr.Zero)
            {
                cancelRequested = SmuiOrig.SmuiApi.ProgressIsCancelRequested(ownerHandle);
            }
            return cancelRequested;
        }
    }
}
