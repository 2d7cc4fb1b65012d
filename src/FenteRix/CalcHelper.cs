using System.Collections.Generic;
using System.Drawing;
using System;
using System.IO;
using System.Text;

namespace FenteRix
{
    /// <summary>
    /// Holds every field read from or written to a form description, keyed by zero-based page
    /// index, plus per-page scale, size, bitmap and zoom data and a map from box type to the
    /// one-based pages that carry that box type.
    /// </summary>
    public class PageArray
    {
        public string STFName { get; set; }
        /// <summary>
        /// Keys are zero-based page indexes; each list keeps fields in the order they were added,
        /// which the parser relies on to reach the field it is filling in.
        /// </summary>
        private Dictionary<int, List<Field>> _PageArray;
        /// <summary>
        /// Page numbers stored here are one-based, unlike the zero-based keys of the field
        /// dictionary.
        /// </summary>
        public Dictionary<string, List<uint>> BoxPageDict { get; set; }
        public Dictionary<int, PageScale> ScaleDict { get; set; }
        public Dictionary<int, PageData> PageDict { get; set; }
        public Dictionary<int, PgBMapData> PgBMapDict { get; set; }
        public Dictionary<int, PgZoomData> PgZoomDict { get; set; }
        /// <summary>
        /// Distinct field names across the whole document, in first-seen order; "cid" names and the
        /// "box1_65535" name are never added.
        /// </summary>
        public List<string> DocBoxList { get; set; }

        public PageArray()
        {
            this.STFName = "";
            this._PageArray = new Dictionary<int, List<Field>>();
            this.BoxPageDict = new Dictionary<string, List<uint>>();
            this.ScaleDict = new Dictionary<int, PageScale>();
            this.PageDict = new Dictionary<int, PageData>();
            this.PgBMapDict = new Dictionary<int, PgBMapData>();
            this.PgZoomDict = new Dictionary<int, PgZoomData>();
            this.DocBoxList = new List<string>();
        }

        /// <summary>
        /// Counts pages that hold at least one field, not the number of pages in the document.
        /// </summary>
        public int Length()
        {
            return _PageArray.Count;
        }

        /// <summary>
        /// Returns the field list at the given position in the dictionary's enumeration order, not
        /// the list for that page number; returns null when the position is out of range.
        /// </summary>
        public List<Field> GetFieldArrayAt(int index)
        {
            int i = 0;
            List<Field> fa = null;
            foreach (KeyValuePair<int, List<Field>> entry in _PageArray)
            {
                if (i == index)
                {
                    fa = entry.Value;
                    break;
                }
                i++;
            }
            return fa;
        }

        /// <summary>
        /// Returns null rather than an empty list when no page has been recorded for the box type.
        /// </summary>
        public List<uint> GetBoxedPageList(string boxType) 
        {
            List<uint> pl = null;
            BoxPageDict.TryGetValue(boxType, out pl);
            return pl;
        }

        public int GetBoxedPageListCount(string boxType) 
        {
            List<uint> pl = null;
            int cnt = 0;
            if (BoxPageDict.TryGetValue(boxType, out pl))
            {
                cnt = pl.Count;
            }
            return cnt;
        }

        /// <summary>
        /// Records every page that holds fields under the "boxedpages" key, as one-based page
        /// numbers. Page 0 is left out when its only field is the "box1_65535" entry.
        /// </summary>
        public void SetBoxedPageList()
        {
            List<uint> pl = new List<uint>();
            foreach (KeyValuePair<int, List<Field>> entry in _PageArray)
            {
                // Only the first page is checked for the single "box1_65535" entry; the same lone
                // entry on any other page still counts as boxed.
                if (entry.Key == 0)
                {
                    List<Field> fa = GetFieldArray(0);
                    if(fa.Count == 1 && fa[0].ref_name == "box1_65535")
                    {
                        continue;
                    }               
                }
                // Converts the zero-based key to a one-based page number, so key 0 is stored as 1.
                pl.Add((uint)entry.Key + 1);
            }
            // Dictionary.Add throws if "boxedpages" is already present, so this may run only once
            // per instance; a second parse into the same PageArray fails here.
            BoxPageDict.Add("boxedpages", pl);
        }

