using System;
using System.Runtime.InteropServices;
using MobileTapi;
using Xunit;

namespace tests
{
    public class MobileTapiTests
    {
        [Fact]
        public void StructsMarshalAsFourSequential32BitFields()
        {
            // 16 bytes in all with the last field at offset 12 means four 4-byte fields packed in
            // order with no padding.
            Assert.Equal(16, Marshal.SizeOf(typeof(LineDialParams)));
            Assert.Equal((IntPtr)12, Marshal.OffsetOf(typeof(LineDialParams), "dwWaitForDialtone"));
            Assert.Equal(16, Marshal.SizeOf(typeof(LineExtensionId)));
            Assert.Equal((IntPtr)12, Marshal.OffsetOf(typeof(LineExtensionId), "id3"));
            Assert.Equal(16, Marshal.SizeOf(typeof(LineGuid)));
            Assert.Equal((IntPtr)12, Marshal.OffsetOf(typeof(LineGuid), "id3"));
        }
    }
}
