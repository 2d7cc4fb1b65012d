/*
 * Starts Calc Helper as a Windows Forms app that runs only when given a file path followed by the
 * literal argument VSC. Main passes the arguments to ProcessArgs, which has a CTNet.VSCFileInfo
 * check the path and then turns each verification result into either success or an error box. When
 * the result is noZipFile, FindDocZipFile keeps showing an open-file dialog until the user picks a
 * file with the expected zip name or cancels. Main creates Form1 with the original arguments only
 * when ProcessArgs returns true.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using Newtonsoft.Json;

using Selections;
using CalcHelper;

namespace CalcHelper
{
    public static class Program
    {
        /*********************************************************************/
        public static Boolean ProcessArgs(String[] args)
        {
            // Returns true only for fileOk, or for noZipFile once a zip path comes back; every
            // other path shows an error and leaves found false. Each MessageBox answer goes into
            // result, but the return value never depends on it.
            String userMessage;
            Boolean found = false;
            String caption;
            MessageBoxButtons buttons;
            MessageBoxIcon icon;
            DialogResult result;

            // Any count other than exactly two goes to the else branch, which reports the count it
            // received.
            if (args.Length == 2)
            {
                // The == comparison is ordinal and case-sensitive, so vsc or Vsc is rejected.
                if (args[1] == "VSC")
                {
                    // The object is kept in the static Form1.vscFileInfo, and the messages below
                    // read its workFolderTmp, portFileTmp and zipFileNameTmp after VerifyFileInfo
                    // has run.
                    Form1.vscFileInfo = new CTNet.VSCFileInfo();
                    Form1.vscFileInfo.VerifyFileInfo(args[0]);

                    switch (Form1.vscFileInfo.verifyResult)
                    {
                        case CTNet.verifyFile.nullEmptyPath:

                            userMessage = "  Calc Helper launched with arg[0] either null or empty" +
                             ":\n\n  Launch will be aborted.";
                            caption = "Calc Helper Launch Error:";
                            buttons = MessageBoxButtons.OK;
                            icon = MessageBoxIcon.Error;

                            result = MessageBox.Show(userMessage, caption, buttons, icon);

                            break;

                        case CTNet.verifyFile.nullEmptyFileName:

                            userMessage = "  Calc Helper launched with a null or empty file name." +
                            "\n\n  Launch will be aborted.";
                            caption = "Calc Helper Launch Error:";
                            buttons = MessageBoxButtons.OK;
                            icon = MessageBoxIcon.Error;

                            result = MessageBox.Show(userMessage, caption, buttons, icon);

                            break;

                        case CTNet.verifyFile.nullWorkFolder:

                            userMessage = "  Calc Helper launched with a null folder." +
                            "\n\n  Launch will be aborted.";
                            caption = "Calc Helper Launch Error:";
                            buttons = MessageBoxButtons.OK;
                            icon = MessageBoxIcon.Error;

                            result = MessageBox.Show(userMessage, caption, buttons, icon);

                            break;

                        case CTNet.verifyFile.notDocFile:

                            userMessage = "  Calc Helper launched from an editor file not belonging to a" +
                            "\n  document:\n\n  " + Form1.vscFileInfo.workFolderTmp +
                            "\n\n  Launch will be aborted.";
                            caption = "Calc Helper Launch Error:";
                            buttons = MessageBoxButtons.OK;
                            icon = MessageBoxIcon.Error;

                            result = MessageBox.Show(userMessage, caption, buttons, icon);

                            break;

                        case CTNet.verifyFile.noPortFile:

                            userMessage = "  The .calctools port number file can not be located:" +
                            "\n\n  " + Form1.vscFileInfo.portFileTmp +
                            "\n\n  Launch will be aborted.";
                            caption = "Calc Helper Launch Error:";
                            buttons = MessageBoxButtons.OK;
                            icon = MessageBoxIcon.Error;

                            result = MessageBox.Show(userMessage, caption, buttons, icon);

                            break;

                        case CTNet.verifyFile.noZipFile:

                            // A missing zip can be recovered: the user is asked to locate a file
                            // named zipFileNameTmp, and a non-empty returned path replaces
                            // zipFileTmp and counts as success. On a null return found stays
                            // false, and FindDocZipFile has already shown its own error, which
                            // reads zipFileTmp before this assignment overwrites it.
                            Form1.vscFileInfo.zipFileTmp = 
                                FindDocZipFile(Form1.vscFileInfo.zipFileNameTmp);
                            if (!String.IsNullOrEmpty(Form1.vscFileInfo.zipFileTmp))
                            {
                                found = true;
                                break;
                            }
                            break;

                        case CTNet.verifyFile.exception:

                            userMessage = "  An exception has occurred during file verification." +
                            "\n\n  Launch will be aborted.";
                            caption = "Calc Helper Launch Error:";
                            buttons = MessageBoxButtons.OK;
                            icon = MessageBoxIcon.Error;

                            result = MessageBox.Show(userMessage, caption, buttons, icon);

                            break;

                        case CTNet.verifyFile.fileOk:

                            found = true;
                            break;

                        // Any verifyResult value not handled above gets the same message as the
                        // exception case.
                        default:

                            userMessage = "  An exception has occurred during file verification." +
                            "\n\n  Launch will be aborted.";
                            caption = "Calc Helper Launch Error:";
                            buttons = MessageBoxButtons.OK;
                            icon = MessageBoxIcon.Error;

                            result = MessageBox.Show(userMessage, caption, buttons, icon);

                            break;                            
                        } // End switch (Form1.vscFileInfo.verifyResult)
                } // End if (args[1] == "VSC")
                else
                {
                    // args[1] is echoed between quotes so the user sees exactly what was passed.
                    userMessage = "  Calc Helper launched with incorrect second argument." +
                        "\n\n  Expected 'VSC' for Visual Studio Code but received" +
                        "\n  '" + args[1] + "'" +
                        "\n\n  Launch will be aborted.";

                    caption = "Calc Helper Launch Error:";
                    buttons = MessageBoxButtons.OK;
                    icon = MessageBoxIcon.Error;

                    result = MessageBox.Show(userMessage, caption, buttons, icon);
                } // End else (args[1] != "VSC")
            } // End if (args.Length == 2)
            else
            {
                userMessage = "  Calc Helper launched with " + args.Length + " arguments where 2" +
                " were expected:" +
                "\n\n  Launch will be aborted.";
                caption = "Calc Helper Launch Error:";
                buttons = MessageBoxButtons.OK;
                icon = MessageBoxIcon.Error;

                result = MessageBox.Show(userMessage, caption, buttons, icon);
            } // End else args.Length != 2
            return found;
        }
        /*********************************************************************/
        public static String FindDocZipFile(String zipFileName)
        {
            // Returns the full path the user picks, or null when the dialog is cancelled or
            // throws. found starts as null so that a cancel returns null.
            String found = null;
            Boolean lookingFlag = true;

            OpenFileDialog findDocFileDialog = new OpenFileDialog();

            findDocFileDialog.Title =
                    String.Format("Calc Helper needs your help in locating: {0}",
                    zipFileName);

            // Set default directory to whatever PdfViewer last used.
            findDocFileDialog.InitialDirectory =
            Form1.pdfCurDir;

            findDocFileDialog.FileName = zipFileName;
            findDocFileDialog.DefaultExt = "zip";
            // The filter has an empty description and the exact file name as its pattern, so the
            // dialog lists only files with that name.
            findDocFileDialog.Filter = String.Format("|{0}", zipFileName);

            try
            {
                // The loop repeats after each wrong pick and stops on Cancel or on an accepted
                // file. An exception leaves it through the catch below.
                do
                {
                    DialogResult result = findDocFileDialog.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        // Names are compared after upper-casing. For zipFileName Doc.zip, a pick
                        // of C:\Work\DOC.ZIP gives GetFileName DOC.ZIP, which equals DOC.ZIP and
                        // is accepted.
                        if (Path.GetFileName(findDocFileDialog.FileName).ToUpper() ==
                            zipFileName.ToUpper())
                        {
                            found = findDocFileDialog.FileName;
                            lookingFlag = false;
                        }
                        else
                        {
                            // FileName is reset to the expected name so the next dialog opens
                            // pre-filled with it rather than with the wrong pick.
                            findDocFileDialog.FileName = zipFileName;
                            MessageBox.Show(String.Format("Calc Helper needs to know where this" +
                                " zip file is located:\n\n {0}", zipFileName),
                                "Incorrect File Name:",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (result == DialogResult.Cancel) // Must be cancelled.
                    {
                        lookingFlag = false;
                    }
                } while (lookingFlag);
            }
            catch (Exception exept)
            {
                // An exception discards any path and shows the full exception text, then falls
                // through to the not-found message below.
                found = null;
                MessageBox.Show(exept.ToString(),
                "FindDocZipFile():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Both cancel and exception end here. The message shows Form1.vscFileInfo.zipFileTmp,
            // not zipFileName, and DefaultDesktopOnly displays it on the active desktop.
            if (String.IsNullOrEmpty(found))
            {
                MessageBox.Show("  The document's zip file can not be located:" +
                                "\n\n  " + Form1.vscFileInfo.zipFileTmp +
                                "\n\n  Launch will be aborted.",
                                "Calc Helper Launch Error:",
                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);

            }

            return found;
        }
        /*********************************************************************/
        [STAThread]
        public static void Main(String[] args)
        {
            // argsPassed stays false when there are no arguments or ProcessArgs rejects them, so
            // Form1 is never created in those cases.
            Boolean argsPassed = false;
            // Both calls come before ProcessArgs, so the message boxes and file dialog it may show
            // use visual styles. SetCompatibleTextRenderingDefault must run before the first
            // window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // An empty args array takes the else branch. One, three or more arguments still go to
            // ProcessArgs, which reports the wrong count.
            if(args.Length > 0)
            {
                argsPassed = ProcessArgs(args);
            }
            else
            {
                MessageBox.Show("  Calc Helper only launches from Visual Studio Code." +
                            "\n\n  Launch will be aborted.",
                            "Calc Helper Launch Error:",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                if(argsPassed)
                {
                    // Form1 receives the same args array that ProcessArgs checked, and Run blocks
                    // until the form closes.
                    Application.Run(new Form1(args));
                }
            }
            catch(Exception exc)
            {
                // Only the exception's message is shown before Main returns.
                MessageBox.Show(exc.Message, "Error", 
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
