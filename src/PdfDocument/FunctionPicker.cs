using System.Linq;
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
    public class FunctionPicker
    {
        /// <summary>
        /// called from within main body of function code
        /// </summary>
        public string fcnName = "NOT ASSIGNED";

        /// <summary>
        /// leads main body of function code
        /// </summary>
        public string fcnPrefix = "NOT ASSIGNED";
        /// <summary>
        /// Function code; every field holds "NOT ASSIGNED" until it is set.
        /// </summary>
        public string fcnBody = "NOT ASSIGNED";

        /// <summary>
        /// single line (in // comment after fcnBody)
        /// </summary>
        public string fcnDesc = "NOT ASSIGNED";

        /// <summary>
        /// used to call the function body
        /// </summary>
        public string fcnCallName = "NOT ASSIGNED";
        /// <summary>
        /// Prefix and body used when generating the call to the function.
        /// </summary>
        public string fcnCallPrefix = "NOT ASSIGNED";
        public string fcnCallBody = "NOT ASSIGNED";

        /// <summary>
        /// single line "//" after fcnCallBody
        /// </summary>
        public string fcnCallDesc = "NOT ASSIGNED";

    }
}
