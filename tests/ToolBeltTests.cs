// The Tool Belt: the window opened from the Tools menu or by several boxes selected in
// Document mode, and what its buttons and lists send to the editor peer.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CTNet;
using Xunit;

namespace CalcHelper.Tests
{
    [Collection("app")]
    public class ToolBeltTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly App app;
        private readonly Form1 form;
        private readonly Form vscode;
        private readonly boxSelDest modeBefore;
        private readonly Selections.boxSelOpLock lockBefore;
        private readonly int formatBefore;

        public ToolBeltTests(App app)
        {
            this.app = app;
            form = app.Form;
            modeBefore = form.ctClient.boxSelClient;
            lockBefore = form.boxSel.bsOpLockState;
            formatBefore = form.boxSel.boxSelFormatsIndex;
            vscode = app.ShowEditorWindow();
            app.Drain();
        }

        public void Dispose()
        {
            app.Ui(() =>
            {
                if (form.toolBelt != null)
                    form.toolBelt.Close();
                // Clicking Document again leaves the mode and clears every selection.
                if (form.ctClient.boxSelClient == boxSelDest.document && modeBefore != boxSelDest.document)
                    app.Control<ToolStripMenuItem>("docBoxSelToolStripMenuItem").PerformClick();
                form.boxSel.bsOpLockState = lockBefore;
                form.boxSel.boxSelFormatsIndex = formatBefore;
                vscode.Close();
            });
            app.Drain();
        }

        /*****/

        private T Tb<T>(string name) { return (T)typeof(ToolBelt).GetField(name, Any).GetValue(form.toolBelt); }
        private string Text(string name) { return app.Ui(() => Tb<Control>(name).Text); }
        private void Press(string button) { app.Ui(() => Tb<Button>(button).PerformClick()); }

        private void DocumentMode()
        {
            if (form.ctClient.boxSelClient != boxSelDest.document)
                app.Control<ToolStripMenuItem>("docBoxSelToolStripMenuItem").PerformClick();
        }

        /// <summary>Lassoes the boxes of the row from the first box to the last.</summary>
        private void Lasso(string first, string last)
        {
            RectangleF a = app.Box(first).sbox, b = app.Box(last).sbox;
            int y = (int)(a.Top + a.Height / 2);
            app.Mouse(MouseButtons.Left, new Point((int)a.Left - 3, y - 3), new Point((int)b.Right + 3, y + 3));
        }

        /// <summary>The next message must be the command; returns the clipboard text it goes with.</summary>
        private string Sent(string command = "BoxSelDOC")
        {
            Assert.Equal(command, app.Next().Command);
            return app.Ui(() => Clipboard.GetText());
        }

        private string Inserted()
        {
            CTMessage msg = app.Next();
            Assert.Equal("InsertSnippet", msg.Command);
            return msg.Data;
        }

        private string[] Items(string list)
        {
            return app.Ui(() => Tb<ListBox>(list).Items.Cast<object>().Select(i => i.ToString()).ToArray());
        }

        private string ClickItem(string list, int index, string command)
        {
            app.Ui(() =>
            {
                ListBox lb = Tb<ListBox>(list);
                lb.SelectedIndex = index;
                typeof(Control).GetMethod("OnClick", Any).Invoke(lb, new object[] { EventArgs.Empty });
            });
            return Sent(command);
        }

        /*****/

        [Fact]
        public void SeveralBoxesInDocumentModeWaitInTheToolBeltAndAnOperatorJoinsThem()
        {
            app.Ui(() =>
            {
                DocumentMode();
                Lasso("box1_6", "box1_8");
            });
            Assert.Equal(ToolBelt.tbTabPage.boxSel, form.toolBelt.tabPage);
            Assert.Equal(new[] { "box1_6", "box1_7", "box1_8" }, form.boxSel.toolBeltOpWaitBoxes);
            Assert.Equal("box1_6, box1_7, box1_8", Text("boxSelTextBox"));

            Press("boxSelPlusBtn");
            Assert.Equal("box1_6 + box1_7 + box1_8", Sent());
            Assert.Empty(form.boxSel.toolBeltOpWaitBoxes);
            Assert.Equal("", Text("boxSelTextBox"));
        }

