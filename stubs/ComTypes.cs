/*
 * Stand-in for the COM header types that the native toolkit passes to a notification callback;
 * these machines lack the toolkit and its headers. Only what the library uses is declared.
 */
using System;

namespace Belrilor.BrickInterop.CanOpen
{
    /// <summary>
    /// Stand-in for the COM IUnknown; the toolkit objects are passed as IUnknown* senders.
    /// </summary>
    internal struct IUnknown
    {
    }

    /// <summary>
    /// Stand-in for the COM VARIANT, with only the type tag and the VT_UI4 value.
    /// </summary>
    internal struct tagVARIANT
    {
        /// <summary>
        /// Type tag of the value; VT_UI4 for the progress in percent.
        /// </summary>
        public UInt16 vt;
        /// <summary>
        /// Value when vt is VT_UI4.
        /// </summary>
        public UInt32 ulVal;
    }

    /// <summary>
    /// Stand-in for the toolkit's notification kinds, with the names and values of NotificationKind.
    /// </summary>
    internal enum tagNotificationKind
    {
        nkCloneProjectProgress = 50,
        nkOpenProjectProgress = 49,
        nkAddDeviceProgress = 33,
        nkGetObjectListProgress = 17,
        nkClearLinksProgress = 4,
        nkUploadProgress = 3,
        nkGenerateProgress = 2,
        nkCalculateProgress = 1,
        nkUnknown = 0
    }
}
