// Opening the document and refreshing it, asserted against stubs/sample (ABCD1234.zip: doc.xml, and
// abcd1234.js) on the shared window (see Harness.cs).
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfDocument;
using Xunit;

namespace CalcHelper.Tests
{
    [Collection("app")]
    public class DocumentTests
    {
        private readonly App app;
        public DocumentTests(App app) { this.app = app; }

        /// <summary>The drawn page's pixel at the middle of a box's left edge or at its centre.</summary>
        private int Pixel(string name, bool edge)
        {
            RectangleF r = app.Box(name).sbox;
            return app.Ui(() => app.Form.pdf1.bMap.GetPixel((int)(edge ? r.X : r.X + r.Width / 2), (int)(r.Y + r.Height / 2)).ToArgb());
        }

        [Fact]
        public void OpensTheDocumentWithItsBoxes()
        {
            Form1 form = app.Form;
            Assert.Equal("ABCD1234.zip - Calc Helper 1.1", app.Ui(() => form.Text));

            // doc.pdf and doc.xml unzipped to a temp folder of their own.
            string ext = form.docFile.ExtPath;
            Assert.StartsWith(Path.GetTempPath(), ext);
            Assert.Equal(new[] { "doc.pdf", "doc.xml" }, Directory.GetFiles(ext).Select(Path.GetFileName).OrderBy(n => n));

            // Every field of doc.xml parsed: 17 on page 1, 9 on page 2, none on page 3.
            Assert.Equal(3u, form.pdf1.numPages);
            Assert.Equal(17, form.pa1.GetFieldArray(0).Count);
            Assert.Equal(9, form.pa1.GetFieldArray(1).Count);

            // Page 1 drawn: outline by justification or barcode, fill by control type.
            Assert.Equal(1u, form.pdf1.curPage);
            Assert.Same(form.pdf1.bMap, app.Ui(() => app.Control<PictureBox>("pictureBox1").Image));
            Assert.Equal(Color.Blue.ToArgb(), Pixel("box1_1", true));
            Assert.Equal(Color.Red.ToArgb(), Pixel("box1_2", true));
            Assert.Equal(Color.Magenta.ToArgb(), Pixel("box1_3", true));
            Assert.Equal(Color.FromArgb(0, 192, 0).ToArgb(), Pixel("box1_4", true));
            Assert.Equal(Color.FromArgb(0, 100, 0).ToArgb(), Pixel("box1_5", true));
            Assert.Equal(Color.FromArgb(255, 128, 0).ToArgb(), Pixel("box1_15", true));
            Assert.Equal(Color.White.ToArgb(), Pixel("box1_1", false));
            Assert.Equal(Color.CornflowerBlue.ToArgb(), Pixel("box1_4", false));
            Assert.Equal(Color.GreenYellow.ToArgb(), Pixel("box1_11", false));
            Assert.Equal(Color.Cyan.ToArgb(), Pixel("box1_12", false));
        }

        [Fact]
        public void ReadsTheScriptsControlledBoxesArraysFunctionsMarkersAndOrphans()
        {
            DocFile doc = app.Form.docFile;
            // ctrlType: 0 checkbox-controlled, 1 blue field, 2 dataflow, 3 calculated, -1 none.
            foreach (string box in new[] { "box1_6", "box1_7", "box2_4" })
                Assert.Equal(0, app.Box(box).ctrlType);
            foreach (string box in new[] { "box1_4", "box1_5" })       // box1_4 is also assigned: blue wins
                Assert.Equal(1, app.Box(box).ctrlType);
            // box1_13 / box1_14 from a ternary target; box1_2 = box1_12 is a copy, not dataflow.
            foreach (string box in new[] { "box1_12", "box2_6", "box1_13", "box1_14" })
                Assert.Equal(2, app.Box(box).ctrlType);
            foreach (string box in new[] { "box1_11", "box2_3", "box1_15", "box2_7", "box1_16", "box2_8" })
                Assert.Equal(3, app.Box(box).ctrlType);
            foreach (string box in new[] { "box1_1", "box1_2", "box1_8", "box1_10", "box2_5" })
                Assert.Equal(-1, app.Box(box).ctrlType);

            Assert.Equal(new[] { "function getCheckBoxList()", "var calc_controlled" }, doc.ctrlArrays);
            Assert.Equal(new[] { "calcTotals()", "formatSsn(value, sep)" }, doc.codeNavDocFcns);
            Assert.Equal(new[] { "// ***** Global Variables *****", "// ***** End Dataflow *****",
                "// ***** Relevant Workflow/Spec/Formatting Notes *****", "// ***** Form Calcs *****",
                "// ***** Posting Stuff *****", "// ***** Call Methods/Tables *****", "// ***** 1D Barcodes *****",
                "// ***** 2D Barcode(s) *****", "// ***** Scan Line *****", "// ***** Scan Band *****" }, doc.codeNavComMarkers);
            // box3_1 is assigned in the script but is not a box of the form.
            Assert.Equal(new[] { "box3_1" }, doc.codeNavOrphanBoxes);
        }

