/*
 * Renders one page of an opened PDF into a picture box inside a scrolling panel and keeps each
 * page's display size, dpi and field boxes in a PageArray. ScaleRects works out a target bitmap
 * size and dpi for every page from the mode it is given, stores them, and maps each field's PDF
 * box to pixel coordinates. ShowPage then renders the page at the stored dpi, draws the field
 * boxes and labels on a copy, and shows that copy, optionally centred by CenterPicPanel.
 * SetZoomResets records the current sizes as the zoom baseline. Pages are 1-based for the PDF
 * library and 0-based in PageArray.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Ionic.Zip;

using STFXPdfDotNET;
using FenteRix;

namespace PdfDocument
{
    /// <summary>
    /// One instance per opened document, identified by id; its fields hold the view and zoom state
    /// that ShowPage, ScaleRects and CenterPicPanel share.
    /// </summary>
    public class Pdf
    {
        /// <summary>
        /// Navigation modes for pageNav; the code here only sets the default, page.
        /// </summary>
        public enum pageNavMode
        {
            page,
            boxedpages,
            checkbox,
            code39,
            int2of5,
            pdf417,
            qrcode
        }

        public int zoomCnt=0;
        /// <summary>
        /// System scroll bar thicknesses. They are subtracted from the panel size where a bitmap
        /// overflows, so the bar does not cover part of the page.
        /// </summary>
        private int _vertScrollW = SystemInformation.VerticalScrollBarWidth;
        private int _horScrollH = SystemInformation.HorizontalScrollBarHeight;
        public bool initZoomReset = false;
        /// <summary>
        /// Set by ScaleRects when the page equal to curPage has been rescaled by a zoom or resize;
        /// the code here never clears it.
        /// </summary>
        public bool curPageZoomDelta = false;
        /// <summary>
        /// zoomOutVal and zoomInVal are reciprocal: 0.8 × 1.25 = 1, so one zoom out followed by one
        /// zoom in returns a bitmap to its earlier size, e.g. 1000 → 800 → 1000 pixels.
        /// </summary>
        public double zoomOutVal = 0.8;
        public double zoomInVal = 1.25;
        /// <summary>
        /// Upper bound on a page's zoomData.zoomCnt for ZoomIn; from count 0, five steps give at
        /// most 1.25^5 ≈ 3.05 times the baseline size.
        /// </summary>
        public int zoomCntMax = 5;
        public int vScrollPos=0;
        public int hScrollPos=0;
        /// <summary>
        /// centerPic makes ShowPage call CenterPicPanel. resetScrollBars makes CenterPicPanel
        /// scroll to the origin first instead of keeping the picture box's current location.
        /// </summary>
        public bool centerPic = true;
        public bool resetScrollBars=true;
        public string id="";
        public Point mDown = new Point();
        public bool mLassoDown=false;
        public bool mLassoMove=false;
        public Rectangle lassoRect = new Rectangle();
        public int boxedPageIndex;

        /// <summary>
        /// Set from the PDF in ScaleRects("OpenFile") and used as the page loop bound by ScaleRects
        /// and SetZoomResets.
        /// </summary>
        public uint numPages=0;
        /// <summary>
        /// 1-based, since ScaleRects compares it with its 1-based page counter.
        /// </summary>
        public uint curPage;
        public List<uint> boxedPageList;
        public bool refreshPage=false;
        public pageNavMode pageNav = pageNavMode.page;
        /// <summary>
        /// Fill colours for control fields, indexed by Field.ctrlType, so a ctrlType above -1 must
        /// be 0 to 3.
        /// </summary>
        public Brush[] ctrlColors =  { Brushes.Silver, Brushes.CornflowerBlue, Brushes.Cyan, Brushes.GreenYellow };

        /// <summary>
        /// Keeps the caller's panel and picture box. Every size computation reads the panel's
        /// current Width and Height, and ShowPage replaces the picture box image.
        /// </summary>
        public Pdf(string pdfId, ref Panel pnl, ref PictureBox picBox)
        {
            id = pdfId;
            panel = pnl;
            pictureBox = picBox;
        }

        /// <summary>
        /// _bMapBase holds the page as rendered by the PDF library. bMap is a copy with the field
        /// overlays drawn on it and becomes the picture box image, so overlays can be redrawn
        /// without rendering the page again.
        /// </summary>
        private Bitmap _bMapBase;
        public Bitmap bMap;

        public Panel panel;
        public PictureBox pictureBox;

        /// <summary>
        /// page is 1-based: the PDF library gets it as is and PageArray gets page - 1. Reads the
        /// page's scale and field list from pa, which ScaleRects must have filled first. With
        /// newBase false the earlier _bMapBase is reused, so the first call after a dpi change
        /// needs newBase true. Errors are shown in a message box, not thrown.
        /// </summary>
        public void ShowPage(ref PdfHandle hPdf, int page, bool newBase, ref PageArray pa)
        {
            CSTFPdf stfPdf = new CSTFPdf();
            RectangleF[] box = new RectangleF[1];
            Pen pen = new Pen(System.Drawing.Color.Blue, 2);

            SolidBrush solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            List<Field> fieldArray = null;
            FontStyle fontStyle;
            StringFormat strFormat = new StringFormat(StringFormat.GenericTypographic);
            PageScale scale;
            Font font;
            bool checkBox = false;
            bool multiline = false;
            bool rotText = false;
            double dpi = 0;
            string txtName = "";
            string txtStr = "";
            // Glyphs drawn in the Wingdings font over text fields marked checkbox or multiline.
            char[] checkBoxGlyph = new char[] { 'ü' };
            char[] multilineGlyph = new char[] { '2' };
            float fontSize = 0;

            if (hPdf == null) 
            { 
                return;
            }

            try
            {
                // Without a scale there is no dpi or factor to render with, so the method stops
                // before touching any bitmap.
                scale = pa.GetPageScale(page - 1);
                if (scale == null)
                {
                    MessageBox.Show(String.Format("pa.GetPageScale({0}) has returned a null ScaleField.", (page - 1)),
                                    "ShowPage():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (newBase)
                {
                    dpi = scale.dpi;
                    if (_bMapBase != null)
                        _bMapBase.Dispose();
                    // Renders at the dpi ScaleRects stored for this page; the previous base is
                    // disposed first because it is being replaced.
                    _bMapBase = stfPdf.ConvertPageToBitmap(hPdf, (uint)page, dpi, false, false, true);
                }

                // The image on screen is disposed only when the picture box is given the new one
                // below.
                if (bMap != null && bMap != pictureBox.Image)
                    bMap.Dispose();

                // Overlays go on a fresh copy so _bMapBase stays free of them and can be reused by
                // later calls with newBase false.
                bMap = new Bitmap(_bMapBase);
                // A page with no field list is shown without overlays.
                pa.GetFieldArrayRef(page - 1, ref fieldArray);
                if (fieldArray != null)
                {
                    // Font sizes are multiplied by yScale below, and ScaleRects stores 0 factors
                    // for pages that had no field list; a Font of size 0 cannot be created, so the
                    // method stops here.
                    if (scale.yScale == 0)
                    {
                        MessageBox.Show(String.Format("pa.GetPageScale({0}) has returned a yScale of 0.0.", (page - 1)),
                                       "ShowPage():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Labels may not wrap or be clipped. LineAlignment Far puts a label's bottom
                    // on the box's bottom edge, or, for rotated text, on the anchor point.
                    strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                    strFormat.LineAlignment = StringAlignment.Far;
                    strFormat.Trimming = StringTrimming.None;
                    using (Graphics graph = Graphics.FromImage(bMap))
                    {
                        graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        // Pen, brush, font style and the flags are declared outside the loop and
                        // carry over between fields, so each branch sets what it needs and the
                        // one-shot flags are cleared after use.
                        for (int i = 0; i < fieldArray.Count; i++)
                        {
                            Field field = fieldArray[i];
                            // Fields with this ref name get no box or label.
                            if (field.ref_name != "box1_65535")
                            {
                                fontStyle = FontStyle.Regular;

                                // Barcode fields get an orange outline and a left-aligned Courier
                                // New label of 12 scaled by yScale, e.g. 18 pixels at yScale 1.5.
                                // The label is the ref name without its first three characters.
                                if (field is BarcodeField)
                                {
                                    pen.Color = System.Drawing.Color.FromArgb(255, 128, 0);
                                    solidBrush.Color = System.Drawing.Color.FromArgb(255, 128, 0);
                                    strFormat.Alignment = StringAlignment.Near;
                                    txtName = "Courier New";
                                    fontSize = 12 * (float)scale.yScale;
                                    txtStr = field.ref_name.Substring(3);
                                }
                                else if (field is TextField)
                                {
                                    // Font name, size, bold and italic come from the field; the
                                    // size becomes pixels after scaling, e.g. font_size 10 with
                                    // yScale 1.5 gives 15.
                                    checkBox = ((TextField)field).checkbox;
                                    multiline = ((TextField)field).multiline;
                                    txtName = ((TextField)field).font_name;
                                    fontSize = ((TextField)field).font_size * (float)scale.yScale;
                                    txtStr = field.ref_name.Substring(3);

                                    if (((TextField)field).font_bold)
                                        fontStyle = FontStyle.Bold;
                                    if (((TextField)field).font_italic)
                                        fontStyle |= FontStyle.Italic;

                                    // Justification picks both colour and alignment: left
                                    // blue/Near, right red/Far, center magenta/Center, dec
                                    // green/Far, dec_np dark green/Far. Any other value keeps the
                                    // previous field's colour and alignment.
                                    switch (((TextField)field).just)
                                    {
                                        case TextField.justification.left:
                                            pen.Color = System.Drawing.Color.Blue;
                                            solidBrush.Color = System.Drawing.Color.Blue;
                                            strFormat.Alignment = StringAlignment.Near;
                                            break;
                                        case TextField.justification.right:
                                            pen.Color = System.Drawing.Color.Red;
                                            solidBrush.Color = System.Drawing.Color.Red;
                                            strFormat.Alignment = StringAlignment.Far;
                                            break;
                                        case TextField.justification.center:
                                            pen.Color = System.Drawing.Color.Magenta;
                                            solidBrush.Color = System.Drawing.Color.Magenta;
                                            strFormat.Alignment = StringAlignment.Center;
                                            break;
                                        case TextField.justification.dec:
                                            pen.Color = System.Drawing.Color.FromArgb(0, 192, 0);
                                            solidBrush.Color = System.Drawing.Color.FromArgb(0, 192, 0);
                                            strFormat.Alignment = StringAlignment.Far;
                                            break;
                                        case TextField.justification.dec_np:
                                            pen.Color = System.Drawing.Color.FromArgb(0, 100, 0);
                                            solidBrush.Color = System.Drawing.Color.FromArgb(0, 100, 0);
                                            strFormat.Alignment = StringAlignment.Far;
                                            break;
                                        default:
                                            break;
                                    } //switch(((TextField)field).just)

                                } //else if(field is TextField)
                                else if (field is CidField)
                                {
                                    // CID fields use the whole ref name as their label and, unlike
                                    // text fields, carry a rotation string.
                                    txtName = ((CidField)field).font_name;
                                    fontSize = ((CidField)field).font_size * (float)scale.yScale;
                                    txtStr = field.ref_name;

                                    if (((CidField)field).font_bold)
                                        fontStyle = FontStyle.Bold;
                                    if (((CidField)field).font_italic)
                                        fontStyle |= FontStyle.Italic;

                                    // Same colours and alignments as text fields for left, right
                                    // and center; other justifications keep the previous settings.
                                    switch (((CidField)field).just)
                                    {
                                        case CidField.justification.left:
                                            pen.Color = System.Drawing.Color.Blue;
                                            solidBrush.Color = System.Drawing.Color.Blue;
                                            strFormat.Alignment = StringAlignment.Near;
                                            break;
                                        case CidField.justification.right:
                                            pen.Color = System.Drawing.Color.Red;
                                            solidBrush.Color = System.Drawing.Color.Red;
                                            strFormat.Alignment = StringAlignment.Far;
                                            break;
                                        case CidField.justification.center:
                                            pen.Color = System.Drawing.Color.Magenta;
                                            solidBrush.Color = System.Drawing.Color.Magenta;
                                            strFormat.Alignment = StringAlignment.Center;
                                            break;
                                    } //switch(((CidField)field).just)
                                    // Any rotation other than "0" routes drawing through the
                                    // transform below; only "90", "180" and "270" set an anchor.
                                    if (((CidField)field).rotation != "0")
                                        rotText = true;

                                } //else if(field is CidField)

                                //draw box
                                box[0] = field.sbox;
                                // A control field is filled with its ctrlColors entry; otherwise a
                                // field selected for right-side calculation is filled yellow. The
                                // fill comes before the outline so it does not cover it.
                                if (field.ctrlType > -1)
                                    graph.FillRectangle(ctrlColors[field.ctrlType], box[0]);
                                else if (field.rightCalcBoxSel)
                                    graph.FillRectangle(Brushes.Yellow, box[0]);

                                // Outline in the colour chosen above, 2 pixels wide.
                                graph.DrawRectangles(pen, box);

                                // Selection marks are a 4-pixel black outline drawn outside the
                                // box, dotted for left or right-calculation selection and solid
                                // for right-control selection. The first check wins if both are
                                // set.
                                if (field.leftBoxSel || field.rightCalcBoxSel)
                                {
                                    using (Pen pen2 = new Pen(Color.Black, 4))
                                    {
                                        pen2.Alignment = System.Drawing.Drawing2D.PenAlignment.Outset;
                                        pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                        graph.DrawRectangles(pen2, box);
                                    }
                                }
                                else if (field.rightCtrlBoxSel)
                                {
                                    using (Pen pen2 = new Pen(Color.Black, 4))
                                    {
                                        pen2.Alignment = System.Drawing.Drawing2D.PenAlignment.Outset;
                                        pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                        graph.DrawRectangles(pen2, box);
                                    }
                                }

                                //draw text
                                font = new Font(txtName, fontSize, fontStyle, System.Drawing.GraphicsUnit.Pixel);

                                // Rotated labels move the origin to an anchor on the box edge that
                                // matches the justification, turn the axes, and draw at 0,0 so
                                // alignment runs along the rotated direction. Field rotation 90
                                // maps to RotateTransform(270), 270 maps to 90, and 180 stays 180.
                                if (rotText)
                                {
                                    // Cleared at once because rotText persists across fields.
                                    rotText = false;
                                    System.Drawing.PointF pnt = new Point();
                                    switch (((CidField)field).rotation)
                                    {
                                        case "90":
                                            // For 90 the anchor is on the box's right edge.
                                            // Left-justified text starts at the bottom corner,
                                            // right-justified at the top, centred at mid height;
                                            // e.g. a 20×80 box at (100, 50) with left
                                            // justification anchors at (120, 130).
                                            pnt.X = field.sbox.X + field.sbox.Width;
                                            switch (((CidField)field).just)
                                            {
                                                case CidField.justification.left:
                                                    pnt.Y = field.sbox.Y + field.sbox.Height;
                                                    break;
                                                case CidField.justification.right:
                                                    pnt.Y = field.sbox.Y;
                                                    break;
                                                case CidField.justification.center:
                                                    pnt.Y = field.sbox.Y + (field.sbox.Height / 2);
                                                    break;
                                            } //switch(((CidField)field).just)
                                            graph.TranslateTransform(pnt.X, pnt.Y);
                                            graph.RotateTransform(270);
                                            break;
                                        case "180":
                                            // For 180 the anchor is on the top edge, with
                                            // left-justified text starting at the right corner.
                                            pnt.Y = field.sbox.Y;
                                            switch (((CidField)field).just)
                                            {
                                                case CidField.justification.left:
                                                    pnt.X = field.sbox.X + field.sbox.Width;
                                                    break;
                                                case CidField.justification.right:
                                                    pnt.X = field.sbox.X;
                                                    break;
                                                case CidField.justification.center:
                                                    pnt.X = field.sbox.X + (field.sbox.Width / 2);
                                                    break;
                                            } //switch(((CidField)field).just)
                                            graph.TranslateTransform(pnt.X, pnt.Y);
                                            graph.RotateTransform(180);
                                            break;
                                        case "270":
                                            // For 270 the anchor is on the left edge, with
                                            // left-justified text starting at the top.
                                            pnt.X = field.sbox.X;
                                            switch (((CidField)field).just)
                                            {
                                                case CidField.justification.left:
                                                    pnt.Y = field.sbox.Y;
                                                    break;
                                                case CidField.justification.right:
                                                    pnt.Y = field.sbox.Y + field.sbox.Height;
                                                    break;
                                                case CidField.justification.center:
                                                    pnt.Y = field.sbox.Y + (field.sbox.Height / 2);
                                                    break;
                                            } //switch(((CidField)field).just)

                                            graph.TranslateTransform(pnt.X, pnt.Y);
                                            graph.RotateTransform(90);
                                            break;
                                    } // switch(((CidField)field).rotation)
                                    graph.DrawString(txtStr, font, solidBrush, 0, 0, strFormat);
                                    // Resets the transform so later fields are drawn in page
                                    // coordinates.
                                    graph.ResetTransform();
                                }
                                else
                                {
                                    // Unrotated labels are laid out inside the field box using the
                                    // alignment chosen above.
                                    graph.DrawString(txtStr, font, solidBrush, field.sbox, strFormat);
                                }
                                // A new font is made for each field, so each one is disposed here.
                                font.Dispose();

                                //try to draw checkbox
                                if (checkBox || multiline)
                                {
                                    // The glyph is drawn at the same pixel size, in the same box
                                    // and colour. Checkbox takes precedence over multiline, and
                                    // each flag is cleared because it would otherwise carry over
                                    // to the next field.
                                    fontStyle = FontStyle.Regular;
                                    font = new Font("wingdings", fontSize, fontStyle, System.Drawing.GraphicsUnit.Pixel);
                                    if (checkBox)
                                    {
                                        txtStr = new string(checkBoxGlyph);
                                        checkBox = false;
                                    }
                                    else
                                    {
                                        txtStr = new string(multilineGlyph);
                                        multiline = false;
                                    }
                                    graph.DrawString(txtStr, font, solidBrush, field.sbox, strFormat);
                                    font.Dispose();
                                }

                            } //if(field.ref_name != "box1_65535")
                        } // for(int i = 0; i < fieldArray.Count; i++)
                    } //using graphics

                } // if(fieldArray != null)

                // The image on screen cannot be the freshly created bMap, so disposing it here
                // releases only the previous page image.
                if (pictureBox.Image != null)
                    pictureBox.Image.Dispose();

                pictureBox.Image = bMap;
                pictureBox.Refresh();

                // Centring needs bMap's final size, so it runs after the image is set.
                if (centerPic)
                    CenterPicPanel();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(),
                                "ShowPage():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path through the try, including its early returns.
                pen.Dispose();
                solidBrush.Dispose();
                strFormat.Dispose();
            }
        }

        /// <summary>        
        /// Needed because STFX PageArray reverses "Top" and "bottom"
        /// </summary>
        public bool ScaleRects(ref PdfHandle hPdf, string mode, ref PageArray pa)
        {
            // Returns false on a null PageArray, a missing per-page record or an exception, and
            // true otherwise, including when no document is open. mode selects the sizing rule,
            // and pages 1 to numPages are processed in order. A page that a rule skips keeps its
            // stored size, dpi and field boxes. For modes other than OpenFile, numPages must
            // already be set.
            bool ret = true;
            CSTFPdf stfPdf = new CSTFPdf();
            List<Field> fieldArray = null;
            PageData pageData;
            PageScale scale = null;
            PgBMapData bmapData = null;
            PgZoomData zoomData = null;
            double newPageH = 0.0;
            double newPageW = 0.0;
            double dpi = 0.0;

            double fScaleX;
            double fScaleY;
            double pageH = 0.0;
            double pageW = 0.0;

            if (pa == null)
            {
                MessageBox.Show("ScaleRects() received a null pa argument.",
                                "null PageArray argument:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // No document means nothing to scale, which is reported as success.
            if (hPdf == null)
            {
                return ret;
            }

            try
            {
                // Only OpenFile reads the page count from the PDF; other modes reuse numPages from
                // that call.
                if (mode == "OpenFile")
                    numPages = stfPdf.GetPageCount(hPdf);

                for (uint i = 1; i <= numPages; i++)
                {
                    // Other modes take the page size from the data OpenFile stored. Zoom modes
                    // also need the page's scale for its dpi and its current bitmap size; Resize
                    // needs only the bitmap size.
                    if (mode != "OpenFile")
                    {
                        pageData = pa.GetPageData((int)i - 1);
                        if (pageData == null)
                        {
                            MessageBox.Show(String.Format("pa.GetPageData({0}) has returned a null PageData.",(i - 1)),
                                            String.Format("ScaleRects({0}):", mode), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        pageH = pageData.pageH;
                        pageW = pageData.pageW;

                        if (mode == "ZoomIn" || mode == "ZoomOut" || mode == "ZoomReset" || mode == "Resize")
                        {
                            if (mode != "Resize")
                            {
                                scale = pa.GetPageScale((int)i - 1);
                                if (scale == null)
                                {
                                    MessageBox.Show(String.Format("pa.GetPageScale({0}) has returned a null ScaleField.", (i - 1)),
                                                    String.Format("ScaleRects({0}):", mode), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }

                            bmapData = pa.GetPgBMapData((int)i - 1);
                            if (bmapData == null)
                            {
                                MessageBox.Show(String.Format("pa.GetPgBMapData({0}) has returned a null PgBMapData.",(i - 1)),
                                                String.Format("ScaleRects({0}):", mode), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    } // if (mode != "OpenFile")

                    switch (mode)
                    {
                        case "OpenFile":
                            // Page size and rotation come from the PDF and are stored for later
                            // modes. dpi is 72 times the pixel-per-unit factor, so page units are
                            // treated as 1/72 inch.
                            pageH = stfPdf.GetPageHeight(hPdf, i);
                            pageW = stfPdf.GetPageWidth(hPdf, i);
                            int rotation = stfPdf.GetPageRotation(hPdf, i);
                            pa.SetPageData((int)i - 1, pageH, pageW, rotation);

                            // Rotated or landscape pages take panel.Width - 2 as their target
                            // height and derive the width from the aspect ratio; the rest are
                            // fitted to the panel width.
                            if (rotation == 90 || rotation == 270 || pageW > pageH)
                            {
                                newPageH = panel.Width - 2;
                                newPageW = (newPageH / pageH) * pageW;
                                dpi = 72 * (newPageH / pageH);
                            }
                            else
                            {
                                // Example: panel 802×600, page 612×792. Width 800 gives height
                                // ≈1035, more than 598, so a vertical bar will appear. The width
                                // drops to 802 - (2 + bar), e.g. 783 with a 17-pixel bar, giving
                                // height ≈1013 and dpi ≈92.1.
                                newPageW = panel.Width - 2;
                                newPageH = (newPageW / pageW) * pageH;
                                if (newPageH > panel.Height - 2)
                                {
                                    newPageW = panel.Width - (2 + _vertScrollW);
                                    newPageH = (newPageW / pageW) * pageH;
                                }
                                dpi = 72 * (newPageW / pageW);
                            }
                            // Grows the result to fill the panel if it ended up smaller in both
                            // directions.
                            CheckFullWidthPage(ref newPageW, ref newPageH, ref dpi, pageW, pageH);
                            break;
                        
                        case "FullWidth":
                            // Raises initZoomReset so the new fitted sizes can be recorded as the
                            // baseline by SetZoomResets, which clears it.
                            initZoomReset = true;
                            // Fits to width, minus the vertical bar width when the page then
                            // overflows vertically; same rule as the portrait OpenFile case.
                            newPageW = panel.Width - 2;
                            newPageH = (newPageW / pageW) * pageH;
                            if (newPageH > panel.Height - 2)
                            {
                                newPageW = panel.Width - (2 + _vertScrollW);
                                newPageH = (newPageW / pageW) * pageH;
                            }
                            dpi = 72 * (newPageW / pageW);
                            CheckFullWidthPage(ref newPageW, ref newPageH, ref dpi, pageW, pageH);
                            break;
                        case "FullPage":
                            initZoomReset = true;
                            // Fits to height, minus the horizontal bar height when the page then
                            // overflows sideways.
                            newPageH = panel.Height - 2;
                            newPageW = (newPageH / pageH) * pageW;
                            if (newPageW > panel.Width - 2)
                            {
                                newPageH = panel.Height - (2 + _horScrollH);
                                newPageW = (newPageH / pageH) * pageW;
                            }
                            dpi = 72 * (newPageH / pageH);
                            CheckFullWidthPage(ref newPageW, ref newPageH, ref dpi, pageW, pageH);
                            break;
                        case "ZoomOut":
                            {
                                // scaleFlag encodes overflow: +10 when the bitmap is taller than
                                // the panel, +1 when wider. So 1 is width only, 10 height only, 11
                                // both, and 0 means the page already fits and is left as is.
                                int scaleFlag = 0;
                                bool newFit = false;
                                pa.GetPgZoomDataRef((int)i - 1, ref zoomData);
                                if (zoomData == null)
                                {
                                    // Pages without zoom data are reported and skipped, keeping
                                    // their size and scale.
                                    MessageBox.Show(String.Format("pa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData\n\nPage will not be Zoomed Out.",(i - 1)),
                                    "ScaleRects(ZoomOut)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    continue;
                                }

                                // A page already snapped to fit by an earlier zoom out is not
                                // shrunk further.
                                if (zoomData.curDpiAutoDelta)
                                    continue;

                                if (bmapData.pgBmapH > panel.Height - 2)
                                    scaleFlag = 10;

                                if (bmapData.pgBmapW > panel.Width - 2)
                                    scaleFlag++;

                                if (scaleFlag <= 0)
                                    continue;

                                switch (scaleFlag)
                                {
                                    // Width only: shrink by zoomOutVal while it still overflows,
                                    // otherwise snap the width to the panel and mark a fit. E.g.
                                    // with panel.Width 800, a width of 1000 becomes 800, still
                                    // above 798; next time 640 would fit, so the width becomes
                                    // 798.
                                    case 1:
                                        newPageW = bmapData.pgBmapW * zoomOutVal;
                                        if (newPageW > panel.Width - 2)
                                        {
                                            newPageH = bmapData.pgBmapH * zoomOutVal;
                                            dpi = scale.dpi * zoomOutVal;
                                        }
                                        else
                                        {
                                            newPageW = panel.Width - 2;
                                            newPageH = (newPageW / pageW) * pageH;
                                            dpi = 72 * (newPageW / pageW);
                                            newFit = true;
                                        }
                                        break;
                                    // Height only: the same rule applied to the height.
                                    case 10:
                                        newPageH = bmapData.pgBmapH * zoomOutVal;
                                        if (newPageH > panel.Height - 2)
                                        {
                                            newPageW = bmapData.pgBmapW * zoomOutVal;
                                            dpi = scale.dpi * zoomOutVal;
                                        }
                                        else
                                        {
                                            newPageH = panel.Height - 2;
                                            newPageW = (newPageH / pageH) * pageW;
                                            dpi = 72 * (newPageH / pageH);
                                            newFit = true;
                                        }
                                        break;
                                    // Both overflow: shrink both. If either still overflows, keep
                                    // the scaled dpi; otherwise CheckFullWidthPage enlarges the
                                    // page to fit the panel, and a fit is marked when it did so.
                                    case 11:
                                        scaleFlag = 0;
                                        newPageH = bmapData.pgBmapH * zoomOutVal;
                                        newPageW = bmapData.pgBmapW * zoomOutVal;
                                        if (newPageH > panel.Height - 2)
                                            scaleFlag = 10;

                                        if (newPageW > panel.Width - 2)
                                            scaleFlag++;

                                        if (scaleFlag > 0)
                                            dpi = scale.dpi * zoomOutVal;
                                        else
                                        {                                                                                                                                              
                                            if (CheckFullWidthPage(ref newPageW, ref newPageH, ref dpi, pageW, pageH))
                                                newFit = true;
                                        }
                                        break;
                                }

                                // A fit reached at a zoom count below 1 sets both auto flags.
                                // curDpiAutoDelta blocks further zoom outs, and mstrDpiAutoDelta
                                // lets the next zoom in at count -1 restore the stored baseline
                                // instead of scaling up.
                                if (newFit && zoomData.zoomCnt < 1)
                                { 
                                    zoomData.curDpiAutoDelta = true;
                                    zoomData.mstrDpiAutoDelta = true;
                                }

                                // The count drops even when the page was snapped to fit.
                                zoomData.zoomCnt -= 1;
                                if (curPage == i)
                                    curPageZoomDelta = true;
                            }
                            break;

                        case "ZoomIn":
                            {
                                int scaleFlag = 0;
                                pa.GetPgZoomDataRef((int)i - 1, ref zoomData);
                                if (zoomData == null)
                                {
                                    MessageBox.Show(String.Format("pa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData\n\nPage will not be Zoomed In.",(i - 1)),
                                                     "ScaleRects(ZoomIn)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    continue;
                                }

                                // Below -1, a normal step is taken and the block on zooming out is
                                // lifted. At -1, a pending auto fit is undone by restoring the
                                // baseline. From 0 to zoomCntMax - 1, a normal step is taken; at
                                // zoomCntMax or above, the page is skipped.
                                if (zoomData.zoomCnt < 0)
                                {
                                    if (zoomData.zoomCnt < -1)
                                    {
                                        scaleFlag = 1;
                                        zoomData.curDpiAutoDelta = false;
                                    }
                                    else if (zoomData.mstrDpiAutoDelta)
                                    {
                                        scaleFlag = 2;
                                        zoomData.mstrDpiAutoDelta = false;
                                        zoomData.curDpiAutoDelta = false;
                                    }
                                    else
                                    {
                                        scaleFlag = 1;
                                    }
                                }
                                else if (zoomData.zoomCnt < zoomCntMax)
                                {
                                    scaleFlag = 1;
                                }

                                if (scaleFlag <= 0)
                                    continue;

                                // Normal step: size and dpi are multiplied by zoomInVal, e.g.
                                // 800×1035 at 96 dpi becomes 1000×1293.75 at 120 dpi.
                                if (scaleFlag == 1)
                                {
                                    newPageH = bmapData.pgBmapH * zoomInVal;
                                    newPageW = bmapData.pgBmapW * zoomInVal;
                                    dpi = scale.dpi * zoomInVal;
                                }
                                else
                                {
                                    // Restores the baseline stored by SetZoomResets.
                                    newPageH = zoomData.pgBmapH;
                                    newPageW = zoomData.pgBmapW;
                                    dpi = zoomData.dpi;
                                }

                                zoomData.zoomCnt += 1;
                                if (curPage == i)
                                    curPageZoomDelta = true;
                            }
                            break;
                        case "ZoomReset":
                            {
                                pa.GetPgZoomDataRef((int)i - 1, ref zoomData);
                                if (zoomData == null)
                                {
                                    MessageBox.Show(String.Format("pa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData\n\nAborting Zoom Reset for this Page.",(i - 1)),
                                                     "ScaleRects(ZoomReset)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    continue;
                                }

                                // Returns to the baseline from SetZoomResets and clears the zoom
                                // count and both auto-fit flags.
                                newPageH = zoomData.pgBmapH;
                                newPageW = zoomData.pgBmapW;
                                dpi = zoomData.dpi;
                                zoomData.zoomCnt = 0;
                                zoomData.mstrDpiAutoDelta = false;
                                zoomData.curDpiAutoDelta = false;
                            }
                            break;
                        case "Resize":
                            {
                                // Resize only enlarges. A page that fills or overflows the panel
                                // in either direction is skipped; otherwise it grows to fill the
                                // direction with the smaller gap.
                                if (!((panel.Width - 2) > bmapData.pgBmapW))
                                    continue;
                                double deltaW = (panel.Width - 2) - bmapData.pgBmapW;

                                if (!((panel.Height - 2) > bmapData.pgBmapH))
                                    continue;
                                double deltaH = (panel.Height - 2) - bmapData.pgBmapH;

                                // E.g. panel 800×600 (inner 798×598) and bitmap 500×400: gaps 298
                                // and 198, so the height is fitted to 598.
                                if (deltaW < deltaH)
                                {
                                    newPageW = panel.Width - 2;
                                    newPageH = (newPageW / pageW) * pageH;
                                    dpi = 72 * (newPageW / pageW);
                                }
                                else
                                {
                                    newPageH = panel.Height - 2;
                                    newPageW = (newPageH / pageH) * pageW;
                                    dpi = 72 * (newPageH / pageH);
                                }
                                initZoomReset = true;
                                if (curPage == i)
                                    curPageZoomDelta = true;
                            }
                            break;
                    }

                    // Each page that was not skipped stores its new size, then its scale: the dpi
                    // plus x and y factors from PDF units to pixels, or 0 factors when the page
                    // has no field list.
                    pa.SetPgBMapData((int)i - 1, newPageH, newPageW);
                    pa.GetFieldArrayRef((int)i - 1, ref fieldArray);
                    if (fieldArray == null)
                        pa.SetPageScale((int)i - 1, dpi, 0, 0);
                    else
                    {
                        // E.g. 783 / 612 ≈ 1.279 for the portrait OpenFile example.
                        fScaleX = newPageW / pageW;
                        fScaleY = newPageH / pageH;
                        pa.SetPageScale((int)i - 1, dpi, fScaleX, fScaleY);

                        for (int j = 0; j < fieldArray.Count; j++)
                        {
                            Field field = fieldArray[j];

                            //the following is needed because  PageArray reverses Field "Top" and "bottom)
                            float boxPosX = (float)(field.bbox.left * fScaleX);
                            // PDF boxes measure y up from the page bottom, while bitmaps measure
                            // down from the top, so the pixel top is (pageH - top) × fScaleY. E.g.
                            // pageH 792, top 700, bottom 680 and fScaleY 1.5 give y 138 and height
                            // 30.
                            float boxPosY = (float)((pageH - field.bbox.bottom - (field.bbox.top - field.bbox.bottom)) * fScaleY);
                            float boxSizeX = (float)((field.bbox.right - field.bbox.left) * fScaleX);
                            float boxSizeY = (float)((field.bbox.top - field.bbox.bottom) * fScaleY);

                            // sbox is the box ShowPage draws, so ShowPage must run after this to
                            // show the new positions.
                            field.sbox = new RectangleF(boxPosX, boxPosY, boxSizeX, boxSizeY);
                        }
                    }
                } //for (uint i = 1; i <= numPages; i++)
            }
            catch (Exception ex)
            {
                // An exception stops the loop; pages already processed keep their new values.
                ret = false;
                MessageBox.Show(ex.ToString(),
                                "ScaleRects():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // After a successful open, initZoomReset is raised so the first layout can be
                // recorded as the baseline.
                if (mode == "OpenFile")
                    if (ret)
                        initZoomReset = true;
            }

            return ret;
        }

        /// <summary>
        /// Enlarges a bitmap size smaller than the panel's inner area (panel size minus 2) in both
        /// directions until it fills the direction with the smaller gap, keeping the page's aspect
        /// ratio, and sets dpi to match. Returns true only when it changed the values. E.g. page
        /// 400×300, bitmap 500×375, inner 800×600: gaps 300 and 225, so height 600, width 800, dpi
        /// 144.
        /// </summary>
        public bool CheckFullWidthPage(ref double pgBmapW, ref double pgBmapH, ref double dpi, double stfPageW, double stfPageH)
        {
            bool ret = false;

            // A bitmap equal to or larger than the inner area in either direction is left
            // unchanged.
            if ((panel.Width - 2) > pgBmapW)
            {
                double deltaW = (panel.Width - 2) - pgBmapW;
                if ((panel.Height - 2) > pgBmapH)
                {
                    double deltaH = (panel.Height - 2) - pgBmapH;
                    if (deltaW < deltaH)
                    {
                        pgBmapW = panel.Width - 2;
                        pgBmapH = (pgBmapW / stfPageW) * stfPageH;
                        dpi = 72 * (pgBmapW / stfPageW);
                    }
                    else
                    {
                        pgBmapH = panel.Height - 2;
                        pgBmapW = (pgBmapH / stfPageH) * stfPageW;
                        dpi = 72 * (pgBmapH / stfPageH);
                    }
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Places the picture box in the panel: centred in each direction where the bitmap is
        /// smaller than the visible area, otherwise at 0 after a scroll reset, or at its current
        /// position. Reads bMap, so ShowPage must have set it.
        /// </summary>
        public void CenterPicPanel()
        {
            Point ptPicLoc = new Point(0, 0);
            int panelW;
            int panelH;

            if (resetScrollBars)
            {
                panel.VerticalScroll.Value = 0;
                panel.VerticalScroll.Value = 0;
                panel.HorizontalScroll.Value = 0;
                panel.HorizontalScroll.Value = 0;
            }
            else
            {
                ptPicLoc = pictureBox.Location;
            }

            // A bitmap wider than the panel brings a horizontal bar that takes height, and a
            // taller one a vertical bar that takes width. E.g. panel 802×602, bitmap 500×1000,
            // 17-pixel bar: visible width 783, so x = (783 - 500) / 2 = 141.
            panelH = bMap.Width > panel.Width - 2 ? panel.Height - ( 2 + _horScrollH ) : panel.Height - 2;
            panelW = bMap.Height > panel.Height - 2 ? panel.Width - ( 2 + _vertScrollW ) : panel.Width - 2;

            if (panelH > bMap.Height)
                ptPicLoc.Y = (panelH - bMap.Height) / 2;
            if (panelW > bMap.Width)
                ptPicLoc.X = (panelW - bMap.Width) / 2;

            pictureBox.Location = ptPicLoc;
        }

        /// <summary>
        /// Releases the displayed image and both bitmaps, and shrinks the picture box to 5×5 when
        /// it had an image.
        /// </summary>
        public void ClearBmaps()
        {
            if (pictureBox.Image != null)
            {
                pictureBox.Image.Dispose();
                pictureBox.Image = null;
                pictureBox.Size = new Size(5, 5);
            }

            if (bMap != null)
                bMap.Dispose();

            if (_bMapBase != null)
                _bMapBase.Dispose();
        }

        /// <summary>
        /// Records each page's current dpi and bitmap size in its zoom data. This is the baseline
        /// that ZoomReset and the auto-fit undo in ScaleRects restore. Pages with missing scale or
        /// bitmap data are reported and get no new baseline.
        /// </summary>
        public void SetZoomResets(ref Pdf pdf, ref PageArray pa)
        {
            int i;
            PageScale scale = null;
            PgBMapData bmapData = null;

            for (i = 0; i < (int)numPages; i++)
            {
                scale = pa.GetPageScale(i);
                if (scale == null)
                {
                    MessageBox.Show(String.Format("pa.GetPageScale({0}) has returned a null ScaleField.", i),
                                    "SetZoomResets()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    bmapData = pa.GetPgBMapData(i);
                    if (bmapData == null)
                    {
                        MessageBox.Show(String.Format("pa.GetPgBMapData({0}) has returned a null PgBMapData.", i),
                                        "SetZoomResets()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        pa.SetPgZoomData(i, scale.dpi, bmapData.pgBmapH, bmapData.pgBmapW);
                    }

                }
            }
            // Clears the flag that ScaleRects raises after OpenFile, FullWidth, FullPage and
            // Resize.
            initZoomReset = false;
        }

    } //public class Pdf
} //namespace PdfDocument
