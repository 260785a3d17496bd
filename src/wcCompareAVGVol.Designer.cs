using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace prjCompareAVGVol
{
    public partial class wcCompareAVGVol : System.Windows.Forms.UserControl
    {
        private PictureBox PictureBox1;
        private ToolTip ToolTip1;
        private Timer Timer1;
        private Panel pnlTopMenu;
        private ToolStrip tsDay;
        private ToolStripButton tsbtnPrev;
        private ToolStripLabel tslblDay;
        private ToolStripButton tsbtnNext;
        private CheckBox chbExcludeDW;
        private Panel pnltsTopMenu;
        private ToolStrip tsTopMenu;
        private ToolStripLabel tslblAvgVal5;
        private ToolStripTextBox tstxtAvgVal5;
        private ToolStripLabel tslblPCMPR;
        private ToolStripTextBox tstxtPCMPR;
        private ToolStripLabel tslblPBuyVol;
        private ToolStripTextBox tstxtPBuyVol;
        private ToolStripLabel tslblPSellVol;
        private ToolStripTextBox tstxtPSellVol;
        private ToolStripLabel tslblPChg;
        private ToolStripComboBox tscmbPChg;
        private ToolStripTextBox tstxtPChg;
        private ToolStripButton tsbtnGo;
        private ToolStripSeparator ToolStripSeparator1;

        private void InitializeComponent()
        {
            PictureBox1 = new PictureBox();
            ToolTip1 = new ToolTip();
            Timer1 = new Timer();
            pnlTopMenu = new Panel();
            tsDay = new ToolStrip();
            tsbtnPrev = new ToolStripButton();
            tslblDay = new ToolStripLabel();
            tsbtnNext = new ToolStripButton();
            chbExcludeDW = new CheckBox();
            pnltsTopMenu = new Panel();
            tsTopMenu = new ToolStrip();
            tslblAvgVal5 = new ToolStripLabel();
            tstxtAvgVal5 = new ToolStripTextBox();
            tslblPCMPR = new ToolStripLabel();
            tstxtPCMPR = new ToolStripTextBox();
            tslblPBuyVol = new ToolStripLabel();
            tstxtPBuyVol = new ToolStripTextBox();
            tslblPSellVol = new ToolStripLabel();
            tstxtPSellVol = new ToolStripTextBox();
            tslblPChg = new ToolStripLabel();
            tscmbPChg = new ToolStripComboBox();
            tstxtPChg = new ToolStripTextBox();
            tsbtnGo = new ToolStripButton();
            ToolStripSeparator1 = new ToolStripSeparator();
            SuspendLayout();
            //
            // PictureBox1
            //
            PictureBox1.Dock = DockStyle.Fill;
            PictureBox1.MouseUp += PictureBox1_MouseUp;
            PictureBox1.Paint += PictureBox1_Paint;
            PictureBox1.Resize += PictureBox1_Resize;
            PictureBox1.MouseDoubleClick += PictureBox1_MouseDoubleClick;
            PictureBox1.MouseDown += PictureBox1_MouseDown;
            PictureBox1.MouseMove += PictureBox1_MouseMove;
            //
            // ToolTip1: off until the pointer is over a cell
            //
            ToolTip1.Active = false;
            Timer1.Tick += Timer1_Tick;
            //
            // tsDay: Prev, the page's day and Next
            //
            tsDay.Dock = DockStyle.Left;
            tsDay.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tsDay.GripStyle = ToolStripGripStyle.Hidden;
            tsDay.Items.AddRange(new ToolStripItem[] { tsbtnPrev, tslblDay, tsbtnNext });
            tsbtnPrev.Text = "< Prev";
            tsbtnPrev.Click += tsbtnPrev_Click;
            tslblDay.AutoSize = false;
            tslblDay.Width = 90;
            tslblDay.Text = "Trading day";
            tsbtnNext.Text = "Next >";
            tsbtnNext.Click += tsbtnNext_Click;
            //
            // chbExcludeDW
            //
            chbExcludeDW.Dock = DockStyle.Left;
            chbExcludeDW.Width = 90;
            chbExcludeDW.Text = "Exclude DW";
            chbExcludeDW.CheckedChanged += chbExcludeDW_CheckedChanged;
            //
            // tsTopMenu: the filters, shown on today's page only
            //
            tsTopMenu.Dock = DockStyle.Fill;
            tsTopMenu.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tsTopMenu.GripStyle = ToolStripGripStyle.Hidden;
            tsTopMenu.Items.AddRange(new ToolStripItem[] { tslblAvgVal5, tstxtAvgVal5, tslblPCMPR, tstxtPCMPR, tslblPBuyVol, tstxtPBuyVol, tslblPSellVol, tstxtPSellVol, tslblPChg, tscmbPChg, tstxtPChg, tsbtnGo, ToolStripSeparator1 });
            tslblAvgVal5.Text = "AvgVal5(M฿)";
            tslblPCMPR.Text = "%CMPR";
            tslblPBuyVol.Text = "%BuyVol";
            tslblPSellVol.Text = "%SellVol";
            tslblPChg.Text = "%Chg";
            foreach (ToolStripTextBox oTextBox in new[] { tstxtAvgVal5, tstxtPCMPR, tstxtPBuyVol, tstxtPSellVol, tstxtPChg })
            {
                oTextBox.TextBox.MinimumSize = new System.Drawing.Size(50, 0);
                oTextBox.KeyDown += tstxt_KeyDown;
                oTextBox.KeyPress += tstxtAvgVal5_KeyPress;
                oTextBox.Click += tstxtAvgVal5_Click;
            }
            tscmbPChg.DropDownStyle = ComboBoxStyle.DropDownList;
            tscmbPChg.Width = 45;
            tscmbPChg.SelectedIndexChanged += tscmbPChg_SelectedIndexChanged;
            tsbtnGo.Text = "Go";
            tsbtnGo.Click += tsbtnGo_Click;
            ToolStripSeparator1.Click += ToolStripSeparator1_Click;
            pnltsTopMenu.Dock = DockStyle.Fill;
            pnltsTopMenu.Controls.Add(tsTopMenu);
            //
            // pnlTopMenu: the controls docked last are laid out first, from the left
            //
            pnlTopMenu.Dock = DockStyle.Top;
            pnlTopMenu.Height = 26;
            pnlTopMenu.Controls.Add(pnltsTopMenu);
            pnlTopMenu.Controls.Add(chbExcludeDW);
            pnlTopMenu.Controls.Add(tsDay);
            //
            // wcCompareAVGVol
            //
            Controls.Add(PictureBox1);
            Controls.Add(pnlTopMenu);
            Size = new System.Drawing.Size(800, 560);
            ResumeLayout(false);
        }

        private void ClearGrid()
        {
            try
            {
                if (bLoaded)
                {
                    switch (m_CompareAvgType)
                    {
                        case enumCompareAvgType.Vertical:
                            {
                                oGridVertical.set_TextMatrix(1, (long)idx.Chg_PChg, "%Chg");
                                for (byte i = 2, loopTo = (byte)oGridVertical.Rows; i <= loopTo; i++)
                                {
                                    for (byte j = 2, loopTo1 = (byte)(ColWidth.Length - 1); j <= loopTo1; j++)
                                    {
                                        oGridVertical.set_ForeColorMatrix(i, 1, m_NoChgColor);
                                        oGridVertical.set_TextMatrix(i, j, "");
                                    }
                                }

                                break;
                            }

                        case enumCompareAvgType.Horizontal:
                            {
                                oGridHorizonLeft.set_TextMatrix(1, (long)idx.Chg_PChg, "%Chg");
                                oGridHorizonRight.set_TextMatrix(1, (long)idx.Chg_PChg, "%Chg");
                                for (byte i = 2, loopTo2 = (byte)oGridHorizonLeft.Rows; i <= loopTo2; i++)
                                {
                                    for (byte j = 2, loopTo3 = (byte)(ColWidth.Length - 1); j <= loopTo3; j++)
                                    {
                                        oGridHorizonLeft.set_ForeColorMatrix(i, 1, m_NoChgColor);
                                        oGridHorizonLeft.set_TextMatrix(i, j, "");
                                        oGridHorizonRight.set_ForeColorMatrix(i, 1, m_NoChgColor);
                                        oGridHorizonRight.set_TextMatrix(i, j, "");
                                    }
                                }

                                break;
                            }
                    }

                    PictureBox1.Refresh();
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub ClearGrid", ex.Message);
            }
        }

        private void DisableAdvanceMode()
        {
            try
            {
                if (bytPage == 0)
                {
                    if (Permission.DisplayAdvanceMode == enumPermission.Disable)
                    {
                        pnltsTopMenu.Visible = true;
                        pnltsTopMenu.Enabled = false;
                    }
                    else if (Permission.DisplayAdvanceMode == enumPermission.Useable)
                    {
                        pnltsTopMenu.Visible = true;
                        pnltsTopMenu.Enabled = true;
                    }
                    else
                    {
                        pnltsTopMenu.Visible = false;
                        pnltsTopMenu.Enabled = false;
                    }
                }
                else
                {
                    pnltsTopMenu.Enabled = false;
                    pnltsTopMenu.Visible = false;
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub DisableAdvanceMode", ex.Message);
            }
        }

        private void ResizePictureBox()
        {
            double nPixel;
            byte j, i, loopTo1;
            try
            {
                switch (m_CompareAvgType)
                {
                    case enumCompareAvgType.Vertical:
                        {
                            for (byte i1 = 1, loopTo = (byte)(ColWidth.Length - 1); i1 <= loopTo; i1++)
                            {
                                nPixel = Math.Round(ColWidth[i1] * PictureBox1.Width / 100d);
                                if (nPixel < arrMinWidthCol[i1])
                                    nPixel = arrMinWidthCol[i1];
                                oGridVertical.set_ColumnWidth(i1, System.Convert.ToInt64(Math.Round(nPixel)));
                            }

                            oGridVertical.TopPos = 1L;
                            break;
                        }

                    case enumCompareAvgType.Horizontal:
                        {
                            j = 0;
                            do
                            {
                                oGridHorizonLeft.TopPos = 1L;
                                oGridHorizonRight.TopPos = 1L;
                                oGridHorizonRight.LeftPos = oGridHorizonLeft.Width;
                                oGridHorizonLeft.LeftPos = 0L;
                                for (i = 1, loopTo1 = (byte)(ColWidth.Length - 1); i <= loopTo1; i++)
                                {
                                    nPixel = Math.Round(ColWidth[i] * PictureBox1.Width / 100d) / 2d;
                                    if (nPixel < arrMinWidthCol[i])
                                        nPixel = arrMinWidthCol[i];
                                    oGridHorizonLeft.set_ColumnWidth(i, System.Convert.ToInt64(Math.Round(nPixel)));
                                    oGridHorizonRight.set_ColumnWidth(i, System.Convert.ToInt64(Math.Round(nPixel)));
                                    GetDC();
                                }

                                GetDC();
                                j = System.Convert.ToByte(j + 1);
                            }
                            while (j <= 1);
                            break;
                        }
                }

                SetGridPosition();
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub ResizePictureBox", ex.Message);
            }
        }

        private void CheckButton()
        {
            try
            {
                if (arrCompareAvgDay is object && arrCompareAvgDay.Length >= 1)
                {
                    // The pages are the days the service gave; the array's other entries stay empty.
                    int nDay = arrCompareAvgDay.Count(strDay => !string.IsNullOrEmpty(strDay));
                    if (bytPage == 0)
                    {
                        tsbtnNext.Enabled = false;
                        tsbtnPrev.Enabled = nDay > 1;
                    }
                    else if (bytPage == nDay - 1)
                    {
                        tsbtnNext.Enabled = true;
                        tsbtnPrev.Enabled = false;
                    }
                    else
                    {
                        tsbtnNext.Enabled = true;
                        tsbtnPrev.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub CheckButton", ex.Message);
            }
        }

        private void Get5Day()
        {
            if (FlagGetDay)
            {
                wsDay.ReturnValueAsync(m_KeyAuth, "028", "");
                FlagGetDay = false;
            }
        }

        private void SetGridPosition()
        {
            try
            {
                switch (m_CompareAvgType)
                {
                    case enumCompareAvgType.Vertical:
                        {
                            oGridVertical.TopPos = 1L;
                            break;
                        }

                    case enumCompareAvgType.Horizontal:
                        {
                            oGridHorizonLeft.TopPos = 1L;
                            oGridHorizonRight.TopPos = 1L;
                            oGridHorizonRight.LeftPos = oGridHorizonLeft.Width;
                            oGridHorizonLeft.LeftPos = 0L;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetGridPosition", ex.Message);
            }
        }

        public void LoadControl()
        {
            try
            {
                if (!bLoaded)
                {
                    tsTopMenu.Visible = false;
                    pnlTopMenu.Enabled = false;
                    if (m_CompareAvgType == enumCompareAvgType.Horizontal)
                    {
                        oGridHorizonLeft = new clsGridList.clsGridList();
                        oGridHorizonRight = new clsGridList.clsGridList();
                        oGridHorizonLeft.MouseOver += oGridHorizonLeft_MouseOver;
                        oGridHorizonLeft.MouseLeave += oGridHorizonLeft_MouseLeave;
                        oGridHorizonRight.MouseOver += oGridHorizonRight_MouseOver;
                        oGridHorizonRight.MouseLeave += oGridHorizonRight_MouseLeave;
                    }
                    else
                    {
                        oGridVertical = new clsGridList.clsGridList();
                        oGridVertical.MouseOver += oGridVertical_MouseOver;
                        oGridVertical.MouseLeave += oGridVertical_MouseLeave;
                    }

                    chbExcludeDW.Checked = ExcludeDW;
                    GetDC();
                    SetarrTextCol();
                    SetMinColumnWidth();
                    DrawGrid();
                    SetFormatString();
                    SetFontSize();
                    SetFontName();
                    SetGridColor();
                    SetBgColor();
                    SetGridPosition();
                    SetTextBoxColor();
                    SetToolStripColor();
                    SetToolStripRenderMode();
                    SetToolStripComboBox();
                    SetChgPChgStyleToDefault();
                    var localEnableLoadingEvent = EnableLoadingEvent;
                    if (localEnableLoadingEvent != null)
                        localEnableLoadingEvent();
                    InitialParameter();
                    RestorePermission();
                    SetPermission();
                    DisableAdvanceMode();

                    Get5Day();
                    GetWebService();
                    SetToolTipText();
                }

                bLoaded = true;
                PictureBox1.Refresh();
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub LoadControl", ex.Message);
            }
        }

        // The grids of the layout that LoadControl created.
        private clsGridList.clsGridList[] GetGrids()
        {
            return new[] { oGridVertical, oGridHorizonLeft, oGridHorizonRight }.Where(oGrid => oGrid != null).ToArray();
        }

        private void GetDC()
        {
            try
            {
                gDC = PictureBox1.CreateGraphics();
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub GetDC", ex.Message);
            }
        }

        private void SetarrTextCol()
        {
            try
            {
                // No. and Symbol hold text and are aligned left; the numbers are aligned right.
                foreach (clsGridList.clsGridList oGrid in GetGrids())
                    oGrid.TextCol = new long[] { (long)idx.No, (long)idx.Symbol };
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetarrTextCol", ex.Message);
            }
        }

        private void SetMinColumnWidth()
        {
            try
            {
                arrMinWidthCol = new int[] { 0, 28, 70, 60, 60, 50, 45, 45, 60 };
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetMinColumnWidth", ex.Message);
            }
        }

        private void SetFormatString()
        {
            try
            {
                arrFormatString[(int)idx.AvgVol5] = "#,##0";
                arrFormatString[(int)idx.TradeVol] = "#,##0";
                arrFormatString[(int)idx.PCMPR] = "#,##0.00";
                arrFormatString[(int)idx.Last] = "#,##0.00";
                arrFormatString[(int)idx.Chg_PChg] = "#,##0.00";
                arrFormatString[(int)idx.CurVol] = "#,##0";
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetFormatString", ex.Message);
            }
        }

        private void SetFontSize()
        {
            try
            {
                foreach (clsGridList.clsGridList oGrid in GetGrids())
                    oGrid.Font = new Font(oGrid.Font.FontFamily, m_FontSize);
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetFontSize", ex.Message);
            }
        }

        private void SetFontName()
        {
            try
            {
                foreach (clsGridList.clsGridList oGrid in GetGrids())
                    oGrid.Font = new Font(m_FontName, oGrid.Font.Size);
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetFontName", ex.Message);
            }
        }

        private void SetGridColor()
        {
            try
            {
                foreach (clsGridList.clsGridList oGrid in GetGrids())
                {
                    oGrid.LineColor = m_GridColor;
                    oGrid.ForeColor = m_FontColor;
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetGridColor", ex.Message);
            }
        }

        private void SetBgColor()
        {
            try
            {
                PictureBox1.BackColor = m_BgColor;
                foreach (clsGridList.clsGridList oGrid in GetGrids())
                    oGrid.BackColor = m_BgColor;
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetBgColor", ex.Message);
            }
        }

        private void SetTextBoxColor()
        {
            try
            {
                foreach (ToolStripTextBox oTextBox in new[] { tstxtAvgVal5, tstxtPCMPR, tstxtPBuyVol, tstxtPSellVol, tstxtPChg })
                {
                    oTextBox.BackColor = m_TextBoxBgColor;
                    oTextBox.ForeColor = m_TextBoxFontColor;
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetTextBoxColor", ex.Message);
            }
        }

        private void SetToolStripColor()
        {
            try
            {
                foreach (Control oControl in new Control[] { pnlTopMenu, tsDay, tsTopMenu })
                {
                    oControl.BackColor = m_ToolStripBgColor;
                    oControl.ForeColor = m_ToolStripFontColor;
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetToolStripColor", ex.Message);
            }
        }

        private void SetToolStripRenderMode()
        {
            try
            {
                tsDay.RenderMode = ToolStripRenderMode.System;
                tsTopMenu.RenderMode = ToolStripRenderMode.System;
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetToolStripRenderMode", ex.Message);
            }
        }

        private void SetToolStripComboBox()
        {
            try
            {
                // PChgSymbol is set before the selection, so that selecting it sends no request.
                tscmbPChg.Items.Clear();
                tscmbPChg.Items.AddRange(new object[] { ">=", "<=" });
                if (string.IsNullOrEmpty(PChgSymbol))
                    PChgSymbol = ">=";
                tscmbPChg.SelectedItem = PChgSymbol;
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetToolStripComboBox", ex.Message);
            }
        }

        private void InitialParameter()
        {
            try
            {
                if (bFirstLoad)
                {
                    PChg = Permission.DefaultPChg;
                    AvgVal5 = Permission.DefaultAvgVal5;
                    PBuyVol = Permission.DefaultPBuyVol;
                    PSellVol = Permission.DefaultPSellVol;
                    PChg = Permission.DefaultPChg;
                }
                else
                {
                    // ถ้าค่า parameter มากกว่าค่าที่ตั้งใน tbmConf ให้ปรับค่าลดลงให้เท่ากับค่า Max Default
                    if (Information.IsNumeric(PChg) && Conversions.ToDouble(PChg) > Conversions.ToDouble(Permission.MaxPChg))
                        PChg = Permission.MaxPChg;
                    if (Information.IsNumeric(PBuyVol) && Conversions.ToDouble(PBuyVol) > 100d)
                        PBuyVol = "100";
                    if (Information.IsNumeric(AvgVal5) && Conversions.ToDouble(AvgVal5) > Conversions.ToDouble(Permission.MaxAvgVal5))
                        AvgVal5 = Permission.MaxAvgVal5;
                    if (Information.IsNumeric(PSellVol) && Conversions.ToDouble(PSellVol) > 100d)
                        PSellVol = "100";
                }

                tstxtPChg.Text = PChg;
                tstxtAvgVal5.Text = AvgVal5;
                tstxtPCMPR.Text = PCMPR;
                tstxtPBuyVol.Text = PBuyVol;
                tstxtPSellVol.Text = PSellVol;
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub InitialParameter", ex.Message);
            }
        }

        private void RestorePermission()
        {
            try
            {
                if (DisplayAdvanceMode != enumPermission.Useable)
                {
                    AvgVal5 = Permission.DefaultAvgVal5;
                    PCMPR = "";
                    PBuyVol = "";
                    PSellVol = "";
                    PChg = "";
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub RestorePermission", ex.Message);
            }
        }

        private void CheckIsValueChange()
        {
            bool FlagChanged = false; // AvgVal5 ,CMPR , BuyVol , SellVol , Chg

            try
            {
                string sAvgVal5 = tstxtAvgVal5.Text;
                string sCMPR;
                string sBuyVol = tstxtPBuyVol.Text;
                string sSellVol = tstxtPSellVol.Text;
                sCMPR = tstxtPCMPR.Text;
                string sChg = tstxtPChg.Text;
                if (CheckIsValidInputParam())
                {
                    if (Information.IsNumeric(sAvgVal5))
                        sAvgVal5 = Strings.Format(Conversions.ToDouble(sAvgVal5), "#,##0.00");
                    if (Information.IsNumeric(sCMPR))
                        sCMPR = Strings.Format(Conversions.ToDouble(sCMPR), "#,##0.00");
                    if (Information.IsNumeric(sBuyVol))
                        sBuyVol = Strings.Format(Conversions.ToDouble(sBuyVol), "#,##0.00");
                    if (Information.IsNumeric(sSellVol))
                        sSellVol = Strings.Format(Conversions.ToDouble(sSellVol), "#,##0.00");
                    if (Information.IsNumeric(sChg))
                        sChg = Strings.Format(Conversions.ToDouble(sChg), "#,##0.00");
                    if (string.CompareOrdinal(sAvgVal5, AvgVal5) == 0 && string.CompareOrdinal(sCMPR, PCMPR) == 0 && string.CompareOrdinal(sBuyVol, PBuyVol) == 0 && string.CompareOrdinal(PSellVol, sSellVol) == 0 && string.CompareOrdinal(PChg, sChg) == 0)
                    {
                    }
                    else
                    {
                        FlagChanged = true;
                    }

                    // Call Function restore Condition
                    if (FlagChanged)
                    {
                        InitialCondition();
                        GetWebService();
                    }
                    else
                    {
                        tstxtAvgVal5.Text = AvgVal5;
                        tstxtPCMPR.Text = PCMPR;
                        tstxtPBuyVol.Text = PBuyVol;
                        tstxtPSellVol.Text = PSellVol;
                        tstxtPChg.Text = PChg;
                    }
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub CheckIsValueChange", ex.Message);
            }
        }

        private void SetPermission()
        {
            try
            {
                if (Permission.DisplayAdvanceMode == enumPermission.Useable)
                {
                    tsTopMenu.Visible = true;
                }
                else if (Permission.DisplayAdvanceMode == enumPermission.Disable)
                {
                    tsTopMenu.Visible = true;
                }
                else
                {
                    tsTopMenu.Visible = false;
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetPermission", ex.Message);
            }
        }

        private void SetToolTipText()
        {
            try
            {
                if (Permission.DisplayAdvanceMode == enumPermission.Useable || Permission.DisplayAdvanceMode == enumPermission.Disable)
                {
                    tstxtAvgVal5.ToolTipText = "AvgVal5(M฿) (Only 0.00 - " + Strings.Format(Conversions.ToDouble(Permission.MaxAvgVal5), "#,##0.00") + " or Blank)";
                    tstxtPCMPR.ToolTipText = "%CMPR (Only 0.00 - " + Strings.Format(Conversions.ToDouble(Permission.MaxPCMPR), "#,##0.00") + " or Blank)";
                    tstxtPBuyVol.ToolTipText = "%BuyVol (Only 0.00 - 100.00 or Blank)";
                    tstxtPSellVol.ToolTipText = "%SellVol (Only 0.00 - 100.00 or Blank)";
                    tstxtPChg.ToolTipText = "%Chg (Limit " + Strings.Format(Conversions.ToDouble(Permission.MaxPChg), "#,##0.00") + " or Blank)";
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub SetToolTipText", ex.Message);
            }
        }

        private void wcCompareAVGVol_Load(object sender, EventArgs e)
        {
        }

        private void PictureBox1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!FlagGetWs)
                return;
            byte c, r;
            string sSymbol;
            try
            {
                switch (m_CompareAvgType)
                {
                    case enumCompareAvgType.Vertical:
                        {
                            if (oGridVertical.OnMouseDown(e.X, e.Y))
                            {
                                r = System.Convert.ToByte(oGridVertical.RowSel);
                                c = System.Convert.ToByte(oGridVertical.ColSel);
                                if (r > 1 && (r <= oGridVertical.Rows && string.Compare(oGridVertical.get_TextMatrix(r, 2L), "") != 0))
                                {
                                    var oSymbol = oListOfSymbol.Symbols[r - 2];
                                    sSymbol = oSymbol.Symbol;
                                    if (string.Compare(sSymbol, "") != 0)
                                    {
                                        if ((c == (long)idx.Last || c == (long)idx.Chg_PChg) && bIsToDay)
                                        {
                                            if (c == (long)idx.Chg_PChg && ChgPChgVerticalStyle == enumChgPChgStyle.PChg)
                                                return;
                                            var localDoubleClickColumnEvent = DoubleClickColumnEvent;
                                            if (localDoubleClickColumnEvent != null)
                                                localDoubleClickColumnEvent(sSymbol, r, c);
                                        }
                                    }
                                }
                            }
                            break;
                        }

                    case enumCompareAvgType.Horizontal:
                        {
                            if (oGridHorizonLeft.OnMouseDown(e.X, e.Y))
                            {
                                r = System.Convert.ToByte(oGridHorizonLeft.RowSel);
                                c = System.Convert.ToByte(oGridHorizonLeft.ColSel);
                                if (r > 1 && (r <= oGridHorizonLeft.Rows && string.Compare(oGridHorizonLeft.get_TextMatrix(r, 2L), "") != 0))
                                {
                                    var oSymbol = oListOfSymbol.Symbols[r - 2];
                                    sSymbol = oSymbol.Symbol;
                                    if (string.Compare(sSymbol, "") != 0)
                                    {
                                        if ((c == (long)idx.Last || c == (long)idx.Chg_PChg) && bIsToDay)
                                        {
                                            if (c == (long)idx.Chg_PChg && ChgPChgHorizontalLeftStyle == enumChgPChgStyle.PChg)
                                                return;
                                            var localDoubleClickColumnEvent = DoubleClickColumnEvent;
                                            if (localDoubleClickColumnEvent != null)
                                                localDoubleClickColumnEvent(sSymbol, r, c);
                                        }
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }

                            if (oGridHorizonRight.OnMouseDown(e.X, e.Y))
                            {
                                r = System.Convert.ToByte(oGridHorizonRight.RowSel);
                                c = System.Convert.ToByte(oGridHorizonRight.ColSel);
                                if (r > 1 && (r <= oGridHorizonRight.Rows && string.Compare(oGridHorizonRight.get_TextMatrix(r, 2L), "") != 0))
                                {
                                    var oSymbol = oListOfSymbol.Symbols[r + 13];
                                    sSymbol = oSymbol.Symbol;
                                    if (string.Compare(sSymbol, "") != 0)
                                    {
                                        if ((c == (long)idx.Last || c == (long)idx.Chg_PChg) && bIsToDay)
                                        {
                                            if (c == (long)idx.Chg_PChg && ChgPChgHorizontalRightStyle == enumChgPChgStyle.PChg)
                                                return;
                                            var localDoubleClickColumnEvent = DoubleClickColumnEvent;
                                            if (localDoubleClickColumnEvent != null)
                                                localDoubleClickColumnEvent(sSymbol, r, c);
                                        }
                                    }
                                }
                            }

                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub PictureBox1_MouseDoubleClick", ex.Message);
            }
        }

        private void PictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!FlagGetWs)
                return;
            byte c, r;
            var localActivatedEvent = ActivatedEvent;
            if (localActivatedEvent != null)
                localActivatedEvent();
            try
            {
                switch (m_CompareAvgType)
                {
                    case enumCompareAvgType.Horizontal:
                        {
                            if (oGridHorizonLeft is object && FlagGetWs && oGridHorizonLeft.OnMouseDown(e.X, e.Y))
                            {
                                if (e.X <= oGridHorizonLeft.Width)
                                {
                                    r = System.Convert.ToByte(oGridHorizonLeft.RowSel);
                                    c = System.Convert.ToByte(oGridHorizonLeft.ColSel);
                                    if (oGridHorizonLeft is object && string.Compare(oGridHorizonLeft.get_TextMatrix(r, 1L), "Enter") != 0 && r > 1)
                                    {
                                        var localOpenWithEvent = OpenWithEvent;
                                        if (localOpenWithEvent != null)
                                            localOpenWithEvent(oGridHorizonLeft.get_TextMatrix(r, 2L));
                                    }
                                    else
                                    {
                                        var localOpenWithEvent1 = OpenWithEvent;
                                        if (localOpenWithEvent1 != null)
                                            localOpenWithEvent1("");
                                    }

                                    if (r == 1 || c != 2)
                                        return;
                                    if (oGridHorizonLeft is object && string.Compare(oGridHorizonLeft.get_TextMatrix(r, c), "") != 0 && string.Compare(oGridHorizonLeft.get_TextMatrix(r, c), "Enter") != 0)
                                    {
                                        var localDragEvent = DragEvent;
                                        if (localDragEvent != null)
                                            localDragEvent(oGridHorizonLeft.get_TextMatrix(r, c), oGridHorizonLeft.get_ForeColorMatrix(r, c));
                                    }
                                }
                            }

                            if (oGridHorizonRight is object && FlagGetWs)
                            {
                                if (oGridHorizonRight.OnMouseDown(e.X, e.Y) && e.X >= oGridHorizonRight.LeftPos)
                                {
                                    r = System.Convert.ToByte(oGridHorizonRight.RowSel);
                                    c = System.Convert.ToByte(oGridHorizonRight.ColSel);
                                    if (oGridHorizonRight is object && string.Compare(oGridHorizonRight.get_TextMatrix(r, 1L), "Enter") != 0 && r > 1)
                                    {
                                        var localOpenWithEvent = OpenWithEvent;
                                        if (localOpenWithEvent != null)
                                            localOpenWithEvent(oGridHorizonRight.get_TextMatrix(r, 2L));
                                    }
                                    else
                                    {
                                        var localOpenWithEvent1 = OpenWithEvent;
                                        if (localOpenWithEvent1 != null)
                                            localOpenWithEvent1("");
                                    }

                                    if (r == 1 || c != 2)
                                        return;
                                    if (oGridHorizonRight is object && string.Compare(oGridHorizonRight.get_TextMatrix(r, c), "") != 0 && string.Compare(oGridHorizonRight.get_TextMatrix(r, c), "Enter") != 0)
                                    {
                                        var localDragEvent = DragEvent;
                                        if (localDragEvent != null)
                                            localDragEvent(oGridHorizonRight.get_TextMatrix(r, c), oGridHorizonRight.get_ForeColorMatrix(r, c));
                                    }
                                }

                                break;
                            }

                            break;
                        }

                    case enumCompareAvgType.Vertical:
                        {
                            if (oGridVertical is object && FlagGetWs && oGridVertical.OnMouseDown(e.X, e.Y))
                            {
                                r = System.Convert.ToByte(oGridVertical.RowSel);
                                c = System.Convert.ToByte(oGridVertical.ColSel);
                                if (oGridVertical is object && string.Compare(oGridVertical.get_TextMatrix(r, 1L), "Enter") != 0 && r > 1)
                                {
                                    var localOpenWithEvent = OpenWithEvent;
                                    if (localOpenWithEvent != null)
                                        localOpenWithEvent(oGridVertical.get_TextMatrix(r, 2L));
                                }
                                else
                                {
                                    var localOpenWithEvent1 = OpenWithEvent;
                                    if (localOpenWithEvent1 != null)
                                        localOpenWithEvent1("");
                                }

                                if (r == 1 || c != 2)
                                    return;
                                if (oGridVertical is object && string.Compare(oGridVertical.get_TextMatrix(r, c), "") != 0 && string.Compare(oGridVertical.get_TextMatrix(r, c), "Enter") != 0)
                                {
                                    var localDragEvent = DragEvent;
                                    if (localDragEvent != null)
                                        localDragEvent(oGridVertical.get_TextMatrix(r, c), oGridVertical.get_ForeColorMatrix(r, c));
                                }
                            }

                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub PictureBox1_MouseDown", ex.Message);
            }
        }

        private void PictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!FlagGetWs)
                return;
            try
            {
                switch (m_CompareAvgType)
                {
                    case enumCompareAvgType.Vertical:
                        {
                            if (oGridVertical is object)
                                oGridVertical.OnMouseOver(e.X, e.Y);
                            break;
                        }

                    case enumCompareAvgType.Horizontal:
                        {
                            if (oGridHorizonLeft is object && e.X <= oGridHorizonLeft.LeftPos + oGridHorizonLeft.Width)
                                oGridHorizonLeft.OnMouseOver(e.X, e.Y);
                            if (oGridHorizonRight is object && e.X >= oGridHorizonRight.LeftPos)
                                oGridHorizonRight.OnMouseOver(e.X, e.Y);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                var localSendErrorMsgEvent = SendErrorMsgEvent;
                if (localSendErrorMsgEvent != null)
                    localSendErrorMsgEvent("Sub PictureBox1_MouseMove", ex.Message);
            }
        }
    }
}
