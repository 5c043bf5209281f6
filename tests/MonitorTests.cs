/*
 * Checks the marshaling contract: a callback stored as a native pointer pair is called with the
 * context, type and setting pointer unchanged, and PowerbroadcastSetting reads a 16-byte GUID, a
 * 4-byte length at offset 16 and a data byte at offset 20, within 24 bytes.
 */
using System;
using System.Runtime.InteropServices;
using MIRIVO.Sys.CommonLib.DisplayStateHelper;
using Xunit;

public class MonitorTests
{
    [Fact]
    public void NativeCallbackGetsContextTypeAndSetting()
    {
        (IntPtr, int, IntPtr) seen = default;
        // The context 42 and the setting pointer 7 are never dereferenced; they only have to come
        // back unchanged.
        var info = new RegisterInformation { Parms = { Callback = (context, type, setting) => { seen = (context, type, setting); return 0; }, Context = (IntPtr)42 } };
        var block = Marshal.AllocHGlobal(2 * IntPtr.Size);
        Marshal.StructureToPtr(info.Parms, block, false);
        Marshal.GetDelegateForFunctionPointer<RegisterInformation.DeviceNotifyCallbackRoutine>(Marshal.ReadIntPtr(block))
            (Marshal.ReadIntPtr(block, IntPtr.Size), 0x8013, (IntPtr)7);
        Marshal.FreeHGlobal(block);
        Assert.Equal(((IntPtr)42, 0x8013, (IntPtr)7), seen);
    }

    [Fact]
    public void SettingIsReadAtNativeOffsets()
    {
        var guid = Guid.NewGuid();
        var setting = Marshal.AllocHGlobal(24);
        Marshal.Copy(guid.ToByteArray(), 0, setting, 16);
        Marshal.WriteInt32(setting, 16, 1);
        Marshal.WriteByte(setting, 20, 2);
        var read = Marshal.PtrToStructure<PowerbroadcastSetting>(setting);
        Marshal.FreeHGlobal(setting);
        Assert.Equal((guid, 1u, DisplayState.Dim), (read.PowerSetting, read.DataLength, (DisplayState)read.Data));
        Assert.Equal(24, Marshal.SizeOf<PowerbroadcastSetting>());
    }
}
