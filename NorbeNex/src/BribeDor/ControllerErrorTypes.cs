/*
 * Grades a controller error as none (0), axis emergency (1) or axis warning (2), with values taken
 * from declaration order.
 */
namespace BribeDor
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("6C24D0F3-9BFA-11D6-AD8C-000102B71593"), TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.ControllerErrorTypes")]
    public enum ControllerErrorTypes
    {
        motionNoError,
        motionAxisEmergency,
        motionAxisWarning
    }
}
