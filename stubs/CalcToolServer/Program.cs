// Stand-in for the editor's "Calc Tool Server" extension, the side Calc Helper connects to.
//
//   mono CalcToolServer.exe <path to CalcHelper.exe> <script .js>
//
// Listens on 127.0.0.1 (a free port) and writes the port to ".calctools" in the script's folder,
// titles its terminal window as the editor titles its window, and launches
// "CalcHelper.exe <script .js> VSC" with the script's folder as working directory (the port file
// and the snippet and function libraries are named relative to it in stubs/CalcHelper.exe.config).
// Prints every message Calc Helper sends (with the clipboard text for BoxSelDOC, GotoCode and
// GotoCodeCloseFind), answers Connect with ConnectAck, and sends one message for each typed line.
// Exits when Calc Helper exits or disconnects.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace CalcToolServer
{
    /// <summary>
    /// The fields of CTNet.CTMessage, the JSON body of every frame.
    /// </summary>
    public class CTMessage
    {
        public string Id { get; set; } = "";
        public string Command { get; set; } = "";
        public string FileName { get; set; } = "";
        public string Status { get; set; } = "";
        public string Data { get; set; } = "";
        public int hWnd;
    }

    public static class Program
    {
        private static readonly object sendLock = new object();
        private static Stream stream;
        private static string script;
        private static string portFile;

        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: CalcToolServer.exe <path to CalcHelper.exe> <script .js>");
                return;
            }
            script = Path.GetFullPath(args[1]);
            string folder = Path.GetDirectoryName(script);

            // The window title CTClient.SetVscodeFocus looks for; it cuts the folder at its last '\'.
            Console.Write("\u001b]0;{0} - {1} - Visual Studio Code\u0007",
                Path.GetFileName(script), folder.Substring(folder.LastIndexOf('\\') + 1));
            Console.WriteLine("Type: OpenDoc|CloseDoc|ActiveTextEditorDelta|SaveDoc|CBCBoxSel|DFRBoxSel [file]" +
                " | CBCBoxSets|CBCBoxUnSel box1_1,box1_2 [file] | CBCBoxSelOff|DFRBoxSelOff|Disconnect-CBC|Disconnect-DFR|Disconnecting");

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            portFile = Path.Combine(folder, ".calctools");
            File.WriteAllText(portFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());

            ProcessStartInfo start = Type.GetType("Mono.Runtime") != null
                ? new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" VSC", Path.GetFullPath(args[0]), script))
                : new ProcessStartInfo(Path.GetFullPath(args[0]), string.Format("\"{0}\" VSC", script));
            start.UseShellExecute = false;
            start.WorkingDirectory = folder;
            Process calcHelper = Process.Start(start);
            new Thread(() => { calcHelper.WaitForExit(); Exit("Calc Helper exited."); }) { IsBackground = true }.Start();

            TcpClient client = listener.AcceptTcpClient();
            stream = client.GetStream();

            // Frames as CTClient.SendAsync writes them: 4-byte little-endian length, then UTF-8 JSON.
            BinaryReader reader = new BinaryReader(stream);
            while (true)
            {
                byte[] body;
                try
                {
                    body = reader.ReadBytes(reader.ReadInt32());
                }
                catch (IOException)
                {
                    break;
                }
                string json = Encoding.UTF8.GetString(body);
                Console.WriteLine("<- " + json);
                CTMessage msg = JsonConvert.DeserializeObject<CTMessage>(json);
                if (msg.Command == "Connect")
                {
                    Send(new CTMessage { Id = "VSC", Command = "ConnectAck" });
                    new Thread(ReadCommands) { IsBackground = true }.Start();
                }
                else if (msg.Command == "BoxSelDOC" || msg.Command == "GotoCode" || msg.Command == "GotoCodeCloseFind")
                {
                    Console.WriteLine("   clipboard: " + Clipboard.GetText());
                }
            }
            Exit("Calc Helper disconnected.");
        }

        /// <summary>
        /// One message per line: the command, then Data for CBCBoxSets / CBCBoxUnSel, then an
        /// optional file name (default: the script).
        /// </summary>
        private static void ReadCommands()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                CTMessage msg = new CTMessage { Id = "VSC", Command = words[0], FileName = script };
                int fileWord = 1;
                if (words[0] == "CBCBoxSets" || words[0] == "CBCBoxUnSel")
                {
                    msg.Data = words.Length > 1 ? words[1] : "";
                    fileWord = 2;
                }
                if (words.Length > fileWord)
                {
                    msg.FileName = Path.Combine(Path.GetDirectoryName(script), words[fileWord]);
                }
                Send(msg);
            }
        }

        private static void Send(CTMessage msg)
        {
            string json = JsonConvert.SerializeObject(msg);
            byte[] body = Encoding.UTF8.GetBytes(json);
            byte[] frame = new byte[4 + body.Length];
            frame[0] = (byte)body.Length;
            frame[1] = (byte)(body.Length >> 8);
            frame[2] = (byte)(body.Length >> 16);
            frame[3] = (byte)(body.Length >> 24);
            body.CopyTo(frame, 4);
            lock (sendLock)
            {
                stream.Write(frame, 0, frame.Length);
            }
            Console.WriteLine("-> " + json);
        }

        private static void Exit(string why)
        {
            Console.WriteLine(why);
            File.Delete(portFile);
            Environment.Exit(0);
        }
    }
}
