/*
 * Declares the box-selection type and operator-lock enums in Selections and the tbEvent enum in
 * CalcHelper. Explicit values fix the first two at codes 0 to 5 and 0 to 4.
 */
using System.Windows.Forms;

namespace Selections
{
    public enum boxSelTypes
    {
        allSel = 0,
        leftToolBeltOpWaits = 1,
        leftSel = 2,
        leftSelDict = 3,
        rightCtrlSel = 4,
        rightCalcSel = 5
    }

    public enum boxSelOpLock
    {
        none = 0,
        div = 1,
        mult = 2,
        sub = 3,
        add = 4
    }
}
namespace CalcHelper
{
    public enum tbEvent
    {
        clearAllSel,
        clearOpWaitSel,
        clearBoxSel
    }
}
