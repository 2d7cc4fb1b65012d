/*
 * Event data with a tbEvent value, a message string and a boxSel string list.
 */
using System;
using System.Collections.Generic;

namespace CalcHelper
{
    public class ToolBeltArgs : EventArgs
    {
        public tbEvent eventType { get; set; }
        public String eventMsg { get; set; }
        public List<String> boxSel { get; set; }
        /// <summary>
        /// Sets nothing, so eventMsg and boxSel stay null until assigned.
        /// </summary>
        public ToolBeltArgs() { }
    }
}
