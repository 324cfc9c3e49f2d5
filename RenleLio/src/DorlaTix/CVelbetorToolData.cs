/*
 * Plain data holders for a tool component, a rack port offset, a rack move and a whole rack.
 * Measurements and speeds are kept as strings, and the constructors set them to empty strings
 * rather than leaving them null. The rack record keeps its move and offset arrays next to separate
 * count fields, and nothing here keeps the counts equal to the array lengths.
 */
namespace DorlaTix
{
    public class VelbetorToolComponentData
    {
        public string FriendlyName;
        public string UpperConnectionType;
        public string LowerConnectionType;
        /// <summary>
        /// RackPortComboBox.LoadProperty passes Length and Diameter through double.Parse, so an
        /// empty or non-numeric value makes that call throw.
        /// </summary>
        public string Length;
        public string Diameter;
        public string ProbeEnableDelay;
        public string CalibrationReset;        

        public VelbetorToolComponentData()
        {
            FriendlyName = "";
            UpperConnectionType = "";
            LowerConnectionType = "";
            Length = "";
            Diameter = "";
            ProbeEnableDelay = "";
            CalibrationReset = "";
        }
    }


    public class RackPortOffsets
    {
        public string PortType;
        /// <summary>
        /// The only numeric field in this class; PortType stays a string.
        /// </summary>
        public double dOffset;

        public RackPortOffsets()
        {
            PortType = "";
            dOffset = 0.0;
        }
    }

     

    public class VelbetorRackMoveData
    {
        public string XDest;
        public string YDest;
        public string ZDest;
        public int    ProbeOn;
        public string Speed;
        public int ComponentDone;

        
        public VelbetorRackMoveData()
        {
            XDest = "";
            YDest = "";
            ZDest = "";
            ProbeOn = 0;
            // Speed starts as "0.0", while the destination strings start empty.
            Speed = "0.0";
            ComponentDone = 0;
        }
    }
    
    public class VelbetorRackData
    {
        public string FriendlyName;
        public int Id;
        public string Spacing;
        public int PortCount;
        public string PortType;
        /// <summary>
        /// These counts start at zero while the arrays below start null, so a reader must check the
        /// array before using a count.
        /// </summary>
        public int StoreMoveCount;
        public int LoadMoveCount;
        public int PortTypeOffsetCount;
        public VelbetorRackMoveData[] LoadMoves;
        public VelbetorRackMoveData[] StoreMoves;
        public RackPortOffsets[] PortTypeOffsets;

        public VelbetorRackData()
        {
            FriendlyName = "";
            Id = 0;
            Spacing = "";
            PortCount = 0;
            PortType = "";
            StoreMoveCount = 0;
            LoadMoveCount = 0;
            PortTypeOffsetCount = 0;
            LoadMoves = null;
            StoreMoves = null;
            PortTypeOffsets = null;
        }
    }
}