        /// <summary>
        /// Sums the fields on all pages, including "cid" fields and the "box1_65535" entry.
        /// </summary>
        public int GetTotalBoxCount() 
        {
            int cnt = 0;
            foreach (KeyValuePair<int, List<Field>> entry in _PageArray)
            {
                cnt += entry.Value.Count;
            }
            return cnt;
        }

        /// <summary>
        /// Returns null when the page has no fields.
        /// </summary>
        public List<Field> GetFieldArray(int page)
        {
            List<Field> m;
            _PageArray.TryGetValue(page, out m);
            return m;
        }

        /// <summary>
        /// Sets the caller's reference to null when the page has no fields.
        /// </summary>
        public void GetFieldArrayRef(int page, ref List<Field> fa)
        {
            if (!_PageArray.TryGetValue(page, out fa))
                fa = null;
             
        }

        public List<string> GetDocBoxList()
        {
            return DocBoxList;
        }

        public PageScale GetPageScale(int page)
        {
            PageScale scale;
            if(!ScaleDict.TryGetValue(page, out scale))
                scale = null;
         
            return scale;
        }

        public PageData GetPageData(int page)
        {
            PageData data;
            if (!PageDict.TryGetValue(page, out data))
                data = null;

            return data;
        }

        public PgBMapData GetPgBMapData(int page)
        {
            PgBMapData data;
            if (!PgBMapDict.TryGetValue(page, out data))
                data = null;

            return data;
        }

        /// <summary>
        /// TryGetValue leaves zd null when the page is missing, so the value passed in is always
        /// replaced.
        /// </summary>
        public void GetPgZoomDataRef(int page, ref PgZoomData zd)
        {
            PgZoomDict.TryGetValue(page, out zd);
        }

        public void SetPageScale(int page, double dpi, double xScale, double yScale)
        {
            PageScale scale = null;
            if (ScaleDict.TryGetValue(page, out scale))
            {
                scale.dpi = dpi;
                scale.xScale = xScale;
                scale.yScale = yScale;
            }
            else
            {
                scale = new PageScale();
                scale.dpi = dpi;
                scale.xScale = xScale;
                scale.yScale = yScale;
                ScaleDict.Add(page, scale);
            }
        }

        public void SetPageData(int page, double pageH, double pageW, int pageRot)
        {
            PageData pData = null;
            if (PageDict.TryGetValue(page, out pData))
            {
                pData.pageH = pageH;
                pData.pageW = pageW;
                pData.pageRot = pageRot;
            }
            else
            {
                pData = new PageData();
                pData.pageH = pageH;
                pData.pageW = pageW;
                pData.pageRot = pageRot;
                PageDict.Add(page, pData);
            }
        }

        public void SetPgBMapData(int page, double pgBmapH, double pgBmapW)
        {
            PgBMapData bmData = null;
            if (PgBMapDict.TryGetValue(page, out bmData))
            {
                bmData.pgBmapH = pgBmapH;
                bmData.pgBmapW = pgBmapW;
            }
            else
            {
                bmData = new PgBMapData();
                bmData.pgBmapH = pgBmapH;
                bmData.pgBmapW = pgBmapW;
                PgBMapDict.Add(page, bmData);
            }
        }

        /// <summary>
        /// Updating an existing page also resets the zoom count and both auto-delta flags; a new
        /// entry gets the same reset values from the constructor.
        /// </summary>
        public void SetPgZoomData(int page, double dpi, double pgBmapH, double pgBmapW)
        {
            PgZoomData zd = null;
            if (PgZoomDict.TryGetValue(page, out zd))
            {
                zd.zoomCnt = 0;
                zd.dpi = dpi;
                zd.pgBmapH = pgBmapH;
                zd.pgBmapW = pgBmapW;
                zd.mstrDpiAutoDelta = false;
                zd.curDpiAutoDelta = false;
            }
            else
            {
                zd = new PgZoomData();
                zd.dpi = dpi;
                zd.pgBmapH = pgBmapH;
                zd.pgBmapW = pgBmapW;
                PgZoomDict.Add(page, zd);
            }
        }

