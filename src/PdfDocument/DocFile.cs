/*
 * Loads a form package and the script that drives it, then marks which form boxes the script
 * controls. ExtractFiles unpacks the PDF and XML into a fresh temp folder. SetPdfBuffer and
 * GetXmlData then load those files, and CleanupFiles closes the PDF and deletes the folder.
 * ProcessJSFile scans the script line by line through fixed sections and sorts box names into four
 * control groups. It hands each group's changes since the last successful run to ProcessBoxCtrl,
 * which writes a control type into matching fields of one or two page arrays. The two GetJSON
 * methods fill snippet pickers from JSON files, and SetCodeNavLists copies scanned functions,
 * comment markers and orphan boxes into bindable lists when they change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ionic.Zip;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using STFXPdfDotNET;              //Needs reference to STFXPdfDotNET.dll
using FenteRix;
using CalcHelper;

namespace PdfDocument
{
    /// <summary>
    /// Each group of boxes is kept twice: the *State* lists hold what was last applied to the page
    /// arrays, and the same-named lists without State hold the latest scan. Comparing the two lets
    /// a refresh apply only what changed.
    /// </summary>
    public class DocFile
    {
        /// <summary>
        /// Temp folder the package was unpacked into. ExtractFiles sets it even when extraction
        /// fails, so CleanupFiles can still remove the folder, and CleanupFiles resets it to null.
        /// </summary>
        private string _extPath;
        /// <summary>
        /// Read only by GetJSONCodeSnippets; a null, empty or missing path produces an error
        /// message and no pickers.
        /// </summary>
        private string _codeSnipFile;
        /// <summary>
        /// Read only by GetJSONFcnSnippets, with the same handling of a null, empty or missing
        /// path.
        /// </summary>
        private string _fcnSnipFile;
        public string zipFile;          //zip file with pdf and xml form file
        public string pdfFile;          //in zipFile
        public string xmlFile;          //in zipFile
        /// <summary>
        /// Script file read whole by ProcessJSFile on every call, so each refresh sees the file as
        /// currently saved.
        /// </summary>
        public string vscFile;
        /// <summary>
        /// Bytes of the extracted PDF; hPdf is opened from this buffer in SetPdfBuffer and closed
        /// in CleanupFiles.
        /// </summary>
        public byte[] pdfBuffer;
        public PdfHandle hPdf;
        /// <summary>
        /// These four values are written into a field's ctrlType to mark its control group, and -1
        /// marks no group. This one has no initializer, so checkbox-controlled fields get 0.
        /// </summary>
        public int chkBoxCtrl;
        public int blueField = 1;
        public int dataflow = 2;
        public int calcs = 3;
        /// <summary>
        /// Box names known to the form. Every scan keeps only boxes in this list for the four
        /// groups, and box names found in the script but missing here become orphans. If it is
        /// empty, all groups stay empty and every scripted box is an orphan.
        /// </summary>
        public List<string> docBoxList = new List<string>();
        /// <summary>
        /// Each State list is replaced with a copy of its scan list only after every change was
        /// applied without failure.
        /// </summary>
        private List<string> cbcStateBoxes = new List<string>();        //current styling for checkbox controlled boxes
        private List<string> bfcStateBoxes = new List<string>();        //current styling for blue field controlled boxes
        private List<string> dfStateBoxes = new List<string>();         //current styling for dataflow boxes
        private List<string> calcStateBoxes = new List<string>();       //current styling for calculated output boxes
        private List<string> cbcBoxes = new List<string>();             //new styling for ""  ""   ""   ""   "" 
        private List<string> bfcBoxes = new List<string>();
        private List<string> dfBoxes = new List<string>();
        private List<string> calcBoxes = new List<string>();
        /// <summary>
        /// Compared in order against orphanBoxes by SetCodeNavLists to decide whether the orphan
        /// list needs rebuilding.
        /// </summary>
        public List<string> orphanStateBoxes = new List<string>();      //current styling for valid boxes that are not in the form xml file
        public List<string> docStateFunctions = new List<string>();     //current function names in the document
        public List<string> comStateMarkers = new List<string>();       //current comment markers in the document
        /// <summary>
        /// Filled only by scans with refresh false and never cleared in this class, so each such
        /// scan appends the declarations again.
        /// </summary>
        public List<string> ctrlArrays = new List<string>();            //these are the controlling arrays
        public List<string> orphanBoxes = new List<string>();           //new styling for ""   ""     ""   ""   ""   "" 
        public List<string> docFunctions = new List<string>();
        public List<string> comMarkers = new List<string>();
        /// <summary>
        /// Rebuilt by SetCodeNavLists. A BindingList raises a list-changed event on each Clear and
        /// Add, so a bound control follows every step.
        /// </summary>
        public BindingList<string> codeNavOrphanBoxes = new BindingList<string>();
        public BindingList<string> codeNavDocFcns = new BindingList<string>();
        public BindingList<string> codeNavComMarkers = new BindingList<string>();
        /// <summary>
        /// Keyed by the category code captured from the mapper section. Each picker holds four
        /// parallel lists (names, prefixes, descriptions, bodies) that are kept in prefix order.
        /// </summary>
        public Dictionary<string, SnippetPicker> snipPickDict = new Dictionary<string, SnippetPicker>();
        /// <summary>
        /// Keyed by the part of the snippet key after the first '-'. A Fcn- snippet and a FcnCall-
        /// snippet with the same name therefore share one picker, and pickers stay sorted by that
        /// name.
        /// </summary>
        public SortedDictionary<string, FunctionPicker> fcnSnipPickDict = new SortedDictionary<string, FunctionPicker>();
        /// <summary>
        /// Optional; every use is null-checked, so the navigation lists still update when no
        /// toolbelt is attached.
        /// </summary>
        public ToolBelt tb;

        /// <summary>
        /// Only stores the paths; nothing is read or extracted until the load methods are called.
        /// </summary>
        public DocFile(string zip_File, string vsc_File, string codeSnip_File, string fcnSnip_File)
        {
            zipFile = zip_File;
            vscFile = vsc_File;
            _codeSnipFile = codeSnip_File;
            _fcnSnipFile = fcnSnip_File;
        }

        /// <summary>
        /// Same value that ExtractFiles and CleanupFiles keep; setting it changes which folder
        /// CleanupFiles closes the PDF for and deletes.
        /// </summary>
        public string ExtPath        //path to where zip file is exploded
        {
            get { return _extPath; }
            set { _extPath = value; }
        }

        /// <summary>
        /// Reads the code snippet file in two parts: a plain-text scan of the category mapper
        /// section, then the rest of the file parsed as one JSON object. Each snippet goes to the
        /// picker of the category named before the first '-' in its key, and each category's lists
        /// are then re-sorted by prefix. Any error shows one message and empties snipPickDict, so
        /// callers see either every category or none.
        /// </summary>
        public void GetJSONCodeSnippets()
        {
            int suffixLoc;
            string catName = "";
            string errMsg = "";
            // The lines up to and including the stop marker are consumed by the scan and never
            // parsed, so the object's opening brace is supplied here and the rest of the file
            // becomes its body.
            string json = "{";
            /* These lists are only used to sort the category code snippets alphabetically by prefix, if necessary. */
            List<string> prefixList;
            List<string> snipList;
            List<string> descList;
            List<string> bodyList;

            bool catMapSection = true;          //has not reached end of category mapper section
            bool catMap = false;                //got inside section with category mapping listed
            JObject codeSnipDict = null;
            // Matches a mapper line such as   "/Abc1-/": "Loops", capturing Abc1 as the key and
            // Loops as the picker's argument. Leading whitespace and a trailing comma are
            // required, so a line without the comma is not taken as a category.
            Regex re = new Regex("\\s+\"\\/([A-Za-z0-9]+)-\\/\":\\s+\"(.+)\",");

            try
            {
                if (!String.IsNullOrEmpty(_codeSnipFile) && File.Exists(_codeSnipFile))
                {
                    using (StreamReader sr = new StreamReader(_codeSnipFile))
                    {
                        // Lines before the start marker are ignored, and a category key already in
                        // the dictionary is not added again. Reaching end of file before the stop
                        // marker is an error, and the JSON part is then skipped.
                        while (catMapSection)
                        {
                            catName = sr.ReadLine();
                            if (catName == null)
                            {
                                errMsg = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nCould not read the 'Category Mapper' section in the Snippet Extension file:\n\n{0}\n\nYou will not be able to insert code snippets from Calc Helper.", _codeSnipFile);
                                break;
                            }
                            if (catName.TrimStart().StartsWith("\"/Cat. Map-Start/\":"))
                            {
                                catMap = true;
                                continue;
                            }
                            if (catName.TrimStart().StartsWith("\"/Cat. Map-Stop/\":"))
                            {
                                catMapSection = false;
                                continue;
                            }
                            if (catMap)
                            {
                                Match catMapMatch = re.Match(catName);
                                if (catMapMatch.Success && !snipPickDict.ContainsKey(catMapMatch.Groups[1].Value))
                                {
                                    SnippetPicker tempPicker = new SnippetPicker(catMapMatch.Groups[2].Value);
                                    snipPickDict.Add(catMapMatch.Groups[1].Value, tempPicker);
                                }
                            }
                        }

                        // Runs only when the stop marker was found; the reader is then positioned
                        // just after it.
                        if (errMsg.Length == 0)
                        {
                            json += sr.ReadToEnd();
                            // Turns each two-character \n escape in the JSON text into \\n, so
                            // after parsing a body holds a backslash followed by n rather than a
                            // line break.
                            json = json.Replace("\\n", "\\\\n");
                            // JObject.Parse throws on malformed text; the outer catch shows it and
                            // empties the dictionary.
                            codeSnipDict = JObject.Parse(json);
                        }
                    }

                    if (errMsg.Length == 0)
                    {
                        // An empty mapper section or an empty JSON object both count as a failed
                        // load.
                        if (snipPickDict.Count == 0 || codeSnipDict == null || codeSnipDict.Count == 0)
                        {
                            errMsg = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nYou will not be able to insert code snippets from Calc Helper.", _codeSnipFile);
                        }
                        else
                        {
                            foreach (var codeSnip in codeSnipDict)
                            {
                                Snippet snipitem = codeSnip.Value.ToObject<Snippet>();
                                // The key is split at its first '-': "Abc1-forLoop" gives category
                                // "Abc1". A key with no '-' stops the load with an error.
                                suffixLoc = codeSnip.Key.IndexOf('-');
                                if (suffixLoc < 0)
                                {
                                    errMsg = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nIll formed snippet name {1}\n\nYou will not be able to insert code snippets from Calc Helper.", _codeSnipFile, codeSnip.Key);
                                    break;
                                }
                                catName = codeSnip.Key.Substring(0, suffixLoc);
                                SnippetPicker currentPicker;
                                // The category must have been declared in the mapper section; a
                                // snippet for an undeclared category stops the load.
                                if (snipPickDict.TryGetValue(catName, out currentPicker))
                                {
                                    currentPicker.snipNames.Add(codeSnip.Key);
                                    currentPicker.snipPrefixes.Add(snipitem.prefix);
                                    currentPicker.snipDescs.Add(snipitem.description);
                                    // The body's lines are joined with the platform newline, so
                                    // each picker keeps one string per snippet.
                                    currentPicker.snipBodys.Add(String.Join(Environment.NewLine, snipitem.body));
                                }
                                else
                                {
                                    errMsg = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nCode snippet category {1} was not in the code snippet dictionary.\n\nYou will not be able to insert code snippets from Calc Helper.", _codeSnipFile, catName);
                                    break;
                                }
                            }

                            if (errMsg.Length == 0)
                            {
                                foreach (var pair in snipPickDict)
                                {
                                    // The reorder below looks entries up by index across all four
                                    // lists, so they must be the same length. A mismatch stops
                                    // with an error.
                                    if (pair.Value.snipNames.Count == pair.Value.snipPrefixes.Count &&
                                        pair.Value.snipNames.Count == pair.Value.snipDescs.Count &&
                                        pair.Value.snipNames.Count == pair.Value.snipBodys.Count)
                                    {
                                        /* This is called 'The Swap' */
                                        prefixList = new List<string>(pair.Value.snipPrefixes);
                                        // The copies keep the original order for index lookups.
                                        // The prefix list stays in the picker and is sorted in
                                        // place; the other three are cleared and refilled in the
                                        // sorted order.
                                        snipList = new List<string>(pair.Value.snipNames);
                                        descList = new List<string>(pair.Value.snipDescs);
                                        bodyList = new List<string>(pair.Value.snipBodys);
                                        pair.Value.snipNames.Clear();
                                        pair.Value.snipDescs.Clear();
                                        pair.Value.snipBodys.Clear();

                                        // Example: prefixes [b, a, b] with names [N0, N1, N2] sort
                                        // to [a, b, b]. The lookups give indices 1, 0 and 2, so
                                        // names become [N1, N0, N2]. Sort uses the default
                                        // culture-aware string order.
                                        pair.Value.snipPrefixes.Sort();
                                        foreach (var prefix in pair.Value.snipPrefixes)
                                        {
                                            // IndexOf returns the first entry with this prefix;
                                            // a used entry is cleared so a repeated prefix takes
                                            // the next one.
                                            int sIndx = prefixList.IndexOf(prefix);
                                            prefixList[sIndx] = null;
                                            pair.Value.snipNames.Add(snipList[sIndx]);
                                            pair.Value.snipDescs.Add(descList[sIndx]);
                                            pair.Value.snipBodys.Add(bodyList[sIndx]);
                                        }
                                    }
                                    else
                                    {
                                        errMsg = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nThe lists sizes in the code snippet category {1} were not equal.\n\nYou will not be able to insert code snippets from Calc Helper.", _codeSnipFile, pair.Key);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    errMsg = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nCalc Helper can not locate this Snippet Extension JSON file:\n\n{0}\n\nYou will not be able to insert code snippets from Calc Helper.", _codeSnipFile);
                }

                // The message is shown modally over the active form, and the dictionary is cleared
                // afterwards so partly filled pickers are never offered.
                if (errMsg.Length > 0)
                {
                    using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                    {
                        msgForm.ShowDialog(Form.ActiveForm);
                    }
                    if (snipPickDict != null && snipPickDict.Count > 0)
                    {
                        snipPickDict.Clear();
                    }
                }
            }
            catch (Exception exc)
            {
                // As on any other error, all categories are dropped.
                MessageBox.Show(exc.ToString(), "DocFile-GetJSONCodeSnippets():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (snipPickDict != null)
                {
                    snipPickDict.Clear();
                }
            }
        }

        /// <summary>
        /// Reads the function snippet file by skipping plain lines up to the Note2 marker, then
        /// parsing the rest as one JSON object. Keys must start with Fcn- or FcnCall-; both kinds
        /// with the same name fill the definition half and the call half of one picker. Any error
        /// shows one message and empties fcnSnipPickDict.
        /// </summary>
        public void GetJSONFcnSnippets()
        {
            int suffixLoc;
            string fcnType = "";
            string fcnName = "";
            string errMsg = "";
            string json = "{";
            bool function = true;               //has not reached note section
            bool newPkr = false;
            JObject fcnSnipDict = null;
            FunctionPicker tmpPicker;

            try
            {
                if (!String.IsNullOrEmpty(_fcnSnipFile) && File.Exists(_fcnSnipFile))
                {
                    using (StreamReader sr = new StreamReader(_fcnSnipFile))
                    {
                        // Every line up to and including the marker is dropped; end of file before
                        // the marker is an error and nothing is parsed.
                        while (function)
                        {
                            fcnType = sr.ReadLine();
                            if (fcnType == null)
                            {
                                errMsg = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nCould not read the 'Note' section in the Snippet Extension file:\n\n{0}\n\nYou will not be able to insert function snippets from Calc Helper.", _fcnSnipFile);
                                break;
                            }
                            if (fcnType.TrimStart().StartsWith("\"/Note2/\":")) //search reached the Note section
                            {
                                function = false;
                                continue;
                            }
                        }

                        if (errMsg.Length == 0)
                        {
                            json += sr.ReadToEnd();
                            // Same escaping as for code snippets: a \n escape survives parsing as
                            // backslash-n rather than a line break.
                            json = json.Replace("\\n", "\\\\n");
                            fcnSnipDict = JObject.Parse(json);
                        }
                    }

                    if (errMsg.Length == 0)
                    {
                        // fcnSnipDict is not null here, because Parse either returned an object or
                        // threw into the catch below.
                        if (fcnSnipDict.Count == 0)
                        {
                            errMsg = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nYou will not be able to insert function snippets from Calc Helper.", _fcnSnipFile);
                        }
                        else
                        {
                            foreach (var codeSnip in fcnSnipDict)
                            {
                                Snippet snipitem = codeSnip.Value.ToObject<Snippet>();
                                suffixLoc = codeSnip.Key.IndexOf('-');
                                if (suffixLoc < 0)
                                {
                                    errMsg = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nIll formed snippet name {1}\n\nYou will not be able to insert function snippets from Calc Helper.", _fcnSnipFile, codeSnip.Key);
                                    break;
                                }
                                // The key is split at its first '-': "FcnCall-sumRows" gives type
                                // FcnCall and name sumRows, and "Fcn-a-b" gives name "a-b". "Fcn-"
                                // has nothing after the dash and is rejected in the else branch.
                                fcnType = codeSnip.Key.Substring(0, suffixLoc);
                                if (suffixLoc + 1 < codeSnip.Key.Length)
                                {
                                    fcnName = codeSnip.Key.Substring(suffixLoc + 1);
                                    if (fcnType == "Fcn")
                                    {
                                        // An existing picker is reused, so Fcn and FcnCall entries
                                        // can appear in either order; a repeated key overwrites
                                        // that half of the picker.
                                        if (!fcnSnipPickDict.TryGetValue(fcnName, out tmpPicker))
                                        {
                                            newPkr = true;
                                            tmpPicker = new FunctionPicker();
                                        }
                                        tmpPicker.fcnName = codeSnip.Key;
                                        tmpPicker.fcnPrefix = snipitem.prefix;
                                        tmpPicker.fcnDesc = snipitem.description;
                                        tmpPicker.fcnBody = String.Join(Environment.NewLine, snipitem.body);
                                    }
                                    else if (fcnType == "FcnCall")
                                    {
                                        if (!fcnSnipPickDict.TryGetValue(fcnName, out tmpPicker))
                                        {
                                            newPkr = true;
                                            tmpPicker = new FunctionPicker();
                                        }
                                        tmpPicker.fcnCallName = codeSnip.Key;
                                        tmpPicker.fcnCallPrefix = snipitem.prefix;
                                        tmpPicker.fcnCallDesc = snipitem.description;
                                        tmpPicker.fcnCallBody = String.Join(Environment.NewLine, snipitem.body);
                                    }
                                    else
                                    {
                                        errMsg = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nIll formed snippet name {1}\n\nSnippet name must start with either 'Fcn-' or 'FcnCall-'.\n\nYou will not be able to insert function snippets from Calc Helper.", _fcnSnipFile, codeSnip.Key);
                                        break;
                                    }
                                    // The new picker is added only after it is filled, and the
                                    // flag is reset for the next entry. An unknown type breaks out
                                    // before reaching this point, so no half-built picker is
                                    // added.
                                    if (newPkr)
                                    {
                                        fcnSnipPickDict.Add(fcnName, tmpPicker);
                                        newPkr = false;
                                    }
                                }
                                else
                                {
                                    errMsg = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nIll formed snippet name {1}\n\nYou will not be able to insert function snippets from Calc Helper.", _fcnSnipFile, codeSnip.Key);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    errMsg = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nCalc Helper can not locate this Snippet Extension JSON file:\n\n{0}\n\nYou will not be able to insert function snippets from Calc Helper.", _fcnSnipFile);
                }

                if (errMsg.Length > 0)
                {
                    using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                    {
                        msgForm.ShowDialog(Form.ActiveForm);
                    }
                    if (fcnSnipPickDict != null && fcnSnipPickDict.Count > 0)
                    {
                        fcnSnipPickDict.Clear();
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), "DocFile-GetJSONFcnSnippets():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (fcnSnipPickDict != null)
                {
                    fcnSnipPickDict.Clear();
                }
            }
        }

        /// <summary>
        /// Rebuilds each navigation list when its items or their order differ from the last shown
        /// state.
        /// </summary>
        public void SetCodeNavLists()
        {
            // Compared in order, so a change that only reorders items or changes how often one
            // repeats rebuilds the list too, keeping its rows in step with the items they go to.
            if (!docFunctions.SequenceEqual(docStateFunctions))
            {
                // Selection handling for the list is turned off before the bound list is cleared.
                // It is turned back on, and a selection set, once the list is refilled.
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.docFcns, false);
                }
                codeNavDocFcns.Clear();
                foreach (string item in docFunctions)
                {
                    // Only a leading "function " and a trailing " {" are removed: "function
                    // calcTotal(a, b) {" is shown as "calcTotal(a, b)".
                    codeNavDocFcns.Add(Regex.Replace(item, @"(^function\s+)|(\s*{$)", ""));
                }
                // A copy is stored because ProcessJSFile clears docFunctions in place on refresh;
                // a shared reference would always compare equal and block every rebuild.
                docStateFunctions = docFunctions.ToList();
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.docFcns, true);
                    tb.SetCodeNavListSel(ToolBelt.codeNavList.docFcns);
                }
            }

            // Markers are shown exactly as recorded, already trimmed by ProcessJSFile.
            if (!comMarkers.SequenceEqual(comStateMarkers))
            {
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.comMrkrs, false);
                }
                codeNavComMarkers.Clear();
                foreach (string item in comMarkers)
                {
                    codeNavComMarkers.Add(item);
                }
                comStateMarkers = comMarkers.ToList();
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.comMrkrs, true);
                    tb.SetCodeNavListSel(ToolBelt.codeNavList.comMrkrs);
                }
            }

            // orphanBoxes may be a new list object after each scan, since ProcessJSFile reassigns
            // it when it finds box references.
            if (!orphanBoxes.SequenceEqual(orphanStateBoxes))
            {
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.orphBoxes, false);
                }
                codeNavOrphanBoxes.Clear();
                foreach (string item in orphanBoxes)
                {
                    codeNavOrphanBoxes.Add(item);
                }
                orphanStateBoxes = orphanBoxes.ToList();
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.orphBoxes, true);
                    tb.SetCodeNavListSel(ToolBelt.codeNavList.orphBoxes);
                }
            }
        }

        /// <summary>
        /// Scans the script in a fixed order: the getCheckBoxList function, the calc_controlled
        /// array, the global variables comment, the dataflow region, then the rest. Each section is
        /// looked for only after the previous one is found, so a missing section leaves everything
        /// after it unscanned. With refresh true the scan lists are cleared first and only
        /// differences are applied; with false the lists are applied whole. Returns false only on
        /// an exception or a ProcessBoxCtrl failure.
        /// </summary>
        public bool ProcessJSFile(bool refresh, ref PageArray pa1, ref Pdf pdf1, ref PageArray pa2, ref Pdf pdf2)
        {
            bool status = true;
            bool arrayOfCtrlL1 = false;                 //Checkbox controlled
            bool arrayOfCtrlL2 = false;                 //Blue field controlled
            bool glblVars = false;
            bool chkBoxListNext = false;
            bool seenDf = false;
            string[] scriptLines;
            string errMsg = "";
            string scriptText = "";
            string testScriptText = "";
            int qryDf = 0;
            Match boxMatch;
            // Each line naming one of these followed by '.' counts as a data-source reference. A
            // box written by setValue joins dataflow only once at least one such line has been
            // seen, counting the same line, because the count is raised first.
            Regex dfMtchBfcBox = new Regex(@"(entity|equifax|fiduciary|individual|preparer)\.");
            // Captures the quoted box in setValue(formInstanceId, "box3_12", ...). The lookahead
            // rejects the match when the quote is followed by a comma and another unquoted box
            // name.
            Regex stValueBox1 = new Regex(@"\s*SFForms\.StorageManager\.setValue\(\s*formInstanceId\s*,\s*[""'](box\d+_\d+)[""'](?!\s*,\s*box\d+_\d+)");
            // Captures both boxes of a conditional target, as in setValue(formInstanceId, flag ?
            // "box1_2" : "box1_3", ...).
            Regex stValueBox2 = new Regex(@"\s*SFForms\.StorageManager\.setValue\(\s*formInstanceId\s*,.+\?\s*[""'](box\d+_\d+)[""']\s*:\s*[""'](box\d+_\d+)[""'](?!\s*\)?,\s*box\d+_\d+)");
            // The marker patterns run on normalized text. For example, "// End of Dataflow"
            // becomes "//endofdataflow", which this pattern matches, and "// 1D Barcodes" becomes
            // "//1dbarcodes".
            Regex stopDataflow = new Regex(@"^//(((no|stop|end(of)?)dataflow)|(dataflow(end|stop)))$");
            Regex formattingNotes = new Regex(@"^//relevantworkflow/spec/formattingnotes$");
            Regex posting = new Regex(@"^//posting(stuff)?$");
            Regex tables = new Regex(@"^//callmethods/tables$");
            Regex formCalcs = new Regex(@"^//formcalcs$");
            Regex barcodes1d = new Regex(@"^//1dbarcode((\(s\))|s)?$");
            Regex barcodes2d = new Regex(@"^//2dbarcode((\(s\))|s)?$");
            Regex scanLine = new Regex(@"^//scanline((\(s\))|s)?$");
            Regex scanBand = new Regex(@"^//scanband((\(s\))|s)?$");
            Regex globalVars = new Regex(@"^//globalvariables$");
            // Needs the whole trimmed line to be a declaration with its opening brace on the same
            // line; the full matched text is stored.
            Regex functionName = new Regex(@"^(function\s+\w+)\s*\((\s*\w+\s*(,\s*\w+\s*)*)?\)\s*\{$");
            // "box2_5 = a + b;" matches and captures box2_5; "box2_5 == a" does not, because of
            // the (?!=) check. The line must start with the box name once trimmed.
            Regex calcBox = new Regex(@"^(box\d+_\d+)\s*=(?!=).+");
            List<string> stateStrings = new List<string>();
            List<string> unionBoxes = new List<string>();

            // Only the scan lists are cleared; docBoxList and ctrlArrays are left alone. With
            // refresh false nothing is cleared, so results add to whatever the lists already hold.
            if (refresh)
            {
                cbcBoxes.Clear();
                bfcBoxes.Clear();
                dfBoxes.Clear();
                calcBoxes.Clear();
                orphanBoxes.Clear();
                docFunctions.Clear();
                comMarkers.Clear();
            }

            try
            {
                // Empty lines are removed by the split, so "the next line" below means the next
                // non-empty line.
                scriptLines = File.ReadAllText(vscFile).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int lineNo = 0; lineNo < scriptLines.Length; lineNo++)
                {
                    if (!arrayOfCtrlL1)                                                     //looking for checkbox control boxes
                    {
                        // Only the one line after the declaration is read for box names, so the
                        // checkbox boxes must all be on it. Repeats are not filtered here, unlike
                        // the blue field list.
                        if (chkBoxListNext)
                        {
                            chkBoxListNext = false;
                            arrayOfCtrlL1 = true;
                            MatchCollection mcBox = Regex.Matches(scriptLines[lineNo], @"box\d+_\d+");
                            if (mcBox.Count > 0)
                                testScriptText += scriptLines[lineNo];
                            foreach (Match box in mcBox)
                            {
                                if (docBoxList.Contains(box.Value))
                                {
                                    cbcBoxes.Add(box.Value);
                                }
                            }
                            continue;
                        }
                        if (scriptLines[lineNo].Replace(" ", string.Empty).Contains("functiongetCheckBoxList()"))
                        {
                            if (!refresh)      //getCheckBoxList
                            {
                                // Keeps the text up to the first ')': "  function
                                // getCheckBoxList() {" is stored as "function getCheckBoxList()".
                                ctrlArrays.Add(scriptLines[lineNo].Substring(0, scriptLines[lineNo].IndexOf(')') + 1).TrimStart());
                            }
                            chkBoxListNext = true;
                        }
                        continue;
                    }
                    if (!arrayOfCtrlL2)                                                     //looking for bluefield boxes
                    {
                        // The box names must be on the declaration line itself; "var
                        // calc_controlled = [" is stored as "var calc_controlled".
                        if (scriptLines[lineNo].Replace(" ", string.Empty).Contains("varcalc_controlled=["))
                        {
                            if (!refresh)      //calc_controlled
                            {
                                ctrlArrays.Add(scriptLines[lineNo].Substring(0, scriptLines[lineNo].IndexOf('=')).Trim());
                            }
                            MatchCollection mcBox = Regex.Matches(scriptLines[lineNo], @"box\d+_\d+");
                            if (mcBox.Count > 0)
                                testScriptText += scriptLines[lineNo];
                            foreach (Match box in mcBox)
                            {
                                if (docBoxList.Contains(box.Value) && !bfcBoxes.Contains(box.Value))
                                {
                                    bfcBoxes.Add(box.Value);
                                }
                            }
                            arrayOfCtrlL2 = true;
                        }
                        continue;
                    }
                    //start looking for boxes outside of controlling arrays

                    scriptText = Regex.Replace(scriptLines[lineNo].ToLower(), @"[\s#.*-]", string.Empty);
                    // scriptText is the line lowercased with whitespace, '#', '.', '*' and '-'
                    // removed, so "// Global Variables" becomes "//globalvariables". Every line
                    // before that marker is skipped.
                    if (!glblVars)                                          //looking for globalVariables
                    {
                        if (globalVars.IsMatch(scriptText))
                        {
                            comMarkers.Add(scriptLines[lineNo].Trim());
                            glblVars = true;
                        }
                        continue;
                    }

                    // Lines collected here feed the orphan check. A line whose text starts with //
                    // is left out, but a code line with a trailing comment still counts.
                    if (!scriptText.StartsWith("//") && scriptText.Contains("box"))
                    {
                        testScriptText += scriptLines[lineNo];
                    }

                    // The dataflow region ends at the first section marker, function declaration
                    // or box assignment. The line that ends it is still recorded in its own list.
                    if (!seenDf)
                    {
                        if (dfMtchBfcBox.IsMatch(scriptLines[lineNo]))
                        {
                            qryDf += 1;
                        }

                        // The setValue checks come before the end checks and continue, so a
                        // setValue line never ends the region.
                        boxMatch = stValueBox1.Match(scriptLines[lineNo]);
                        if (boxMatch.Success)
                        {
                            if (docBoxList.Contains(boxMatch.Groups[1].Value) && qryDf > 0 && !dfBoxes.Contains(boxMatch.Groups[1].Value))
                            {
                                dfBoxes.Add(boxMatch.Groups[1].Value);
                            }
                            continue;
                        }

                        boxMatch = stValueBox2.Match(scriptLines[lineNo]);
                        if (boxMatch.Success)
                        {
                            // Groups holds the whole match plus the two captures, so this loop
                            // visits exactly the two target boxes.
                            for (int i = 1; i < boxMatch.Groups.Count; i++)
                            {
                                if (docBoxList.Contains(boxMatch.Groups[i].Value) && qryDf > 0 && !dfBoxes.Contains(boxMatch.Groups[i].Value))
                                {
                                    dfBoxes.Add(boxMatch.Groups[i].Value);
                                }
                            }
                            continue;
                        }

                        // The end-of-dataflow pattern is tested only here; after the region those
                        // comments are not recorded as markers.
                        if (stopDataflow.IsMatch(scriptText) ||
                                    formattingNotes.IsMatch(scriptText) ||
                                    posting.IsMatch(scriptText) ||
                                    tables.IsMatch(scriptText) ||
                                    formCalcs.IsMatch(scriptText) ||
                                    barcodes1d.IsMatch(scriptText) ||
                                    barcodes2d.IsMatch(scriptText) ||
                                    scanLine.IsMatch(scriptText) ||
                                    scanBand.IsMatch(scriptText))
                        {
                            seenDf = true;
                            comMarkers.Add(scriptLines[lineNo].Trim());
                        }
                        else
                        {
                            boxMatch = functionName.Match(scriptLines[lineNo].Trim());
                            if (boxMatch.Success)
                            {
                                seenDf = true;
                                docFunctions.Add(boxMatch.Groups[0].Value);
                                continue;
                            }
                            boxMatch = calcBox.Match(scriptLines[lineNo].Trim());
                            if (boxMatch.Success)
                            {
                                seenDf = true;
                                // A box listed in calc_controlled is never also put in the
                                // calculation group.
                                if (docBoxList.Contains(boxMatch.Groups[1].Value) && !bfcBoxes.Contains(boxMatch.Groups[1].Value) && !calcBoxes.Contains(boxMatch.Groups[1].Value))
                                {
                                    calcBoxes.Add(boxMatch.Groups[1].Value);
                                }
                            }
                        }
                        continue;
                    }

                    // After the region, box assignments, function declarations and section markers
                    // are recorded, while setValue lines no longer count as dataflow.
                    boxMatch = calcBox.Match(scriptLines[lineNo].Trim());
                    if (boxMatch.Success)
                    {
                        if (docBoxList.Contains(boxMatch.Groups[1].Value) && !bfcBoxes.Contains(boxMatch.Groups[1].Value) && !calcBoxes.Contains(boxMatch.Groups[1].Value))
                        {
                            calcBoxes.Add(boxMatch.Groups[1].Value);
                        }
                        continue;
                    }

                    boxMatch = functionName.Match(scriptLines[lineNo].Trim());
                    if (boxMatch.Success)
                    {
                        docFunctions.Add(boxMatch.Groups[0].Value);
                        continue;
                    }
                    if (formattingNotes.IsMatch(scriptText) ||
                                    posting.IsMatch(scriptText) ||
                                    tables.IsMatch(scriptText) ||
                                    formCalcs.IsMatch(scriptText) ||
                                    barcodes1d.IsMatch(scriptText) ||
                                    barcodes2d.IsMatch(scriptText) ||
                                    scanLine.IsMatch(scriptText) ||
                                    scanBand.IsMatch(scriptText))
                    {
                        comMarkers.Add(scriptLines[lineNo].Trim());
                    }
                }
                // Example: if the collected text names box1_2 and box9_9 and docBoxList holds only
                // box1_2, orphanBoxes becomes [box9_9]. When nothing was collected, orphanBoxes
                // keeps its earlier content, which a refresh has already cleared.
                if (!String.IsNullOrEmpty(testScriptText))
                {
                    unionBoxes = (from Match box in Regex.Matches(testScriptText, @"box\d+_\d+")
                                  select box.Value).ToList();
                    unionBoxes = unionBoxes.Distinct().ToList();
                    orphanBoxes = unionBoxes.Except(docBoxList).ToList();
                }
                // For each group in turn (checkbox, blue field, dataflow, calculation), newly
                // found boxes get the group value, then dropped boxes are reset to -1. The first
                // failure skips everything after it.
                if (refresh)
                {
                    // Example: state [box1_1, box1_2] and scan [box1_2, box1_3] set box1_3 and
                    // leave box1_1 for the removal pass.
                    stateStrings = cbcBoxes.Except(cbcStateBoxes).ToList();
                    if (stateStrings.Count > 0)
                    {
                        status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref stateStrings, chkBoxCtrl, true);
                    }
                    if (status)
                    {
                        stateStrings = cbcStateBoxes.Except(cbcBoxes).ToList();
                        if (stateStrings.Count > 0)
                        {
                            status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref stateStrings, chkBoxCtrl, false);
                        }
                    }
                    if (status)
                    {
                        stateStrings = bfcBoxes.Except(bfcStateBoxes).ToList();
                        if (stateStrings.Count > 0)
                        {
                            status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref stateStrings, blueField, true);
                        }
                    }
                    if (status)
                    {
                        stateStrings = bfcStateBoxes.Except(bfcBoxes).ToList();
                        if (stateStrings.Count > 0)
                        {
                            status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref stateStrings, blueField, false);
                        }
                    }
                    if (status)
                    {
                        stateStrings = dfBoxes.Except(dfStateBoxes).ToList();
                        if (stateStrings.Count > 0)
                        {
                            status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref stateStrings, dataflow, true);
                        }
                    }
                    if (status)
                    {
                        stateStrings = dfStateBoxes.Except(dfBoxes).ToList();
                        if (stateStrings.Count > 0)
                        {
                            status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref stateStrings, dataflow, false);
                        }
                    }
                    if (status)
                    {
                        stateStrings = calcBoxes.Except(calcStateBoxes).ToList();
                        if (stateStrings.Count > 0)
                        {
                            status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref stateStrings, calcs, true);
                        }
                    }
                    if (status)
                    {
                        stateStrings = calcStateBoxes.Except(calcBoxes).ToList();
                        if (stateStrings.Count > 0)
                        {
                            status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref stateStrings, calcs, false);
                        }
                    }
                }
                else
                {
                    // ProcessBoxCtrl sorts each list it receives in place through the ref, so
                    // these group lists come back reordered.
                    if (cbcBoxes.Count > 0)
                    {
                        status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref cbcBoxes, chkBoxCtrl, true);
                    }
                    if (status && bfcBoxes.Count > 0)
                    {
                        status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref bfcBoxes, blueField, true);
                    }
                    if (status && dfBoxes.Count > 0)
                    {
                        status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref dfBoxes, dataflow, true);
                    }
                    if (status && calcBoxes.Count > 0)
                    {
                        status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref calcBoxes, calcs, true);
                    }
                }
                // The state is saved only if every call succeeded. After a failure, the next
                // refresh compares against the older state and tries the same differences again.
                if (status)
                {
                    cbcStateBoxes = cbcBoxes.ToList();
                    bfcStateBoxes = bfcBoxes.ToList();
                    dfStateBoxes = dfBoxes.ToList();
                    calcStateBoxes = calcBoxes.ToList();
                }
            }
            catch (Exception exc)
            {
                status = false;
                MessageBox.Show(exc.ToString(), "DocFile-ProcessJSFile():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Only the first missing section in scan order is reported. The message appears even
            // after a successful apply and does not change the returned value.
            if (!arrayOfCtrlL1)
            {
                errMsg = "ProcessJSFile() Error:\n\nCheckbox Control box array could not be located.\n\nThis will prevent controlled boxes from being correctly displayed.\n\nPlease let Sam know about this error.";
            }
            else if (!arrayOfCtrlL2)
            {
                errMsg = "ProcessJSFile() Error:\n\ncalc_controlled box array could not be located.\n\nThis holds the 'bluefield control' boxes.\n\nThis will prevent controlled boxes from being correctly displayed.\n\nPlease let Sam know about this error.";
            }
            else if (!glblVars)
            {
                errMsg = "ProcessJSFile() Error:\n\n'Global Variables' comment line could not be located.\n\nThis will prevent controlled boxes from being correctly displayed.\n\nPlease let Sam know about this error.";
            }
            else if (!seenDf)
            {
                // A positive count means data-source references were seen without an end marker,
                // so the message asks for an end-of-dataflow comment.
                if (qryDf > 0)
                {
                    errMsg = "ProcessJSFile() Error:\n\nIt could not be determined whether there is or is not any Dataflow.\n\nThis will prevent controlled boxes from being correctly displayed.\n\nPlease check if there is an end of Dataflow comment and add one if there is not, then save the code file and Refresh Calc Helper.\n\nPlease let Sam know if this error persists.";
                }
                else
                {
                    errMsg = "ProcessJSFile() Error:\n\nIt could not be determined whether there is or is not any Dataflow.\n\nThis will prevent controlled boxes from being correctly displayed.\n\nPlease let Sam know about this error.";
                }
            }

            if (errMsg.Length > 0)
            {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, errMsg))
                {
                    msgForm.ShowDialog(Form.ActiveForm);
                }
            }
            return status;
        }
        /// <summary>
        /// Rebuilds the checkbox group from the given text instead of the script file, keeping
        /// every box name in it that docBoxList holds. It then applies additions and removals
        /// against the last state and saves that state on success; the other three groups are not
        /// touched.
        /// </summary>
        public bool ProcessChkBoxCtrlSets(string chkBoxStr, ref PageArray pa1, ref Pdf pdf1, ref PageArray pa2, ref Pdf pdf2)
        {
            bool status = true;
            List<string> diffStrings = new List<string>();

            cbcBoxes.Clear();

            MatchCollection mcBox = Regex.Matches(chkBoxStr, @"box\d+_\d+");
            foreach (Match box in mcBox)
            {
                if (docBoxList.Contains(box.Value))
                {
                    cbcBoxes.Add(box.Value);
                }
            }
            // Except yields distinct items, so a box repeated in the text is applied once.
            diffStrings = cbcBoxes.Except(cbcStateBoxes).ToList();
            if (diffStrings.Count > 0)
            {
                status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref diffStrings, chkBoxCtrl, true);
            }
            if (status)
            {
                diffStrings = cbcStateBoxes.Except(cbcBoxes).ToList();
                if (diffStrings.Count > 0)
                {
                    status = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref diffStrings, chkBoxCtrl, false);
                }
            }
            if (status)
            {
                cbcStateBoxes = cbcBoxes.ToList();
            }
            return status;
        }
        /// <summary>
        /// For each box, reads the page number from its name, flags any display showing that page
        /// for redraw, and sets ctrlType on the field with that ref_name: boxType when ctrlStatus
        /// is true, -1 when false. The second display's field at the same index gets the same
        /// value, so both page arrays must hold each page's fields in the same order. Returns false
        /// when the first display's field array is null or an exception occurs.
        /// </summary>
        public bool ProcessBoxCtrl(ref PageArray pa1, ref Pdf pdf1, ref PageArray pa2, ref Pdf pdf2, ref List<string> boxList, int boxType, bool ctrlStatus)
        {
            int nPageNum;
            int prevPageNum;

            bool status = true;
            bool dpd = false;                       //Dual Page Display
            List<Field> arrayRef1 = null;
            List<Field> arrayRef2 = null;

            if (pdf2 != null && pa2 != null)
            {
                dpd = true;
            }
            try
            {
                // The field array is fetched again only when the page differs from the previous
                // box's, so the sort order decides how many lookups are made.
                boxList.Sort(new Form1.BoxCompare());
                prevPageNum = -1;
                foreach (string boxName in boxList)
                {
                    // Example: "box12_3" gives Substring(3, 2) = "12", so page 12 and array index
                    // 11. If parsing fails, nPageNum is 0.
                    int.TryParse(boxName.Substring(3, boxName.IndexOf('_') - 3), out nPageNum);
                    // refreshPage is only ever set here, apart from the second display when its
                    // field array is missing.
                    if (!pdf1.refreshPage && pdf1.curPage == nPageNum)
                        pdf1.refreshPage = true;
                    if (dpd && !pdf2.refreshPage && pdf2.curPage == nPageNum)
                        pdf2.refreshPage = true;

                    if (nPageNum != prevPageNum)
                    {
                        pa1.GetFieldArrayRef(nPageNum - 1, ref arrayRef1);
                        prevPageNum = nPageNum;
                        if (arrayRef1 == null)
                        {
                            using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, String.Format("ProcessBoxCtrl() Error:\n\npa1.GetFieldArrayRef() returned null field\narray while processing {0}.", boxName)))
                            {
                                msgForm.ShowDialog(Form.ActiveForm);
                            }
                            status = false;
                            break;
                        }

                        // A missing second array shows a message and drops dual display for the
                        // remaining boxes of this call; the first display is still updated.
                        if (dpd)
                        {
                            pa2.GetFieldArrayRef(nPageNum - 1, ref arrayRef2);
                            if (arrayRef2 == null)
                            {
                                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, String.Format("ProcessBoxCtrl() Error:\n\npa2.GetFieldArrayRef() returned null field\narray while processing {0}.\n\nRefresh changes will not be displayed for\nthe second display screen.", boxName)))
                                {
                                    msgForm.ShowDialog(Form.ActiveForm);
                                }
                                pdf2.refreshPage = false;
                                dpd = false;
                            }
                        }
                    }
                    // A box not found among the page's fields changes nothing and raises no error.
                    for (int i = 0; i < arrayRef1.Count; i++)
                    {
                        if (arrayRef1[i].ref_name == boxName)
                        {
                            arrayRef1[i].ctrlType = ctrlStatus ? boxType : -1;
                            if (!dpd)
                                break;

                            arrayRef2[i].ctrlType = arrayRef1[i].ctrlType;
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                status = false;
                MessageBox.Show(exc.ToString(), "DocFile-ProcessBoxCtrl():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return status;
        }

        /// <summary>
        /// pa is replaced with a new PageArray before the file is read, so the caller's previous
        /// array is dropped even if parsing fails. A missing file leaves pa untouched and returns
        /// false; otherwise the result is the parser's.
        /// </summary>
        public bool GetXmlData(ref PageArray pa)
        {
            bool status = false;
            if (File.Exists(xmlFile))
            {
                try
                {
                    pa = new PageArray();
                    byte[] xmlBuffer = File.ReadAllBytes(xmlFile);
                    if (xmlBuffer != null)
                    {
                        XmlParser xmlParser = new XmlParser(ref pa, xmlBuffer);
                        status = xmlParser.Parse();
                    }
                }
                catch (Exception exc)
                {
                    status = false;
                    MessageBox.Show(exc.ToString(), "GetXmlData():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return status;
        }

        /// <summary>
        /// Reads pdfFile into pdfBuffer and opens a handle on that memory. Returns true once the
        /// open call returns without an exception; a missing file returns false with no message.
        /// </summary>
        public bool SetPdfBuffer()
        {
            bool status = false;
            CSTFPdf cStfPdf = new CSTFPdf();
            if (File.Exists(pdfFile))
            {
                try
                {
                    pdfBuffer = File.ReadAllBytes(pdfFile);
                    if (pdfBuffer != null)
                    {
                        hPdf = cStfPdf.OpenPdfMem(pdfBuffer, "", "");
                        status = true;
                    }
                }
                catch (Exception exc)
                {
                    status = false;
                    // On failure, any handle already set is closed so the document is not left
                    // open.
                    if (hPdf != null)
                    {
                        cStfPdf.ClosePdf(hPdf);
                    }
                    MessageBox.Show(exc.ToString(), "SetPdfBuffer():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return status;
        }

        /// <summary>
        /// Extracts every entry whose name ends in ".pdf" or ".xml" (case-sensitive) into a new
        /// temp folder, using the fixed password for encrypted entries. Succeeds only if doc.pdf
        /// and doc.xml are at the top of that folder afterwards; an entry in a subfolder is
        /// extracted under it and does not count.
        /// </summary>
        public bool ExtractFiles()
        {
            //zip Password
            string tmpPath = null;
            string xtnPwd = "ZIP_PASSWORD_PLACEHOLDER";
            bool status = false;
            tmpPath = GetTempDirectory();
            // A null path from GetTempDirectory skips extraction, and _extPath then becomes null
            // as well.
            if (!String.IsNullOrEmpty(tmpPath) && Directory.Exists(tmpPath))
            {
                try
                {
                    using (ZipFile zip = ZipFile.Read(zipFile))
                    {
                        foreach (ZipEntry entry in zip)
                        {
                            if (entry.FileName.EndsWith(".pdf") || entry.FileName.EndsWith(".xml"))
                            {
                                if (entry.UsesEncryption)
                                {
                                    entry.ExtractWithPassword(tmpPath, xtnPwd);
                                }
                                else
                                {
                                    entry.Extract(tmpPath);
                                }
                            }
                        }
                    }
                    pdfFile = Path.Combine(tmpPath, "doc.pdf");
                    xmlFile = Path.Combine(tmpPath, "doc.xml");
                    // On failure both paths are nulled; File.Exists returns false for null, so
                    // SetPdfBuffer and GetXmlData then do nothing.
                    if (File.Exists(pdfFile) && File.Exists(xmlFile))
                    {
                        status = true;
                    }
                    else
                    {
                        pdfFile = null;
                        xmlFile = null;
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.ToString(), "ExtractFiles():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Recorded even when extraction failed, so CleanupFiles can remove a partly filled
            // folder.
            _extPath = tmpPath;
            return status;
        }

        /// <summary>
        /// Creates a folder with a random name under the user's temp path and returns its full
        /// path, or null after showing the error.
        /// </summary>
        private string GetTempDirectory()
        {
            string tempDirectory = null;
            try
            {
                tempDirectory = Path.GetRandomFileName();
                tempDirectory = Path.Combine(Path.GetTempPath(), tempDirectory);
                Directory.CreateDirectory(tempDirectory);
            }
            catch (Exception exc)
            {
                tempDirectory = null;
                MessageBox.Show(exc.ToString(), "GetTempDirectory():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return tempDirectory;
        }
        /// <summary>
        /// Acts only when a folder is recorded. _extPath is nulled even if the delete fails, so a
        /// second call does nothing.
        /// </summary>
        public void CleanupFiles()
        {
            if (!String.IsNullOrEmpty(_extPath))
            {
                if (Directory.Exists(_extPath))
                {
                    try
                    {
                        // The document is closed first, so a failed delete does not keep it open.
                        if (hPdf != null)
                        {
                            CSTFPdf cStfPdf = new CSTFPdf();
                            cStfPdf.ClosePdf(hPdf);
                        }
                        Directory.Delete(_extPath, true);
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.ToString(), String.Format("CleanupFiles({0}):", _extPath), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                _extPath = null;
            }
        }
    }
}
