/*
 * Prints the display state named by each command-line argument: it writes the callback and its
 * context into unmanaged memory as a pointer pair, then calls the callback through its native
 * function pointer with a freshly marshaled setting.
 */
#:project ../src/CommonLib.csproj
using System.Runtime.InteropServices;
using MIRIVO.Sys.CommonLib.DisplayStateHelper;

var info = new RegisterInformation { Guid = new Guid("6fe69556-704a-47a0-8f24-c28d936fda47") };
info.Parms.Callback = (context, type, setting) =>
{
    var read = Marshal.PtrToStructure<PowerbroadcastSetting>(setting);
    Console.WriteLine($"{read.PowerSetting} {(DisplayState)read.Data}");
    return 0;
};
// The block holds the callback's function pointer first and the context pointer at offset
// IntPtr.Size, which the reads below rely on.
var parms = Marshal.AllocHGlobal(2 * IntPtr.Size);
Marshal.StructureToPtr(info.Parms, parms, false);

// Plays Windows, whose registration call exists only there: sends each argument's state as PBT_POWERSETTINGCHANGE.
var callback = Marshal.GetDelegateForFunctionPointer<RegisterInformation.DeviceNotifyCallbackRoutine>(Marshal.ReadIntPtr(parms));
foreach (var arg in args)
{
    var setting = Marshal.AllocHGlobal(24);
    // byte.Parse throws on any argument that is not a whole number from 0 to 255.
    Marshal.StructureToPtr(new PowerbroadcastSetting { PowerSetting = info.Guid, DataLength = 1, Data = byte.Parse(arg) }, setting, false);
    callback(Marshal.ReadIntPtr(parms, IntPtr.Size), 0x8013, setting);
    Marshal.FreeHGlobal(setting);
}