        [Fact]
        public void TheComboFormatStaysAndAOneShotFormatIsUsedOnce()
        {
            app.Ui(() =>
            {
                DocumentMode();
                app.Control<ToolStripMenuItem>("boxSelToolStripMenuItem").PerformClick();
                Tb<ToolStripComboBox>("boxFormatComboBox").SelectedIndex = 0;
                Tb<ToolStripButton>("box_to_iToolBtn").PerformClick();
                Lasso("box1_6", "box1_8");
                Tb<Button>("boxSelCommaBtn").PerformClick();
            });
            Assert.Equal("box1_6.to_i(), box1_7.to_i(), box1_8.to_i()", Sent());
            Assert.Equal(0, form.boxSel.boxSelFormatsIndex);

            app.Ui(() =>
            {
                Lasso("box1_13", "box1_14");
                Tb<Button>("boxSelCommaBtn").PerformClick();
            });
            Assert.Equal("box1_13.to_f(), box1_14.to_f()", Sent());

            // A one-shot clicked twice is off; a single box clicked with one set goes through it.
            app.Ui(() =>
            {
                Tb<ToolStripButton>("boxUnformatQuotedToolBtn").PerformClick();
                Tb<ToolStripButton>("boxUnformatQuotedToolBtn").PerformClick();
                Assert.Equal(ToolBelt.boxSelOneShot.none, form.toolBelt.bsOneShotState);
                Tb<ToolStripButton>("box_to_f_absToolBtn").PerformClick();
                app.Click("box1_10");
            });
            Assert.Equal("box1_10.to_f().abs()", Sent());
            Assert.Equal(ToolBelt.boxSelOneShot.none, form.toolBelt.bsOneShotState);
        }

        [Fact]
        public void AnOperatorLockJoinsTheWaitingBoxesAndLaterLassoes()
        {
            app.Ui(() =>
            {
                DocumentMode();
                Lasso("box1_6", "box1_8");
                Tb<Button>("boxSelOpLockMultBtn").PerformClick();
            });
            Assert.Equal("box1_6 * box1_7 * box1_8", Sent());

            // Locked, a lasso is sent at once, through a one-shot format if one is set.
            app.Ui(() =>
            {
                Tb<ToolStripButton>("boxUnformatQuotedToolBtn").PerformClick();
                Lasso("box1_13", "box1_14");
            });
            Assert.Equal("\"box1_13\" * \"box1_14\"", Sent());
            Assert.Empty(form.boxSel.toolBeltOpWaitBoxes);

            Press("boxSelOpLockPlusBtn");
            Assert.Equal(Selections.boxSelOpLock.add, form.boxSel.bsOpLockState);
            Assert.Equal(Color.FromKnownColor(KnownColor.ControlLight), app.Ui(() => Tb<Button>("boxSelOpLockMultBtn").BackColor));
            Press("boxSelOpLockPlusBtn");
            Assert.Equal(Selections.boxSelOpLock.none, form.boxSel.bsOpLockState);
        }

        [Fact]
        public void AnOperatorGoesAloneWithoutBoxesAndIsLeftOutForOne()
        {
            app.Ui(() =>
            {
                DocumentMode();
                app.Control<ToolStripMenuItem>("boxSelToolStripMenuItem").PerformClick();
                Tb<Button>("boxSelMinusBtn").PerformClick();
            });
            Assert.Equal(" - ", Sent());

            // Unselecting a waiting box in the view takes it out of the waiting boxes.
            app.Ui(() =>
            {
                Lasso("box1_13", "box1_14");
                app.Click("box1_13");
            });
            Assert.Equal(new[] { "box1_14" }, form.boxSel.toolBeltOpWaitBoxes);
            Assert.Equal("box1_14", Text("boxSelTextBox"));
            Press("boxSelDivBtn");
            Assert.Equal("box1_14", Sent());
        }

