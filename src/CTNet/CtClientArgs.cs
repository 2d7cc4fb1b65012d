using System;
using System.Collections.Concurrent;
using System.Net.Sockets;

namespace CTNet 
{
    /// <summary>
    /// Event payload carrying the event type and a message.
    /// </summary>
    public class CtClientArgs : EventArgs
    {
        public ctEvent eventType { get; set; }
        public string eventMsg { get; set; }
    }

}
