/*
 * Declares interop constants, a registration record with its callback delegate and subscribe
 * parameters, a packed power-setting layout and a byte-sized display state, for native
 * notification registration.
 */
using System;
using System.Runtime.InteropServices;

namespace MIRIVO.Sys.CommonLib.DisplayStateHelper
{
    // ReSharper disable InconsistentNaming
    public static class DEVICE_NOTIFY_TYPE
    {
        public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        public const int DEVICE_NOTIFY_SERVICE_HANDLE = 1;
        public const int DEVICE_NOTIFY_CALLBACK = 2;
    }

    #region display structures
    public class RegisterInformation
    {
        public Guid Guid;

        public IntPtr RegisterHandle;

        public DeviceNotifySubscribeParameters Parms;

        public delegate int DeviceNotifyCallbackRoutine(IntPtr context, int type, IntPtr setting);
    }

    public struct DeviceNotifySubscribeParameters
    {
        public RegisterInformation.DeviceNotifyCallbackRoutine Callback;
        public IntPtr Context;
    }

    /// <summary>
    /// Sequential layout with 4-byte packing keeps declaration order for marshalling; Data holds
    /// only the first payload byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct PowerbroadcastSetting
    {
        public Guid PowerSetting;
        public uint DataLength;
        public byte Data;
    } // ReSharper restore InconsistentNaming

    /// <summary>
    /// Backed by byte, so a Data value of 0, 1 or 2 casts directly.
    /// </summary>
    public enum DisplayState : byte
    {
        Off = 0x0,
        On = 0x1,
        Dim = 0x2,
    }
    #endregion
}
