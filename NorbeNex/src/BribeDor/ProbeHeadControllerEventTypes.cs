/*
 * Probe head controller event kinds numbered 0 to 3 in declaration order; 0 is
 * NoProbeHeadControllerEventType, which is also the default value of the enum.
 */
namespace BribeDor
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("06276AC7-1542-4E56-9122-FB0A594DB9EE"), TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.ProbeHeadControllerEventTypes")]
    public enum ProbeHeadControllerEventTypes
    {
        NoProbeHeadControllerEventType,
        ProbeHeadControllerMoveCompleteType,
        ProbeHeadControllerErrorType,
        ProbeHeadControllerAutoChangeType
    }
}
