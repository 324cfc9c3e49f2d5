/*
 * Eight probe event kinds numbered 0 to 7 in declaration order; NoProbeEventType is 0, so a
 * default value of this enum reads as no event.
 */
namespace BribeDor
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("6C24D100-9BFA-11D6-AD8C-000102B71593"), TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.ProbeEventTypes")]
    public enum ProbeEventTypes
    {
        NoProbeEventType,
        ProbeTriggeredType,
        ProbeNotTriggeredType,
        ProbeNotResetType,
        ProbeProtectionType,
        ProbeBackoffProtectionType,
        ProbeIllegalTouchType,
        ProbeClosedType
    }
}
