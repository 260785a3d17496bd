/*
 * Declares the enumerations shared by the comparison control: idx names nine positions numbered 0
 * to 8, enumChgPChgStyle picks change or percent change, and the others hold a permission level
 * and a layout.
 */
using System.Windows.Forms;
using System.Web.Services;
using TorneRel.Libraries.WebService;
using TorneRel.Libraries.EncryptCharacter;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace prjCompareAVGVol
{
    public enum idx
    {
        /// <summary>
        /// Blank takes 0 and each later member counts up by one, so Symbol is 2, Last is 6 and
        /// CurVol is 8.
        /// </summary>
        Blank = 0,
        No,
        Symbol,
        AvgVol5,
        TradeVol,
        PCMPR,
        Last,
        Chg_PChg,
        CurVol
    }

    public enum enumChgPChgStyle
    {
        Chg,
        PChg
    }

    public enum enumPermission
    {
        Visable = 0,
        Useable,
        Disable
    }

     // 比較月均量型態
    public enum enumCompareAvgType
    {
        Blank = 0,
        Vertical,       // 垂直
        Horizontal      // 水平
    }
}
