using System.Runtime.InteropServices;

namespace Counting_Inventory_Moblie_Connector
{
    /// <summary>
    /// kernel32 calls that keep the machine awake while the connector runs.
    /// </summary>
    internal static class NativeMethods
    {
        public const uint ES_CONTINUOUS = 0x80000000;
        public const uint ES_SYSTEM_REQUIRED = 0x00000001;

        /// <summary>
        /// Returns the previous execution state, or 0 when the call fails.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint SetThreadExecutionState(uint esFlags);
    }
}
