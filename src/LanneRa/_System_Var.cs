namespace LanneRa
{
    using System;

    /// <summary>
    /// Internal System
    /// </summary>
    public class _System_Var
    {
        /// <summary>
        /// Instance of the main class
        /// </summary>
        private test MainCsNg;

        private PropParam0 m_SYSTEM_STRING;
        private PropParam1 m_SYSTEM_EMCY;

        /// <summary>
        /// Initializes a new instance of the <see cref="_System_Var"/> class.
        /// </summary>
        /// <param name="Cs">Instance of the main class.</param>
        public _System_Var(test Cs)
        {
            // Every property maps to a fixed address through MainCsNg and keeps no copy, so each
            // get reads again and each set writes at once. Each width must fit the gap to the next
            // address: int fields step by 4, short and ushort by 2, sbyte by 1.
            MainCsNg = Cs;
            // The two byte-block wrappers are created once here and share MainCsNg. The
            // _SYSTEM_STRING and _SYSTEM_EMCY getters return these same objects rather than
            // building new ones.
            m_SYSTEM_STRING = new PropParam0(MainCsNg);
            m_SYSTEM_EMCY = new PropParam1(MainCsNg);
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_PXC()
        {
            // Each GetAddr method returns the literal its property uses. If an address changes,
            // both must change together, or a caller working from the returned address reaches a
            // different variable than the property.
            return 8390400;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_PXC
        {

            get
            {
                return (MainCsNg.ReadInt32(8390400));
            }

            set
            {
                // The int written here covers 8390400 to 8390403, ending right before _SYSTEM_PYC
                // at 8390404. A wider type would overlap it.
                MainCsNg.WriteInt32(8390400, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_PYC()
        {
            return 8390404;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_PYC
        {

            get
            {
                return (MainCsNg.ReadInt32(8390404));
            }

            set
            {
                MainCsNg.WriteInt32(8390404, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_PZC()
        {
            return 8390408;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_PZC
        {

            get
            {
                return (MainCsNg.ReadInt32(8390408));
            }

            set
            {
                MainCsNg.WriteInt32(8390408, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_PAC()
        {
            return 8390412;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_PAC
        {

            get
            {
                return (MainCsNg.ReadInt32(8390412));
            }

            set
            {
                MainCsNg.WriteInt32(8390412, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_PBC()
        {
            return 8390416;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_PBC
        {

            get
            {
                return (MainCsNg.ReadInt32(8390416));
            }

            set
            {
                MainCsNg.WriteInt32(8390416, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_PCC()
        {
            return 8390420;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_PCC
        {

            get
            {
                return (MainCsNg.ReadInt32(8390420));
            }

            set
            {
                MainCsNg.WriteInt32(8390420, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_ACC()
        {
            return 8390424;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_ACC
        {

            get
            {
                return (MainCsNg.ReadInt32(8390424));
            }

            set
            {
                MainCsNg.WriteInt32(8390424, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_SGLP()
        {
            return 8390428;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_SGLP
        {

            get
            {
                return (MainCsNg.ReadInt32(8390428));
            }

            set
            {
                MainCsNg.WriteInt32(8390428, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_ACT_PAGE()
        {
            return 8390432;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public short _SYSTEM_ACT_PAGE
        {

            get
            {
                // _SYSTEM_ACT_PAGE and _SYSTEM_OLD_PAGE are 2-byte values at 8390432 and 8390434.
                // They sit directly before the string block at 8390436, so neither can grow
                // without shifting it.
                return (MainCsNg.ReadInt16(8390432));
            }

            set
            {
                MainCsNg.WriteInt16(8390432, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_OLD_PAGE()
        {
            return 8390434;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public short _SYSTEM_OLD_PAGE
        {

            get
            {
                return (MainCsNg.ReadInt16(8390434));
            }

            set
            {
                MainCsNg.WriteInt16(8390434, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_STRING()
        {
            // This must equal the base literal in PropParam0's indexer; element i sits at 8390436
            // + i, so element 10 is at 8390446.
            return 8390436;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public PropParam0 _SYSTEM_STRING
        {

            get
            {
                return m_SYSTEM_STRING;
            }

            set
            {
                // Replacing the wrapper moves and copies no bytes, because the base address is
                // fixed inside PropParam0. Assigning null makes later index access throw
                // NullReferenceException.
                m_SYSTEM_STRING = value;
            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_LINGUA()
        {
            return 8390566;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public sbyte _SYSTEM_LINGUA
        {

            get
            {
                // _SYSTEM_LINGUA and _SYSTEM_NODO are single bytes at 8390566 and 8390567. They
                // fill the gap between the string block and the EMCY block, which keeps EMCY
                // starting at 8390568.
                return (MainCsNg.ReadSbyte(8390566));
            }

            set
            {
                MainCsNg.WriteSbyte(8390566, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_NODO()
        {
            return 8390567;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public sbyte _SYSTEM_NODO
        {

            get
            {
                return (MainCsNg.ReadSbyte(8390567));
            }

            set
            {
                MainCsNg.WriteSbyte(8390567, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_EMCY()
        {
            // This must equal the base literal in PropParam1's indexer; element i sits at 8390568
            // + i, so element 3 is at 8390571.
            return 8390568;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public PropParam1 _SYSTEM_EMCY
        {

            get
            {
                return m_SYSTEM_EMCY;
            }

            set
            {
                // As with _SYSTEM_STRING, assigning a new wrapper changes no device bytes, and
                // null makes later index access throw NullReferenceException.
                m_SYSTEM_EMCY = value;
            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_SDOAC0()
        {
            return 8390576;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_SDOAC0
        {

            get
            {
                return (MainCsNg.ReadInt32(8390576));
            }

            set
            {
                MainCsNg.WriteInt32(8390576, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_SDOAC1()
        {
            return 8390580;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_SDOAC1
        {

            get
            {
                return (MainCsNg.ReadInt32(8390580));
            }

            set
            {
                MainCsNg.WriteInt32(8390580, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_TLUCE()
        {
            return 8390584;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_TLUCE
        {

            get
            {
                return (MainCsNg.ReadInt32(8390584));
            }

            set
            {
                MainCsNg.WriteInt32(8390584, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_PLC_ACT_TIME()
        {
            return 8390588;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public ushort _SYSTEM_PLC_ACT_TIME
        {

            get
            {
                // The cycle-time values are ushort, so they range from 0 to 65535. An int above
                // that must be cast explicitly, and the default unchecked cast keeps only the low
                // 16 bits: 70000 becomes 4464.
                return (MainCsNg.ReadUint16(8390588));
            }

            set
            {
                MainCsNg.WriteUint16(8390588, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_PLC_MAX_TIME()
        {
            return 8390590;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public ushort _SYSTEM_PLC_MAX_TIME
        {

            get
            {
                return (MainCsNg.ReadUint16(8390590));
            }

            set
            {
                MainCsNg.WriteUint16(8390590, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_CARD_TYPE()
        {
            return 8390592;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public short _SYSTEM_CARD_TYPE
        {

            get
            {
                return (MainCsNg.ReadInt16(8390592));
            }

            set
            {
                MainCsNg.WriteInt16(8390592, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_VER()
        {
            return 8390594;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public ushort _SYSTEM_VER
        {

            get
            {
                return (MainCsNg.ReadUint16(8390594));
            }

            set
            {
                MainCsNg.WriteUint16(8390594, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_VER1()
        {
            return 8390596;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public ushort _SYSTEM_VER1
        {

            get
            {
                return (MainCsNg.ReadUint16(8390596));
            }

            set
            {
                MainCsNg.WriteUint16(8390596, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_BAUD_SLAVE()
        {
            return 8390598;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public ushort _SYSTEM_BAUD_SLAVE
        {

            get
            {
                return (MainCsNg.ReadUint16(8390598));
            }

            set
            {
                MainCsNg.WriteUint16(8390598, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_DEBUG()
        {
            return 8390600;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public sbyte _SYSTEM_DEBUG
        {

            get
            {
                // _SYSTEM_DEBUG and _SYSTEM_STATO_SLAVE take one byte each, at 8390600 and
                // 8390601, so _SYSTEM_SIMTOUCH starts at 8390602.
                return (MainCsNg.ReadSbyte(8390600));
            }

            set
            {
                MainCsNg.WriteSbyte(8390600, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_STATO_SLAVE()
        {
            return 8390601;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public sbyte _SYSTEM_STATO_SLAVE
        {

            get
            {
                return (MainCsNg.ReadSbyte(8390601));
            }

            set
            {
                MainCsNg.WriteSbyte(8390601, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_SIMTOUCH()
        {
            return 8390602;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public short _SYSTEM_SIMTOUCH
        {

            get
            {
                return (MainCsNg.ReadInt16(8390602));
            }

            set
            {
                MainCsNg.WriteInt16(8390602, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_PX_CMD()
        {
            return 8390604;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public short _SYSTEM_PX_CMD
        {

            get
            {
                return (MainCsNg.ReadInt16(8390604));
            }

            set
            {
                MainCsNg.WriteInt16(8390604, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_SYNC_SLAVE()
        {
            return 8390606;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public ushort _SYSTEM_SYNC_SLAVE
        {

            get
            {
                return (MainCsNg.ReadUint16(8390606));
            }

            set
            {
                MainCsNg.WriteUint16(8390606, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_CANERR_CNT0()
        {
            return 8390608;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_CANERR_CNT0
        {

            get
            {
                // The counters from here on are 4-byte ints at 8390608, 8390612, 8390616, 8390620
                // and 8390624, so _SYSTEM_RPC_CNT ends at 8390627.
                return (MainCsNg.ReadInt32(8390608));
            }

            set
            {
                MainCsNg.WriteInt32(8390608, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_CANERR_CNT1()
        {
            return 8390612;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_CANERR_CNT1
        {

            get
            {
                return (MainCsNg.ReadInt32(8390612));
            }

            set
            {
                MainCsNg.WriteInt32(8390612, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_ECERR_CNT()
        {
            return 8390616;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_ECERR_CNT
        {

            get
            {
                return (MainCsNg.ReadInt32(8390616));
            }

            set
            {
                MainCsNg.WriteInt32(8390616, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_EC_STATUS()
        {
            return 8390620;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_EC_STATUS
        {

            get
            {
                return (MainCsNg.ReadInt32(8390620));
            }

            set
            {
                MainCsNg.WriteInt32(8390620, value);

            }
        }

        /// <summary>
        /// Rest Function
        /// </summary>
        /// <returns>Address of variable</returns>
        public int GetAddr_SYSTEM_RPC_CNT()
        {
            return 8390624;
        }

        /// <summary>
        /// System Variable
        /// </summary>
        public int _SYSTEM_RPC_CNT
        {

            get
            {
                return (MainCsNg.ReadInt32(8390624));
            }

            set
            {
                MainCsNg.WriteInt32(8390624, value);

            }
        }

        /// <summary>
        /// User Object
        /// </summary>
        public class PropParam0
        {
            /// <summary>
            /// Instance of the main class
            /// </summary>
            private test MainCsNg;

            /// <summary>
            /// Initializes a new instance of the <see cref="PropParam0"/> class.
            /// </summary>
            /// <param name="Cs">Instance of the main class.</param>
            public PropParam0(test Cs)
            {
                // No element is stored here. The block base is a fixed literal, so every
                // PropParam0 made with the same main class instance views the same 130 bytes.
                MainCsNg = Cs;
            }

            /// <summary>
            /// Index list
            /// </summary>
            /// <param name="index">Position of the value</param>
            public sbyte this[int index]
            {
                get
                {
                    // The index is added to the base with no bounds check. _SYSTEM_LINGUA starts
                    // at 8390566, so indexes 0 to 129 stay inside the block. Index 130 reads
                    // _SYSTEM_LINGUA, and index -1 reads a byte of _SYSTEM_OLD_PAGE at 8390435.
                    return (MainCsNg.ReadSbyte(8390436+index));
                }

                set
                {
                    // The address follows the same sum as the getter, so index 5 writes byte
                    // 8390441. Indexes 130 and 131 write _SYSTEM_LINGUA and _SYSTEM_NODO.
                    MainCsNg.WriteSbyte(8390436 + index, value);

                }
            }
        }

        /// <summary>
        /// User Object
        /// </summary>
        public class PropParam1
        {
            /// <summary>
            /// Instance of the main class
            /// </summary>
            private test MainCsNg;

            /// <summary>
            /// Initializes a new instance of the <see cref="PropParam1"/> class.
            /// </summary>
            /// <param name="Cs">Instance of the main class.</param>
            public PropParam1(test Cs)
            {
                // Like PropParam0, this holds no bytes of its own. The base 8390568 is fixed, so
                // any two instances on the same main class view the same 8 bytes.
                MainCsNg = Cs;
            }

            /// <summary>
            /// Index list
            /// </summary>
            /// <param name="index">Position of the value</param>
            public sbyte this[int index]
            {
                get
                {
                    // The block spans 8 bytes, from 8390568 to 8390575, because _SYSTEM_SDOAC0
                    // starts at 8390576. Indexes 0 to 7 stay inside. Index 8 reads the first byte
                    // of _SYSTEM_SDOAC0, and -1 reads _SYSTEM_NODO at 8390567.
                    return (MainCsNg.ReadSbyte(8390568+index));
                }

                set
                {
                    // Writes use the same sum, so index 2 writes byte 8390570. Index 8 changes the
                    // lowest-addressed byte of _SYSTEM_SDOAC0, and -1 changes _SYSTEM_NODO.
                    MainCsNg.WriteSbyte(8390568 + index, value);

                }
            }
        }
    }
}