        /// <summary>
        /// Pages are stored once per box type; a duplicate page number is ignored.
        /// </summary>
        public void AddBoxPage(string boxType, uint page)
        {
            List<uint> pgs;
            if (BoxPageDict.TryGetValue(boxType, out pgs))
            {
                if (!pgs.Contains(page))
                {
                    pgs.Add(page);
                }       
            }
            else
            {
                pgs = new List<uint>();
                pgs.Add(page);
                BoxPageDict.Add(boxType, pgs);
            }
        }

        /// <summary>
        /// The name is tracked in the document-wide list before the field is stored. Field names
        /// must not be null, because StartsWith would throw.
        /// </summary>
        public void AddPageField(int page, Field cField)
        {
            if (!cField.ref_name.StartsWith("cid") && cField.ref_name != "box1_65535" && !DocBoxList.Contains(cField.ref_name))
            {
                DocBoxList.Add(cField.ref_name);
            }

            List<Field> afieldList;
            if (_PageArray.TryGetValue(page, out afieldList))
            {
                afieldList.Add(cField);
            }
            else
            {
                afieldList = new List<Field>();
                afieldList.Add(cField);
                _PageArray.Add(page, afieldList);
            }
        }

        /// <summary>
        /// Doesn't remove last element since element is not populated until after xml parsering.
        /// </summary>
        /// <param name="page">Page element belongs to./</param>
        /// <returns>Last element added.</returns>
        public Field GetBackPageField(int page)
        {
            List<Field> cList;
            Field cField = null;
            if (_PageArray.TryGetValue(page, out cList))
            {
                cField = cList[cList.Count - 1];
            }
            return cField;
        }

