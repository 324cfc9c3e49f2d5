/*
 * Five power states numbered 0 to 4 in declaration order, from supply off at 0 to machine on at 4;
 * inserting a member renumbers every later one.
 */
namespace BribeDor
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("F058E6B3-2218-4705-9D77-8321FFB1094B"), TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.ControllerPowerStatusTypes")]
    public enum ControllerPowerStatusTypes
    {
        ControllerSupplyOffType,
        ControllerMachineFaultType,
        ControllerEmergencyStopType,
        ControllerMachineOffType,
        ControllerMachineOnType
    }
}
