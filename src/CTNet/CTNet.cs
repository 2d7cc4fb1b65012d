/*
 * Declares three enums under the CTNet namespace: event kinds, box-selection destinations and the
 * outcomes of verifying a launch file. No member has an explicit value, so each integer code
 * follows declaration order.
 */
namespace CTNet
{
    ////////////////////////////////////////////////////////////////////////////
    public enum ctEvent
    {
        connected,
        connectFail,
        cbcBoxSetsFileNack,
        cbcBoxUnSel,
        cbcBoxSets,
        cbcBoxSelReq,
        dfrBoxSelReq,
        boxSelOff,
        shutdown,
        saveDoc,
        saveUnlockDoc,
        docLock,
        docUnLock
    }
    ////////////////////////////////////////////////////////////////////////////
    public enum boxSelDest
    {
        off,
        boxNumMag,
        chkBoxCtrl,
        dfRetriever,
        document
    }
    ////////////////////////////////////////////////////////////////////////////
    public enum verifyFile
    {
        /// <summary>
        /// ProcessArgs accepts fileOk directly, accepts noZipFile only once the user locates the
        /// zip, and ends the launch on every other member.
        /// </summary>
        fileOk,
        exception,
        nullEmptyPath,
        nullEmptyFileName,
        nullWorkFolder,
        notDocFile,
        noPortFile,
        noZipFile
    }
    ////////////////////////////////////////////////////////////////////////////
}