        [Fact]
        public void LoadsTheSnippetAndFunctionLibraries()
        {
            DocFile doc = app.Form.docFile;
            Assert.Equal(new[] { "Gen", "Date" }, doc.snipPickDict.Keys);
            SnippetPicker gen = doc.snipPickDict["Gen"];
            Assert.Equal("General", gen.catName);
            // Sorted by prefix, names, descriptions and bodies kept in step.
            Assert.Equal(new[] { "alert", "ifelse", "setvalue" }, gen.snipPrefixes);
            Assert.Equal(new[] { "Gen-Alert", "Gen-IfElse", "Gen-SetValue" }, gen.snipNames);
            Assert.Equal("if / else block", gen.snipDescs[1]);
            Assert.Equal(string.Join(Environment.NewLine, "if (${1:condition}) {", "\t$2", "} else {", "\t$0", "}"), gen.snipBodys[1]);
            // A "\n" written in a snippet stays those two characters.
            Assert.Equal("app.alert('${1:Line one}\\n${2:Line two}');", gen.snipBodys[0]);
            Assert.Equal(new[] { "taxyear", "today" }, doc.snipPickDict["Date"].snipPrefixes);

            // Fcn-<Name> and FcnCall-<Name> fill one picker, in either order.
            Assert.Equal(new[] { "RoundTo", "SumBoxes" }, doc.fcnSnipPickDict.Keys);
            FunctionPicker sum = doc.fcnSnipPickDict["SumBoxes"];
            Assert.Equal("Fcn-SumBoxes", sum.fcnName);
            Assert.Equal("fcnSumBoxes", sum.fcnPrefix);
            Assert.StartsWith("function sumBoxes(boxes) {" + Environment.NewLine, sum.fcnBody);
            Assert.Equal("FcnCall-SumBoxes", sum.fcnCallName);
            Assert.Equal("sumBoxes([${1:box1_1}, ${2:box1_2}]);", sum.fcnCallBody);
            Assert.Equal("Calls roundTo()", doc.fcnSnipPickDict["RoundTo"].fcnCallDesc);
        }

        [Fact]
        public void CleanupRemovesTheTempFilesAndAZipWithoutBothFilesIsRefused()
        {
            // A second DocFile, so the shared window keeps its own files.
            DocFile doc = new DocFile(Path.Combine(app.Folder, "ABCD1234.zip"), app.Script, null, null);
            Assert.True(doc.ExtractFiles());
            Assert.True(doc.SetPdfBuffer());
            string ext = doc.ExtPath;
            Assert.True(File.Exists(Path.Combine(ext, "doc.xml")));
            doc.CleanupFiles();
            Assert.False(Directory.Exists(ext));
            Assert.Null(doc.ExtPath);
            doc.CleanupFiles();

            string zip = Path.Combine(app.Folder, "pdfonly.zip");
            using (Ionic.Zip.ZipFile z = new Ionic.Zip.ZipFile())
            {
                z.AddEntry("doc.pdf", File.ReadAllBytes(app.Form.docFile.pdfFile));
                z.Save(zip);
            }
            doc = new DocFile(zip, app.Script, null, null);
            Assert.False(doc.ExtractFiles());
            Assert.Null(doc.pdfFile);
            Assert.Null(doc.xmlFile);
            ext = doc.ExtPath;
            Assert.True(File.Exists(Path.Combine(ext, "doc.pdf")));
            doc.CleanupFiles();
            Assert.False(Directory.Exists(ext));
            File.Delete(zip);
        }

        [Fact]
        public void RefreshRestylesTheBoxesAndCodeNavigationAfterASave()
        {
            Form1 form = app.Form;
            string script = File.ReadAllText(app.Script);
            try
            {
                File.AppendAllText(app.Script, "\nbox1_1 = box9_9;\nfunction addOn() {\n}\n");
                app.Refresh();
                Assert.Equal(3, app.Box("box1_1").ctrlType);
                Assert.Equal(Color.GreenYellow.ToArgb(), Pixel("box1_1", false));
                Assert.Equal(new[] { "calcTotals()", "formatSsn(value, sep)", "addOn()" }, form.docFile.codeNavDocFcns);
                Assert.Equal(new[] { "box3_1", "box9_9" }, form.docFile.codeNavOrphanBoxes);
            }
            finally
            {
                File.WriteAllText(app.Script, script);
                app.Refresh();
            }
            Assert.Equal(-1, app.Box("box1_1").ctrlType);
            Assert.Equal(Color.White.ToArgb(), Pixel("box1_1", false));
            Assert.Equal(new[] { "calcTotals()", "formatSsn(value, sep)" }, form.docFile.codeNavDocFcns);
            Assert.Equal(new[] { "box3_1" }, form.docFile.codeNavOrphanBoxes);
        }
    }
}
