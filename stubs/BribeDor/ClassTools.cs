// Stand-in for the controller device's classes, not the real device interface: it keeps a few
// racks, tools and the mounted tool in memory so that NorbeNex can run without the device.
namespace BribeDor
{
    public class ClassTools
    {
        private readonly ClassController _controller;
        private readonly ClassTool[] _tools;

        internal ClassTools(ClassController controller, ClassTool[] tools)
        {
            _controller = controller;
            _tools = tools;
        }

        public int ToolCount
        {
            get { return _tools.Length; }
        }

        public ClassTool this[int index]
        {
            get { return _tools[index]; }
        }

        /// <summary>
        /// The components on the machine connector joined by '+', or "" when it is empty.
        /// </summary>
        public string CurrentComponentList { get; set; }

        /// <summary>
        /// The first tool whose component list equals the one on the connector, or null.
        /// </summary>
        public ClassTool CurrentTool()
        {
            for (int i = 0; i < _tools.Length; i++)
            {
                if (_tools[i].ComponentList == CurrentComponentList)
                {
                    return _tools[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Takes each component of the named tool from a port holding it and mounts the tool. The
        /// connector must be empty.
        /// </summary>
        public ControllerErrorCodes ChangeTool(string friendlyName, short handle)
        {
            ClassTool tool = null;
            for (int i = 0; i < _tools.Length; i++)
            {
                if (_tools[i].FriendlyName == friendlyName)
                {
                    tool = _tools[i];
                }
            }
            if (tool == null)
            {
                return ControllerErrorCodes.ControllerRackandToolNoTool;
            }
            if (CurrentComponentList != "")
            {
                return ControllerErrorCodes.ControllerRackandToolAlreadyAttached;
            }

            string[] components = tool.ComponentList.Split('+');
            ClassPort[] ports = _controller.Racks.FindPorts(components, (port, component) => port.Contents == component);
            if (ports == null)
            {
                return ControllerErrorCodes.ControllerRackandToolEmpty;
            }
            for (int i = 0; i < ports.Length; i++)
            {
                ports[i].Contents = "";
            }
            CurrentComponentList = tool.ComponentList;
            _controller.EndMotion(handle);
            return ControllerErrorCodes.motionOk;
        }
    }

    public class ClassTool
    {
        private readonly ClassController _controller;

        internal ClassTool(ClassController controller, string friendlyName, string componentList)
        {
            _controller = controller;
            FriendlyName = friendlyName;
            ComponentList = componentList;
        }

        public string FriendlyName { get; private set; }

        /// <summary>
        /// Component names joined by '+'.
        /// </summary>
        public string ComponentList { get; private set; }

        /// <summary>
        /// Puts each component of this tool, the mounted one, into an empty port of a fitting
        /// type and empties the connector.
        /// </summary>
        public ControllerErrorCodes Store(short handle)
        {
            string[] components = ComponentList.Split('+');
            ClassPort[] ports = _controller.Racks.FindPorts(components, (port, component) => port.Contents == "" && port.Fits(component));
            if (ports == null)
            {
                return ControllerErrorCodes.ControllerRackandToolNotEmpty;
            }
            for (int i = 0; i < ports.Length; i++)
            {
                ports[i].Contents = components[i];
            }
            _controller.Tools.CurrentComponentList = "";
            _controller.EndMotion(handle);
            return ControllerErrorCodes.motionOk;
        }
    }
}
