/*
 * Checks ErrorTranslator's mapping of HRESULTs to messages and exceptions, and the range
 * ProgressEventArgs accepts.
 */
using System;
using System.Runtime.InteropServices;
using Belrilor.BrickInterop.CanOpen;
using Xunit;

namespace Belrilor.BrickInterop.CanOpen.Tests
{
    public class ErrorRulesTests
    {
        [Fact]
        public void HRESULTtoMessageTranslatesKnownCodesAndFallsBack()
        {
            Assert.Equal("NodeID already present", ErrorTranslator.HRESULTtoMessage(unchecked((Int32)0xA008F32C)));
            // A code with no known message gets Unspecified failure.
            Assert.Equal("Unspecified failure", ErrorTranslator.HRESULTtoMessage(0x12345678));
        }

        [Fact]
        public void HRESULTtoExceptionPassesSuccessAndWarningsAndThrowsTheRest()
        {
            // None of these four codes may throw.
            ErrorTranslator.HRESULTtoException(0);
            ErrorTranslator.HRESULTtoException(0x00030205);
            ErrorTranslator.HRESULTtoException(0x2008F34A);
            ErrorTranslator.HRESULTtoException(0x6008832C);

            COMException error = Assert.Throws<COMException>(() => ErrorTranslator.HRESULTtoException(unchecked((Int32)0xA008F32B)));
            Assert.Equal("NodeID is out of range", error.Message);
            // The exception keeps the original HRESULT as its ErrorCode.
            Assert.Equal(unchecked((Int32)0xA008F32B), error.ErrorCode);
        }

        [Fact]
        public void ProgressEventArgsTakesZeroToHundredOnly()
        {
            // The bounds are 0..100: 100 is accepted and 101 throws.
            Assert.Equal(100, new ProgressEventArgs(100).Progress);
            Assert.Throws<ArgumentOutOfRangeException>(() => new ProgressEventArgs(101));
        }
    }
}
