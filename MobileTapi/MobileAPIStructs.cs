/*
 * Declares three structs that each hold four public 32-bit integer fields and no methods, so
 * callers set and read the fields directly.
 */
using System;

namespace MobileTapi
{
    public struct LineDialParams
    {
        public Int32 dwDialPause;
        public Int32 dwDialSpeed;
        public Int32 dwDigitDuration;
        public Int32 dwWaitForDialtone;
    } // LineDialParams

    /// <summary>
    /// Same four-field shape as LineGuid.
    /// </summary>
    public struct LineExtensionId
    {
        public Int32 id0;
        public Int32 id1;
        public Int32 id2;
        public Int32 id3;
    } // LineExtensionId

    public struct LineGuid
    {
        public Int32 id0;
        public Int32 id1;
        public Int32 id2;
        public Int32 id3;
    } // LineGuid
}
