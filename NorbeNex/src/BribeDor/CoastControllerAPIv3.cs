/*
 * Declares five void callback signatures, each taking one argument passed in only as a COM
 * interface pointer. The update-position handler receives a point; the others receive an item
 * object for a motion, probe head controller, probe or error event.
 */
namespace BribeDor
{
    using System.Runtime.InteropServices;
    using System.Security;

    #region delegates for events

    /// <summary>
    /// Every delegate here uses the same TypeIdentifier scope GUID with its own full name. This
    /// lets the runtime treat it as equivalent to a type of that name under that scope.
    /// </summary>
    [TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.__ClassController_UpdatePositionEventHandler")]
    public delegate void __ClassController_UpdatePositionEventHandler([MarshalAs(UnmanagedType.Interface), In] ClassPoint pPos);

    [TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.__ClassController_MotionEventEventHandler")]
    public delegate void __ClassController_MotionEventEventHandler([MarshalAs(UnmanagedType.Interface), In] ClassMotionItem pItem);

    [TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.__ClassController_ProbeHeadControllerEventEventHandler")]
    public delegate void __ClassController_ProbeHeadControllerEventEventHandler([MarshalAs(UnmanagedType.Interface), In] ClassProbeHeadControllerItem pItem);

    [TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.__ClassController_ProbeEventEventHandler")]
    public delegate void __ClassController_ProbeEventEventHandler([MarshalAs(UnmanagedType.Interface), In] ClassProbeItem pItem);

    [TypeIdentifier("f6ac21cd-ef8f-4261-96e6-988300481814", "BribeDor.__ClassController_ErrorEventEventHandler")]
    public delegate void __ClassController_ErrorEventEventHandler([MarshalAs(UnmanagedType.Interface), In] ClassErrorItem pError);
    #endregion
}
