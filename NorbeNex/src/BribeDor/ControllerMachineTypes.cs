/*
 * Machine kinds manual (0), CNC (1) and joystick (2); values follow declaration order, so
 * inserting a member renumbers those after it.
 */
namespace BribeDor
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("6DC2CEE2-5228-45BE-B67A-0439BED38E27"), TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.ControllerMachineTypes")]
    public enum ControllerMachineTypes
    {
        ControllerManualMachineType,
        ControllerCNCMachineType,
        ControllerJoystickMachineType
    }
}