        [Fact]
        public void AbortDropsTheWaitingBoxesClearAllEverySelectionAndClosingTheWaitingOnes()
        {
            app.Ui(() =>
            {
                DocumentMode();
                Lasso("box1_6", "box1_8");
                Tb<Button>("boxSelPlusBtn").PerformClick();
                Lasso("box1_13", "box1_14");
                Tb<Button>("boxSelAbortBtn").PerformClick();
            });
            Assert.Empty(form.boxSel.toolBeltOpWaitBoxes);
            Assert.Equal(new[] { "box1_6", "box1_7", "box1_8" }, form.boxSel.leftBoxSelDict.Keys.OrderBy(k => k));
            Assert.False(app.Ui(() => Tb<Button>("boxSelAbortBtn").Enabled));
            // An unselect reaching the Tool Belt once abort has emptied its text box leaves no
            // empty name waiting.
            app.Ui(() => form.toolBelt.BoxSelections_UnSel(null, new Selections.BoxUnSelArgs { boxes = new[] { "box1_13" }.ToList() }));
            Assert.Empty(form.boxSel.toolBeltOpWaitBoxes);

            Press("boxSelClearAllBtn");
            Assert.Empty(form.boxSel.leftBoxSelDict);
            Assert.False(app.Ui(() => form.pa1.GetFieldArray(0).Any(f => f.leftBoxSel)));

            app.Ui(() =>
            {
                Lasso("box1_13", "box1_14");
                Tb<ToolStripButton>("toolBeltExitBtn").PerformClick();
            });
            Assert.Null(form.toolBelt);
            Assert.Empty(form.boxSel.toolBeltOpWaitBoxes);
            Assert.Empty(form.boxSel.leftBoxSelDict);
        }

        [Fact]
        public void IndividuallyBoxedCalcsOrderTheBoxesLeftToRightToAndFromAVariable()
        {
            string nl = Environment.NewLine;
            Action select = () =>
            {
                Lasso("box1_7", "box1_8");
                app.Click("box1_6");
                Tb<ComboBox>("indBoxPrecComboBox").SelectedItem = "9.99";
            };
            app.Ui(() =>
            {
                DocumentMode();
                select();
                Tb<TextBox>("indBoxVarTxtBox").Text = "amt";
                Tb<Button>("indBoxCalcToVarBtn").PerformClick();
            });
            Assert.Equal("amt = `${box1_6.to_i()}.${box1_7.to_i()}${box1_8.to_i()}`;" + nl + nl, Sent());

            app.Ui(() =>
            {
                Tb<Button>("boxSelClearAllBtn").PerformClick();
                select();
                Tb<TextBox>("indBoxVarTxtBox").Text = "box1_10";
                Tb<Button>("indBoxCalcFromVarBtn").PerformClick();
            });
            string guard = "(!SFForms.StorageManager.hasOverrides(formInstanceId, \"{0}\"))";
            string set = "SFForms.StorageManager.setValue(formInstanceId, '{0}', {0});" + nl;
            Assert.Equal("if (" + string.Format(guard, "box1_6") + " &&" + nl + string.Format(guard, "box1_7") + " &&" + nl +
                         string.Format(guard, "box1_8") + ") {" + nl + nl +
                         "value = Math.min(box1_10.to_f(), 9.99).complexFixedString(2, '4');" + nl + nl +
                         "box1_6 = value.substr(value.length - 4, 1);" + nl + "// Jump over the decimal point." + nl +
                         "box1_7 = value.substr(value.length - 2, 1);" + nl + "box1_8 = value.substr(value.length - 1, 1);" + nl +
                         "}" + nl + nl + string.Format(set, "box1_6") + string.Format(set, "box1_7") + string.Format(set, "box1_8") + nl + nl,
                         Sent());
        }

        [Fact]
        public void GroupingKeysAreTypedIntoTheEditor()
        {
            // SendGroupingKey focuses the editor's window and types the opening mark there (nothing
            // goes to the peer). Mono's SendKeys rejects "{(}", "{[}", "{{}" and "{$}{{}".
            app.Ui(() =>
            {
                app.Control<ToolStripMenuItem>("boxSelToolStripMenuItem").PerformClick();
                foreach (string b in new[] { "grpParenBtn", "grpBracketBtn", "grpCurlyBraceBtn", "grpDollCurlyBraceBtn" })
                    Tb<Button>(b).PerformClick();
            });
            Assert.False(app.Received.TryTake(out _, 300));
        }

