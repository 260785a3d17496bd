/*
 * Checks the helper functions for number parsing and the million-to-baht conversion, and checks
 * that CheckIsValidInputParam accepts or rejects each filter box's text by the maxima from
 * Host.Permission. Each rejection must show exactly one modal caption and clear the box, while an
 * accepted value is left in the box.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace prjCompareAVGVol.Tests
{
    /// <summary>The rules the control rests on: the reply's numbers, the AvgVal5 unit and the filter ranges.</summary>
    public class RuleTests
    {
        [Theory]
        [InlineData("12.5", "12.5")]
        [InlineData("-3", "-3")]
        [InlineData("abc", "0")]
        [InlineData("", "0")]
        public void ChkValKeepsNumbersAndGivesZeroForTheRest(string strValue, string strExpected)
        {
            // Any text that is not a number, including an empty string, comes back as "0".
            Assert.Equal(strExpected, mdlFunctions.ChkVal(strValue));
        }

        [Theory]
        [InlineData("", "")]
        [InlineData("1.5", "1500000")]
        [InlineData("1,234.00", "1234000000")]
        public void ConvertToMillionGivesBahtForMillions(string strValue, string strExpected)
        {
            // The input is multiplied by one million, and a thousands separator is accepted, so
            // "1,234.00" becomes 1,234,000,000. Empty text stays empty.
            Assert.Equal(strExpected, mdlFunctions.ConvertToMillion(strValue));
        }

        // Maxima: AvgVal5 100000, %CMPR 10000, %Chg 30; %BuyVol and %SellVol 0 to 100; blank passes.
        [Theory]
        [InlineData(enumPermission.Useable, "tstxtAvgVal5", "100000", true)]
        [InlineData(enumPermission.Useable, "tstxtAvgVal5", "100000.01", false)]
        [InlineData(enumPermission.Useable, "tstxtAvgVal5", "-1", false)]
        [InlineData(enumPermission.Useable, "tstxtAvgVal5", "abc", false)]
        [InlineData(enumPermission.Useable, "tstxtPCMPR", "10000.01", false)]
        [InlineData(enumPermission.Useable, "tstxtPBuyVol", "100", true)]
        [InlineData(enumPermission.Useable, "tstxtPBuyVol", "-0.5", false)]
        [InlineData(enumPermission.Useable, "tstxtPSellVol", "100.5", false)]
        [InlineData(enumPermission.Useable, "tstxtPChg", "-50", true)]
        [InlineData(enumPermission.Useable, "tstxtPChg", "30.01", false)]
        [InlineData(enumPermission.Useable, "tstxtPChg", "", true)]
        [InlineData(enumPermission.Disable, "tstxtPBuyVol", "150", true)]
        public void CheckIsValidInputParamKeepsEachFilterInItsRange(enumPermission eMode, string strBox, string strText, bool bValid)
        {
            // The control is never put on a form, so Load never fires and only the permission and
            // the box text shape the check.
            using (var oControl = new wcCompareAVGVol { Permission = Host.Permission(eMode) })
            {
                BindingFlags eFlags = BindingFlags.NonPublic | BindingFlags.Instance;
                var oBox = (ToolStripTextBox)typeof(wcCompareAVGVol).GetField(strBox, eFlags).GetValue(oControl);
                oBox.Text = strText;
                object oResult = null;
                // oResult is set inside the lambda, which Pump runs synchronously, so it holds the
                // result once CloseMessageBoxes returns.
                var lstCaptions = Host.CloseMessageBoxes(() => oResult = typeof(wcCompareAVGVol).GetMethod("CheckIsValidInputParam", eFlags).Invoke(oControl, null));
                Assert.Equal(bValid, (bool)oResult);
                // A rejection must raise exactly one modal form, and a pass must raise none.
                Assert.Equal(bValid ? 0 : 1, lstCaptions.Count);
                // A rejected value is cleared from the box, while an accepted one, blank included,
                // is left as it was typed.
                Assert.Equal(bValid ? strText : "", oBox.Text);
            }
        }
    }
}
