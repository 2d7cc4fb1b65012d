// Stand-in for the outside STFXPdfDotNET PDF rendering library (STFXPdfDotNET.dll), which no
// package registry serves. It renders nothing: the page count, page sizes and rotation are read
// with the PdfPig package, and a page "image" is a blank white bitmap of the page's size at the
// asked dpi, on which Pdf.ShowPage draws the boxes.
using System;
using System.Drawing;

namespace STFXPdfDotNET
{
    /// <summary>
    /// An open PDF document.
    /// </summary>
    public class PdfHandle
    {
        internal UglyToad.PdfPig.PdfDocument doc;
    }

    public class CSTFPdf
    {
        /// <summary>
        /// Opens the PDF held in buffer; the two strings are not used.
        /// </summary>
        public PdfHandle OpenPdfMem(byte[] buffer, string str1, string str2)
        {
            PdfHandle hPdf = new PdfHandle();
            hPdf.doc = UglyToad.PdfPig.PdfDocument.Open(buffer);
            return hPdf;
        }

        public void ClosePdf(PdfHandle hPdf)
        {
            hPdf.doc.Dispose();
        }

        public uint GetPageCount(PdfHandle hPdf)
        {
            return (uint)hPdf.doc.NumberOfPages;
        }

        /// <summary>
        /// Page width in points (page from 1), as shown: PdfPig already swaps width and height
        /// for a page rotated by 90 or 270 degrees.
        /// </summary>
        public double GetPageWidth(PdfHandle hPdf, uint page)
        {
            return hPdf.doc.GetPage((int)page).Width;
        }

        /// <summary>
        /// Page height in points (page from 1), as shown (see GetPageWidth).
        /// </summary>
        public double GetPageHeight(PdfHandle hPdf, uint page)
        {
            return hPdf.doc.GetPage((int)page).Height;
        }

        /// <summary>
        /// Page rotation in degrees clockwise: 0, 90, 180 or 270.
        /// </summary>
        public int GetPageRotation(PdfHandle hPdf, uint page)
        {
            return hPdf.doc.GetPage((int)page).Rotation.Value;
        }

        /// <summary>
        /// A white bitmap of the page's shown size at dpi, e.g. a 612 x 792 pt page at 144 dpi
        /// gives 1224 x 1584 pixels. The three flags are not used.
        /// </summary>
        public Bitmap ConvertPageToBitmap(PdfHandle hPdf, uint page, double dpi, bool flag1, bool flag2, bool flag3)
        {
            UglyToad.PdfPig.Content.Page pdfPage = hPdf.doc.GetPage((int)page);
            int width = (int)Math.Round(pdfPage.Width * dpi / 72);
            int height = (int)Math.Round(pdfPage.Height * dpi / 72);
            Bitmap bMap = new Bitmap(width, height);
            using (Graphics graph = Graphics.FromImage(bMap))
            {
                graph.Clear(Color.White);
            }
            return bMap;
        }
    }
}
