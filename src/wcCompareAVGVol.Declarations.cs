/*
 * Declares the delegates, events, state, properties and small handlers of the average-volume
 * comparison user control. Each public event stores its handlers in a private delegate field, and
 * the class raises it by calling that field only when it is not null. Toolbar and checkbox
 * handlers raise Activated and then call GetWebService to ask for data again, but the checkbox
 * handler does so only once bLoaded is set. The three Chg/PChg style setters store the new style
 * and then call WriteChgPChgColumn on the matching grid at once. The try blocks report failures
 * through SendErrorMsg with the subroutine's name, except the key filter, which only clears the
 * error.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Web.Services;
using TorneRel.Libraries.WebService;
using TorneRel.Libraries.EncryptCharacter;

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
        public delegate void MouseLeaveColumnEventHandler(bool bToolTipActive);

        public delegate void ItemChangeEventHandler(string strAvgVal5, string strPCMPR, string strPBuyVol, string strPSellVol, string strPChg, string strPChgSymbol);

        public delegate void ExcludeDWChangEventHandler(bool bExclude);

        #endregion

        #region event

        /// <summary>
        /// Each field stays null until a handler is added, which is why every raise first checks it
        /// against null.
        /// </summary>
        private ActivatedEventHandler ActivatedEvent;
        private SendErrorMsgEventHandler SendErrorMsgEvent;
        private LoadCompleteEventHandler LoadCompleteEvent;
        private OpenWithEventHandler OpenWithEvent;
        private DoubleClickColumnEventHandler DoubleClickColumnEvent;
        private DragEventHandler DragEvent;
        private StartGetWsEventHandler StartGetWsEvent;
        private EnableLoadingEventHandler EnableLoadingEvent;
        private DisableLoadingEventHandler DisableLoadingEvent;
        private MouseOverColumnEventHandler MouseOverColumnEvent;
        private MouseLeaveColumnEventHandler MouseLeaveColumnEvent;
        private ExcludeDWChangEventHandler ExcludeDWChangEvent;

        /// <summary>
        /// The explicit add and remove combine handlers into the private fields, so the class
        /// raises an event by calling the field directly.
        /// </summary>
        public event ActivatedEventHandler Activated { add { ActivatedEvent += value; } remove { ActivatedEvent -= value; } }
        public event SendErrorMsgEventHandler SendErrorMsg { add { SendErrorMsgEvent += value; } remove { SendErrorMsgEvent -= value; } }
        public event LoadCompleteEventHandler LoadComplete { add { LoadCompleteEvent += value; } remove { LoadCompleteEvent -= value; } }
        public event OpenWithEventHandler OpenWith { add { OpenWithEvent += value; } remove { OpenWithEvent -= value; } }
        public event DoubleClickColumnEventHandler DoubleClickColumn { add { DoubleClickColumnEvent += value; } remove { DoubleClickColumnEvent -= value; } }
        public event DragEventHandler Drag { add { DragEvent += value; } remove { DragEvent -= value; } }
        public event StartGetWsEventHandler StartGetWs { add { StartGetWsEvent += value; } remove { StartGetWsEvent -= value; } }
        public event EnableLoadingEventHandler EnableLoading { add { EnableLoadingEvent += value; } remove { EnableLoadingEvent -= value; } }
        public event DisableLoadingEventHandler DisableLoading { add { DisableLoadingEvent += value; } remove { DisableLoadingEvent -= value; } }
        public event MouseOverColumnEventHandler MouseOverColumn { add { MouseOverColumnEvent += value; } remove { MouseOverColumnEvent -= value; } }
        public event MouseLeaveColumnEventHandler MouseLeaveColumn { add { MouseLeaveColumnEvent += value; } remove { MouseLeaveColumnEvent -= value; } }
        public event ExcludeDWChangEventHandler ExcludeDWChang { add { ExcludeDWChangEvent += value; } remove { ExcludeDWChangEvent -= value; } }

        #endregion

        #region variable

        // FlagGetWs is true while no request is pending; FlagGetDay until the day list is asked.
        private bool FlagGetWs = true;
        private bool FlagGetDay = true;
        private bool FlagAddData;
        private byte bytPage;
        private bool bLoaded;
        private bool bIsToDay;
        private bool bPageChg;
        private bool bFirstLoad = true;
        private bool bToolTip = true;
        private Graphics gDC;
        /// <summary>
        /// Each grid has its own style property below, and that setter redraws the grid's change
        /// column.
        /// </summary>
        private clsGridList.clsGridList oGridVertical;
        private clsGridList.clsGridList oGridHorizonLeft;
        private clsGridList.clsGridList oGridHorizonRight;
        private clsListOfSymbols oListOfSymbol;
        private clsEncryptDecrypt oEncryptDecrypt = new clsEncryptDecrypt();
        private TorneRel.Libraries.WebService.wsRef.Service ws = new TorneRel.Libraries.WebService.wsRef.Service();
        private TorneRel.Libraries.WebService.wsRef.Service wsDay = new TorneRel.Libraries.WebService.wsRef.Service();
        private clsPermission oPermission = new clsPermission();
        private string m_KeyAuth = "";
        /// <summary>
        /// By default the layout is vertical and all three grids show percent change.
        /// </summary>
        private enumCompareAvgType m_CompareAvgType = enumCompareAvgType.Vertical;
        private enumChgPChgStyle m_ChgPChgVerticalStyle = enumChgPChgStyle.PChg;
        private enumChgPChgStyle m_ChgPChgHorizontalLeftStyle = enumChgPChgStyle.PChg;
        private enumChgPChgStyle m_ChgPChgHorizontalRightStyle = enumChgPChgStyle.PChg;

        // The dates of the five pages, today first, as the service gives them.
        private string[] arrCompareAvgDay = new string[5];
        // Column widths in percent of the picture width (index 0 unused; columns 1-8 add up to 100),
        // their minimum widths in pixels, and the format of each column's numbers.
        private double[] ColWidth = { 0, 6, 15, 15, 15, 12, 11, 11, 15 };
        /// <summary>
        /// Both arrays have nine slots to line up with ColWidth; in a 400-pixel picture, column 2
        /// at 15 percent is 60 pixels wide.
        /// </summary>
        private int[] arrMinWidthCol = new int[9];
        private string[] arrFormatString = new string[9];

        private string m_FontName = "Tahoma";
        private float m_FontSize = 8.25F;
        /// <summary>
        /// The default scheme is a black background with white text, lime for a rise, red for a
        /// fall and yellow for no change.
        /// </summary>
        private Color m_BgColor = Color.Black;
        private Color m_FontColor = Color.White;
        private Color m_GridColor = Color.FromArgb(64, 64, 64);
        private Color m_HeaderBgColor = Color.FromArgb(48, 48, 48);
        private Color m_SortHeaderBgColor = Color.FromArgb(0, 64, 128);
        private Color m_FontHeaderColor = Color.White;
        private Color m_UpColor = Color.Lime;
        private Color m_DownColor = Color.Red;
        private Color m_NoChgColor = Color.Yellow;
        private Color m_TextBoxBgColor = Color.White;
        private Color m_TextBoxFontColor = Color.Black;
        private Color m_ToolStripBgColor = SystemColors.Control;
        private Color m_ToolStripFontColor = SystemColors.ControlText;

        #endregion

        #region property

        public string KeyAuth
        {
            get { return m_KeyAuth; }
            set { m_KeyAuth = value; }
        }

        public enumCompareAvgType CompareAvgType
        {
            get { return m_CompareAvgType; }
            set { m_CompareAvgType = value; }
        }

        /// <summary>
        /// Setting Permission swaps the whole object, and DisplayAdvanceMode then reads and writes
        /// that new object.
        /// </summary>
        public clsPermission Permission
        {
            get { return oPermission; }
            set { oPermission = value; }
        }

        public enumPermission DisplayAdvanceMode
        {
            // This getter and its setter forward to oPermission, so with Permission set to null
            // either one throws a NullReferenceException.
            get { return oPermission.DisplayAdvanceMode; }
            set { oPermission.DisplayAdvanceMode = value; }
        }

        /// <summary>
        /// These start as empty strings; tscmbPChg_SelectedIndexChanged reads PChg and PChgSymbol
        /// to decide whether to ask again.
        /// </summary>
        public string CurDate { get; set; } = "";
        /// <summary>
        /// chbExcludeDW_CheckedChanged copies the checkbox state here on every change, whether or
        /// not the control has loaded.
        /// </summary>
        public bool ExcludeDW { get; set; }
        public string AvgVal5 { get; set; } = "";
        public string PCMPR { get; set; } = "";
        public string PBuyVol { get; set; } = "";
        public string PSellVol { get; set; } = "";
        public string PChg { get; set; } = "";
        public string PChgSymbol { get; set; } = "";

        public bool FirstLoad
        {
            get { return bFirstLoad; }
            set { bFirstLoad = value; }
        }

        public bool ShowToolTip
        {
            get { return bToolTip; }
            set { bToolTip = value; }
        }

        public Color HeaderBgColor
        {
            get { return m_HeaderBgColor; }
            set { m_HeaderBgColor = value; }
        }

        public enumChgPChgStyle ChgPChgVerticalStyle
        {
            get { return m_ChgPChgVerticalStyle; }
            set
            {
                m_ChgPChgVerticalStyle = value;
                // The style is stored first, then the vertical grid's change column is rewritten
                // with 0 as the third argument.
                WriteChgPChgColumn(oGridVertical, value, 0);
            }
        }

        public enumChgPChgStyle ChgPChgHorizontalLeftStyle
        {
            get { return m_ChgPChgHorizontalLeftStyle; }
            set
            {
                m_ChgPChgHorizontalLeftStyle = value;
                WriteChgPChgColumn(oGridHorizonLeft, value, 0);
            }
        }

        public enumChgPChgStyle ChgPChgHorizontalRightStyle
        {
            get { return m_ChgPChgHorizontalRightStyle; }
            set
            {
                m_ChgPChgHorizontalRightStyle = value;
                // The right grid passes 15 as the third argument where the vertical and left grids
                // pass 0.
                WriteChgPChgColumn(oGridHorizonRight, value, 15);
            }
        }

        #endregion

        #region private subroutine

        /// <summary>
        /// Selects all of the box's trimmed text and gives it focus, so that typing replaces the
        /// value; a box holding "123" gets a selection of 3 characters from position 0.
        /// </summary>
        private void SetTextBoxFocus(ref ToolStripTextBox oTextBox)
        {
            try
            {
                // The is test fails for null, so a null box leaves the method with nothing done.
                if (oTextBox is ToolStripTextBox)
                {
                    // CompareString with false compares binary text and returns 0 only for an
                    // equal string, so a blank or all-space box is left alone.
                    if (!Operators.CompareString(oTextBox.Text.Trim(), "", false).Equals(0))
                    {
                        oTextBox.SelectionStart = 0;
                        oTextBox.SelectionLength = oTextBox.Text.Trim().Length;
                        oTextBox.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                // SetProjectError records the exception in the Visual Basic error state, the name
                // of the subroutine goes out with the message, and the state is then cleared.
                ProjectData.SetProjectError(ex);
                if (SendErrorMsgEvent != null) SendErrorMsgEvent("Sub SetTextBoxFocus", ex.Message);
                ProjectData.ClearProjectError();
            }
        }

        private void tstxt_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return acts, by checking whether the value changed; every other key passes
            // through unchanged.
            switch (e.KeyCode)
            {
                case Keys.Return:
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

        /// <summary>
        /// The tick repaints the picture once and then stops the timer, so the timer must be
        /// started again for each delayed repaint.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                PictureBox1.Refresh();
                Timer1.Stop();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                if (SendErrorMsgEvent != null) SendErrorMsgEvent("Sub Timer1_Tick ", ex.Message);
                ProjectData.ClearProjectError();
            }
        }

        private void chbExcludeDW_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ExcludeDW = this.chbExcludeDW.Checked;
                // During loading the flag is still false, so the checkbox can be set without
                // raising Activated or sending a request.
                if (this.bLoaded)
                {
                    if (ActivatedEvent != null) ActivatedEvent();
                    this.GetWebService();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                if (SendErrorMsgEvent != null) SendErrorMsgEvent("Sub chbExcludeDW_CheckedChanged ", ex.Message);
                ProjectData.ClearProjectError();
            }
        }

        private void tscmbPChg_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A new request goes out only when the chosen text differs from PChgSymbol and
                // PChg is not empty; with PChg "5", picking an entry that differs from the stored
                // symbol asks again, while with PChg "" nothing happens.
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
                if (SendErrorMsgEvent != null) SendErrorMsgEvent("Sub tscmbPChg_SelectedIndexChanged ", ex.Message);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Lets only digits, one dot, one minus sign, Backspace and Enter reach the box; setting
        /// Handled swallows any other key.
        /// </summary>
        private void tstxtAvgVal5_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char[] chrAry;
            try
            {
                chrAry = new char[14] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '.', '-', '\b', '\r' };

                if (Array.IndexOf(chrAry, e.KeyChar) != -1)
                {
                    // InStr is 1-based and returns 0 when the text is absent, so a value above 0
                    // means a dot already exists; typing "." into "1.5" is dropped.
                    if ((e.KeyChar == '.') && (Strings.InStr(((ToolStripTextBox)sender).Text, ".", CompareMethod.Text) > 0))
                    {
                        e.Handled = true;
                        return;
                    }

                    // The minus sign is limited to one but may be typed at any position, not only
                    // first.
                    if ((e.KeyChar == '-') && (Strings.InStr(((ToolStripTextBox)sender).Text, "-", CompareMethod.Text) > 0))
                    {
                        e.Handled = true;
                        return;
                    }

                    // Enter runs the Go button's handler with null event arguments and is not
                    // marked handled.
                    if (e.KeyChar == '\r') tsbtnGo_Click(tsbtnGo, null);

                }
                else
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one clears the error without raising
                // SendErrorMsg.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        #endregion

    }
}
