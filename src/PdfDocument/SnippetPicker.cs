using System.Collections.Generic;
using System.Windows.Forms;


using STFXPdfDotNET;
using FenteRix;

namespace PdfDocument
{
    /// <summary>
    /// Used to store the Snippets and Functions
    /// assigned a specific Program Category
    /// </summary>
    /// 
    public class SnippetPicker
    {
        public string catName;
        /// <summary>
        /// The four lists are parallel: entry n of each describes the same snippet, so they must be
        /// added to and removed from together.
        /// </summary>
        public List<string> snipNames = new List<string>();
        public List<string> snipPrefixes = new List<string>();
        public List<string> snipDescs = new List<string>();
        public List<string> snipBodys = new List<string>();

        public SnippetPicker(string categoryName)
        {
            catName = categoryName;
        }
    }
}
