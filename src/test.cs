/*
 * Lets a host program read and write a board's memory, program its flash and call routines on it,
 * over either a TCP socket or a serial port chosen by PortType before Connect opens the link. Each
 * public call dispatches on PortType to a transport helper, and every helper builds its request in
 * the shared BuffOut buffer. Ethernet requests carry an eight-byte header and go out through
 * EthPut and EthRead. RS232 requests are cut by InviaBloccoRs232 into checksummed, numbered frames
 * that InviaRs232 sends one by one. BuffOut, ParzBuffOut and ContaBl are shared, so calls must not
 * overlap. PuthEthBlock splits large Ethernet writes into 1024-byte chunks and reports progress
 * through events delivered to the SynchronizationContext captured at construction.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Timers;
using System.IO.Ports;
using System.ComponentModel;
using System.Threading;

namespace LanneRa
{
    /// <summary>
    /// Holds the connection settings, the opened link and the shared request buffers; the transfer
    /// methods need a successful Connect first, and one instance drives one link at a time.
    /// </summary>
    public class test : Component
    {
        //Block param RS232
        private const int RS232_MAX_SOTTO_BLOCCO = 12;
        /// <summary>
        /// Largest data payload the RS232 byte and flash writers accept; with the five-byte prefix
        /// a request reaches at most 305 bytes of BuffOut, sent as frames of up to 12 data bytes.
        /// </summary>
        private const int RS232_MAX_LEN_DATI = 300;
        /// <summary>
        /// First byte of every RS232 frame sent, and the byte InviaRs232 requires at the start of
        /// every reply before it accepts the reply.
        /// </summary>
        private const byte SYNC = 90;
        /// <summary>
        /// Retry limit for RS232 frames: with the post-increment test Prove++ == N_PROVE a call
        /// throws on the fourth failure, so one send plus three retries.
        /// </summary>
        private const int N_PROVE = 3;
        
        //Constansts
        private const int MAXLENDATI = 1024;
        /// <summary>
        /// Command codes written to byte 0 of each request in BuffOut, on both transports; the
        /// 32-bit write helpers send IDWRITEMEMORY.
        /// </summary>
        private const int IDREADCHARMEMORY = 17;
        private const int IDREADINTMEMORY = 19;
        private const int IDREADINT32MEMORY = 3;
        private const int IDWRITECHARMEMORY = 16;
        private const int IDWRITEINTMEMORY = 18;
        private const int IDWRITEMEMORY = 2;
        private const int IDCALLIFS = 4;
        private const int IDWRITEFLASH = 5;
        private const int IDOPENDEVICEFLASH = 6;
        private const int IDCLOSEDEVICEFLASH = 7;
        /// <summary>
        /// Status values the board returns after a flash write or close; 0 means success, each of
        /// these maps to its own exception message, and any other nonzero value returns without an
        /// exception.
        /// </summary>
        private const int INTPC296ERRORWRITEFLASH = 2;
        private const int INTPC296ERROROWERFLOWFLASH = 3;
        private const int INTPC296ERRORALLOCFLASH = 4;
        private const int INTPC296ERRORALLOC1FLASH = 75;
        private const int INTPC296ERRORCONDFLASH = 76;
        /// <summary>
        /// Sent only by AutostartFlashPgm, which refuses RS232.
        /// </summary>
        private const int IDAUTOSTARTPGM = 100;

        //Ethernet Connetion
        private byte[] BuffOut ;

        /// <summary>
        /// Frame buffer for one RS232 frame: three header bytes, up to 12 data bytes and the
        /// checksum InviaRs232 appends after them, while BuffOut above holds the whole request
        /// before framing.
        /// </summary>
        private byte[] ParzBuffOut ;

        /// <summary>
        /// Created anew by each ConnectEth; EthPut and EthRead use it directly, and Close closes it
        /// only when OpenConnect is ETHERNET.
        /// </summary>
        private System.Net.Sockets.Socket Ng35Connect;

        //RS232 Variabili
        private System.IO.Ports.SerialPort RS232 ;

        /// <summary>
        /// Sequence number in byte 1 of each RS232 frame. ConnectRS232 resets it to 1 and
        /// InviaRs232 increments it after each accepted reply. The checksum retry in
        /// InviaBloccoRs232 steps it back so a resent frame reuses its number. As a byte it wraps
        /// from 255 to 0 in the default unchecked context.
        /// </summary>
        private byte ContaBl = 0;

        //End Block param RS232
        //Structure Conenction
        private struct SystemNg
        {
            /// <summary>
            /// Settings read by Connect and by every dispatcher; the property setters below write
            /// into these fields and normalise invalid values first.
            /// </summary>
            public TpcCon PortType;
            public EthType TypeEthernet;
            public Ser TypeRS232;

        }
        private struct EthType
        {
            public string IpAddr;
            public int IpPort;
            /// <summary>
            /// Milliseconds; ConnectEth copies it to Socket.ReceiveTimeout, so it bounds each
            /// Receive call in EthRead.
            /// </summary>
            public int TimeOutRisp;
        }

        private struct Ser
        {
            /// <summary>
            /// Port number only; ConnectRS232 builds the port name by prefixing COM, so 3 opens
            /// COM3.
            /// </summary>
            public int NumPorta;
            public int Baud;
            /// <summary>
            /// Milliseconds; ConnectRS232 copies it to SerialPort.ReadTimeout, which InviaRs232
            /// reads as its own polling deadline.
            /// </summary>
            public int TimeOutRisp;
        }

        /// <summary>
        /// Transport selector; the PortType setter stores only these two members.
        /// </summary>
        public enum TpcCon
        {
            //Comunicazione dati Ethernet
            ETHERNET,
            //Comunicazione dati seriale RS232
            RS232,
        };

        /// <summary>
        /// Value outside the enum members meaning no link has been opened; Close throws on it and
        /// Dispose then skips closing.
        /// </summary>
        private const TpcCon NO_COMM = (TpcCon)(-1);

        /// <summary>
        /// Transport actually opened by Connect, as opposed to PortType, which picks the transport
        /// for the next Connect and routes every call; InitializeInternalResource replaces this
        /// initial value with NO_COMM.
        /// </summary>
        private TpcCon OpenConnect = TpcCon.ETHERNET;
        /// <summary>
        /// Struct field updated in place through the nested field paths the setters use; BoardNg
        /// below is typed as the namespace-level LanneRa.SystemNg, a different type from this
        /// nested struct.
        /// </summary>
        private SystemNg StruParNg;             
        //End Structure Conenction
        public LanneRa.SystemNg BoardNg;
        /// <summary>
        /// BoardNg, SystemVar and Generic are created in InitializeInternalResource, each
        /// constructed with this component.
        /// </summary>
        public _System_Var SystemVar ;
        public _Generic Generic ;

        /// <summary>
        /// Enforces the flash call order: OpenDeviceFlash needs it false, WriteFlash and
        /// CloseDeviceFlash need it true.
        /// </summary>
        private bool DeviceFlashOpen = false;
        /// <summary>
        /// Captured at construction; the event raisers call its Send, so handlers run on that
        /// context and the transfer waits until they return.
        /// </summary>
        private System.Threading.SynchronizationContext mContext;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised by PuthEthBlock every NumBlockOnEvent chunks and once more after the last chunk.
        /// </summary>
        public event EventHandler<TxBlock> OnTxBlock;
        /// <summary>
        /// Raised once by PuthEthBlock, right after the final OnTxBlock and with the same values.
        /// </summary>
        public event EventHandler<TxBlock> OnEndBlock;
        /// <summary>
        /// Chunks between OnTxBlock events; the NumBlockOnEvent setter keeps it at 1 or more.
        /// </summary>
        private int m_NumBlockOnEvent = 1;

        //Contructors and startup

        public test()
        {
            // Without a current context a plain SynchronizationContext is used, whose Send runs
            // the callback synchronously on the calling thread, so handlers then run on the
            // transfer thread.
            mContext = System.Threading.SynchronizationContext.Current ?? new System.Threading.SynchronizationContext();
            InitializeComponent();

            // Runs before DefaultValueSetter, so the buffers, the helper objects and the NO_COMM
            // state exist before defaults are applied.
            InitializeInternalResource();
            DefaultValueSetter.SetDefaultValues(this);
        }

        public test(System.ComponentModel.IContainer container)
        {
            mContext = System.Threading.SynchronizationContext.Current ?? new System.Threading.SynchronizationContext();
            // Adding to the container means the container's disposal calls Dispose, which closes
            // an opened link.
            container.Add(this);

            InitializeComponent();
            InitializeInternalResource();

            DefaultValueSetter.SetDefaultValues(this);
        }

  
        /// <summary>
        /// BuffOut gets MAXLENDATI plus 20 bytes: an eight-byte Ethernet header with 1024 data
        /// bytes uses indices 0 to 1031.
        /// </summary>
        private void InitializeInternalResource()
        {
            BuffOut = new byte [MAXLENDATI+20];

            ParzBuffOut = new byte [RS232_MAX_LEN_DATI+112];

            BoardNg = new LanneRa.SystemNg(this);

            SystemVar = new _System_Var(this);
            DeviceFlashOpen = false;
            // Overrides the field initializer so Close and Dispose treat a fresh instance as not
            // connected.
            OpenConnect = NO_COMM;

            Generic = new _Generic(this);
        }

        /// <summary>
        /// Only ETHERNET and RS232 are stored; any other cast value, NO_COMM included, throws NO
        /// TYPE. Changing it after Connect routes later calls to the other transport's objects,
        /// while OpenConnect still names the one opened.
        /// </summary>
        [Category("Ethernet")]
        [Description("(Get/Set) Definisce o ritorna il tipo di comunicazione per la scheda NG")]
        [DefaultValue(TpcCon.ETHERNET)]
        
        public TpcCon PortType
        {
            get
            {
                return StruParNg.PortType;
            }
            set
            {
                if ((value != TpcCon.ETHERNET ) && (value != TpcCon.RS232))
                    throw new Exception("NO TYPE");
                StruParNg.PortType = value;
            }
        }

        /// <summary>
        /// Zero or negative is stored as 1, e.g. -5 becomes 1, so an event follows every chunk.
        /// </summary>
        [Description("Get/Set) Definisce o ritorna il numero di blocchi trasmessi prima di evento ontxblock")]
        [Category("Ethernet")]
        [DefaultValue(1)]

        public int NumBlockOnEvent
        {
            get
            {
                return m_NumBlockOnEvent;
            }
            set
            {
                if (value <= 0)
                    value = 1;
                m_NumBlockOnEvent = value;
            }
        }

        /// <summary>
        /// Any rate other than the five accepted values is stored as 115200, e.g. 38400; it takes
        /// effect only when ConnectRS232 opens the port.
        /// </summary>
        [DefaultValue(115200)]
        [Description("Gets Sets Definisce o ritorna il BaudRate per comunicazione RS232 NG")]
        [Category("RS232")]
        public int BaudRate
        {
            get
            {
                return StruParNg.TypeRS232.Baud;
            }
            set
            {
                StruParNg.TypeRS232.Baud = value;
                if ((StruParNg.TypeRS232.Baud != 4800) &&
                    (StruParNg.TypeRS232.Baud != 9600) &&
                    (StruParNg.TypeRS232.Baud != 19200) &&
                    (StruParNg.TypeRS232.Baud != 57600) &&
                    (StruParNg.TypeRS232.Baud != 115200))
                    StruParNg.TypeRS232.Baud = 115200;
            }

        }

        /// <summary>
        /// Zero or negative becomes 1, so the port opened is COM1.
        /// </summary>
        [DefaultValue(1)]
        [Description("Gets Sets Definisce o ritorna la porta di comunicazione RS232 NG")]
        [Category("RS232")]
        public int ComPort
        {
            get
            {
                return StruParNg.TypeRS232.NumPorta;
            }
            set
            {

                StruParNg.TypeRS232.NumPorta = value;
                if (StruParNg.TypeRS232.NumPorta <= 0)
                    StruParNg.TypeRS232.NumPorta  = 1;

            }
        }
        
        
        /// <summary>
        /// Milliseconds; zero or negative becomes 5000, and a change takes effect only at the next
        /// ConnectRS232.
        /// </summary>
        [DefaultValue(5000)]
        [Description("(Get/Set) Definisce o ritorna il timeout in ricezione comunicazione RS232 NG")]
        [Category("RS232")]
        public int RS232TimeOut
        {
            get
            {
                return StruParNg.TypeRS232.TimeOutRisp;
            }
            set
            {
                StruParNg.TypeRS232.TimeOutRisp = value;
                if (StruParNg.TypeRS232.TimeOutRisp <= 0)
                    StruParNg.TypeRS232.TimeOutRisp = 5000;
            }

        }
        /// <summary>
        /// Only the empty string is replaced by the attribute's default; null is stored as is and
        /// makes IPAddress.Parse in ConnectEth throw.
        /// </summary>
        [DefaultValue("10.0.0.80")]
        [Category("Ethernet")]
        [Description("Gets Sets Definisce o ritorna l' indirizzo IP per comunicazione ETHERNET NG")]
        public string IpAddr
        {
            get
            {
                return StruParNg.TypeEthernet.IpAddr;
            }
            set
            {

                StruParNg.TypeEthernet.IpAddr = value;
                if (StruParNg.TypeEthernet.IpAddr == "")
                    StruParNg.TypeEthernet.IpAddr = "10.0.0.80";

            }
        }
        
        /// <summary>
        /// Zero or negative becomes 6000; values above 65535 are not checked here and reach the
        /// IPEndPoint constructor, which rejects them.
        /// </summary>
        [Category("Ethernet")]
        [Description("(Get/Set) Definisce o ritorna la porta IP per comunicazione ETHERNET NG")]
        [DefaultValue(6000)]
        public int IPPort
        {
            get
            {
                return StruParNg.TypeEthernet.IpPort;
            }
            set
            {

                StruParNg.TypeEthernet.IpPort = value;
                if (StruParNg.TypeEthernet.IpPort <= 0)
                    StruParNg.TypeEthernet.IpPort = 6000;
            }
        }

        /// <summary>
        /// Milliseconds; zero or negative becomes 5000, applied at the next ConnectEth as the
        /// socket receive timeout.
        /// </summary>
        [DefaultValue(5000)]
        [Category("Ethernet")]
        [Description("(Get/Set) Definisce o ritorna il timeout in ricezione comunicazione ETHERNET NG")]
        public int EthernetTimeOut
        {
            get
            {
                return StruParNg.TypeEthernet.TimeOutRisp;
            }
            set
            {
                StruParNg.TypeEthernet.TimeOutRisp = value;
                if (StruParNg.TypeEthernet.TimeOutRisp <= 0)
                    StruParNg.TypeEthernet.TimeOutRisp = 5000;
            }
        }

        //Open connection
        public void Connect()
        {
            // Applies the setters' rule again so neither timeout handed on is zero or negative;
            // OpenConnect is set only after the transport connect returns, so a failed connect
            // leaves it unchanged.
            if (StruParNg.TypeRS232.TimeOutRisp <= 0)
                StruParNg.TypeRS232.TimeOutRisp = 5000;
            if (StruParNg.TypeEthernet.TimeOutRisp <= 0)
                StruParNg.TypeEthernet.TimeOutRisp = 5000;

            if (StruParNg.PortType == TpcCon.ETHERNET)
            {
                ConnectEth();
                OpenConnect = TpcCon.ETHERNET;
            }
            else if (StruParNg.PortType == TpcCon.RS232 )
            {
                ConnectRS232();
                OpenConnect = TpcCon.RS232;
            }
            else
                throw new Exception("NO TYPE");
            
        }

        //CLose Connection
        public void Close()
        {
            // Closes the transport recorded by OpenConnect, not the current PortType; OpenConnect
            // keeps its value afterwards.
            if (OpenConnect == NO_COMM)
                throw new Exception("NO CONNECT");
            if (OpenConnect == TpcCon.ETHERNET)
                this.Ng35Connect.Close();
            else if (OpenConnect == TpcCon.RS232)
                this.RS232.Close();

        }
        //fine close connection

        //private methods
        private void ConnectEth()
        {
            // The socket exists before the address is parsed, so when parsing or connecting fails
            // the finally block finds the new socket unconnected and closes it.
            try
            {
                Ng35Connect = new System.Net.Sockets.Socket(AddressFamily.InterNetwork,
                                                    SocketType.Stream, ProtocolType.Tcp);
                System.Net.IPAddress ipAddress = System.Net.IPAddress.Parse(StruParNg.TypeEthernet.IpAddr);
                System.Net.IPEndPoint ipEndPoint = new IPEndPoint(ipAddress, StruParNg.TypeEthernet.IpPort);
                //Definizione timeout

                Ng35Connect.ReceiveTimeout = StruParNg.TypeEthernet.TimeOutRisp;
                // The receive timeout set before connecting applies to every later Receive in
                // EthRead; a timed-out Receive raises SocketException.
                Ng35Connect.Connect(ipEndPoint );
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // Rethrown as a plain Exception carrying only the message, the pattern used
                // throughout, so callers see Exception rather than SocketException.
                throw new Exception(ex.Message);
            }
            finally
            {
                if (!Ng35Connect.Connected)
                    Ng35Connect.Close();
            }

        }

        private void ConnectRS232()
        {
            try
            {
                // Framing is fixed at eight data bits, no parity, one stop bit and no handshake;
                // only port number and baud come from the settings.
                RS232 = new SerialPort("COM" + StruParNg.TypeRS232.NumPorta.ToString()
                                                , StruParNg.TypeRS232.Baud
                                                , Parity.None
                                                , 8
                                                , StopBits.One);
                RS232.ReadTimeout = StruParNg.TypeRS232.TimeOutRisp;
                RS232.Handshake = Handshake.None;
                // Each new serial connection restarts frame numbering at 1.
                ContaBl = 1;
                RS232.Open();
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }


        //************************************************************
        //NG28 Funzioni di base di comunicazione
        //************************************************************

        //Sends the first Ndati bytes of BufferOut over the socket
        private void EthPut(int Ndati, byte[] BufferOut)
        {
            try
            {
                // Ethernet write requests return right after this send; none of them waits for a
                // reply, except the flash write and close, which read a status byte.
                Ng35Connect.Send(BufferOut, Ndati, 0);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        //Receives LenDati bytes from the socket
        private byte[] EthRead(int LenDati)
        {
            // Returns exactly LenDati bytes or throws; a Receive that returns 0 means the peer
            // closed the connection and is reported as NO CONNECT.
            byte[] tmp = new byte[LenDati];
            try
            {
                //the answer can come in several segments
                int Ricevuti = 0;
                while (Ricevuti < LenDati)
                {
                    // The offset advances by each partial count, e.g. a 1024-byte reply arriving
                    // as 600 and 424 bytes needs two passes.
                    int n = Ng35Connect.Receive(tmp, Ricevuti, LenDati - Ricevuti, 0);
                    if (n == 0)
                        throw new Exception("NO CONNECT");
                    Ricevuti += n;
                }
                return tmp;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                tmp = null;
                throw new Exception(ex.Message);
            }
        }


        //Send buffer to NG module using RS232 Protocol
        private byte[] InviaBloccoRs232(int Len, int LenRx)
        {
            // Sends the Len request bytes in BuffOut as frames of up to 12 data bytes and returns
            // the LenRx data bytes of the final reply, or null when LenRx is 0. Every frame but
            // the last expects a one-byte reply, and the last expects SYNC, LenRx data bytes and a
            // checksum. Frame failures and a bad final checksum share one Prove counter for the
            // whole call.
            byte[] TmpBuffRet = new byte[1];
            try
            {
                byte[] ret;
                int PartDati = 0;
                int indice;
                int i;
                int k = 0;
                int Prove = 0;
                // Starts at the full frame size; only a final, shorter frame lowers it.
                int NumSottoBlocco = RS232_MAX_SOTTO_BLOCCO;
                bool MaxSottoBlocco = false;
                int LenBuffRet;
            // Target of the checksum retry below, which resends the final frame.
            Invia:
                while (MaxSottoBlocco == false)
                {
                    // Each frame is rebuilt from index 0: SYNC, sequence number, length byte with
                    // flag bits, then the data.
                    indice = 0;
                    //set byte sync
                    ParzBuffOut[indice++] = SYNC;
                    //numero sequenza
                    ParzBuffOut[indice++] = ContaBl;
                    // For Len = 29 the remainders 29 and 17 exceed 12 and give two full frames;
                    // then 5 remain, so the third frame carries 5 bytes and ends the loop.
                    if ((Len - PartDati) < RS232_MAX_SOTTO_BLOCCO)
                    {
                        NumSottoBlocco = Len - PartDati;
                        MaxSottoBlocco = true;
                        
                    }
                    // An exact remainder of 12 also ends the loop but keeps NumSottoBlocco at 12,
                    // e.g. Len = 24 gives two 12-byte frames.
                    if ((Len - PartDati) == RS232_MAX_SOTTO_BLOCCO)
                    {
                        MaxSottoBlocco = true;


                    }
                    //Nlen
                    
                    ParzBuffOut[indice++] = (byte)(NumSottoBlocco);
                    // Flag bits are ORed into the length byte by frame position: 0x30 when the
                    // whole request is shorter than 12 bytes, 0x20 on the last frame, 0x10 on the
                    // first of several, none on middle frames. Len = 29 gives length bytes 0x1C,
                    // 0x0C and 0x25; Len = 6 gives 0x36; exactly 12 bytes give 0x2C.
                    if (Len < RS232_MAX_SOTTO_BLOCCO)
                    {

                        ParzBuffOut[indice - 1] |= 0x30;
                    }
                    else
                    {
                        if (MaxSottoBlocco == true)
                        {
                            ParzBuffOut[indice - 1] |= 0x20;

                        }
                        else
                        {
                            if (PartDati == 0)
                                ParzBuffOut[indice - 1] |= 0x10;


                        }

                    }

                        // PartDati walks through BuffOut as bytes are copied; after the loop i
                        // equals NumSottoBlocco, so i + 3 is the frame length handed to
                        // InviaRs232.
                        for (i = 0; i < NumSottoBlocco; i++)
                        {
                            ParzBuffOut[indice++] = BuffOut[PartDati++];
                        }

                    // The final frame waits for SYNC, LenRx data and a checksum, e.g. 4 bytes for
                    // LenRx = 2, or a single byte when nothing is read.
                    if (MaxSottoBlocco == false)
                        LenBuffRet = 1;
                    else
                    {
                        
                        LenBuffRet = LenRx > 0 ? LenRx + 2 : 1;
                    }
                    // Resends the unchanged frame until InviaRs232 reports success; ContaBl moves
                    // only on success, so retries carry the same sequence number.
                    while (true)
                    {
                        TmpBuffRet = InviaRs232(i + 3, LenBuffRet, out k);
                        if (k == 0)
                            break;

                        else
                        {
                            // Prove is not reset between frames, so failures across all frames of
                            // one call count together; each failure waits one second and empties
                            // the receive buffer before resending.
                            if (Prove++ == N_PROVE)
                            {
                                TmpBuffRet = null;
                                if (k == 1)
                                    throw new Exception("RS232 TIMEOUT RX");
                                else
                                    throw new Exception("RS232 ERROR SYNC");
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(1000);
                                //Clear Buffer ricezione
                                RS232.DiscardInBuffer();
                            }
                        }
                    }
                }
                //Verifico chk sum
                byte ChkSum = 0;
                // The reply checksum is the byte sum of SYNC and the LenRx data bytes, modulo 256,
                // inverted and compared with the last byte; reply bytes 90, 0x10, 0x20 sum to 138
                // = 0x8A, so 0x75 is expected.
                if (LenRx > 0)
                {

                    for (i = 0; i < LenRx + 1; i++)
                        ChkSum += TmpBuffRet[i];

                    ChkSum = (byte)~(ChkSum);
                    if (ChkSum == TmpBuffRet[LenRx + 1])
                    {
                        // Drops the leading SYNC and the trailing checksum, leaving exactly LenRx
                        // bytes.
                        ret = new byte[TmpBuffRet.Length - 2];
                        System.Array.Copy(TmpBuffRet, 1, ret, 0, ret.Length);
                        return ret;
                    }
                    else
                    {
                        // A checksum mismatch uses the same retry budget; the final frame is
                        // rewound and ContaBl is stepped back to undo the increment InviaRs232
                        // made when that reply arrived.
                        if (Prove++ == N_PROVE)
                        {
                            TmpBuffRet = null;
                            throw new Exception("RS232 ERROR SYNC");
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(1000);
                            //Clear Buffer ricezione
                            RS232.DiscardInBuffer();
                            //Send the last sub block again, with the same sequence number
                            PartDati -= NumSottoBlocco;
                            ContaBl--;
                            MaxSottoBlocco = false;
                            goto Invia;
                        }
                    }
                }
                // Reached only when no reply data was requested, as with the write requests, which
                // pass LenRx 0 and get null.
                if (LenRx == 0)
                    return null;
                else
                {
                    ret = new byte[TmpBuffRet.Length - 2];
                    System.Array.Copy(TmpBuffRet, 1, ret, 0, ret.Length);
                    return ret;
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                TmpBuffRet = null;
                throw new Exception(ex.Message);
            }
        }

        //Send packet via RS232 and wait the reply
        private byte[] InviaRs232(int Len, int LenRx, out int Ret)
        {
            // Appends the checksum at ParzBuffOut[Len], writes Len + 1 bytes, then polls until
            // exactly LenRx bytes are waiting or RS232.ReadTimeout milliseconds pass. Ret is 0 on
            // success and 1 on timeout, on any exception from the port, or when the reply does not
            // start with SYNC. ContaBl advances only on success.
            int Ind;
            int StartTick, CurrentTick ;
            byte CSum;
            byte[] BuffRx = new byte[LenRx];

            // For the one-byte flash close request the frame is 90, 1, 0x31, 7; these bytes sum to
            // 147 = 0x93, so the checksum sent is 0x6C.
            CSum = 0x00;
            for (Ind = 0; Ind < Len; Ind++)
            {
                CSum += ParzBuffOut[Ind];
            }
            CSum = (byte)~CSum;
            ParzBuffOut[Len] = CSum;

            BuffRx[0] = 0;

            //Initialize timeout timer
            StartTick = Environment.TickCount;


            
            try
            {
                RS232.Write(ParzBuffOut, 0, Len + 1);
                //Aspetto la risposta
                do
                {
                    CurrentTick = Environment.TickCount;

                    // Busy-waits without sleeping, measuring elapsed milliseconds as a TickCount
                    // difference; the loop ends only when the waiting count equals LenRx exactly,
                    // so surplus bytes keep it waiting until the timeout.
                    if ((CurrentTick - StartTick) > RS232.ReadTimeout)
                    {
                        Ret = 1;
                        return null;
                    }
                } while (RS232.BytesToRead != LenRx);

                RS232.Read(BuffRx, 0, LenRx);
            }
            catch
            {
                Ret = 1;
                return null;
            }
			
            // Only the first byte is checked here; InviaBloccoRs232 verifies the checksum of the
            // final reply.
            if (BuffRx[0] != SYNC)
            {
                Ret = 1;
                return null;
            }	
            ContaBl++;
            Ret = 0;
            return BuffRx;
        }

        //Begin Read funzioni

        public SByte ReadSbyte(int AddrVar)
        {
            // Reads one byte and keeps its bit pattern as signed, e.g. 0xFF gives -1.
            try
            {
                byte[] tmp;
                tmp = ReadCharMemory(AddrVar, 1);
                return (SByte)tmp[0];
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// One-byte read through ReadCharMemory; PuthEthBlock also calls it to wait for a board
        /// reply after a transfer.
        /// </summary>
        public byte ReadByte(int AddrVar)
        {
            try
            {
                byte[] tmp;
                tmp = ReadCharMemory(AddrVar, 1);
                return tmp[0];
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }


        }

        /// <summary>
        /// One 16-bit word, assembled low byte first by the transport helper.
        /// </summary>
        public Int16 ReadInt16(int AddrVar)
        {
            try
            {
                Int16[] tmpI16 = ReadIntMemory(AddrVar, 1);
                return tmpI16[0];
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }


        }


        /// <summary>
        /// Same read as ReadInt16; the cast keeps the bits, e.g. -1 becomes 65535.
        /// </summary>
        public UInt16 ReadUint16(int AddrVar)
        {
            try
            {
                Int16[] tmpI16 = ReadIntMemory(AddrVar, 1);
                return (UInt16)tmpI16[0];
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }


        }
        /// <summary>
        /// One 32-bit value assembled least significant byte first by the transport helper.
        /// </summary>
        public Int32 ReadInt32(int AddrVar)
        {
            try
            {
                Int32[] tmpI32 = ReadInt32Memory(AddrVar, 1);
                return tmpI32[0];
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }


        }


        public double ReadDouble(int AddrVar)
        {
            try
            {
                byte[] ByteIn;
                byte[] ByteOut = new byte[8];
                ByteIn = ReadCharMemory(AddrVar, 8);
                for (int i = 0; i < 8; i++)
                {
                    ByteOut[i] = ByteIn[7 - i];

                }

                return BitConverter.ToDouble(ByteOut, 0);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }




        }

        public byte[] ReadCharMemory(int Addr, int LenData)
        {
            try
            {
                // Routes by PortType, not by OpenConnect; no other PortType value can be stored,
                // but falling through raises NO TYPE.
                if (StruParNg.PortType == TpcCon.ETHERNET)
                    return ReadCharMemoryEth(Addr, LenData);
                else if (StruParNg.PortType == TpcCon.RS232)
                    return ReadCharMemoryRS232(Addr, LenData);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

            throw new Exception("NO TYPE");
        }

        private byte[] ReadCharMemoryRS232(int Addr, int LenData)
        {
            byte[] ret;
            //the length goes in one byte
            if (LenData > 255)
                throw new Exception("MAX LEN DATA");
            // Request is the command, four address bytes least significant first, and one length
            // byte, which sets the 255-byte limit; Addr 0x00012345 with LenData 8 gives 0x45,
            // 0x23, 0x01, 0x00, 8 after the command.
            try
            {
                BuffOut[0] = IDREADCHARMEMORY;
                BuffOut[1] = (byte)Addr;
                BuffOut[2] = (byte)(Addr >> 8);
                BuffOut[3] = (byte)(Addr >> 16);
                BuffOut[4] = (byte)(Addr >> 24);


                BuffOut[5] = (byte)(LenData);

                ret = InviaBloccoRs232(6, LenData);
                return ret;


            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private byte[] ReadCharMemoryEth(int Addr, int LenData)
        {
            byte[] tmp;
            // Header is the command, a zero byte, a 16-bit length low byte first, then a 32-bit
            // address low byte first; LenData 300 gives length bytes 0x2C, 0x01. The reply is
            // exactly LenData raw bytes with no framing or checksum.
            if (LenData > MAXLENDATI)
                throw new Exception("MAX LEN DATA");
            try
            {
                BuffOut[0] = IDREADCHARMEMORY;
                BuffOut[1] = 0x00;
                BuffOut[2] = (byte)(LenData);
                BuffOut[3] = (byte)(LenData >> 8);
                BuffOut[4] = (byte)Addr;
                BuffOut[5] = (byte)(Addr >> 8);
                BuffOut[6] = (byte)(Addr >> 16);
                BuffOut[7] = (byte)(Addr >> 24);


                EthPut(8, BuffOut);
                tmp = EthRead(LenData);
                return tmp;


            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }


        public Int16[] ReadIntMemory(int Addr, int LenData)
        {
            try
            {
                if (StruParNg.PortType == TpcCon.ETHERNET)
                    return ReadIntMemoryEth(Addr, LenData);
                else if (StruParNg.PortType == TpcCon.RS232)
                    return ReadIntMemoryRS232(Addr, LenData);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

            throw new Exception("NO TYPE");
        }

        private Int16[] ReadIntMemoryRS232(int Addr, int LenData)
        {
            byte[] tmp;
            Int16[] ret = new Int16[LenData];
            // 127 words are 254 bytes, the largest even count that fits the one-byte length field.
            if (LenData > 127)
                throw new Exception("MAX LEN DATA");
            try
            {
                BuffOut[0] = IDREADINTMEMORY;
                BuffOut[1] = (byte)Addr;
                BuffOut[2] = (byte)(Addr >> 8);
                BuffOut[3] = (byte)(Addr >> 16);
                BuffOut[4] = (byte)(Addr >> 24);

                BuffOut[5] = (byte)(LenData * 2);

                tmp = InviaBloccoRs232(6, LenData * 2);


                int i = 0;
                for (int j = 0; j < LenData; j++)
                {
                    // Little-endian words: bytes 0x34, 0x12 give 0x1234, and bytes 0xFF, 0xFF give
                    // 65535, which the Int16 cast turns into -1.
                    ret[j] = (Int16)(tmp[i + 1] * 256 + tmp[i]);
                    i = i + 2;
                }
                return ret;



            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }


        }

        private Int16[] ReadIntMemoryEth(int Addr, int LenData)
        {
            byte[] tmp;
            Int16[] ret = new Int16[LenData];
            // 512 words are MAXLENDATI bytes; the length field carries the byte count, twice
            // LenData.
            if (LenData > 512)
                throw new Exception("MAX LEN DATA");
            try
            {
                BuffOut[0] = IDREADINTMEMORY;
                BuffOut[1] = 0x00;
                BuffOut[2] = (byte)(LenData * 2);
                BuffOut[3] = (byte)((LenData * 2) >> 8);
                BuffOut[4] = (byte)Addr;
                BuffOut[5] = (byte)(Addr >> 8);
                BuffOut[6] = (byte)(Addr >> 16);
                BuffOut[7] = (byte)(Addr >> 24);

                EthPut(8, BuffOut);
                tmp = EthRead(LenData * 2);


                int i = 0;
                for (int j = 0; j < LenData; j++)
                {
                    ret[j] = (Int16)(tmp[i + 1] * 256 + tmp[i]);
                    i = i + 2;
                }
                return ret;



            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public Int32[] ReadInt32Memory(int Addr, int LenData)
        {
            try
            {
                if (StruParNg.PortType == TpcCon.ETHERNET)
                    return ReadInt32MemoryEth(Addr, LenData);
                else if (StruParNg.PortType == TpcCon.RS232)
                    return ReadInt32MemoryRS232(Addr, LenData);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

            throw new Exception("NO TYPE");
        }

        private Int32[] ReadInt32MemoryRS232(int Addr, int LenData)
        {
            byte[] tmp;
            Int32[] ret = new Int32[LenData];
            // 63 values are 252 bytes, the largest multiple of four within the one-byte length
            // field.
            if (LenData > 63)
                throw new Exception("MAX LEN DATA");
            try
            {
                BuffOut[0] = IDREADINT32MEMORY;
                BuffOut[1] = (byte)Addr;
                BuffOut[2] = (byte)(Addr >> 8);
                BuffOut[3] = (byte)(Addr >> 16);
                BuffOut[4] = (byte)(Addr >> 24);

                BuffOut[5] = (byte)(LenData * 4);

                tmp = InviaBloccoRs232(6, LenData * 4);


                int i = 0;
                for (int j = 0; j < LenData; j++)
                {
                    // Shift-and-add assembly, least significant byte first: bytes 0x78, 0x56,
                    // 0x34, 0x12 give 0x12345678.
                    ret[j] = tmp[i + 3];
                    ret[j] = ret[j] << 8;
                    ret[j] = ret[j] + tmp[i + 2];
                    ret[j] = ret[j] << 8;
                    ret[j] = ret[j] + tmp[i + 1];
                    ret[j] = ret[j] << 8;
                    ret[j] = ret[j] + tmp[i];
                    i = i + 4;
                }
                return ret;



            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }


        }

        private Int32[] ReadInt32MemoryEth(int Addr, int LenData)
        {
            byte[] tmpB;
            Int32[] tmpI32;

            int NByte = LenData * 4;
            tmpI32 = new Int32[LenData];
            // 256 values are 1024 bytes, equal to MAXLENDATI; NByte is computed before this check.
            if (LenData > 256)
                throw new Exception("MAX LEN DATA");
            try
            {
                BuffOut[0] = IDREADINT32MEMORY;
                BuffOut[1] = 0x00;
                BuffOut[2] = (byte)(NByte);
                BuffOut[3] = (byte)(NByte >> 8);
                BuffOut[4] = (byte)Addr;
                BuffOut[5] = (byte)(Addr >> 8);
                BuffOut[6] = (byte)(Addr >> 16);
                BuffOut[7] = (byte)(Addr >> 24);

                EthPut(8, BuffOut);
                tmpB = EthRead(NByte);


                int i = 0;
                for (int j = 0; j < LenData; j++)
                {
                    tmpI32[j] = tmpB[i + 3];
                    tmpI32[j] = tmpI32[j] << 8;
                    tmpI32[j] = tmpI32[j] + tmpB[i + 2];
                    tmpI32[j] = tmpI32[j] << 8;
                    tmpI32[j] = tmpI32[j] + tmpB[i + 1];
                    tmpI32[j] = tmpI32[j] << 8;
                    tmpI32[j] = tmpI32[j] + tmpB[i];
                    i = i + 4;
                }
                return tmpI32;



            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        //End Read functions




        // Begin Write functions

        public void WriteSbyte(int AddrVar, SByte Val)
        {
            byte[] tmp = new byte[1];
            try
            {
                // The cast keeps the bit pattern, so -1 is sent as 0xFF.
                tmp[0] = (Byte)Val;
                WriteCharMemory(AddrVar, 1, tmp);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }



        }


        public void WriteByte(int AddrVar, Byte Val)
        {
            byte[] tmp = new byte[1];
            try
            {
                tmp[0] = Val;
                WriteCharMemory(AddrVar, 1, tmp);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }



        }

        public void WriteInt16(int AddrVar, Int16 Val)
        {
            Int16[] tmp = new Int16[1];
            try
            {
                tmp[0] = Val;
                WriteIntMemory(AddrVar, 1, tmp);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }


        }

        public void WriteUint16(int AddrVar, UInt16 Val)
        {
            Int16[] tmp = new Int16[1];
            try
            {
                // Bits are kept, so 65535 becomes -1 and is sent as 0xFF, 0xFF.
                tmp[0] = (Int16)Val;
                WriteIntMemory(AddrVar, 1, tmp);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }


        }

        public void WriteInt32(int AddrVar, Int32 Val)
        {
            Int32[] tmp = new Int32[1];
            try
            {
                tmp[0] = Val;
                WriteInt32Memory(AddrVar, 1, tmp);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }


        }


        public void WriteDouble(int AddrVar, double Val)
        {
            try
            {
                byte[] BytesIn;
                byte[] BytesOut = new byte[8];
                // BitConverter's bytes are reversed before sending, the mirror of ReadDouble, so a
                // value written and then read back is unchanged.
                BytesIn = BitConverter.GetBytes(Val);
                for (int i = 0; i < 8; i++)
                {
                    BytesOut[i] = BytesIn[7 - i];
                }
                WriteCharMemory(AddrVar, 8, BytesOut);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }




        }

        public void WriteCharMemory(int Addr, int LenData, byte[] BuffTx)
        {
            try
            {
                // Ethernet writes return once the bytes are handed to the socket; RS232 writes
                // return after every frame is acknowledged.
                if (StruParNg.PortType == TpcCon.ETHERNET)
                {
                    WriteCharMemoryEth(Addr, LenData, BuffTx);
                    return;
                }
                else if (StruParNg.PortType == TpcCon.RS232)
                {
                    WriteCharMemoryRS232(Addr, LenData, BuffTx);
                    return;
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

            throw new Exception("NO TYPE");
        }

        void WriteCharMemoryRS232(int Addr, int LenData, byte[] BuffTx)
        {
            // Request is the command, four address bytes, then the data, with no length field; 300
            // data bytes make a 305-byte request sent as 25 full frames and a 5-byte last frame.
            if (LenData > RS232_MAX_LEN_DATI)
                throw new Exception("MAX LEN DATA");
            try
            {
                BuffOut[0] = IDWRITECHARMEMORY;
                BuffOut[1] = (byte)Addr;
                BuffOut[2] = (byte)(Addr >> 8);
                BuffOut[3] = (byte)(Addr >> 16);
                BuffOut[4] = (byte)(Addr >> 24);


                for (int i = 0; i < LenData; i++)
                {
                    BuffOut[5 + i] = BuffTx[i];

                }

                // With LenRx 0 every frame, the last included, waits for one reply byte and
                // nothing is returned.
                InviaBloccoRs232(5 + LenData, 0);



            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

        }

        void WriteCharMemoryEth(int Addr, int LenData, byte[] BuffTx)
        {
            // Same eight-byte header as the Ethernet read, followed by the data from offset 8; no
            // reply is read.
            if (LenData > MAXLENDATI)
                throw new Exception("MAX LEN DATA");
            try
            {
                BuffOut[0] = IDWRITECHARMEMORY;
                BuffOut[1] = 0x00;
                BuffOut[2] = (byte)(LenData);
                BuffOut[3] = (byte)(LenData >> 8);
                BuffOut[4] = (byte)Addr;
                BuffOut[5] = (byte)(Addr >> 8);
                BuffOut[6] = (byte)(Addr >> 16);
                BuffOut[7] = (byte)(Addr >> 24);


                for (int i = 0; i < LenData; i++)
                {
                    BuffOut[8 + i] = BuffTx[i];

                }

                EthPut(8 + LenData, BuffOut);



            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

        }


        public void WriteIntMemory(int Addr, int LenData, Int16[] BuffTx)
        {
            try
            {
                if (StruParNg.PortType == TpcCon.ETHERNET)
                {
                    WriteIntMemoryEth(Addr, LenData, BuffTx);
                    return;
                }
                else if (StruParNg.PortType == TpcCon.RS232)
                {
                    WriteIntMemoryRS232(Addr, LenData, BuffTx);
                    return;
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

            throw new Exception("NO TYPE");
        }

        void WriteIntMemoryRS232(int Addr, int LenData, Int16[] BuffTx)
        {
            // 150 words are 300 bytes, the RS232 data limit.
            if (LenData > 150)
                throw new Exception("MAX LEN DATA");
            byte[] Tmpr = new byte[LenData * 2];
            int i = 0;
            for (int j = 0; j < LenData; j++)
            {
                // Words are split low byte first, e.g. 0x1234 becomes 0x34, 0x12.
                Tmpr[i] = (byte)BuffTx[j];
                Tmpr[i + 1] = (byte)(BuffTx[j] >> 8);
                i = i + 2;
            }

            try
            {
                BuffOut[0] = IDWRITEINTMEMORY;
                BuffOut[1] = (byte)Addr;
                BuffOut[2] = (byte)(Addr >> 8);
                BuffOut[3] = (byte)(Addr >> 16);
                BuffOut[4] = (byte)(Addr >> 24);
                for (int j = 0; j < LenData * 2; j++)
                {
                    BuffOut[5 + j] = Tmpr[j];

                }

                InviaBloccoRs232(5 + LenData * 2, 0);


            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

        }

        void WriteIntMemoryEth(int Addr, int LenData, Int16[] BuffTx)
        {

            // 512 words fill the 1024-byte limit; the packed bytes follow the header at offset 8.
            if (LenData > 512)
                throw new Exception("MAX LEN DATA");
            byte[] Tmpr = new byte[LenData * 2];
            int i = 0;
            for (int j = 0; j < LenData; j++)
            {
                Tmpr[i] = (byte)BuffTx[j];
                Tmpr[i + 1] = (byte)(BuffTx[j] >> 8);
                i = i + 2;
            }

            try
            {
                BuffOut[0] = IDWRITEINTMEMORY;
                BuffOut[1] = 0x00;
                BuffOut[2] = (byte)(LenData * 2);
                BuffOut[3] = (byte)((LenData * 2) >> 8);
                BuffOut[4] = (byte)Addr;
                BuffOut[5] = (byte)(Addr >> 8);
                BuffOut[6] = (byte)(Addr >> 16);
                BuffOut[7] = (byte)(Addr >> 24);


                for (int j = 0; j < LenData * 2; j++)
                {
                    BuffOut[8 + j] = Tmpr[j];

                }

                EthPut((8 + LenData * 2), BuffOut);



            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }


        }

        public void WriteInt32Memory(int Addr, int LenData, Int32[] BuffTx)
        {
            try
            {
                if (StruParNg.PortType == TpcCon.ETHERNET)
                {
                    WriteInt32MemoryEth(Addr, LenData, BuffTx);
                    return;
                }
                else if (StruParNg.PortType == TpcCon.RS232)
                {
                    WriteInt32MemoryRS232(Addr, LenData, BuffTx);
                    return;
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

            throw new Exception("NO TYPE");
        }

        void WriteInt32MemoryRS232(int Addr, int LenData, Int32[] BuffTx)
        {
            // 75 values are 300 bytes; each is sent least significant byte first under the
            // IDWRITEMEMORY command.
            if (LenData > 75)
                throw new Exception("MAX LEN DATA");


            byte[] Tmpr = new byte[LenData * 4];
            int i = 0;
            for (int j = 0; j < LenData; j++)
            {
                Tmpr[i] = (byte)BuffTx[j];
                Tmpr[i + 1] = (byte)(BuffTx[j] >> 8);
                Tmpr[i + 2] = (byte)(BuffTx[j] >> 16);
                Tmpr[i + 3] = (byte)(BuffTx[j] >> 24);
                i = i + 4;
            }

            try
            {
                BuffOut[0] = IDWRITEMEMORY;
                BuffOut[1] = (byte)Addr;
                BuffOut[2] = (byte)(Addr >> 8);
                BuffOut[3] = (byte)(Addr >> 16);
                BuffOut[4] = (byte)(Addr >> 24);
                for (int j = 0; j < LenData * 4; j++)
                {
                    BuffOut[5 + j] = Tmpr[j];

                }

                InviaBloccoRs232(5 + LenData * 4, 0);


            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }


        }


        /// <summary>
        /// Writes Data to consecutive board addresses in chunks of up to 256 Int32 values through
        /// WriteInt32MemoryEth, moving the address on by MAXLENDATI per chunk. The whole Data array
        /// is sent; LenData is only checked against Data.Length. Any exception, one thrown by an
        /// event handler included, is rethrown as a plain Exception with its message.
        /// </summary>
        public void PuthEthBlock(int AddrBase, int[] Data, int LenData)
        {
            int[] ParzInt32 = new int[256];
            Int32 IndorigDati = 0;
            Int32 AddrRelativo = 0;
            Int32 j;
            bool lastpacket;
            int conTx = 0;
            TimeSpan CalcTime;
            Double TotalTime;

            if (StruParNg.PortType != TpcCon.ETHERNET)
                throw new Exception("Function Only Ethernet Mode");
            lastpacket = false;
            DateTime StartTime = DateTime.Now;

            
            try
            {
                if (Data.Length < LenData)
                    throw new Exception("No Data Len");
                do
                {
                    // A remainder of exactly 256 takes the else branch as the last chunk; 600
                    // values give chunks of 256, 256 and 88 at offsets 0, 1024 and 2048, leaving
                    // AddrRelativo at 3072. An empty array sends one header-only chunk.
                    if ((Data.Length - IndorigDati) > 256)
                    {

                        for (j = 0; j < 256; j++)
                            ParzInt32[j] = Data[IndorigDati++];

                    }
                    else
                    {
                        int Delta;
                        Delta = Data.Length - IndorigDati;
                        for (j = 0; j < Delta; j++)
                            ParzInt32[j] = Data[IndorigDati++];
                        lastpacket = true;
                    }
                    // j is the chunk length in both branches, since each loop leaves it at its
                    // count.
                    WriteInt32MemoryEth(AddrBase + AddrRelativo, j, ParzInt32);
                    AddrRelativo += MAXLENDATI;
                    conTx++;
                    // With NumBlockOnEvent 1 and 600 values, OnTxBlock fires after each chunk with
                    // Total 2400 and Partial 1024, 2048 and 3072; Partial is the address offset
                    // reached, so it can exceed Total.
                    if (conTx == m_NumBlockOnEvent)
                    {
                        CalcTime = DateTime.Now - StartTime;
                        TotalTime = CalcTime.TotalMilliseconds;
                        RaiseEventTxBlock(Data.Length * 4, AddrRelativo, TotalTime);
                        conTx = 0;
                    }

                } while (lastpacket != true);

                // None of the chunk writes waits for a reply, so this one-byte read is the first
                // round trip; the final events come only after it returns.
                ReadByte(AddrBase);

                //Genero evento di fine trasferinento ultimo blocco
                CalcTime = DateTime.Now - StartTime;
                TotalTime = CalcTime.TotalMilliseconds;
                // Fires once more even if the last chunk just raised it, then OnEndBlock follows
                // with the same values.
                RaiseEventTxBlock(Data.Length * 4, AddrRelativo, TotalTime);
                //Mando evento end block
                RaiseEventEndBlock(Data.Length * 4, AddrRelativo, TotalTime);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Same procedure as the Int32 overload with chunks of up to 512 Int16 values through
        /// WriteIntMemoryEth; Total is Data.Length * 2 bytes.
        /// </summary>
        public void PuthEthBlock(int AddrBase, Int16[] Data, int LenData)
        {
            Int16[] ParzInt16 = new Int16[512];
            Int32 IndorigDati = 0;
            Int32 AddrRelativo = 0;
            Int32 j;
            bool lastpacket;
            int conTx = 0;
            TimeSpan CalcTime;
            Double TotalTime;

            if (StruParNg.PortType != TpcCon.ETHERNET)
                throw new Exception("Function Only Ethernet Mode");
            lastpacket = false;
            DateTime StartTime = DateTime.Now;

            
            try
            {
                if (Data.Length < LenData)
                    throw new Exception("No Data Len");
                do
                {

                    // A remainder of exactly 512 becomes the last chunk; 1200 values give 512, 512
                    // and 176 at offsets 0, 1024 and 2048.
                    if ((Data.Length - IndorigDati) > 512)
                    {

                        for (j = 0; j < 512; j++)
                            ParzInt16[j] = Data[IndorigDati++];

                    }
                    else
                    {
                        int Delta;
                        Delta = Data.Length - IndorigDati;
                        for (j = 0; j < Delta; j++)
                            ParzInt16[j] = Data[IndorigDati++];
                        lastpacket = true;
                    }
                    WriteIntMemoryEth(AddrBase + AddrRelativo, j, ParzInt16);
                    AddrRelativo += MAXLENDATI;

                    conTx++;
                    if (conTx == m_NumBlockOnEvent)
                    {
                        CalcTime = DateTime.Now - StartTime;
                        TotalTime = CalcTime.TotalMilliseconds;
                        RaiseEventTxBlock(Data.Length * 2, AddrRelativo, TotalTime);
                        conTx = 0;
                    }

                } while (lastpacket != true);

                ReadByte(AddrBase);
                //Genero evento di fine trasferinento ultimo blocco
                CalcTime = DateTime.Now - StartTime;
                TotalTime = CalcTime.TotalMilliseconds;
                RaiseEventTxBlock(Data.Length * 2, AddrRelativo, TotalTime);
                //Mando evento end block
                RaiseEventEndBlock(Data.Length * 2, AddrRelativo, TotalTime);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Same procedure with 1024-byte chunks through WriteCharMemoryEth; here the address stride
        /// equals the chunk length.
        /// </summary>
        public void PuthEthBlock(int AddrBase, byte[] Data, int LenData)
        {
            byte[] ParzByte = new byte[MAXLENDATI];
            Int32 IndorigDati = 0;
            Int32 AddrRelativo = 0;
            bool lastpacket;
            int j;
            int conTx = 0;
            TimeSpan CalcTime;
            Double TotalTime;
            if (StruParNg.PortType != TpcCon.ETHERNET)
                throw new Exception("Function Only Ethernet Mode");
            lastpacket = false;
            DateTime StartTime = DateTime.Now;

            
            try
            {
                if (Data.Length < LenData)
                    throw new Exception("No Data Len");
                do
                {

                    // 2500 bytes give chunks of 1024, 1024 and 452 at offsets 0, 1024 and 2048,
                    // while exactly 1024 bytes go as a single last chunk.
                    if ((Data.Length - IndorigDati) > MAXLENDATI)
                    {

                        for (j = 0; j < MAXLENDATI; j++)
                            ParzByte[j] = Data[IndorigDati++];

                    }
                    else
                    {
                        int Delta;
                        Delta = Data.Length - IndorigDati;
                        for (j = 0; j < Delta; j++)
                            ParzByte[j] = Data[IndorigDati++];
                        lastpacket = true;
                    }
                    WriteCharMemoryEth(AddrBase + AddrRelativo, j, ParzByte);
                    AddrRelativo += MAXLENDATI;
                    conTx++;
                    if (conTx == m_NumBlockOnEvent)
                    {
                        CalcTime = DateTime.Now - StartTime;
                        TotalTime = CalcTime.TotalMilliseconds;
                        RaiseEventTxBlock(Data.Length, AddrRelativo, TotalTime);
                        conTx = 0;
                    }

                } while (lastpacket != true);

                ReadByte(AddrBase);
                //Genero evento di fine trasferinento ultimo blocco
                CalcTime = DateTime.Now - StartTime;
                TotalTime = CalcTime.TotalMilliseconds;
                RaiseEventTxBlock(Data.Length, AddrRelativo, TotalTime);
                //Mando evento end block
                RaiseEventEndBlock(Data.Length, AddrRelativo, TotalTime);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Builds the argument from the byte total, the address offset reached and the elapsed
        /// milliseconds, and delivers it through mContext.Send, which blocks the transfer until
        /// handlers return.
        /// </summary>
        private void RaiseEventTxBlock(int Total,int Partial,double Time)
        {
            TxBlock TmpStr;
            if (OnTxBlock != null)
            {
                TmpStr = new TxBlock(Total, Partial, Time);
                mContext.Send(o => OnTxBlock(this,TmpStr), null);
            }
        }

        private void RaiseEventEndBlock(int Total, int Partial, double Time)
        {
            TxBlock TmpStr;
            if (OnEndBlock != null)
            {
                TmpStr = new TxBlock(Total, Partial, Time);
                mContext.Send(o => OnEndBlock(this, TmpStr), null);
            }
        }
        void WriteInt32MemoryEth(int Addr, int LenData, Int32[] BuffTx)
        {

            // 256 values are 1024 bytes; the length field holds the byte count, so 256 values give
            // length bytes 0x00, 0x04.
            if (LenData > 256)
                throw new Exception("MAX LEN DATA");
            byte[] Tmpr = new byte[LenData * 4];
            int i = 0;
            for (int j = 0; j < LenData; j++)
            {
                Tmpr[i] = (byte)BuffTx[j];
                Tmpr[i + 1] = (byte)(BuffTx[j] >> 8);
                Tmpr[i + 2] = (byte)(BuffTx[j] >> 16);
                Tmpr[i + 3] = (byte)(BuffTx[j] >> 24);
                i = i + 4;
            }

            try
            {
                BuffOut[0] = IDWRITEMEMORY;
                BuffOut[1] = 0x00;
                BuffOut[2] = (byte)(LenData * 4);
                BuffOut[3] = (byte)((LenData * 4) >> 8);
                BuffOut[4] = (byte)Addr;
                BuffOut[5] = (byte)(Addr >> 8);
                BuffOut[6] = (byte)(Addr >> 16);
                BuffOut[7] = (byte)(Addr >> 24);
                for (int j = 0; j < LenData * 4; j++)
                {
                    BuffOut[8 + j] = Tmpr[j];
                }

                EthPut((8 + LenData * 4), BuffOut);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }
        //END Write Functions

        //*****************************************************************************
        //NG28 code thar run on flash memory
        //*****************************************************************************



        public void OpenDeviceFlash(Int32 Addr)
        {
            // Flash calls must run as open, any number of WriteFlash calls, then close; a second
            // open throws before sending, and the flag is set only after the open request went out
            // without an exception.
            if (DeviceFlashOpen == true)
                throw new Exception("DEVICE NOT CLOSED");
            try
            {
                if (StruParNg.PortType == TpcCon.ETHERNET)
                {
                    OpenDeviceFlashEth(Addr);
                    DeviceFlashOpen = true;
                    return;
                }
                else if (StruParNg.PortType == TpcCon.RS232)
                {
                    OpenDeviceFlashRS232(Addr);
                    DeviceFlashOpen = true;
                    return;
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

            throw new Exception("NO TYPE");
        }

        private void OpenDeviceFlashRS232(Int32 Addr)
        {

            try
            {
                BuffOut[0] = IDOPENDEVICEFLASH;
                BuffOut[1] = (byte)Addr;
                BuffOut[2] = (byte)(Addr >> 8);
                BuffOut[3] = (byte)(Addr >> 16);
                BuffOut[4] = (byte)(Addr >> 24);
                // Command and address only; each frame waits for one reply byte and no data is
                // returned.
                InviaBloccoRs232(5, 0);



            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private void OpenDeviceFlashEth(Int32 Addr)
        {
            try
            {
                // Length field zero and address in bytes 4 to 7; no reply is read.
                BuffOut[0] = IDOPENDEVICEFLASH;
                BuffOut[1] = 0x00;
                BuffOut[2] = 0x00;
                BuffOut[3] = 0x00;
                BuffOut[4] = (byte)Addr;
                BuffOut[5] = (byte)(Addr >> 8);
                BuffOut[6] = (byte)(Addr >> 16);
                BuffOut[7] = (byte)(Addr >> 24);

                EthPut(8, BuffOut);



            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void CloseDeviceFlash()
        {
            if (DeviceFlashOpen == false)
                throw new Exception("DEVICE NOT OPEN");
            try
            {
                if (StruParNg.PortType == TpcCon.ETHERNET)
                {
                    // The flag is cleared before the close request is sent, so even if it throws
                    // the session counts as closed and a new OpenDeviceFlash is allowed.
                    DeviceFlashOpen = false;
                    CloseDeviceFlashEth();
                    return;
                }
                else if (StruParNg.PortType == TpcCon.RS232)
                {
                    DeviceFlashOpen = false;

                    CloseDeviceFlashRS232();
                    return;
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

            throw new Exception("NO TYPE");
        }

        public void AutostartFlashPgm(Int32 Addr)
        {
            // RS232 throws at once and any other PortType reaches NO TYPE; the request carries the
            // address in bytes 4 to 7 and no reply is read.
            if (StruParNg.PortType == TpcCon.RS232)
                throw new Exception("FUNCTION NOT VALID FOR RS232");
            try
            {
                if (StruParNg.PortType == TpcCon.ETHERNET)
                {

                    BuffOut[0] = IDAUTOSTARTPGM;
                    BuffOut[1] = 0x00;
                    BuffOut[2] = 0x00;
                    BuffOut[3] = 0x00;
                    BuffOut[4] = (byte)Addr;
                    BuffOut[5] = (byte)(Addr >> 8);
                    BuffOut[6] = (byte)(Addr >> 16);
                    BuffOut[7] = (byte)(Addr >> 24);

                    EthPut(8, BuffOut);
                    return;

                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

            throw new Exception("NO TYPE");
        }

        private void CloseDeviceFlashRS232()
        {
            try
            {
                BuffOut[0] = IDCLOSEDEVICEFLASH;

                // The request is the single command byte; LenRx 1 makes the final frame expect
                // SYNC, one status byte and a checksum, and only the status byte is returned.
                byte[] Risposta = InviaBloccoRs232(1, 1);
                if (Risposta.Length == 0)
                    throw new Exception("ERROR CLOSE DEVICE FLASH");
                // Status 0 returns; each listed code throws its own message, and any other value
                // falls through and returns normally.
                if (Risposta[0] == 0)
                    return;
                if (Risposta[0] == INTPC296ERRORWRITEFLASH)
                    throw new Exception("ERROR WRITE FLASH");
                if (Risposta[0] == INTPC296ERROROWERFLOWFLASH)
                    throw new Exception("ERROR OVERFLOAW FLASH");
                if ((Risposta[0] == INTPC296ERRORALLOCFLASH) || (Risposta[0] == INTPC296ERRORALLOC1FLASH))
                    throw new Exception("ERROR ALLOCATION FLASH");
                if (Risposta[0] == INTPC296ERRORCONDFLASH)
                    throw new Exception("ERROR MULTICONDIVISION FLASH");



            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private void CloseDeviceFlashEth()
        {
            try
            {

                BuffOut[0] = IDCLOSEDEVICEFLASH;
                BuffOut[1] = 0x00;
                BuffOut[2] = 0x00;
                BuffOut[3] = 0x00;
                BuffOut[4] = 0x00;
                BuffOut[5] = 0x00;
                BuffOut[6] = 0x00;
                BuffOut[7] = 0x00;

                EthPut(8, BuffOut);
                // Unlike the other Ethernet writes, the flash close waits for a one-byte status,
                // which EthRead delivers or throws on.
                byte[] Risposta = EthRead(1);

                if (Risposta.Length == 0)
                    throw new Exception("ERROR CLOSE DEVICE FLASH");
                if (Risposta[0] == 0)
                    return;
                if (Risposta[0] == INTPC296ERRORWRITEFLASH)
                    throw new Exception("ERROR WRITE FLASH");
                if (Risposta[0] == INTPC296ERROROWERFLOWFLASH)
                    throw new Exception("ERROR OVERFLOAW FLASH");
                if ((Risposta[0] == INTPC296ERRORALLOCFLASH) || (Risposta[0] == INTPC296ERRORALLOC1FLASH))
                    throw new Exception("ERROR ALLOCATION FLASH");
                if (Risposta[0] == INTPC296ERRORCONDFLASH)
                    throw new Exception("ERROR MULTICONDIVISION FLASH");


            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void WriteFlash(int LenData, byte[] BuffTx)
        {
            // Needs an open flash session; the write request carries no address, which only
            // OpenDeviceFlash sends.
            if (DeviceFlashOpen == false)
                throw new Exception("DEVICE NOT OPEN");
            try
            {
                if (StruParNg.PortType == TpcCon.ETHERNET)
                {
                    WriteFlashEth(LenData, BuffTx);
                    return;
                }
                else if (StruParNg.PortType == TpcCon.RS232)
                {
                    WriteFlashRS232(LenData, BuffTx);
                    return;
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

            throw new Exception("NO TYPE");
        }

        private void WriteFlashRS232(int LenData, byte[] BuffTx)
        {
            if (LenData > RS232_MAX_LEN_DATI)
                throw new Exception("MAX LEN DATA");
            try
            {
                // Command, four zero bytes where other requests carry an address, then up to 300
                // data bytes; the status reply is checked with the same table as a flash close,
                // empty-reply message included.
                BuffOut[0] = IDWRITEFLASH;
                BuffOut[1] = 0x00;
                BuffOut[2] = 0x00;
                BuffOut[3] = 0x00;
                BuffOut[4] = 0x00;
                for (int i = 0; i < LenData; i++)
                {
                    BuffOut[5 + i] = BuffTx[i];
                }

                byte[] Risposta = InviaBloccoRs232(5 + LenData, 1);
                if (Risposta.Length == 0)
                    throw new Exception("ERROR CLOSE DEVICE FLASH");
                if (Risposta[0] == 0)
                    return;
                if (Risposta[0] == INTPC296ERRORWRITEFLASH)
                    throw new Exception("ERROR WRITE FLASH");
                if (Risposta[0] == INTPC296ERROROWERFLOWFLASH)
                    throw new Exception("ERROR OVERFLOAW FLASH");
                if ((Risposta[0] == INTPC296ERRORALLOCFLASH) || (Risposta[0] == INTPC296ERRORALLOC1FLASH))
                    throw new Exception("ERROR ALLOCATION FLASH");
                if (Risposta[0] == INTPC296ERRORCONDFLASH)
                    throw new Exception("ERROR MULTICONDIVISION FLASH");


            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private void WriteFlashEth(int LenData, byte[] BuffTx)
        {
            if (LenData > MAXLENDATI)
                throw new Exception("MAX LEN DATA");
            try
            {
                // Length in bytes 2 and 3, zero address bytes, data from offset 8; 1024 bytes give
                // length bytes 0x00, 0x04.
                BuffOut[0] = IDWRITEFLASH;
                BuffOut[1] = 0x00;
                BuffOut[2] = (byte)(LenData);
                BuffOut[3] = (byte)(LenData >> 8);
                BuffOut[4] = 0x00;
                BuffOut[5] = 0x00;
                BuffOut[6] = 0x00;
                BuffOut[7] = 0x00;

                for (int i = 0; i < LenData; i++)
                {
                    BuffOut[8 + i] = BuffTx[i];
                }

                EthPut(8 + LenData, BuffOut);
                byte[] Risposta = EthRead(1);

                if (Risposta.Length == 0)
                    throw new Exception("ERROR CLOSE DEVICE FLASH");
                if (Risposta[0] == 0)
                    return;
                if (Risposta[0] == INTPC296ERRORWRITEFLASH)
                    throw new Exception("ERROR WRITE FLASH");
                if (Risposta[0] == INTPC296ERROROWERFLOWFLASH)
                    throw new Exception("ERROR OVERFLOAW FLASH");
                if ((Risposta[0] == INTPC296ERRORALLOCFLASH) || (Risposta[0] == INTPC296ERRORALLOC1FLASH))
                    throw new Exception("ERROR ALLOCATION FLASH");
                if (Risposta[0] == INTPC296ERRORCONDFLASH)
                    throw new Exception("ERROR MULTICONDIVISION FLASH");


            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Sends Nparam parameters to Addr and returns Nret reply bytes; with Nret 0 RS232 returns
        /// null, while Ethernet raises Nret to 1 and returns that one byte.
        /// </summary>
        public byte[] CallIfs(int Addr, byte Nret, byte Nparam, byte[] Parametri, byte[] TipoParam)
        {
            try
            {
                if (StruParNg.PortType == TpcCon.ETHERNET)
                    return CallIfsEth(Addr, Nret, Nparam, Parametri, TipoParam);
                else if (StruParNg.PortType == TpcCon.RS232)
                    return CallIfsRS232(Addr, Nret, Nparam, Parametri, TipoParam);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }

            throw new Exception("NO TYPE");
        }

        //CallIfs via RS232
        private byte[] CallIfsRS232(int Addr, byte Nret, byte Nparam, byte[] Parametri, byte[] TipoParam)
        {
            try
            {
                int Indice = 0;
                BuffOut[Indice++] = IDCALLIFS;
                BuffOut[Indice++] = (byte)Addr;
                BuffOut[Indice++] = (byte)(Addr >> 8);
                BuffOut[Indice++] = (byte)(Addr >> 16);
                BuffOut[Indice++] = (byte)(Addr >> 24);

                int Indvar = 0;
                // TipoParam 4 copies four bytes and any other value eight, while the read position
                // advances by the TipoParam value itself; TipoParam 4, 8 with 12 bytes of
                // Parametri copies bytes 0 to 3, then 4 to 11.
                for (int i = 0; i < Nparam; i++)
                {
                    if (TipoParam[i] == 0x04)       //INT32
                    {
                        BuffOut[Indice++] = Parametri[Indvar];
                        BuffOut[Indice++] = Parametri[Indvar + 1];
                        BuffOut[Indice++] = Parametri[Indvar + 2];
                        BuffOut[Indice++] = Parametri[Indvar + 3];

                    }
                    else                            //Double
                    {
                        BuffOut[Indice++] = Parametri[Indvar];
                        BuffOut[Indice++] = Parametri[Indvar + 1];
                        BuffOut[Indice++] = Parametri[Indvar + 2];
                        BuffOut[Indice++] = Parametri[Indvar + 3];
                        BuffOut[Indice++] = Parametri[Indvar + 4];
                        BuffOut[Indice++] = Parametri[Indvar + 5];
                        BuffOut[Indice++] = Parametri[Indvar + 6];
                        BuffOut[Indice++] = Parametri[Indvar + 7];
                    }
                    Indvar = Indvar + TipoParam[i];
                }
                // No length field is sent; Nret becomes LenRx, so the final reply must be SYNC,
                // Nret bytes and a checksum, and with Nret 0 every frame waits for one byte.
                byte[] TmpRet = InviaBloccoRs232(Indice, Nret);
                //Ok, se risposta bisogna ritornarla
                if (Nret > 0)
                    return TmpRet;
                else
                    return null;


            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        //CallIfs via Ethernet
        private byte[] CallIfsEth(int Addr, byte Nret, byte Nparam, byte[] Parametri, byte[] TipoParam)
        {
            try
            {
                // The reply is always read, so Nret 0 becomes 1; header byte 2 carries the count
                // and byte 3 is zero.
                if (Nret == 0)
                    Nret = 1;
                int Indice = 0;
                BuffOut[Indice++] = IDCALLIFS;
                BuffOut[Indice++] = 0;
                BuffOut[Indice++] = Nret;
                BuffOut[Indice++] = 00;
                BuffOut[Indice++] = (byte)Addr;
                BuffOut[Indice++] = (byte)(Addr >> 8);
                BuffOut[Indice++] = (byte)(Addr >> 16);
                BuffOut[Indice++] = (byte)(Addr >> 24);
                int Indvar = 0;
                // Same parameter packing as the RS232 version, written after the eight-byte
                // header.
                for (int i = 0; i < Nparam; i++)
                {
                    if (TipoParam[i] == 0x04)       //INT32
                    {
                        BuffOut[Indice++] = Parametri[Indvar];
                        BuffOut[Indice++] = Parametri[Indvar + 1];
                        BuffOut[Indice++] = Parametri[Indvar + 2];
                        BuffOut[Indice++] = Parametri[Indvar + 3];

                    }
                    else                            //Double
                    {
                        BuffOut[Indice++] = Parametri[Indvar];
                        BuffOut[Indice++] = Parametri[Indvar + 1];
                        BuffOut[Indice++] = Parametri[Indvar + 2];
                        BuffOut[Indice++] = Parametri[Indvar + 3];
                        BuffOut[Indice++] = Parametri[Indvar + 4];
                        BuffOut[Indice++] = Parametri[Indvar + 5];
                        BuffOut[Indice++] = Parametri[Indvar + 6];
                        BuffOut[Indice++] = Parametri[Indvar + 7];
                    }
                    Indvar = Indvar + TipoParam[i];
                }


                EthPut(Indice, BuffOut);
                // Blocks until exactly Nret bytes arrive or the socket receive timeout expires.
                byte[] TmpRet = EthRead(Nret);
                return TmpRet;

            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new Exception(ex.Message);
            }
        }
        //End CallIFs Eth

        protected override void Dispose(bool disposing)
        {
            // The container's components are disposed first; the link is closed only if Connect
            // succeeded at least once.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && OpenConnect != NO_COMM)
                Close();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
