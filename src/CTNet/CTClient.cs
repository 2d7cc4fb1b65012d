/*
 * Connects to a local TCP server on the loopback port read from a port file. It exchanges
 * length-prefixed JSON CTMessage objects with that server and turns incoming commands into
 * CtClientEvent notifications. StartClient must run first: it connects, sends Connect, then waits
 * for a ConnectAck that ProcessMessage signals through receiveMsgDone. After that, ReceiveAsync,
 * InitAsyncReadCallback and AsyncReadCallback form a loop that reads a 4-byte length, then the
 * body, dispatches the message and rearms. The socket, port and several paths are static, so every
 * CTClient instance shares them, and VSCFileInfo checks a chosen file path and derives the paths
 * the client copies in SetFileInfo.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System.Text.RegularExpressions;
using WindowsUtilities;

namespace CTNet{
    /// <summary>
    /// Outgoing calls check the connection and drop the request silently when it is down. Incoming
    /// messages are handled on socket callback threads, so CtClientEvent handlers for them run off
    /// the thread that called StartClient.
    /// </summary>
    public class CTClient
    {
        private static bool bExiting = false;
        /// <summary>
        /// Set once a ConnectAck from a sender whose Id starts with VSC arrives. Until then
        /// AsyncReadCallback clears receiveMsgDone after each message, so only the ack can release
        /// StartClient.
        /// </summary>
        private static bool bConnected = false;

        /// <summary>
        /// Loopback port parsed from the port file by ReadPortNumber; it is 0 when parsing fails.
        /// </summary>
        private static int port = 0;
        /// <summary>
        /// The one socket every send and receive uses; StartClient replaces it on each call.
        /// </summary>
        private static Socket client = null;

        public event EventHandler<CtClientArgs> CtClientEvent;
        /// <summary>
        /// True while the file reported by the server differs from vscFile, or the tracked file was
        /// closed. ProcessMessage flips it and raises docLock or docUnLock only when the value
        /// changes.
        /// </summary>
        public bool vscodeLock;
        /// <summary>
        /// Current box selection destination; it starts off. SendBoxSelections and the box-sets,
        /// BoxSelOff and Disconnect handlers all branch on it.
        /// </summary>
        public boxSelDest boxSelClient;
        /// <summary>
        /// Written by ConnectCallback before it sets connectDone, so StartClient reads the outcome
        /// of the connect it has just waited for.
        /// </summary>
        public bool connException;
        public VSCFileInfo vscFileInfo;

        /// <summary>
        /// Public and static, so it holds the upper-cased name from the last SetFileInfo call by
        /// any instance.
        /// </summary>
        public static string vscFileNameNoExt = null;
        /// <summary>
        /// Full path of the tracked file, lower-cased, compared against each normalized incoming
        /// FileName.
        /// </summary>
        public string vscFile;
        private static string workFile = null;
        private static string workFolder = null;
        public  string zipFile;
        private static string portFile = null;

        private static IntPtr _hWnd = IntPtr.Zero;
        private static CTMessage gMsg = new CTMessage();

        // ManualResetEvent instances signal completion.  
        private static ManualResetEvent allDone = new ManualResetEvent(false);
        private static ManualResetEvent msgDone = new ManualResetEvent(false);
        /// <summary>
        /// Set after every completed send. StartClient resets it before connecting so that its
        /// 10-second wait covers the Connect message.
        /// </summary>
        private static ManualResetEvent sendMsgDone = new ManualResetEvent(false);
        /// <summary>
        /// Set by a ConnectAck in ProcessMessage or by StopClient; StartClient waits on it for up
        /// to 30 seconds.
        /// </summary>
        private static ManualResetEvent receiveMsgDone = new ManualResetEvent(false);
        private static ManualResetEvent sendDone = new ManualResetEvent(false);
        /// <summary>
        /// Set by ConnectCallback on success and on failure alike, so StartClient's untimed wait
        /// ends once the connect attempt completes.
        /// </summary>
        private static ManualResetEvent connectDone = new ManualResetEvent(false);
        private static ManualResetEvent connectAckDone = new ManualResetEvent(false);

        /// <summary>
        /// Starts with box selection off and copies the Tmp paths, port file included, exactly as
        /// the last VerifyFileInfo left them. A null fileTmp makes GetFullPath throw out of the
        /// constructor.
        /// </summary>
        public CTClient(VSCFileInfo vscodeFileInfo)
        {
            boxSelClient = boxSelDest.off;
            vscFileInfo = vscodeFileInfo;
            SetFileInfo(true);
        }

        /// <summary>
        /// Copies the Tmp fields into the client, most of them into static fields. vscFile is
        /// normalized with GetFullPath and ToLower, the same way ProcessMessage normalizes incoming
        /// names, so the string comparisons line up. Passing false for doPortFile keeps the current
        /// portFile.
        /// </summary>
        private void SetFileInfo(bool doPortFile)
        {
            vscFile = Path.GetFullPath(vscFileInfo.fileTmp).ToLower();
            vscFileNameNoExt = vscFileInfo.fileNameNoExtTmp;
            workFolder = vscFileInfo.workFolderTmp;     // (must VerifyFileInfo first)
            workFile = vscFileInfo.workFileTmp;
            zipFile = vscFileInfo.zipFileTmp;           // (must VerifyFileInfo first)
            if (doPortFile) {
                portFile = vscFileInfo.portFileTmp;
            }
        }

        /// <summary>
        /// Raises CtClientEvent on the calling thread, which is a socket callback thread for
        /// received messages; with no subscribers nothing happens.
        /// </summary>
        protected virtual void OnCtClientEvent(CtClientArgs e)
        {
            if (CtClientEvent != null)
                CtClientEvent(this, e);
        }

        /// <summary>
        /// Tells the server that box selection for the given destination is off. Only chkBoxCtrl
        /// and dfRetriever have commands; other values send nothing, and boxSelClient itself is
        /// left unchanged.
        /// </summary>
        public void BoxSelOff(boxSelDest boxSelDest)
        {

            if (client != null && client.Connected)
            {
                bool foundAVar = true;
                CTMessage reply = new CTMessage();

                switch (boxSelDest)
                {
                    case boxSelDest.chkBoxCtrl:
                        reply.Command = "CHBoxSelOffCBC";
                        break;
                    case boxSelDest.dfRetriever:
                        reply.Command = "CHBoxSelOffDFR";
                        break;
                    default:
                        foundAVar = false;
                        break;
                }

                if (foundAVar)
                {
                    SendAsync(reply);
                }
            }
        }

        /// <summary>
        /// Reports Socket.Connected, which reflects the state as of the last socket operation
        /// rather than probing the server.
        /// </summary>
        public bool IsConnected()
        {
            bool result = false;

            if (client != null && client.Connected)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Sets receiveMsgDone first, so any wait on it is released, then shuts the socket down;
        /// errors from shutdown or close are ignored.
        /// </summary>
        public void StopClient()
        {
            bExiting = true;
            receiveMsgDone.Set();

            if (client != null && client.Connected)
            {
                try
                {
                    client.Shutdown(SocketShutdown.Both);
                    client.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs the handshake synchronously: it reads the port, connects to loopback, sends
        /// Connect, arms the receive loop, then waits for the ConnectAck. Each path ends by raising
        /// CtClientEvent, with connected only when the ack arrives within 30 seconds and
        /// connectFail otherwise; failures also show a message box. After the untimed connect wait,
        /// the caller can be blocked for about 40 more seconds.
        /// </summary>
        public void StartClient()
        {
            CtClientArgs args = new CtClientArgs();

            if (!ReadPortNumber())
            {
                MessageBox.Show("  Could not read .calctool port number file.\n\n" +
                    "  Calc Helper launch will be aborted.",
                    "Calc Tool Server Connection Error:",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                args.eventType = ctEvent.connectFail;
                OnCtClientEvent(args);
                return;
            }

            try 
            {
                // Always the loopback address; only the port comes from the file.
                IPAddress ipAddress = IPAddress.Loopback;
                IPEndPoint remoteEP = new IPEndPoint(ipAddress, port);

                // Create a TCP/IP socket.  
                client = new Socket(ipAddress.AddressFamily,
                    SocketType.Stream, ProtocolType.Tcp);

                // Signals left set by an earlier StartClient are cleared, so the waits below are
                // for this connection.
                connectDone.Reset();
                sendMsgDone.Reset();
                connException = false;

                // Connect to the remote endpoint.  
                client.BeginConnect(remoteEP,
                    new AsyncCallback(ConnectCallback), client);
                connectDone.WaitOne();

                if (connException)
                {
                    args.eventType = ctEvent.connectFail;
                    OnCtClientEvent(args);
                    return;
                }

                // sendMsgDone is set by any completed send; Connect is the first on this socket.
                SendConnectMsg();

                // SendCallback sets sendMsgDone once the Connect bytes are sent. A failed send
                // only logs, so this wait then times out after 10 seconds.
                if(!sendMsgDone.WaitOne(10000))
                {
                    MessageBox.Show("  Timed out connecting to Calc Tool Server\n" +
                        "  while executing sendMsgDone.WaitOne(10000)\n\n" +
                        "  Calc Helper launch will be aborted.",
                        "Calc Tool Server Connection Error:",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    args.eventType = ctEvent.connectFail;
                    OnCtClientEvent(args);
                    return;
                }

                // Reset before arming the receive loop, so only a later ConnectAck, which
                // ProcessMessage turns into Set, ends the 30-second wait.
                receiveMsgDone.Reset();
                ReceiveAsync(client);

                if(receiveMsgDone.WaitOne(30000))
                {
                    args.eventType = ctEvent.connected;
                }
                else
                {
                    MessageBox.Show("  Timed out connecting to Calc Tool Server\n" +
                        "  while executing receiveMsgDone.WaitOne(30000)\n\n" +
                        "  Calc Helper launch will be aborted.",
                        "Calc Tool Server Connection Error:",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    args.eventType = ctEvent.connectFail;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(),
                    "Calc Tool Server Connection Error:",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                args.eventType = ctEvent.connectFail;
                OnCtClientEvent(args);
                return;
            }

            OnCtClientEvent(args);
        }

        /// <summary>
        ///  Sets the VS Code Window as the foreground window 
        ///  and gives it focus.
        /// </summary>
        public void SetVscodeFocus()
        {
            // Takes the last backslash-separated segment as the folder name; with no backslash,
            // LastIndexOf gives -1 and the whole string is kept. For workFolder C:\work\proj and
            // workFile abcd1234.js, the caption sought is abcd1234.js - proj - Visual Studio Code.
            string workFolderName = workFolder.Substring(workFolder.LastIndexOf('\\') + 1);
            string vscCaptionStr = string.Format("{0} - {1} - Visual Studio Code", workFile, workFolderName);

            try
            {
                IEnumerable<IntPtr> Windows = WinUtils.FindWindowsWithText(vscCaptionStr);

                // Only the first matching window is brought forward; no match shows a warning
                // instead of throwing.
                if(Windows.Count() > 0)
                {
                    WinUtils.SetForegroundWindow(Windows.ElementAt(0));
                }
                else
                {
                    MessageBox.Show(
                        string.Format("  Could not set Visual Studio Code Focus for:\n\n  {0}\n\n" +
                            "  You will need to manually mouse click the\n" +
                            "  Visual Studio Code window to give it focus.",
                            vscCaptionStr),
                        "SetVscodeFocus() Error:",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(),
                    "CTClient-SetVscodeFocus():",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Focuses the editor window before the InsertSnippet command is sent; nothing happens
        /// while disconnected.
        /// </summary>
        public void InsertSnippet(string snipName)
        {
            if (client != null && client.Connected)
            {
                CTMessage reply = new CTMessage();

                reply.Command = "InsertSnippet";
                reply.Data = snipName;
                SetVscodeFocus();
                SendAsync(reply);
            }
        }

        /// <summary>
        /// Routes a box selection by boxSelClient. The two tool destinations get the text in Data
        /// along with the file path. The document destination puts it on the clipboard, focuses the
        /// editor and sends only the BoxSelDOC command.
        /// </summary>
        public void SendBoxSelections(string boxSel)
        {
            if(client != null && client.Connected)
            {
                CTMessage reply = new CTMessage();

                switch (boxSelClient)
                {
                    case boxSelDest.chkBoxCtrl:
                        reply.Command = "BoxSelCBC";
                        reply.FileName = vscFile;
                        reply.Data = boxSel;
                        break;
                    case boxSelDest.dfRetriever:
                        reply.Command = "BoxSelDFR";
                        reply.FileName = vscFile;
                        reply.Data = boxSel;
                        break;
                    case boxSelDest.document:
                        reply.Command = "BoxSelDOC";
                        Clipboard.SetText(boxSel, System.Windows.Forms.TextDataFormat.Text);
                        SetVscodeFocus();
                        break;
                    // case boxSelDest.off: do nothing.
                }

                SendAsync(reply);
            }
        }

        /// <summary>
        /// Types the opening characters of a grouping into the focused editor using key strings
        /// with each character inside braces. Any other grpKey does nothing, not even a focus
        /// change. Unlike the other senders, it does not check the connection.
        /// </summary>
        public void SendGroupingKey(string grpKey)
        {
            bool foundAVar = true;
            String keySel = "";

            // ${expression}
            // {expression}
            // (expression)
            // [expression]

            switch(grpKey)
            {
                case "${":
                    keySel = "{$}{{}";
                    break;
                case "{":
                    keySel = "{{}";
                    break;
                case "(":
                    keySel =  "{(}";
                    break;
                case "[":
                    keySel = "{[}";
                    break;
                default:
                    foundAVar = false;
                    break;
            }

            if (foundAVar)
            {
                SetVscodeFocus();
                WinUtils.SendKeys(keySel);
            }
        }

        /// <summary>
        /// Puts codeStr on the clipboard and focuses the editor before sending, so both are in
        /// place when the command goes out. Data is ToFirstLine only when the find widget is to
        /// close and scrollFirstLine is set; plain GotoCode carries no Data.
        /// </summary>
        public void GotoCode(bool closeFindWidget, bool scrollFirstLine, string codeStr)
        {
            if (client != null && client.Connected)
            {
                CTMessage reply = new CTMessage();

                if (closeFindWidget)
                {
                    reply.Command = "GotoCodeCloseFind";
                    reply.Data = scrollFirstLine ? "ToFirstLine" : "";
                }
                else 
                {
                    reply.Command = "GotoCode";
                }

                Clipboard.SetText(codeStr, System.Windows.Forms.TextDataFormat.Text);
                SetVscodeFocus();
                SendAsync(reply);
            }
        }

        /// <summary>
        /// The first message on a new connection; StartClient waits for its send to complete and
        /// then for the server's ConnectAck.
        /// </summary>
        public void SendConnectMsg()
        {
            CTMessage reply = new CTMessage();

            reply.Command = "Connect";
            SendAsync(reply);
        }

        /// <summary>
        /// Only BoxAddDelAck is recognized; any other msgType sends nothing.
        /// </summary>
        public void SendMessage(string msgType)
        {
            if (msgType == "BoxAddDelAck")
            {
                CTMessage msg = new CTMessage();
                msg.Command = "BoxAddDelAck";
                SendAsync(msg);
            }
        }

        /// <summary>
        /// Frames each message as a 4-byte native-endian length followed by UTF-8 JSON, the layout
        /// InitAsyncReadCallback expects. Id is always stamped "CH" to identify this side. Silently
        /// drops the message when not connected.
        /// </summary>
        public void SendAsync(CTMessage msg)
        {
            if (client != null && client.Connected)
            {
                // Overwrites any Id the caller set.
                msg.Id = "CH";
                string command = JsonConvert.SerializeObject(msg);
                // data.Length counts the UTF-8 bytes, which the length prefix gives.
                byte[] data = Encoding.UTF8.GetBytes(command);
                // For a 50-byte JSON body, len holds 50 in 4 bytes and toSend is 54 bytes: the
                // length first, then the body.
                byte[] len = BitConverter.GetBytes(data.Length);
                byte[] toSend = new byte[data.Length + len.Length];
                len.CopyTo(toSend, 0);
                data.CopyTo(toSend, len.Length);

                // Begin sending the data to the remote device.  
                client.BeginSend(toSend, 0, toSend.Length, 0,
                    new AsyncCallback(SendCallback), client);
            }
        }

        /// <summary>
        /// Runs on a socket callback thread and sets sendMsgDone for every completed send. On error
        /// it only logs and leaves the event unset.
        /// </summary>
        public void SendCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.  
                Socket skt = (Socket)ar.AsyncState;

                // Complete sending the data to the remote device.  
                int bytesSent = skt.EndSend(ar);
                Console.WriteLine("Sent {0} bytes to server.", bytesSent);
                sendMsgDone.Set();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Parses the whole port file as an int; int.TryParse allows surrounding whitespace, so
        /// 5000 followed by a newline gives 5000. A parse failure returns false with port 0; a
        /// missing or unreadable file shows the exception and returns false.
        /// </summary>
        public bool ReadPortNumber()
        {
            bool bVal = false;

            try
            {
                bVal = int.TryParse(File.ReadAllText(portFile, Encoding.UTF8), out port);
            }
            catch (Exception e)
            {
                bVal = false;
                MessageBox.Show(e.ToString(),
                    "CTClient-ReadPortNumber():",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            return bVal;
        }

        /// <summary>
        /// Records failure in connException before setting connectDone, so StartClient wakes in
        /// both cases and finds the flag already written.
        /// </summary>
        public void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.  
                Socket skt = (Socket)ar.AsyncState;

                skt.EndConnect(ar);
                connectDone.Set();
            }
            catch (Exception e)
            {
                connException = true;
                MessageBox.Show(e.ToString(),
                    "CTClient-ConnectCallback() - Calc Helper Launch Will Be Aborted:",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                connectDone.Set();
            }
        }

        /// <summary>
        /// Arms the read of the next 4-byte length header, which starts each turn of the receive
        /// loop. An error while arming is swallowed, and the loop then ends.
        /// </summary>
        public void ReceiveAsync(Socket skt)
        {
            if (skt != null && skt.Connected)
            {
                // Create the state object.  
                InitStateObject state = new InitStateObject();
                state.workSocket = skt;
                try
                {
                    skt.BeginReceive(state.LenBuffer, 0, state.LenBuffer.Length, 0,
                        new AsyncCallback(InitAsyncReadCallback), state);
                }
                catch { }
            }
        }

        /// <summary>
        /// Reads the length header and arms the body receive. A receive that delivers other than 4
        /// bytes, or a negative length, throws into the empty catch. No further receive is armed,
        /// so the loop stops silently.
        /// </summary>
        public void InitAsyncReadCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the state object and the handler socket from the asynchronous state object.
                InitStateObject state = ar.AsyncState as InitStateObject;
                // This local shadows the static client field and holds the socket carried in the
                // state.
                Socket client = state.workSocket;
                int bytesRead = client.EndReceive(ar);

                if (bytesRead != 4)         //  The message length header is 4 bytes.
                {
                    throw new Exception();
                }

                // Native-endian, matching BitConverter.GetBytes in SendAsync.
                int toReceive = BitConverter.ToInt32(state.LenBuffer, 0);

                if (toReceive < 0)
                {
                    throw new Exception();
                }

                // Create the state object.  
                StateObject bodyState = new StateObject(toReceive);
                bodyState.workSocket = client;
                bodyState.toReceive = toReceive;

                // The first body receive asks for at most the buffer size, which is the smaller of
                // toReceive and 8192.
                client.BeginReceive(bodyState.buffer, 0, bodyState.buffer.Length, 0,
                    new AsyncCallback(AsyncReadCallback), bodyState);
            }
            catch
            {
            }

        }
        
        /// <summary>
        /// Accumulates one message body across as many receives as needed, then deserializes it,
        /// dispatches it and rearms ReceiveAsync for the next length header. A failed receive ends
        /// the read loop; a message that cannot be read or handled is skipped.
        /// </summary>
        public void AsyncReadCallback(IAsyncResult ar)
        {
            StateObject state = ar.AsyncState as StateObject;
            Socket client = state.workSocket;
            int bytesRead;
            try
            {
                bytesRead = client.EndReceive(ar);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return;
            }

            if (bytesRead <= 0)
            {
                return;
            }

            state.BufStream.Write(state.buffer, 0, bytesRead);
            state.toReceive -= bytesRead;

            // A 20000-byte body with an 8192-byte buffer needs at least three receives. Each
            // receive is capped by Math.Min at what remains, so no bytes of the next message are
            // read into this body.
            if (state.toReceive > 0)
            {
                Array.Clear(state.buffer, 0, state.buffer.Length);
                client.BeginReceive(state.buffer, 0, Math.Min(state.toReceive, state.buffer.Length), 0,
                        new AsyncCallback(AsyncReadCallback), state);
                return;
            }

            state.BufStream.Position = 0;
            // UTF-8 matches the sending side.
            string strBuf = Encoding.UTF8.GetString(state.BufStream.ToArray());
            state.BufStream.Close();
            try
            {
                // A body that is not valid JSON, or a handler that throws, is logged and the
                // message is skipped; the loop still rearms below.
                state.message = JsonConvert.DeserializeObject<CTMessage>(strBuf);

                ProcessMessage(client, state.message);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }

            // Reset before rearming so StartClient's wait for the ConnectAck is not satisfied by a
            // later unrelated message; once the ack has come, its signal is kept for StartClient.
            if (!bConnected) receiveMsgDone.Reset();
            ReceiveAsync(client);
        }

        /// <summary>
        /// Dispatches on Command; unknown commands are ignored. Every file check normalizes
        /// FileName with GetFullPath and ToLower to match vscFile. An empty or null FileName makes
        /// GetFullPath throw, which AsyncReadCallback catches.
        /// </summary>
        public void ProcessMessage(Socket client, CTMessage message)
        {
            string grpKey;
            string receivedFile;
            CtClientArgs args;

            switch (message.Command)
            {
                // Only an ack whose Id starts with VSC counts. It releases StartClient's 30-second
                // wait and stops AsyncReadCallback from clearing receiveMsgDone.
                case "ConnectAck":
                    if (message.Id.StartsWith("VSC"))
                    {
                        receiveMsgDone.Set();
                        bConnected = true;
                    }
                    return;

                // Box sets are passed on only in chkBoxCtrl mode with a matching file. Otherwise
                // the handler gets cbcBoxSetsFileNack with the explanation text.
                case "CBCBoxSets":
                    args = new CtClientArgs();
                    receivedFile = System.IO.Path.GetFullPath(message.FileName).ToLower();
                    if (boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        if (receivedFile == this.vscFile)
                        {
                            args.eventType = ctEvent.cbcBoxSets;
                            args.eventMsg = message.Data;
                        }
                        else
                        {
                            args.eventType = ctEvent.cbcBoxSetsFileNack;
                            args.eventMsg = string.Format("Checkbox Control Checkbox Sets Error:\n\n" +
                                "Checkbox Control just sent the current Checkbox Set list contents for a different file.\n\n" +
                                "The file being displayed in Calc Helper:\n\n" +
                                "{0}\n\n" +
                                "Is not the same file that Checkbox Control is linked to:\n\n" +
                                "{1}\n\n" +
                                "Calc Helper will ignore the box sets.",
                                this.vscFile, receivedFile);
                        }
                    }
                    else
                    {
                        args.eventType = ctEvent.cbcBoxSetsFileNack;
                        args.eventMsg = "Checkbox Control Checkbox Sets Error:\n\n" +
                            "Checkbox Control just sent the current Checkbox Set list contents to Calc Helper but Calc Helper's 'Box Selection Mode' is not " +
                            "'Checkbox Control Tool'.\n\n" +
                            "Calc Helper will ignore the box sets.";
                    }
                    OnCtClientEvent(args);  // Displays Message On CB Ctrl Indicator
                    return;

                case "CBCBoxUnSel":
                    args = new CtClientArgs();
                    args.eventType = ctEvent.cbcBoxUnSel;
                    args.eventMsg = message.Data;
                    OnCtClientEvent(args); // Just Removes Msg From CB Ctrl Indicator
                    return;

                // Replies CBCBoxSelAck for a matching file, otherwise CBCBoxSelFileNack carrying
                // this side's file path. On an ack while box selection is not already in
                // chkBoxCtrl mode, cbcBoxSelReq is raised before the reply is sent.
                case "CBCBoxSel":
                    CTMessage reply = new CTMessage();
                    receivedFile = System.IO.Path.GetFullPath(message.FileName).ToLower();

                    if (receivedFile == this.vscFile)
                    {
                        reply.Command = "CBCBoxSelAck";

                        if (boxSelClient != boxSelDest.chkBoxCtrl)
                        {
                            args = new CtClientArgs();
                            args.eventType = ctEvent.cbcBoxSelReq;
                            OnCtClientEvent(args);          // Has msgbox
                        }
                    }
                    else
                    {
                        reply.Command = "CBCBoxSelFileNack";
                        reply.FileName = this.vscFile;
                    }
                    SendAsync(reply);             // No msgbox.
                    return;

                // Same exchange as CBCBoxSel, for the dfRetriever destination.
                case "DFRBoxSel":
                    reply = new CTMessage();
                    receivedFile = System.IO.Path.GetFullPath(message.FileName).ToLower();

                    if (receivedFile == this.vscFile)
                    {
                        reply.Command = "DFRBoxSelAck";

                        if (boxSelClient != boxSelDest.dfRetriever)
                        {
                            args = new CtClientArgs();
                            args.eventType = ctEvent.dfrBoxSelReq;
                            OnCtClientEvent(args);
                        }
                    }
                    else
                    {
                        reply.Command = "DFRBoxSelFileNack";
                        reply.FileName = this.vscFile;
                    }

                    SendAsync(reply);             // No msgbox.
                    return;

                // The BoxSelOff and Disconnect commands raise boxSelOff only when they name the
                // current boxSelClient destination.
                case "CBCBoxSelOff":
                    if (boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        args = new CtClientArgs();
                        args.eventType = ctEvent.boxSelOff;
                        OnCtClientEvent(args);
                    }
                    return;

                case "DFRBoxSelOff":
                    if (boxSelClient == boxSelDest.dfRetriever)
                    {
                        args = new CtClientArgs();
                        args.eventType = ctEvent.boxSelOff;
                        OnCtClientEvent(args);
                        return;
                    }
                    return;

                case "Disconnect-CBC":
                    if (boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        args = new CtClientArgs();
                        args.eventType = ctEvent.boxSelOff;
                        OnCtClientEvent(args);
                        return;
                    }
                    return;

                case "Disconnect-DFR":
                    if (boxSelClient == boxSelDest.dfRetriever)
                    {
                        args = new CtClientArgs();
                        args.eventType = ctEvent.boxSelOff;
                        OnCtClientEvent(args);
                        return;
                    }
                    return;

                // A matching file clears vscodeLock and a different one sets it. Events fire only
                // on a change, so repeated reports are silent.
                case "OpenDoc":
                    receivedFile = System.IO.Path.GetFullPath(message.FileName).ToLower();
                    if(receivedFile == this.vscFile)
                    {
                        if (this.vscodeLock)
                        {
                            this.vscodeLock = false;
                            args = new CtClientArgs();
                            args.eventType = ctEvent.docUnLock;
                            OnCtClientEvent(args);
                        }
                    }
                    else                        
                    {
                        /* Should Not Happen, But If It Does: Lock */
                        if (!this.vscodeLock)
                        {
                            this.vscodeLock = true;
                            args = new CtClientArgs();
                            args.eventType = ctEvent.docLock;
                            args.eventMsg = string.Format("Editor opened a different file:\n\n" +
                                "The file being displayed in Calc Helper:\n\n" +
                                "{0}\n\n" +
                                "Is no longer the active file in Visual Studio Code:\n\n" +
                                "{1}\n\n" +
                                "Calc Helper is suspending interaction with Visual Studio Code.",
                                this.vscFile, receivedFile);
                            OnCtClientEvent(args);
                        }
                    }
                    return;

                // Only closing the tracked file locks; closing any other file is ignored.
                case "CloseDoc":
                    receivedFile = System.IO.Path.GetFullPath(message.FileName).ToLower();
                    if(receivedFile == this.vscFile)
                    {
                        if (!this.vscodeLock)
                        {
                            args = new CtClientArgs();
                            args.eventType = ctEvent.docLock;
                            args.eventMsg = string.Format("Calc Helper File Closed in Vscode:\n\n" +
                                "The file being displayed in Calc Helper:\n\n" +
                                "{0}\n\n" +
                                "Has just been closed in Visual Studio Code.\n\n" +
                                "Calc Helper is suspending interaction with Visual Studio Code.",
                                this.vscFile);
                            this.vscodeLock = true;
                            OnCtClientEvent(args);
                        }
                    }
                    return;

                // Applies the same lock rules as OpenDoc when the active editor changes.
                case "ActiveTextEditorDelta":
                    receivedFile = System.IO.Path.GetFullPath(message.FileName).ToLower();
                    if(receivedFile == this.vscFile)
                    {
                        if(this.vscodeLock)
                        {
                            this.vscodeLock = false;
                            args = new CtClientArgs();
                            args.eventType = ctEvent.docUnLock;
                            OnCtClientEvent(args);
                        }
                    }
                    else
                    {
                        if(!this.vscodeLock)
                        {
                            this.vscodeLock = true;
                            args = new CtClientArgs();
                            args.eventType = ctEvent.docLock;
                            args.eventMsg = string.Format("Editor switched to a different file:\n\n" +
                                "The file being displayed in Calc Helper:\n\n" +
                                "{0}\n\n" +
                                "Is no longer the active file in Visual Studio Code:\n\n" +
                                "{1}\n\n" +
                                "Calc Helper is suspending interaction with Visual Studio Code.",
                                this.vscFile, receivedFile);
                            OnCtClientEvent(args);
                        }
                    }
                    return;

                // shutdown is raised only for a sender whose Id starts with VSC.
                case "Disconnecting":
                    if (message.Id.StartsWith("VSC"))
                    {
                        args = new CtClientArgs();
                        args.eventType = ctEvent.shutdown;
                        OnCtClientEvent(args);
                    }
                    return;

                // Saving the tracked file always raises an event: saveUnlockDoc if it also clears
                // the lock, otherwise saveDoc. Saving another file locks only when not already
                // locked.
                case "SaveDoc":
                    receivedFile = System.IO.Path.GetFullPath(message.FileName).ToLower();
                    if (receivedFile == this.vscFile)
                    {
                        args = new CtClientArgs();
                        if (this.vscodeLock)
                        {
                            this.vscodeLock = false;
                            args.eventType = ctEvent.saveUnlockDoc;
                        }
                        else
                        {
                            args.eventType = ctEvent.saveDoc;
                        }
                        OnCtClientEvent(args);
                    }
                    else
                    {
                        if (!this.vscodeLock)
                        {
                            this.vscodeLock = true;
                            args = new CtClientArgs();
                            args.eventMsg = string.Format("Mismatching Files:\n\n" +
                                "Text Document Saved In Visual Studio Code:\n\n" +
                                "{0}\n\n" +
                                "Does not match Calc Helper file:\n\n" +
                                "{1}\n\n" + 
                                "Calc Helper is suspending interaction with Visual Studio Code.",
                                receivedFile, this.vscFile);
                            args.eventType = ctEvent.docLock;
                            OnCtClientEvent(args);
                        }
                    }
                    return;
            }
        }
    }

    /// <summary>
    /// Holds the result of checking a chosen file path and the paths derived from it;
    /// VerifyFileInfo fills them and CTClient copies them through SetFileInfo.
    /// </summary>
    public class VSCFileInfo
    {
        public string fileTmp;
        public string fileNameNoExtTmp;
        public string workFolderTmp;
        public string workFileTmp;
        public string zipFileTmp;
        public string zipFileNameTmp;
        public string portFileTmp;
        public verifyFile verifyResult;

        public VSCFileInfo()
        {
            // The port file path comes from application settings when the object is created.
            portFileTmp = CalcHelper.Properties.Settings.Default.PortFile;
        }

        /// <summary>
        /// Checks in order: non-empty path, non-empty file name, name pattern, folder, port file,
        /// then zip file. The first failure sets verifyResult and stops, except noZipFile, which is
        /// set last. Fields assigned before a failure keep their new values, and later fields keep
        /// whatever they held before.
        /// </summary>
        public void VerifyFileInfo(string vscItemPath)
        {
            verifyResult = verifyFile.fileOk;

            try
            {
                if (string.IsNullOrEmpty(vscItemPath))
                {
                    verifyResult = verifyFile.nullEmptyPath;
                    return;
                }

                fileTmp = vscItemPath;
                workFileTmp = Path.GetFileName(vscItemPath);
                if (string.IsNullOrEmpty(workFileTmp))
                {
                    verifyResult = verifyFile.nullEmptyFileName;
                    return;
                }

                // The lower-cased name must be four letters, four digits and .js. For abcd1234.js
                // the derived names are ABCD1234 and ABCD1234.zip.
                Match match = Regex.Match(workFileTmp.ToLower(), "^[a-z]{4}\\d{4}\\.js$");
                if (match.Success)
                {
                    workFolderTmp = GetFolder(vscItemPath);

                    if (workFolderTmp != null)
                    {
                        if(!File.Exists(portFileTmp))
                        {
                            verifyResult = verifyFile.noPortFile;
                            return;
                        }

                        fileNameNoExtTmp = Path.GetFileNameWithoutExtension(workFileTmp).ToUpper();
                        zipFileNameTmp = fileNameNoExtTmp + ".zip";
                        zipFileTmp = Path.Combine(workFolderTmp, zipFileNameTmp);

                        // The zip is looked for in the work folder, then in Form1.pdfCurDir. When
                        // the result is noZipFile, zipFileTmp is left pointing at the second
                        // location.
                        if (!File.Exists(zipFileTmp))
                        {
                            zipFileTmp = Path.Combine(CalcHelper.Form1.pdfCurDir, zipFileNameTmp);
                            if (!File.Exists(zipFileTmp))
                            {
                                verifyResult = verifyFile.noZipFile;
                            }
                        }
                    }
                    else
                    {
                        verifyResult = verifyFile.nullWorkFolder;
                    }
                }
                else
                {
                    verifyResult = verifyFile.notDocFile;
                }
            }
            catch (Exception e)
            {
                verifyResult = verifyFile.exception;
                MessageBox.Show(e.ToString(),
                    "CTClient-VerifyFileInfo():",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// For C:\work\abcd1234.js this returns C:\work. GetDirectoryName gives null for a root
        /// path, which then falls back to GetPathRoot.
        /// </summary>
        public string GetFolder(string vscItemPath)
        {
            string workFolder = null;

            // Attempt to get a directory path  
            workFolder = Path.GetDirectoryName(vscItemPath);

            // Otherwise use the root (i.e. C:\)  
            if (workFolder == null)
            {
                workFolder = Path.GetPathRoot(vscItemPath);
            }

            return workFolder;
        }
    }

    // State object for reading client data asynchronously  
    public class StateObject
    {
        // Client socket.  
        public Socket workSocket;
        // Receive buffer.  
        public byte[] buffer;
        /// <summary>
        /// Bytes of the body still to arrive; AsyncReadCallback subtracts each read and finishes at
        /// zero.
        /// </summary>
        public int toReceive;
        // Received data.  
        public MemoryStream BufStream;

        public CTMessage message;

        private const int BufferSize = 8192;

        public StateObject(int toRec)
        {
            toReceive = toRec;
            BufStream = new MemoryStream();
            // The buffer is never larger than the body. A 300-byte body gets 300 bytes; anything
            // over 8192 gets 8192 and is read in pieces.
            buffer = new byte[Math.Min(toRec, BufferSize)];
        }
    }

    /// <summary>
    /// Carries the socket and the fixed 4-byte header buffer through the header receive.
    /// </summary>
    public class InitStateObject
    {
        // Client socket.  
        public Socket workSocket;
        // Receive buffer for the message length header.  
        public byte[] LenBuffer = new byte[4];
    }

    /// <summary>
    /// The JSON shape exchanged in both directions. The constructor sets every string to empty, so
    /// unset fields serialize as empty strings rather than null.
    /// </summary>
    public class CTMessage
    {
        public string Id { get; set; }
        public string Command { get; set; }
        public string FileName { get; set; }
        public string Status { get; set; }
        public string Data { get; set; }
        /// <summary>
        /// A public field, which Json.NET serializes alongside the properties.
        /// </summary>
        public int hWnd;

        public CTMessage()
        {
            Id = "";
            Command = "";
            FileName = "";
            Status = "";
            Data = "";
            hWnd = 0;
        }
    }
}
