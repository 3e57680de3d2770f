/*
 * Stand-in for the native toolkit, which these machines lack: a plain in-memory model that lets
 * the wrappers run. Each toolkit object is a native block holding only a GCHandle to the managed
 * object with its state; a block goes with the object that created it. Progress goes to the
 * caller's Notification as VT_UI4 percent: (i+1)*100/n after item i of n, and 100 once for none.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Belrilor.BrickInterop.CanOpen
{
    /// <summary>
    /// Managed state behind one object of the toolkit stand-in.
    /// </summary>
    internal unsafe class ToolkitState
    {
        #region HRESULTs of the stand-in
        internal const Int32 S_OK = 0;
        internal const Int32 STG_E_FILENOTFOUND = unchecked((Int32)0x80030002);
        internal const Int32 E_NODEID_OUT_OF_RANGE = unchecked((Int32)0xA008F32B);
        internal const Int32 E_NODEID_PRESENT = unchecked((Int32)0xA008F32C);
        internal const Int32 E_NODEID_NOT_FOUND = unchecked((Int32)0xA008F32D);
        internal const Int32 E_DEVICE_KEY_NOT_FOUND = unchecked((Int32)0xA0084388);
        internal const Int32 W_CONNECTION_EXISTS = 0x40040201;
        internal const Int32 W_NOT_CALCULATED = 0x6008F349;
        #endregion

        /// <summary>
        /// Creates the native block of a new object with the state aState; the block is freed
        /// with aOwner, or by Release when aOwner is null.
        /// </summary>
        internal static T* Create<T>(ToolkitState aState, ToolkitState aOwner) where T : unmanaged
        {
            aState.mBlock = Marshal.AllocHGlobal(sizeof(IntPtr));
            *(IntPtr*)aState.mBlock = GCHandle.ToIntPtr(GCHandle.Alloc(aState));
            if (aOwner != null)
            {
                aOwner.mOwned.Add(aState);
            }
            return (T*)aState.mBlock;
        }

        /// <summary>
        /// The state behind a block's GCHandle.
        /// </summary>
        internal static T Of<T>(IntPtr aHandle) where T : ToolkitState
        {
            return (T)GCHandle.FromIntPtr(aHandle).Target;
        }

        /// <summary>
        /// Frees the objects this one created, then its own handle and block.
        /// </summary>
        internal void Release()
        {
            foreach (ToolkitState owned in mOwned)
            {
                owned.Release();
            }
            GCHandle.FromIntPtr(*(IntPtr*)mBlock).Free();
            Marshal.FreeHGlobal(mBlock);
        }

        /// <summary>
        /// Reports the progress of aCount work items of this object to aNotifier.
        /// </summary>
        internal void Progress(Notification* aNotifier, tagNotificationKind aKind, Int32 aCount)
        {
            tagVARIANT percent = new tagVARIANT();
            percent.vt = (UInt16)VarEnum.VT_UI4;
            for (Int32 i = 0; i < Math.Max(aCount, 1); i++)
            {
                percent.ulVal = aCount == 0 ? 100u : (UInt32)((i + 1) * 100 / aCount);
                aNotifier->Notify((IUnknown*)mBlock, aKind, percent);
            }
        }

        /// <summary>
        /// The native block of this object, the sender of its notifications.
        /// </summary>
        internal IntPtr mBlock;
        private readonly List<ToolkitState> mOwned = new List<ToolkitState>();
    }
}
