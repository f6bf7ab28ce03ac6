/*
 * Declares the COM message filter interface and a filter installed on the calling thread while the
 * process drives another COM server. With it in place, calls the server rejects as busy are
 * retried rather than failing. Register and Revoke are meant to be paired around the outgoing
 * calls.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;

namespace SyteTor.PelviRo
{
    [ComImport(), Guid("00000016-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleMessageFilter
    {
        [PreserveSig]
        int HandleInComingCall(
            int dwCallType,
            [In]
            IntPtr hTaskCaller,
            int dwTickCount,
            [In]
            IntPtr lpInterfaceInfo);

        [PreserveSig]
        int RetryRejectedCall(
            [In]
            IntPtr hTaskCallee,
            int dwTickCount,
            int dwRejectType);

        [PreserveSig]
        int MessagePending(
            [In]
            IntPtr hTaskCallee,
            int dwTickCount,
            int dwPendingType);
    } 

    public class MessageFilter : IOleMessageFilter
    {
		[DllImport("Ole32.dll", EntryPoint = "CoRegisterMessageFilter")]
		private static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter, [Out] out IOleMessageFilter oldFilter); 

        public static void Register()
        {
            IOleMessageFilter newFilter = new MessageFilter();
            IOleMessageFilter oldFilter = null;
            // The filter returned in oldFilter is dropped; Revoke passes null, which removes the
            // filter rather than restoring the one replaced here.
            CoRegisterMessageFilter(newFilter, out oldFilter);
        }

		public static void Revoke()
		{
			IOleMessageFilter oldFilter = null;
			CoRegisterMessageFilter(null, out oldFilter);
        }

        #region IOleMessageFilter Members
        int IOleMessageFilter.HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo)
        {
            // 0 tells COM the incoming call is handled.
            return 0;
        }

        int IOleMessageFilter.RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
        {
            // Reject type 2 means the callee asked to be retried later; returning 99, which is
            // below 100, retries at once, while -1 cancels the call for every other rejection.
            if (dwRejectType == 2)
            {          
                return 99;
            }
            return -1;
        }

        int IOleMessageFilter.MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType)
        {
            // 2 tells COM to keep waiting and leave the pending message to default processing.
            return 2;
        }

        #endregion
    }

}
