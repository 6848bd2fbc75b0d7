namespace LanneRa
{
    /// <summary>
    /// Generic class from LASAL
    /// </summary>
    public class _Generic
    {
        /// <summary>
        /// Instance of the main class
        /// </summary>
        private test MainCsNg;

        /// <summary>
        /// Initializes a new instance of the <see cref="_Generic"/> class.
        /// </summary>
        /// <param name="Cs">Instance of the main class.</param>
        public _Generic(test Cs)
        {
            // Each property below reads or writes through this instance at a fixed address, so it
            // must be set before any property is used.
            MainCsNg = Cs;
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddrTIMERINIT()
        {
            return 8399986;
        }

        /// <summary>
        /// Initialize time measurement
        /// </summary>
        public ushort TIMERINIT
        {

            get
            {
                return (MainCsNg.ReadUint16(8399986));
            }

            set
            {
                // TIMERSCAN starts two bytes higher, at 8399988, so this value covers only 8399986
                // and 8399987. GetAddrTIMERINIT must keep returning the same number.
                MainCsNg.WriteUint16(8399986, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddrTIMERSCAN()
        {
            return 8399988;
        }

        /// <summary>
        /// Max cycle time
        /// </summary>
        public ushort TIMERSCAN
        {

            get
            {
                return (MainCsNg.ReadUint16(8399988));
            }

            set
            {
                MainCsNg.WriteUint16(8399988, value);

            }
        }
    }
}
