/*
 * Runs a request/response link to a device over a serial port through one shared instance. Open
 * configures the port at 115200 baud, 8 data bits, no parity and one stop bit, then starts a
 * background reader thread. The reader passes each incoming byte to Protocol.Decode. It stores
 * NAKs and matching replies in a lock-guarded shared response and signals mreReceive. Unsolicited
 * log and event frames go to UnsolicitedLog subscribers asynchronously. SendAndReceive encodes a
 * frame, writes it up to three times and waits 500 ms each time for that signal. Progress is
 * reported as short status strings through StatusChanged.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using static Manhattan_Control_Panel.Protocol;

namespace Manhattan_Control_Panel {
    /// <summary>
    /// Pairs an acknowledgement code with payload bytes; the one-argument constructor supplies an
    /// empty array rather than null.
    /// </summary>
    public struct RESPONSE {
        public Ack ack;
        public byte[] data;

        public RESPONSE(Ack ack) {
            this.ack = ack;
            this.data = new byte[0];
        }

        public RESPONSE(Ack ack, byte[] data) {
            this.ack = ack;
            this.data = data;
        }
    }

    public class CommPort  : Protocol {
    public delegate void StatusChangedEventHandler(string status);
    public StatusChangedEventHandler StatusChanged;

    public delegate void DataReceivedEventHandler(Ack ack, byte[] data);
    public DataReceivedEventHandler UnsolicitedLog;

    /// <summary>
    /// Written by the reader thread and read by SendAndReceive, always under objlock, since the two
    /// run on different threads.
    /// </summary>
    private RESPONSE response;
    Thread _readThread;
    SerialPort sPort = null;

    private object objlock = new object();
    /// <summary>
    /// Set by the reader when it stores a reply, a NAK or a read error; SendAndReceive resets it
    /// before each exchange.
    /// </summary>
    ManualResetEvent mreReceive = new ManualResetEvent(false);
    /// <summary>
    /// Signalled means no reader is running: it starts set, Open resets it when starting the
    /// reader, and StopReading sets it again.
    /// </summary>
    ManualResetEvent mreTerminate = new ManualResetEvent(true);
    /// <summary>
    /// When reset by a non-verbose SendAndReceive, the reader stops forwarding NAK and unsolicited
    /// frames to UnsolicitedLog; the setting lasts until the next call.
    /// </summary>
    ManualResetEventSlim mreVerbose = new ManualResetEventSlim(true);

    /// <summary>
    /// Starts as -1 so no reply can match before the first send; a reply matches when its code
    /// equals the command with bit 0 set, e.g. command 0x10 expects 0x11.
    /// </summary>
    Cmd lastCmd = (Cmd)(-1);
    private CommPort() {
        sPort = new SerialPort();
        _readThread = null;
    }
     //Singleton (Instance-based) Pattern
    public static CommPort Instance {
        get;
    }

    /// <summary>
    /// The private constructor and this static initializer make Instance the only object, created
    /// once before first use.
    /// </summary>
    static CommPort() {
        Instance = new CommPort();
    }

    private void StopReading() {
        // Acts only while a reader is running, so calling Close on an already closed port does not
        // block.
        if ((mreTerminate.WaitOne(0) == false) && (_readThread != null)) {
            mreTerminate.Set();
            // Open resets the signal at once, so the reader must be gone before a new one starts.
            _readThread.Join();
            _readThread = null;
        }
    }

    private void InvokeUnsolicitedLog(Ack ack, byte[] data) {
        if (UnsolicitedLog != null) {
            Delegate[] invkList = UnsolicitedLog.GetInvocationList();

            for (int i = 0; i < invkList.Count(); i++) {
                ((DataReceivedEventHandler)invkList[i]).BeginInvoke(ack, data, new AsyncCallback(EndAsyncEvent), null);
            }
        }
    }

    private void EndAsyncEvent(IAsyncResult iar) {
        // Recovers the delegate from the async result to complete the call with EndInvoke; an
        // exception thrown by a handler is swallowed here.
        var ar = (System.Runtime.Remoting.Messaging.AsyncResult)iar;
        var handler = (DataReceivedEventHandler)ar.AsyncDelegate;
        try {
            handler.EndInvoke(iar);
        } catch {
        }
    }

    /// <summary>   Thread to handle incoming data. This thread loops until stopped or port is closed </summary>
    private void ReadPortThread() {
        // While the port is closed the loop sleeps 50 ms per pass instead of spinning.
        while (mreTerminate.WaitOne(0) == false) {
            // Check if port is open
            if (sPort.IsOpen) {
                // Try to read all available bytes
                try {
                    // Only the bytes counted at this moment are read; later arrivals are picked up
                    // on the next pass.
                    int bytes_to_read = sPort.BytesToRead;

                    while (bytes_to_read-- > 0) {
                        var response = Protocol.Decode(sPort.ReadByte());

                        // Only a non-null, non-empty Decode result is treated as a frame, and its
                        // first byte is the acknowledgement code.
                        if (response != null && response.Length > 0) {
                            var ack = (Ack)response[0];

                            if (ack == Ack.NAK) {
                                if (mreVerbose.IsSet) {
                                    InvokeUnsolicitedLog(ack, response.Skip(1).ToArray());
                                }
                                lock (objlock) {
                                    this.response = new RESPONSE(Ack.NAK);
                                }
                                mreReceive.Set();
                            }
                            else if (ack == Ack.ACK_UNSOLICITED_LOG || ack == Ack.ACK_UNSOLICITED_EVT) {
                                if (mreVerbose.IsSet) {
                                    InvokeUnsolicitedLog(ack, response.Skip(1).ToArray());
                                }
                            }
                            else if ((int)ack == ((int)lastCmd | 0x01)) {
                                lock (objlock) {
                                    this.response = new RESPONSE(ack, response.Skip(1).ToArray());
                                }
                                mreReceive.Set();
                            }
                        }
                    }
                }
                catch {
                    // Sth went wrong!!
                    StatusChanged?.Invoke("error");
                    // A read failure stores ACK_EMPTY and wakes the sender, which does not count
                    // it as a reply and resends the frame.
                    lock (objlock) {
                        this.response = new RESPONSE(Ack.ACK_EMPTY);
                    }
                    mreReceive.Set();
                }
            }
            else {
                Thread.Sleep(50);
            }
        }
    }

    public void Open(string portName) {
        // Close stops the reader first. An unknown port name then leaves everything closed without
        // raising a status.
        Close();

        if (!SerialPort.GetPortNames().Contains(portName)) {
            return;
        }

        try {
            sPort.PortName = portName;
            sPort.BaudRate = 115200;
            sPort.Parity = Parity.None;
            sPort.DataBits = 8;
            sPort.StopBits = StopBits.One;
            sPort.Handshake = Handshake.None;
            sPort.ReadTimeout = 50;
            sPort.WriteTimeout = 50;
            sPort.Open();

            // A new reader starts only when none is running, so repeated Opens never create two
            // readers.
            if (mreTerminate.WaitOne(0)) {
                mreTerminate.Reset();
                _readThread = new Thread(ReadPortThread);
                _readThread.Start();
            }

            if (sPort.IsOpen) {
                StatusChanged?.Invoke("open");
            }
            else {
                StatusChanged?.Invoke("close");
            }
        }
        catch {
            StatusChanged?.Invoke("error");
        }
    }

    public void Close() {
        // The reader is joined before the port is closed; "close" is reported even if nothing was
        // open.
        StopReading();

        sPort.Close();

        StatusChanged?.Invoke("close");
    }

    public bool IsOpen {
        get { return sPort.IsOpen; }
    }

    public string[] GetAvailablePorts() {
        return SerialPort.GetPortNames();
    }

    public RESPONSE SendAndReceive(Cmd cmd, bool verbose = true) {
        return SendAndReceive(cmd, new byte[0], verbose);
    }

    /// <summary>
    /// Returns ACK_EMPTY if the port cannot be opened or written, NAK or the matching reply when
    /// one arrives, and ACK_TIMEOUT otherwise.
    /// </summary>
    public RESPONSE SendAndReceive(Cmd cmd, byte[] data, bool verbose = true) {
        if (verbose) {
            mreVerbose.Set();
        }
        else {
            mreVerbose.Reset();
        }

        if (verbose) {
            StatusChanged?.Invoke("wait");
        }

        if (!IsOpen) {
            // Reopens with the last configured port name, which Open checks against the ports
            // present.
            Open(sPort.PortName);
        }

        if (!IsOpen) {
            if (verbose) {
                StatusChanged?.Invoke("error");
            }
            return new RESPONSE(Ack.ACK_EMPTY);
        }

        //Build frame
        byte[] frame = Encode(cmd, data);

        //create buffer for receiving data
        // Mono's ReadExisting throws TimeoutException when nothing is waiting.
        try {
            // Discards any bytes still buffered, so stale input is not taken as the reply to this
            // command.
            sPort.ReadExisting();
        }
        catch (TimeoutException) {
        }
        // Reset, lastCmd and the cleared response are set before the first write, so an earlier
        // signal or reply cannot be taken for this command.
        mreReceive.Reset();
        lastCmd = cmd;
        lock (objlock) {
            response = new RESPONSE(Ack.ACK_EMPTY);
        }

        //Send and receive
        for (int i = 0; i < 3; i++) {
            try {
                sPort.Write(frame, 0, frame.Length);
            }
            catch {
                if (verbose) {
                    StatusChanged?.Invoke("error");
                }
                return new RESPONSE(Ack.ACK_EMPTY);
            }

            // WaitAny returns 0 only for mreReceive. A termination signal or a 500 ms timeout
            // counts as a failed attempt, and the frame is written again.
            if (WaitHandle.WaitAny(new WaitHandle[] { mreReceive, mreTerminate }, 500) == 0) {
                RESPONSE rsp;

                lock (objlock) {
                    rsp = response;
                }

                if (rsp.ack == Ack.NAK) {
                    if (verbose) {
                        StatusChanged?.Invoke("nak");
                    }
                    return rsp;
                }

                if ((int)rsp.ack == ((int)lastCmd | 0x01)) {
                    if (verbose) {
                        StatusChanged?.Invoke("ack");
                    }
                    return rsp;
                }

                if (rsp.ack == Ack.ACK_IN_PROGRESS) {
                    // Sets i to 0, which the loop then increments to 1, so an in-progress reply
                    // leaves two more sends.
                    i = 0;
                }
            }
        }

        if (verbose) {
            // Unlike the reader's forwarding, this timeout notice is invoked synchronously on the
            // caller's thread.
            UnsolicitedLog?.Invoke(Ack.ACK_TIMEOUT, new byte[0]);
        }

        return new RESPONSE(Ack.ACK_TIMEOUT);
    }
}
}
