using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using OnlineAsset.Libraries.BroadcastMsg;
using System.Web.Services;
using OnlineAsset.Libraries.WebService;
using OnlineAsset.Libraries.EncryptCharacter;

namespace prjCompareAVGVol {
    public partial class wcCompareAVGVol : System.Windows.Forms.UserControl
    {
        #region definition

        public delegate void ActivatedEventHandler();

        public delegate void SendErrorMsgEventHandler(string SubName, string ErrorMsg);

        public delegate void LoadCompleteEventHandler(string Symbol, string TypeSymbol);
        public delegate void OpenWithEventHandler(string Symbol);
        public delegate void DoubleClickColumnEventHandler(string Symbol, int Row, int Col);
        public delegate void DragEventHandler(string Symbol, Color Color);

        public delegate void StartGetWsEventHandler(string Symbol, string TypeSymbol);

        public delegate void EnableLoadingEventHandler();
        public delegate void DisableLoadingEventHandler();

        public delegate void MouseOverColumnEventHandler(string strColumn);
        public delegate void MouseLeaveColumnEventHandler(bool bTooltimActive);

        public delegate void ItemChangeEventHandler(string strAvgVal5, string strPCMPR, string strPBuyVol, string strPSellVol, string strPChg, string strPChgSymbol);

        public delegate void ExcludeDWChangEventHandler(bool bExclude);

        #endregion

        #region private subroutine

        private void SetTextBoxFocus(ref ToolStripTextBox oTextBox)
        {
            try
            {
                if (oTextBox is ToolStripTextBox)
                {
                    // Selection and focus are applied only when the trimmed text is non-empty; an
                    // empty or blank box is left untouched.
                    if (!Operators.CompareString(oTextBox.Text.Trim(), "", false).Equals(0))
                    {
                        oTextBox.SelectionStart = 0;
                        // Length is taken from the trimmed text, so trailing spaces stay outside
                        // the selection.
                        oTextBox.SelectionLength = oTextBox.Text.Trim().Length;
                        oTextBox.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                // Sets and clears the VB error state so Err stays consistent; the message is
                // forwarded to the host if anyone listens.
                ProjectData.SetProjectError(ex);
                Exception exception1 = ex;
                if (SendErrorMsgEvent != null) SendErrorMsgEvent("Sub SetTextBoxFocus", exception1.Message);
                ProjectData.ClearProjectError();
            }
        }

        private void tstxt_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // Enter in the text boxes goes through the change check rather than fetching
                    // unconditionally.
                    CheckIsValueChange();
                    break;
            }
        }

        private void ToolStripSeparator1_Click(object sender, EventArgs e)
        {
            {
                if (ActivatedEvent != null) ActivatedEvent();
            }
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                PictureBox1.Refresh();
                // Stopping after the first tick makes the picture repaint happen once per Start.
                Timer1.Stop();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exception1 = ex;
                if (SendErrorMsgEvent != null) SendErrorMsgEvent("Sub Timer1_Tick ", exception1.Message);
                ProjectData.ClearProjectError();
            }
        }

        private void chbExcludeDW_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ExcludeDW = this.chbExcludeDW.Checked;
                // Before loading completes, the checkbox state is still stored but no refresh is
                // requested, so setting it during initialisation does not trigger a fetch.
                if (this.bLoaded)
                {
                    // The host is told first so it can react before GetWebService starts.
                    if (ActivatedEvent != null) ActivatedEvent();
                    this.GetWebService();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exception1 = ex;
                if (SendErrorMsgEvent != null) SendErrorMsgEvent("Sub chbExcludeDW_CheckedChanged ", exception1.Message);
                ProjectData.ClearProjectError();
            }
        }

        private void tscmbPChg_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Refresh only when the sign choice differs from the stored PChgSymbol and a
                // percent value has been entered; with an empty PChg a change of sign alone
                // fetches nothing.
                if ((Operators.CompareString(PChgSymbol, tscmbPChg.Text, false) != 0) && (Operators.CompareString(PChg, "", false) != 0))
                {
                    {
                        if (ActivatedEvent != null) ActivatedEvent();
                        GetWebService();
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exception1 = ex;
                if (SendErrorMsgEvent != null) SendErrorMsgEvent("Sub tscmbPChg_SelectedIndexChanged ", exception1.Message);
                ProjectData.ClearProjectError();
            }
        }

        private void tstxtAvgVal5_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char[] chrAry;
            try
            {
                // Only digits, one '.', one '-', backspace (char 8) and Enter (char 13) are let
                // through; every other key is swallowed by setting Handled.
                chrAry = new char[14] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '.', '-', System.Convert.ToChar(8), System.Convert.ToChar(13) };

                if (Array.IndexOf(chrAry, e.KeyChar) != -1)
                {
                    // A second '.' is rejected once the text already holds one, but a '.' pasted
                    // or typed anywhere still passes this check only on the first.
                    if ((Operators.CompareString(Conversions.ToString(e.KeyChar), ".", false) == 0) && (Strings.InStr(((ToolStripTextBox)sender).Text, ".", CompareMethod.Text) > 0))
                    {
                        e.Handled = true;
                        return;
                    }

                    // Same rule for '-': a second minus is blocked, though the position of the
                    // first is not checked, so "5-" can be typed.
                    if ((Operators.CompareString(Conversions.ToString(e.KeyChar), "-", false) == 0) && (Strings.InStr(((ToolStripTextBox)sender).Text, "-", CompareMethod.Text) > 0))
                    {
                        e.Handled = true;
                        return;
                    }

                    // Enter runs the Go button handler directly, passing a null EventArgs.
                    if (e.KeyChar == System.Convert.ToChar(13)) tsbtnGo_Click(tsbtnGo, null);

                }
                else
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                // Errors here are cleared without being sent to the host, unlike the other
                // handlers.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        #endregion

    }
}
