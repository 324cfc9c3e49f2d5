/*
 * Seven probe modes numbered 0 to 6 in declaration order; ProbeOffType is 0 and so is the value of
 * any default-initialized field of this type.
 */
namespace BribeDor
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("6C24D0EF-9BFA-11D6-AD8C-000102B71593"), TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.ProbeModeTypes")]
    public enum ProbeModeTypes
    {
        ProbeOffType,
        ProbePointType,
        ProbeProtectType,
        ProbePointScanType,
        ProbePointRetractType,
        ProbeProtectNoReseatCheckType,
        ProbePointScanBackoffType
    }
}
