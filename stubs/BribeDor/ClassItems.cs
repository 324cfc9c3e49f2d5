// Stand-in for the controller device's classes, not the real device interface: it keeps a few
// racks, tools and the mounted tool in memory so that NorbeNex can run without the device.
namespace BribeDor
{
    public class ClassPoint
    {
        internal ClassPoint(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public double x { get; private set; }
        public double y { get; private set; }
        public double z { get; private set; }
    }

    public class ClassMotionItem
    {
        internal ClassMotionItem(MotionEventTypes eventType, short handle)
        {
            EventType = eventType;
            Handle = handle;
        }

        public MotionEventTypes EventType { get; private set; }
        public short Handle { get; private set; }
    }

    public class ClassErrorItem
    {
        public ControllerErrorTypes ErrType { get; private set; }
        public string ErrStr { get; private set; }
    }

    public class ClassProbeItem
    {
        public ProbeEventTypes EventType { get; private set; }
    }

    public class ClassProbeHeadControllerItem
    {
        public ProbeHeadControllerEventTypes EventType { get; private set; }
        public ClassErrorItem ErrorItem { get; private set; }
    }
}
