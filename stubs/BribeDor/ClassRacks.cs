// Stand-in for the controller device's classes, not the real device interface: it keeps a few
// racks, tools and the mounted tool in memory so that NorbeNex can run without the device.
namespace BribeDor
{
    using System;

    public class ClassRacks
    {
        private readonly ClassRack[] _racks;

        internal ClassRacks(ClassRack[] racks)
        {
            _racks = racks;
        }

        public int RackCount
        {
            get { return _racks.Length; }
        }

        public ClassRack this[int index]
        {
            get { return _racks[index]; }
        }

        /// <summary>
        /// Picks for each component the first port that matches it and is not already picked, or
        /// returns null when one component has none.
        /// </summary>
        internal ClassPort[] FindPorts(string[] components, Func<ClassPort, string, bool> matches)
        {
            ClassPort[] found = new ClassPort[components.Length];
            for (int i = 0; i < components.Length; i++)
            {
                for (int r = 0; r < _racks.Length && found[i] == null; r++)
                {
                    for (int p = 0; p < _racks[r].NumPorts && found[i] == null; p++)
                    {
                        if (matches(_racks[r][p], components[i]) && Array.IndexOf(found, _racks[r][p]) < 0)
                        {
                            found[i] = _racks[r][p];
                        }
                    }
                }
                if (found[i] == null)
                {
                    return null;
                }
            }
            return found;
        }
    }

    public class ClassRack
    {
        private readonly ClassPort[] _ports;

        internal ClassRack(string name, ClassPort[] ports)
        {
            Name = name;
            _ports = ports;
        }

        public string Name { get; private set; }

        public int NumPorts
        {
            get { return _ports.Length; }
        }

        public ClassPort this[int index]
        {
            get { return _ports[index]; }
        }
    }

    public class ClassPort
    {
        internal ClassPort(string portType, string contents)
        {
            PortType = portType;
            Contents = contents;
        }

        public string PortType { get; private set; }

        /// <summary>
        /// The component stored in the port, or "" when it is empty.
        /// </summary>
        public string Contents { get; set; }

        /// <summary>
        /// A head of any kind ("Head:...") fits a port whose type contains "Head"; any other
        /// component needs a port of its own name.
        /// </summary>
        internal bool Fits(string component)
        {
            if (component.Split(':')[0] == "Head")
            {
                return PortType.Contains("Head");
            }
            return PortType == component;
        }
    }
}