        [Fact]
        public void CodeNavigationListsTheScriptAndGoesToTheClickedItem()
        {
            app.Ui(() => app.Control<ToolStripMenuItem>("codeNavToolStripMenuItem").PerformClick());
            Assert.Equal(ToolBelt.tbTabPage.codeNav, form.toolBelt.tabPage);
            Assert.Equal(new[] { "Check Box Control", "Calc Controlled" }, Items("ctrlArrayList"));
            Assert.Equal(new[] { "calcTotals()", "formatSsn(value, sep)" }, Items("docFcnList"));
            Assert.Equal(10, Items("comMarkerList").Length);
            Assert.Equal(new[] { "box3_1" }, Items("orphanBoxList"));

            Assert.Equal("function formatSsn", ClickItem("docFcnList", 1, "GotoCodeCloseFind"));
            Assert.Equal("var calc_controlled", ClickItem("ctrlArrayList", 1, "GotoCodeCloseFind"));
            Assert.Equal("// ***** Posting Stuff *****", ClickItem("comMarkerList", 4, "GotoCodeCloseFind"));
            // A box name is searched for without closing the find widget.
            Assert.Equal("box3_1", ClickItem("orphanBoxList", 0, "GotoCode"));

            // A save that only swaps the two functions reorders the list's rows and their targets.
            string script = File.ReadAllText(app.Script);
            int calc = script.IndexOf("function calcTotals"), ssn = script.IndexOf("function formatSsn"),
                end = script.IndexOf("// ***** Posting Stuff");
            try
            {
                File.WriteAllText(app.Script, script.Substring(0, calc) + script.Substring(ssn, end - ssn) +
                                              script.Substring(calc, ssn - calc) + script.Substring(end));
                app.Refresh();
                app.Drain();
                Assert.Equal(new[] { "formatSsn(value, sep)", "calcTotals()" }, Items("docFcnList"));
                Assert.Equal("function formatSsn", ClickItem("docFcnList", 0, "GotoCodeCloseFind"));
            }
            finally
            {
                File.WriteAllText(app.Script, script);
                app.Refresh();
            }
        }

        [Fact]
        public void FunctionPickerInsertsAFunctionOrItsCall()
        {
            app.Ui(() =>
            {
                DocumentMode();
                app.Control<ToolStripMenuItem>("fcnPickToolStripMenuItem").PerformClick();
            });
            Assert.Equal(ToolBelt.tbTabPage.fcnPick, form.toolBelt.tabPage);
            Assert.Equal(new[] { "RoundTo", "SumBoxes" }, Items("fcnNameList"));
            Assert.Equal("Rounds a value to a number of decimal places", Text("fcnDescTextBox"));

            app.Ui(() => Tb<ListBox>("fcnNameList").SelectedIndex = 1);
            Assert.StartsWith("function sumBoxes(boxes) {" + Environment.NewLine, Text("fcnCodeTextBox"));
            Assert.Equal("Calls sumBoxes()", Text("fcnCallDescTextBox"));
            Assert.Equal("sumBoxes([${1:box1_1}, ${2:box1_2}]);", Text("fcnCallTextBox"));

            Press("insertFcnCodeBtn");
            Assert.Equal("Fcn-SumBoxes", Inserted());
            Press("insertFcnCallBtn");
            Assert.Equal("FcnCall-SumBoxes", Inserted());
        }

        [Fact]
        public void SnippetPickerShowsACategorysSnippetsAndInsertsOne()
        {
            app.Ui(() =>
            {
                DocumentMode();
                app.Control<ToolStripMenuItem>("fcnPickToolStripMenuItem").PerformClick();
            });
            ToolBelt open = form.toolBelt;
            // An open Tool Belt only changes its tab.
            app.Ui(() => app.Control<ToolStripMenuItem>("snipPickToolStripMenuItem").PerformClick());
            Assert.Same(open, form.toolBelt);
            Assert.Equal(ToolBelt.tbTabPage.snipPick, form.toolBelt.tabPage);
            Assert.Equal(new[] { "General", "Dates" }, Items("snipCatList"));
            Assert.Equal(new[] { "alert", "ifelse", "setvalue" }, Items("snipPrefixList"));
            Assert.Equal("Two-line alert", Text("snipDescTextBox"));

            app.Ui(() => Tb<ListBox>("snipCatList").SelectedIndex = 1);
            Assert.Equal(new[] { "taxyear", "today" }, Items("snipPrefixList"));
            app.Ui(() => Tb<ListBox>("snipPrefixList").SelectedIndex = 1);
            Assert.Equal("Today's date", Text("snipDescTextBox"));
            Assert.Equal("var today = new Date();", Text("snipCodeTextBox"));

            Press("snipInsertBtn");
            Assert.Equal("Date-Today", Inserted());
        }
    }
}