        /// <summary>
        /// Writes all fields as one form description. Returns false only when the file write
        /// throws; when no page produces output, no file is written and the method still returns
        /// true.
        /// </summary>
        public bool WriteXML(string FileName)
        {
            bool strmOk = true;
            string pgs = "";
            string fields = "";
            string output = "";
            List<Field> pgData = null;
            // Walks keys 0 through Count-1 and writes them as pg1..pgN. A page key beyond Count is
            // never written; for example, with fields only on keys 0 and 5, Count is 2 and key 5
            // is skipped.
            for (int pg = 1; pg <= _PageArray.Count; pg++)
            {
                if (_PageArray.TryGetValue(pg - 1, out pgData))
                {
                    if (pgData.Count > 0)
                    {
                        pgs = "";
                        foreach (var field in pgData)
                        {
                            pgs += field.OutputToXML();
                        }
                        // Pages whose fields all return empty XML, such as barcode and cid fields,
                        // produce no page element.
                        if (pgs.Length > 0)
                        {
                            fields += "<page ref=\"pg" + pg + "\">\n";
                            fields += pgs;
                            fields += "</page>\n";
                        }

                    }
                }
            }
            if (fields.Length > 0)
            {
                // The declaration names ISO-8859-1, but the bytes below are encoded as UTF-8, so
                // the two agree only for ASCII text.
                output += "<?xml version=\"1.0\" encoding=\"ISO-8859-1\" standalone=\"no\"?>\n";
                output += "<!DOCTYPE form SYSTEM \"http://cdn.forms.example/dtd/xml_pdf_form_2.dtd\">\n";
                // STFName is written without escaping; a quote or angle bracket in it breaks the
                // XML.
                output += "<form ref=\"" + STFName + "\">\n";
                output += fields;
                output += "</form>";
                try
                {
                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(output);
                    // FileMode.Create truncates an existing file before writing.
                    using (FileStream aFile = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite))
                    {
                        aFile.Write(buffer, 0, buffer.Length);
                        aFile.Close();
                    }
                }
                catch
                {
                    strmOk = false;
                }
            }
            return strmOk;
        }
    }

    /// <summary>
    /// Plain edge coordinates; note that the constructor takes left, top, right, bottom.
    /// </summary>
    public class FloatRect
    {
        public FloatRect(float left, float top, float right, float bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
        public float top { get; set; }
        public float left { get; set; }
        public float bottom { get; set; }
        public float right { get; set; }
    }

    /// <summary>
    /// Base for every kind of form field. Fields are created with null ref_name and bbox; these are
    /// filled in while parsing.
    /// </summary>
    public class Field
    {
        public Field()
        {
            this.data = "";
            this.leftBoxSel = false;
            this.rightCtrlBoxSel = false;
            this.isCalculated = false;
            this.rightCalcBoxSel = false;
            // A ctrlType of -1 means no control type has been set.
            this.ctrlType = -1;
        }
        public RectangleF sbox { get; set; }
        public FloatRect bbox { get; set; }
        public string ref_name { get; set; }
        public string data { get; set; }
        public bool leftBoxSel { get; set; }
        public bool rightCtrlBoxSel { get; set; }
        public bool rightCalcBoxSel { get; set; }
        public int ctrlType { get; set; }
        public bool isCalculated { get; set; }

        /// <summary>
        /// The base type writes nothing, so a plain Field produces no XML.
        /// </summary>
        public virtual string OutputToXML()
        {
            return "";
        }
    }

    public class PageScale
    {
        public PageScale()
        {
        }
        public double dpi { get; set; }
        public double xScale { get; set; }
        public double yScale { get; set; }

    }

    public class PageData
    {
        public PageData()
        {
        }
        public double pageH { get; set; }
        public double pageW { get; set; }
        public int pageRot { get; set; }

    }

    public class PgBMapData
    {
        public PgBMapData()
        {
        }
        public double pgBmapH { get; set; }
        public double pgBmapW { get; set; }
    }

    public class PgZoomData
    {
        public PgZoomData()
        {
            this.zoomCnt = 0;
            this.mstrDpiAutoDelta = false;
            this.curDpiAutoDelta = false;
        }
        public int zoomCnt { get; set; }
        public double dpi { get; set; }
        public double pgBmapH { get; set; }
        public double pgBmapW { get; set; }
        public bool mstrDpiAutoDelta { get; set; }
        public bool curDpiAutoDelta { get; set; }
    }

    public class BarcodeField : Field
    {
        public BarcodeField()
        {

        }

        /// <summary>
        /// Barcode fields produce no XML, so saving drops them.
        /// </summary>
        public override string OutputToXML()
        {
            return "";
        }
    }

    public class CidField : Field
    {
        public enum justification
        {
            left, right, center
        };
        public CidField()
        {
            this.just = justification.left;
            this.visible = true;
            this.font_name = "Arial";
            this.font_size = 6;
            this.font_bold = false;
            this.font_italic = false;
            this.rotation = "0";
        }

        /// <summary>
        /// Cid fields produce no XML, so saving drops them.
        /// </summary>
        public override string OutputToXML()
        {
            return "";
        }
        public justification just;
        public bool visible;
        public string font_name;
        public UInt32 font_size;
        public bool font_bold;
        public bool font_italic;
        public string rotation;
    }

    public class TextField : Field
    {
        public enum justification
        {
            left, right, center, dec, dec_np
        };

        public enum text_case
        {
            upper, lower, mixed
        };

        public enum vert_align
        {
            bottom, baseline
        };

        public TextField()
        {
            this.just = justification.left;
            this.va = vert_align.bottom;
            this.tc = text_case.mixed;
            this.multiline = false;
            this.visible = true;
            this.editable = true;
            this.insert_commas = true;
            this.commas_locked = false;
            this.negs_in_parens = true;
            this.negs_locked = false;
            this.link_page = 0;
            this.font_locked = false;
            this.font_name = "Courier New";
            this.font_size = 12;
            this.font_bold = false;
            this.font_italic = false;
            this.validation = "";
            this.validation_description = "";
            this.checkbox = false;
        }

        /// <summary>
        /// Builds the text element. An attribute is written only when its value differs from the
        /// default the parser assumes, so reading and writing this field give back the same values.
        /// </summary>
        public override string OutputToXML()
        { 
            string box = "";
            box += "<text ref=\"" + ref_name + "\"";
            switch (just)
            {
                case justification.right:
                    box += " justification=\"right\"";
                    break;
                case justification.center:
                    box += " justification=\"center\"";
                    break;
                case justification.dec:
                    box += " justification=\"decimal\"";
                    break;
                case justification.dec_np:
                    box += " justification=\"decimal_no_point\"";
                    break;
                case justification.left:
                default:
                    box += " justification=\"left\"";
                    break;
            }
            // Vertical alignment is default of bottom so we only output if it is the non-default
            if (va != vert_align.bottom)
            {
                box += " vertical_alignment=\"baseline\"";
            }
            // Multi-line text field? Add property to xml.
            if(multiline)
            {
                box += " multiline=\"true\"";
            }
            // Checkbox text field? Add property to xml.
            if (checkbox)
            {
                box += " checkbox=\"true\"";
            }
            // Visibile true is default in dtd so we only add it when false
            if (!visible)
            {
                // The attribute name is spelled "visable" to match the name the parser reads.
                box += " visable=\"false\"";
            }
            // Editable true is default in dtd so only add it when false
            if (!editable)
            {
                box += " editable=\"false\"";
            }
            // Output only if we have something other than 'mixed case'
            if (tc != text_case.mixed)
            {
                box += " case=\"" + (tc == text_case.upper ? "upper" : "lower") + "\"";
            }
            // Covers three states: unlocked false, locked true and locked false. The default,
            // unlocked true, writes nothing.
            if (!insert_commas || commas_locked)
            {
                if(insert_commas)
                    box += " insert_commas=\"true_locked\"";
                else if(commas_locked)
                    box += " insert_commas=\"false_locked\"";
                else
                    box += " insert_commas=\"false\"";
            }
            // Uses the same three-state encoding as insert_commas.
            if (!negs_in_parens || negs_locked)
            {
                if (negs_in_parens)
                    box += " negatives_in_parenthesis=\"true_locked\"";
                else if (negs_locked)
                    box += " negatives_in_parenthesis=\"false_locked\"";
                else
                    box += " negatives_in_parenthesis=\"false\"";
            }
            box += ">\n";
            // Data element of text section.
            if (data.Length == 0)
            {
                box += "<data/>\n";
            }
            else
            {
                // Data is wrapped in CDATA without splitting, so data containing "]]>" makes the
                // output malformed.
                box += "<data><![CDATA[" + data + "]]></data>\n";
             }
            // Box element of text section.
            box += "<bbox left=\"" + bbox.left + "\" top=\"" + bbox.top + "\" right=\"" + bbox.right + "\" bottom=\"" + bbox.bottom + "\"/>\n";
            // Font element of text section.
            box += "<font size=\"" + font_size + "\"";
            if(this.font_bold && this.font_italic)
            {
                box += " style=\"bolditalic\"";
            }
            else if(this.font_bold)
            {
                box += " style=\"bold\"";
            }
            else if(this.font_italic)
            {
                box += " style=\"italic\"";
            }
            else
            {
                box += " style=\"regular\"";
            }
            if(font_locked)
            {
                box += " locked=\"true\"";
            }
            // The font name is written without escaping.
            box += ">" + font_name + "</font>\n";
            // Validation element of text section.
            if (validation.Length > 0)
            {
                box += "<validation>";
                box += "<description><![CDATA[" + this.validation_description + "]]></description>";             
                box += "<regex><![CDATA[" + this.validation + "]]></regex></validation>\n";
            }
            // End text block
            box += "</text>\n";
            return box;
        }
        public justification just;
        public vert_align va;
        public text_case tc;
        public bool visible;
        public bool editable;
        public bool multiline;
        public bool insert_commas;
        public bool commas_locked;
        public bool negs_in_parens;
        public bool negs_locked;
        public UInt32 link_page;
        public string font_name;
        public bool font_locked;
        public UInt32 font_size;
        public bool font_bold;
        public bool font_italic;
        public bool checkbox;
        public string validation;
        public string validation_description;
    }

    /// <summary>
    /// Reads a form description into a PageArray as a stream, filling in the most recently added
    /// field on the current page as child elements arrive.
    /// </summary>
    class XmlParser
    {
        private System.Xml.XmlReader reader;
        private MemoryStream buffer;
        private PageArray pageArray;
        private int CurrentPage;
        private string ElementName;

        /// <summary>
        /// The PageArray is shared with the caller, so the fields parsed here end up in the
        /// caller's instance.
        /// </summary>
        public XmlParser(ref PageArray pa, byte[] data)
        {
            this.buffer = new MemoryStream(data);
            this.ElementName = "";
            var settings = new System.Xml.XmlReaderSettings
            {
                IgnoreWhitespace = true,
                IgnoreComments = true,
                DtdProcessing = System.Xml.DtdProcessing.Ignore,
            };
            this.reader = System.Xml.XmlReader.Create(this.buffer, settings);
            this.pageArray = pa;
        }

        /// <summary>
        /// Always returns true; malformed XML or a bad number throws instead.
        /// </summary>
        public bool Parse()
        {
            Dictionary<string, string> attribute = new Dictionary<string, string>();
            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    if (reader.HasAttributes)
                    {
                        while(reader.MoveToNextAttribute()) // Read the attributes.
                        {
                            // Duplicate attribute names would throw here, but a well-formed
                            // document cannot contain them.
                            attribute.Add(reader.Name, reader.Value);
                        }
                        reader.MoveToElement();
                    }                                 
                    ProcessStartElement(reader.Name, attribute);
                    // The dictionary is reused for each element, so it is cleared after every use.
                    attribute.Clear();
                    if(reader.IsEmptyElement)
                    {
                        ProcessEndElement(reader.Name);
                    }
                }
                else if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    ProcessEndElement(reader.Name);
                }
                else if (reader.NodeType == System.Xml.XmlNodeType.CDATA || reader.NodeType == System.Xml.XmlNodeType.Text)
                {
                    // ReadContentAsString moves past the text, so the reader may now be on the
                    // closing tag; that tag is handled here because the next Read would skip it.
                    ProcessCharacters(reader.ReadContentAsString());

                    if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        ProcessEndElement(reader.Name);
                    }
                }
            }
            // Runs once after the whole document has been read, so the boxed page list includes
            // every page that holds fields.
            this.pageArray.SetBoxedPageList();
            return true;
        }

        /// <summary>
        /// Element names are compared case-insensitively, but attribute names and values are
        /// compared exactly.
        /// </summary>
        private void ProcessStartElement(string name, Dictionary<string, string> Attributes)
        {
            string value;
            string attribute;
            if (name.ToLower() == "form")
            {
                foreach (KeyValuePair<string, string> entry in Attributes)
                {
                    attribute = entry.Key;
                    if (attribute == "ref")
                    {
                        pageArray.STFName = entry.Value;
                    }
                }
            }
            else if (name.ToLower() == "page")
            {
                if (Attributes.Count > 0 && Attributes.TryGetValue("ref", out value))
                {
                    // Assumes a ref of the form "pgN"; a shorter ref throws, and a non-numeric
                    // suffix throws in Convert.
                    value = value.Substring(2); // Chop off the 'pg' part.
                    CurrentPage = Convert.ToInt32(value);
                }                
            }
            else if (name.ToLower() == "pdf417" || name.ToLower() == "code39" || name.ToLower() == "int2of5" || name.ToLower() == "qrcode")
            {
                BarcodeField bField = new BarcodeField();
                foreach (KeyValuePair<string, string> entry in Attributes)
                {
                    attribute = entry.Key;
                    if (attribute == "ref")
                    {
                        bField.ref_name = entry.Value;
                    }                                   
                }
                // Throws when the element has no ref attribute, because ref_name stays null.
                if(bField.ref_name.Length > 0)
                {
                    // Fields are stored under zero-based keys; an element before any page element
                    // has CurrentPage 0, so it lands under key -1.
                    pageArray.AddPageField(CurrentPage - 1, bField);
                    // Barcode pages are stored as one-based page numbers under the lowercased
                    // element name.
                    this.pageArray.AddBoxPage(name.ToLower(), (uint)CurrentPage);
                }
            }
            else if (name.ToLower() == "text")
            {
                TextField tField = new TextField();
                foreach (KeyValuePair<string, string> entry in Attributes)
                {
                    attribute = entry.Key;
                    switch (attribute)
                    {
                        case "ref":
                            tField.ref_name = entry.Value;
                            break;
                        case "justification":
                            switch (entry.Value)
                            {
                                case "left":
                                    tField.just = TextField.justification.left;
                                    break;
                                case "right":
                                    tField.just = TextField.justification.right;
                                    break;
                                case "center":
                                    tField.just = TextField.justification.center;
                                    break;
                                case "decimal":
                                    tField.just = TextField.justification.dec;
                                    break;
                                case "decimal_no_point":
                                    tField.just = TextField.justification.dec_np;
                                    break;
                            }
                            break;
                        case "multiline":
                            if (entry.Value == "true")
                                tField.multiline = true;
                            break;
                        case "visable":
                            if (entry.Value == "false")
                                tField.visible = false;
                            break;
                        case "editable":
                            if (entry.Value == "false")
                                tField.editable = false;
                            break;
                        case "checkbox":
                            if (entry.Value == "true")
                                tField.checkbox = true;
                            break;
                        case "case":
                            if (entry.Value == "upper")
                                tField.tc = TextField.text_case.upper;
                            else if (entry.Value == "lower")
                                tField.tc = TextField.text_case.lower;
                            else
                                tField.tc = TextField.text_case.mixed;
                            break;
                        case "vertical_alignment":
                            if (entry.Value == "bottom")
                                tField.va = TextField.vert_align.bottom;
                            else if (entry.Value == "baseline")
                                tField.va = TextField.vert_align.baseline;
                            else
                                tField.va = TextField.vert_align.bottom;
                            break;
                        case "link":
                            // Convert throws for a non-numeric or negative link value.
                            tField.link_page = Convert.ToUInt32(entry.Value);
                            break;
                        case "insert_commas":
                            if (entry.Value == "true")
                                tField.insert_commas = true;
                            else if (entry.Value == "false")
                                tField.insert_commas = false;
                            else if (entry.Value == "true_locked")
                            {
                                tField.insert_commas = true;
                                tField.commas_locked = true;
                            }
                            else if (entry.Value == "false_locked")
                            {
                                tField.insert_commas = false;
                                tField.commas_locked = true;
                            }
                            break;
                        case "negatives_in_parenthesis":
                            if (entry.Value == "true")
                                tField.negs_in_parens = true;
                            else if (entry.Value == "false")
                                tField.negs_in_parens = false;
                            else if (entry.Value == "true_locked")
                            {
                                tField.negs_in_parens = true;
                                tField.negs_locked = true;
                            }
                            else if (entry.Value == "false_locked")
                            {
                                tField.negs_in_parens = false;
                                tField.negs_locked = true;
                            }
                            break;
                    }
                }
                if (tField.ref_name.Length > 0)
                {
                    pageArray.AddPageField(CurrentPage - 1, tField);
                    if (tField.checkbox)
                    {
                        this.pageArray.AddBoxPage("checkbox", (uint)CurrentPage);
                    }
                }
            }
            else if (name.ToLower() == "cid")
            {
                CidField cField = new CidField();
                foreach (KeyValuePair<string, string> entry in Attributes)
                {
                    attribute = entry.Key;
                    switch (attribute)
                    {
                        case "ref":
                            cField.ref_name = entry.Value;
                            break;
                        case "cid_ref":
                            // Joins the names with a colon. This works only when ref comes before
                            // cid_ref in attribute order; otherwise a null name gives ":value",
                            // and a later ref overwrites it.
                            cField.ref_name = cField.ref_name + ":" + entry.Value;
                            break;
                        case "justification":
                            switch(entry.Value)
                            {
                                case "left":
                                    cField.just = CidField.justification.left;
                                    break;
                                case "right":
                                    cField.just = CidField.justification.right;
                                    break;
                                case "center":
                                    cField.just = CidField.justification.center;
                                    break;
                            }
                            break;
                        case "visable":
                            if(entry.Value == "false")
                                cField.visible = false;
                            break;
                        case "rotate":
                            if (entry.Value != "0")
                                cField.rotation = entry.Value;
                            break;
                    }
                }
                if (cField.ref_name.Length > 0)
                {
                    pageArray.AddPageField(CurrentPage - 1, cField);
                }
            }
            else if (name.ToLower() == "data" || name.ToLower() == "cid_value")
            {
                // Remembers which element the following text belongs to; ElementName is never
                // cleared, so later stray text also goes to the same target.
                this.ElementName = name.ToLower();
            }
            else if (name.ToLower() == "bbox" || name.ToLower() == "cid_bbox")
            {
                // Applies to the last field added on the current page. Throws if no field is
                // there; coordinates missing from the element default to 0.
                Field _field = pageArray.GetBackPageField(CurrentPage - 1);
                float l = 0.0f;
                float r = 0.0f;
                float t = 0.0f;
                float b = 0.0f;
                foreach(KeyValuePair<string, string> entry in Attributes) 
                {
                    attribute = entry.Key;
                    switch(attribute)
                    {
                        case "left":
                            // Uses the current culture, so a comma-decimal locale reads "1.5"
                            // differently.
                            l = (float)Convert.ToDouble(entry.Value);
                            break;
                        case "right":
                            r = (float)Convert.ToDouble(entry.Value);
                            break;
                        case "top":
                            t = (float)Convert.ToDouble(entry.Value);
                            break;
                        case "bottom":
                            b = (float)Convert.ToDouble(entry.Value);
                            break;
                    }
                } 
                _field.bbox = new FloatRect(l, t, r, b);
            }
            else if (name.ToLower() == "font")
            {
                // Throws an invalid cast if the last field is not a TextField, for example a
                // barcode.
                TextField _tField = (TextField)pageArray.GetBackPageField(CurrentPage - 1);
                if (_tField != null)
                {
                    this.ElementName = name.ToLower();
                    foreach (KeyValuePair<string, string> entry in Attributes)
                    {
                        if (entry.Key == "size")
                        {
                            _tField.font_size = Convert.ToUInt32(entry.Value);
                        }
                        else if (entry.Key == "style")
                        {
                            if (entry.Value == "bold")
                            {
                                _tField.font_bold = true;
                            }
                            else if (entry.Value == "italic")
                            {
                                _tField.font_italic = true;
                            }
                            else if (entry.Value == "bolditalic")
                            {
                                _tField.font_bold = true;
                                _tField.font_italic = true;
                            }
                        }
                        else if (entry.Key == "locked")
                        {
                            if (entry.Value == "true")
                            {
                                _tField.font_locked = true;
                            }
                        }
                    }
                }
            }
            else if (name.ToLower() == "cid_font")
            {
                // Throws an invalid cast if the last field is not a CidField.
                CidField _cField = (CidField)pageArray.GetBackPageField(CurrentPage - 1);
                if (_cField != null)
                {
                    this.ElementName = name.ToLower();
                    foreach (KeyValuePair<string, string> entry in Attributes)
                    {
                        if (entry.Key == "size")
                        {
                            _cField.font_size = Convert.ToUInt32(entry.Value);
                        }
                        else if (entry.Key == "style")
                        {
                            if (entry.Value == "bold")
                            {
                                _cField.font_bold = true;
                            }
                            else if (entry.Value == "italic")
                            {
                                _cField.font_italic = true;
                            }
                            else if (entry.Value == "bolditalic")
                            {
                                _cField.font_bold = true;
                                _cField.font_italic = true;
                            }
                        }
                    }
                }
            }
            else if (name.ToLower() == "description")
            {
                this.ElementName = name.ToLower();
            }
            else if (name.ToLower() == "regex")
            {
                this.ElementName = name.ToLower();
            }
        }

        private void ProcessEndElement(string name)
        {          
        }

        private void ProcessCharacters(string characters)
        {
            // Text that arrives before any page element, or before any element named above, is
            // dropped.
            if (this.CurrentPage > 0 && this.ElementName.Length > 0)
            {
                Field _field = pageArray.GetBackPageField(CurrentPage - 1);
                if (this.ElementName == "data" || this.ElementName == "cid_value")
                {
                    _field.data = characters;
                }
                else if (this.ElementName == "cid_font")
                {
                    // A cast that cannot succeed throws rather than giving null, so the null check
                    // only covers a page with no fields.
                    CidField _cField = (CidField)_field;
                    if (_cField != null && this.ElementName == "cid_font")
                        _cField.font_name = characters;
                }
                else
                {
                    // Text under "font", "description" or "regex" that follows a non-text field
                    // throws an invalid cast here.
                    TextField _tField = (TextField)_field;
                    if (_tField != null)
                    {
                        if (this.ElementName == "font")
                        {
                            _tField.font_name = characters;
                        }
                        else if (this.ElementName == "description")
                        {
                            _tField.validation_description = characters;
                        }
                        else if (this.ElementName == "regex")
                        {
                            _tField.validation = characters;
                        }
                    }
                }
            }
        }
     }
}
