// Stand-in for the controller device's classes, not the real device interface: it keeps a few
// racks, tools and the mounted tool in memory so that NorbeNex can run without the device.
namespace BribeDor
{
    using System.Threading.Tasks;

    /// <summary>
    /// The machine starts powered on with its axes not homed and the "Camera" tool on the
    /// connector.
    /// </summary>
    public class ClassController
    {
        public event __ClassController_UpdatePositionEventHandler UpdatePosition;
        public event __ClassController_MotionEventEventHandler MotionEvent;

        /// <summary>
        /// The stand-in has no probe head, probe or error reports to make, so these keep no
        /// handlers.
        /// </summary>
        public event __ClassController_ProbeHeadControllerEventEventHandler ProbeHeadControllerEvent { add { } remove { } }
        public event __ClassController_ProbeEventEventHandler ProbeEvent { add { } remove { } }
        public event __ClassController_ErrorEventEventHandler ErrorEvent { add { } remove { } }

        public ClassController()
        {
            Racks = new ClassRacks(new ClassRack[]
            {
                new ClassRack("Rack 1", new ClassPort[]
                {
                    new ClassPort("Head", "Head:Touch"),
                    new ClassPort("Lens", ""),
                    new ClassPort("Filter", "Filter")
                }),
                new ClassRack("Rack 2", new ClassPort[]
                {
                    new ClassPort("Head", ""),
                    new ClassPort("Lens", ""),
                    new ClassPort("Filter", "")
                })
            });
            Tools = new ClassTools(this, new ClassTool[]
            {
                new ClassTool(this, "Touch", "Head:Touch"),
                new ClassTool(this, "Camera", "Head:Camera+Lens"),
                new ClassTool(this, "Camera Filtered", "Head:Camera+Lens+Filter")
            });
            Tools.CurrentComponentList = "Head:Camera+Lens";
            Motion = new ClassMotion(this);
            ProbeHeadController = new ClassProbeHeadController();
            Probe = new ClassProbe();
            PositionActual = new ClassPoint(120, 80, -30);
        }

        public ClassTools Tools { get; private set; }
        public ClassRacks Racks { get; private set; }
        public ClassMotion Motion { get; private set; }
        public ClassProbeHeadController ProbeHeadController { get; private set; }
        public ClassProbe Probe { get; private set; }
        public ClassPoint PositionActual { get; internal set; }
        public bool AxesHomed { get; internal set; }

        public ControllerMachineTypes MachineType
        {
            get { return ControllerMachineTypes.ControllerCNCMachineType; }
        }

        public ControllerPowerStatusTypes PowerStatus
        {
            get { return ControllerPowerStatusTypes.ControllerMachineOnType; }
        }

        public ControllerErrorCodes Reset()
        {
            return ControllerErrorCodes.motionOk;
        }

        /// <summary>
        /// The text is the code's name.
        /// </summary>
        public string ErrorText(ControllerErrorCodes code)
        {
            return code.ToString();
        }

        /// <summary>
        /// Reports the end of a motion on a worker thread, so the request that started it has
        /// already returned; the handlers wait there for the UI thread, and no lock is held.
        /// </summary>
        internal void EndMotion(short handle)
        {
            Task.Run(() =>
            {
                UpdatePosition?.Invoke(PositionActual);
                MotionEvent?.Invoke(new ClassMotionItem(MotionEventTypes.MotionCompleteType, handle));
            });
        }
    }

    public class ClassMotion
    {
        private readonly ClassController _controller;

        internal ClassMotion(ClassController controller)
        {
            _controller = controller;
        }

        /// <summary>
        /// Homes the axes at 0, 0, 0. The probe mode and the flag are not used by the stand-in.
        /// </summary>
        public ControllerErrorCodes Datum(short handle, ProbeModeTypes probeMode, bool flag)
        {
            _controller.AxesHomed = true;
            _controller.PositionActual = new ClassPoint(0, 0, 0);
            _controller.EndMotion(handle);
            return ControllerErrorCodes.motionOk;
        }
    }

    public class ClassProbeHeadController
    {
        public double AAngle { get; private set; }
        public double BAngle { get; private set; }

        public ControllerErrorCodes Reset()
        {
            return ControllerErrorCodes.motionOk;
        }
    }

    public class ClassProbe
    {
        public bool Enable { get; set; }
    }
}
