using System.Windows.Forms;
using Ionic.Zip;
using Newtonsoft.Json;
using FenteRix;
using PdfDocument;
using Selections;

namespace CalcHelper {
    public partial class Form1 : Form {
        /// <summary>
        /// Fields ending in 1 belong to the first view and fields ending in 2 to the second view.
        /// pdf2 and pa2 are null while the screen is not split.
        /// </summary>
        public Pdf pdf1;
        public Pdf pdf2;
        public PageArray pa1;
        public PageArray pa2;
        public bool splitScreen;
        public DocFile docFile;
        public CTNet.CTClient ctClient;
        public ToolBelt toolBelt;
        public BoxSelections boxSel;
    }
}
