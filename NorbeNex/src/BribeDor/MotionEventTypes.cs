/*
 * Motion event outcomes are none (0), complete (1) and failure (2), numbered implicitly in
 * declaration order.
 */
namespace BribeDor
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("6C24D0EB-9BFA-11D6-AD8C-000102B71593"), TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.MotionEventTypes")]
    public enum MotionEventTypes
    {
        NoMotionEventType,
        MotionCompleteType,
        MotionFailureType
    }
}
