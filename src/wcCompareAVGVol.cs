/*
 * Builds and fills a symbol table that compares five-day average volume with traded volume, and
 * sends the filter request that loads it from a web service. The table is either one vertical grid
 * of 30 rows or two side-by-side grids of 15, chosen by m_CompareAvgType. DrawGrid creates the
 * grid rows, and AddDatatoGrid then writes oListOfSymbol into them, so it must run after DrawGrid.
 * GetWebService checks the toolbar filter boxes, resolves the page date, resets the header and
 * sends one pipe-separated request through ws. GetDateTime sets the shared flag bIsToDay, which
 * SetHeadGrid reads, so GetDateTime must run before SetHeadGrid.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using TorneRel.Libraries.WebService;
using System;
using System.Globalization;
using System.Windows.Forms;
using clsGridList;
using TorneRel.Libraries.EncryptCharacter;
namespace prjCompareAVGVol
{
	public partial class wcCompareAVGVol : System.Windows.Forms.UserControl
	{
		private void DrawGrid()
		{
			try {
				// Running row number shared across both horizontal grids, so the left grid is
				// numbered 1 to 15 and the right grid 16 to 30.
				byte row = 1;
				switch (m_CompareAvgType) {
					case enumCompareAvgType.Horizontal:
						byte col = 0;
						do {
							clsGridList.clsGridList oGridHorizon;

							// The first pass (col 0) lays out the left grid and the second pass
							// lays out the right one.
							if (col == 0) {
								oGridHorizon = oGridHorizonLeft;
							} else {
								oGridHorizon = oGridHorizonRight;
							}
							// Each grid starts at col × 50% of the picture box width; at a width
							// of 800, the left grid starts at 0 and the right one at 400.
							oGridHorizon.LeftPos = checked((long)Math.Round(col * 50 * PictureBox1.Width / 100.0));

							byte totalCol = 1;
							do {
								// ColWidth holds percentages for columns 1 to 8, and each is
								// halved because two grids share the width; if ColWidth[2] were 20
								// and the width 800, the column would be 80 wide.
								oGridHorizon.AddColumn("Col : " + Conversions.ToString(totalCol), (float)Math.Round(ColWidth[totalCol] * PictureBox1.Width / 100.0 / 2.0));
								totalCol = checked((byte)(totalCol + 1));
							} while (totalCol <= 8);

							oGridHorizon.ColumnHeaderVisible = false;
							// Row 1 is an ordinary item used as the header, because the grid's own
							// column header is turned off.
							oGridHorizon.AddItem("");
							oGridHorizon.set_TextMatrix(1L, 1L, "No.");
							oGridHorizon.set_TextMatrix(1L, 2L, "Symbol");
							oGridHorizon.set_TextMatrix(1L, 3L, "AVG Vol5");
							oGridHorizon.set_TextMatrix(1L, 4L, "Trade Vol");
							oGridHorizon.set_TextMatrix(1L, 5L, "%CMPR");
							oGridHorizon.set_TextMatrix(1L, 6L, "Last");
							oGridHorizon.set_TextMatrix(1L, 7L, "%Chg");
							oGridHorizon.set_TextMatrix(1L, 8L, "CurrentVol");
							// The Chg/%Chg header is underlined; WriteChgPChgColumn later rewrites
							// this header's text.
							oGridHorizon.set_TextUnderlineMatrix(1L, (long)idx.Chg_PChg, true);

							// Styles header cells 1 to ColWidth.Length - 1, and the %CMPR column
							// gets the distinct sort background.
							byte totalcol2 = checked((byte)(ColWidth.Length - 1));
							for (byte i = 1; i <= totalcol2; i++) {
								oGridHorizon.set_ForeColorMatrix(1L, i, m_FontHeaderColor);
								oGridHorizon.set_FontBoldMatrix(1L, i, true);
								if (i != (long)idx.PCMPR) {
									oGridHorizon.set_BackColorMatrix(1L, i, m_HeaderBgColor);
								} else {
									oGridHorizon.set_BackColorMatrix(1L, i, m_SortHeaderBgColor);
								}
							}
							// CurrentVol starts hidden, and SetHideColumn shows it only on the
							// current trading day's page.
							oGridHorizon.set_ColumnVisible((long)idx.CurVol, false);

							// Rows 2 to 16 give 15 data rows per grid, pre-numbered in the
							// no-change colour before any data arrives.
							for (byte row2 = 2; row2 <= 16; row2++) {
								oGridHorizon.AddItem("");
								oGridHorizon.set_ForeColorMatrix(row2, 1L, m_NoChgColor);
								oGridHorizon.set_TextMatrix(row2, 1L, Conversions.ToString(row) + ".");
								row = (byte)(row + 1);
							}
							col = checked((byte)(col + 1));
						} while (col <= 1);
						break;
					case enumCompareAvgType.Vertical:
						oGridVertical.LeftPos = 0;
						oGridVertical.TopPos = 1;

						byte totalCol1 = 1;
						do {
							// The vertical grid uses the full width percentage, without halving.
							oGridVertical.AddColumn("Col : " + Conversions.ToString(totalCol1), (float)Math.Round(ColWidth[totalCol1] * PictureBox1.Width / 100.0));
							totalCol1 = checked((byte)(totalCol1 + 1));
						} while (totalCol1 <= 8);
						oGridVertical.ColumnHeaderVisible = false;
						oGridVertical.AddItem("");
						oGridVertical.set_TextMatrix(1L, 1L, "No.");
						oGridVertical.set_TextMatrix(1L, 2L, "Symbol");
						oGridVertical.set_TextMatrix(1L, 3L, "AVG Vol5");
						oGridVertical.set_TextMatrix(1L, 4L, "Trade Vol");
						oGridVertical.set_TextMatrix(1L, 5L, "%CMPR");
						oGridVertical.set_TextMatrix(1L, 6L, "Last");
						oGridVertical.set_TextMatrix(1L, 7L, "%Chg");
						oGridVertical.set_TextMatrix(1L, 8L, "CurentVol");
						oGridVertical.set_TextUnderlineMatrix(1L, (long)idx.Chg_PChg, true);

						byte totalcol = checked((byte)(ColWidth.Length - 1));
						for (byte f = 1; f <= totalcol; f++) {
							oGridVertical.set_ForeColorMatrix(1L, f, m_FontHeaderColor);
							oGridVertical.set_FontBoldMatrix(1L, f, true);
							if (f != (long)idx.PCMPR) {
								oGridVertical.set_BackColorMatrix(1L, f, m_HeaderBgColor);
							} else {
								oGridVertical.set_BackColorMatrix(1L, f, m_SortHeaderBgColor);
							}
						}
						oGridVertical.set_ColumnVisible((long)idx.CurVol, false);

						// Rows 2 to 31 give 30 data rows, numbered from the row index (row 2 shows
						// "1.").
						for (byte rows = 2; rows <= 31; rows++) {
							oGridVertical.AddItem("");
							oGridVertical.set_ForeColorMatrix(rows, 1L, m_NoChgColor);
							oGridVertical.set_TextMatrix(rows, 1L, Conversions.ToString(rows - 1) + ".");
							row = (byte)(row + 1);
						}
						break;
				}
			} catch (Exception ex) {
				// Errors are not rethrown; they are reported through SendErrorMsgEvent with the
				// method name, and the VB error state is cleared, as in every method here.
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub DrawGrid", ex.Message);
				ProjectData.ClearProjectError();
			}

		}

		private void AddDatatoGrid()
		{
			try {
				// Vertical: symbol i at row i + 2. Horizontal: the first 15 in the left grid and the
				// next 15 in the right grid, each from row 2. At most 30 are shown.
				int nCount = Math.Min(oListOfSymbol.Symbols.Count, 30);
				for (int i = 0; i < nCount; i++) {
					clsGridList.clsGridList oGrid = oGridVertical;
					long row = i + 2;
					if (m_CompareAvgType == enumCompareAvgType.Horizontal) {
						oGrid = i < 15 ? oGridHorizonLeft : oGridHorizonRight;
						// For the right grid, symbol 15 maps to row 2 and symbol 29 to row 16.
						row = i < 15 ? i + 2 : i - 13;
					}
					clsSymbol oSymbol = oListOfSymbol.Symbols[i];
					System.Drawing.Color oColor = m_NoChgColor;
					// The sign of Chg sets the colour of the Symbol, Last and Chg cells: up if
					// positive, down if negative, no-change at zero.
					if (oSymbol.Chg > 0) {
						oColor = m_UpColor;
					} else if (oSymbol.Chg < 0) {
						oColor = m_DownColor;
					}
					oGrid.set_TextMatrix(row, (long)idx.Symbol, oSymbol.Symbol);
					// Each column's text uses the format string at the same index in
					// arrFormatString.
					oGrid.set_TextMatrix(row, (long)idx.AvgVol5, Strings.Format(oSymbol.AvgVol5, arrFormatString[(int)idx.AvgVol5]));
					oGrid.set_TextMatrix(row, (long)idx.TradeVol, Strings.Format(oSymbol.TradeVol, arrFormatString[(int)idx.TradeVol]));
					oGrid.set_TextMatrix(row, (long)idx.PCMPR, Strings.Format(oSymbol.PCMPR, arrFormatString[(int)idx.PCMPR]));
					oGrid.set_TextMatrix(row, (long)idx.Last, Strings.Format(oSymbol.Last, arrFormatString[(int)idx.Last]));
					// The hidden CurrentVol column is filled from AccVol.
					oGrid.set_TextMatrix(row, (long)idx.CurVol, Strings.Format(oSymbol.AccVol, arrFormatString[(int)idx.CurVol]));
					oGrid.set_ForeColorMatrix(row, (long)idx.Symbol, oColor);
					oGrid.set_ForeColorMatrix(row, (long)idx.Last, oColor);
					oGrid.set_ForeColorMatrix(row, (long)idx.Chg_PChg, oColor);
				}
				// The Chg/%Chg column is filled afterwards so each grid can use its own display
				// style; the right grid passes 15 so its row 2 maps to symbol 15.
				if (m_CompareAvgType == enumCompareAvgType.Vertical) {
					WriteChgPChgColumn(oGridVertical, m_ChgPChgVerticalStyle, 0);
				} else {
					WriteChgPChgColumn(oGridHorizonLeft, m_ChgPChgHorizontalLeftStyle, 0);
					WriteChgPChgColumn(oGridHorizonRight, m_ChgPChgHorizontalRightStyle, 15);
				}
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub AddDatatoGrid", ex.Message);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Writes column 7 of a grid as Chg or %Chg: the header and every filled row, whose
		/// symbol is nFirst + row - 2 in the list, then repaints.
		/// </summary>
		private void WriteChgPChgColumn(clsGridList.clsGridList oGrid, enumChgPChgStyle eStyle, int nFirst)
		{
			try {
				if (oGrid == null) {
					return;
				}
				oGrid.set_TextMatrix(1L, (long)idx.Chg_PChg, eStyle == enumChgPChgStyle.Chg ? "Chg" : "%Chg");
				for (int row = 2; row <= oGrid.Rows; row++) {
					// Only rows with a symbol are written, so unfilled numbered rows stay blank.
					if (oGrid.get_TextMatrix(row, (long)idx.Symbol) != "") {
						// Maps a row back to its list index; right grid row 3 gives 15 + 3 - 2 =
						// 16.
						clsSymbol oSymbol = oListOfSymbol.Symbols[nFirst + row - 2];
						double nValue = eStyle == enumChgPChgStyle.Chg ? oSymbol.Chg : oSymbol.PChg;
						oGrid.set_TextMatrix(row, (long)idx.Chg_PChg, Strings.Format(nValue, arrFormatString[(int)idx.Chg_PChg]));
					}
				}
				PictureBox1.Refresh();
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub WriteChgPChgColumn", ex.Message);
				ProjectData.ClearProjectError();
			}
		}

		public wcCompareAVGVol()
		{
			// The Load handler is attached before InitializeComponent runs.
			Load += wcCompareAVGVol_Load;
			try {

				//This call is required by the Windows Form Designer.
				InitializeComponent();
				oListOfSymbol = new clsListOfSymbols();
				// Completion handlers for the two web-service objects are attached once, here.
				ws.ReturnValueCompleted += ws_ReturnValueCompleted;
				wsDay.ReturnValueCompleted += wsDay_ReturnValueCompleted;
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub New", ex.Message);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Returns "" and sets bIsToDay when the date is empty, not a date, or the same day as
		/// CurDate (or today if CurDate is not a date); otherwise it returns strDate untrimmed and
		/// clears bIsToDay.
		/// </summary>
		private string GetDateTime(string strDate)
		{
			string GetDateTimeRet = default(string);
			string strNewDate = "";
			try {

				if (!string.IsNullOrEmpty(strDate)) {
					strNewDate = strDate.Trim();
					// A non-date string is treated as today.
					if (!Information.IsDate(strNewDate)) {
						bIsToDay = true;
						return "";
					}

					int diff = default(int);
					try {
						if (Information.IsDate(CurDate)) {
							// DateDiff gives CurDate minus strNewDate in days; a date one day
							// before CurDate gives 1.
							diff = checked((int)DateAndTime.DateDiff(DateInterval.Day, Conversions.ToDate(strNewDate), Conversions.ToDate(CurDate), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
						} else {
							diff = checked((int)DateAndTime.DateDiff(DateInterval.Day, Conversions.ToDate(strNewDate), DateAndTime.Now, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
						}

					} catch (Exception ex) {
						// If the VB conversion or DateDiff throws, both strings are parsed exactly
						// as yyyy/MM/dd when they contain a slash, and as yyyy-MM-dd otherwise.
						ProjectData.SetProjectError(ex);

						TimeSpan diffSpan = default(TimeSpan);

						string strDateTimeFormat = "";
						DateTime cusDate;
						DateTime nowDate;

						cusDate = default(DateTime);
						nowDate = default(DateTime);

						if ((Strings.InStr(CurDate, "/", Microsoft.VisualBasic.CompareMethod.Text) > 0)) {
							strDateTimeFormat = "yyyy/MM/dd";
						} else {
							strDateTimeFormat = "yyyy-MM-dd";
						}
						// A failed exact parse leaves the default DateTime, so the difference
						// becomes large rather than throwing.
						DateTime.TryParseExact(CurDate, strDateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out cusDate);

						if ((Strings.InStr(strNewDate, "/", Microsoft.VisualBasic.CompareMethod.Text) > 0)) {
							strDateTimeFormat = "yyyy/MM/dd";
						} else {
							strDateTimeFormat = "yyyy-MM-dd";
						}
						DateTime.TryParseExact(strNewDate, strDateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out nowDate);

						// Difference in days, hours, and minutes.
						diffSpan = cusDate - nowDate;
						// Only whether diff is zero matters below; rounding keeps a whole-day
						// difference exact.
						diff = checked((int)Math.Round(diffSpan.TotalDays));
						ProjectData.ClearProjectError();
					}

					if (diff == 0) {
						bIsToDay = true;
						GetDateTimeRet = "";
					} else {
						bIsToDay = false;
						GetDateTimeRet = strDate;
					}
				} else {
					bIsToDay = true;
					GetDateTimeRet = "";
				}
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Function GetDateTime", ex.Message);
				ProjectData.ClearProjectError();
				// On an unexpected error the trimmed input is returned, and bIsToDay keeps its
				// previous value.
				return strNewDate;
			}
			return GetDateTimeRet;
		}

		private void InitialCondition()
		{
			try {
				// Filters are normalised only on the first page, when advanced mode is usable and
				// the control has loaded.
				if (bytPage == 0 && oPermission.DisplayAdvanceMode == enumPermission.Useable && bLoaded == true) {
					if (tstxtAvgVal5.Text != "" && Information.IsNumeric(tstxtAvgVal5.Text)) {
						// Numeric input is stored as text with two decimals and thousand
						// separators, so "1500" becomes "1,500.00"; blank or non-numeric input
						// becomes "".
						AvgVal5 = Strings.Format(Conversions.ToDouble(tstxtAvgVal5.Text), "#,##0.00");
					} else {
						AvgVal5 = "";
					}
					if (tstxtPCMPR.Text != "" && Information.IsNumeric(tstxtPCMPR.Text)) {
						PCMPR = Strings.Format(Conversions.ToDouble(tstxtPCMPR.Text), "#,##0.00");
					} else {
						PCMPR = "";
					}
					if (tstxtPBuyVol.Text != "" && Information.IsNumeric(tstxtPBuyVol.Text)) {
						PBuyVol = Strings.Format(Conversions.ToDouble(tstxtPBuyVol.Text), "#,##0.00");
					} else {
						PBuyVol = "";
					}
					if (tstxtPSellVol.Text != "" && Information.IsNumeric(tstxtPSellVol.Text)) {
						PSellVol = Strings.Format(Conversions.ToDouble(tstxtPSellVol.Text), "#,##0.00");
					} else {
						PSellVol = "";
					}

					if (tstxtPChg.Text != "" && Information.IsNumeric(tstxtPChg.Text)) {
						PChg = Strings.Format(Conversions.ToDouble(tstxtPChg.Text), "#,##0.00");
					} else {
						PChg = "";
					}
				}
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub InitialCondition", ex.Message);
				ProjectData.ClearProjectError();
			}
		}

		private void SetValueToTextBox()
		{
			try {
				// Writes the stored filter strings back to the boxes, reformatted the same way, so
				// the boxes show what will be sent.
				if (Permission.DisplayAdvanceMode == enumPermission.Disable || Permission.DisplayAdvanceMode == enumPermission.Useable) {
					// AvgVal5
					if (Information.IsNumeric(AvgVal5) == true) {
						tstxtAvgVal5.Text = Strings.Format(Conversions.ToDouble(AvgVal5), "#,##0.00");
					} else {
						tstxtAvgVal5.Text = "";
					}
					// PCMPR
					if (Information.IsNumeric(PCMPR) == true) {
						tstxtPCMPR.Text = Strings.Format(Conversions.ToDouble(PCMPR), "#,##0.00");
					} else {
						tstxtPCMPR.Text = "";
					}
					// PBuyVol
					if (Information.IsNumeric(PBuyVol) == true) {
						tstxtPBuyVol.Text = Strings.Format(Conversions.ToDouble(PBuyVol), "#,##0.00");
					} else {
						tstxtPBuyVol.Text = "";
					}
					// PSellVol
					if (Information.IsNumeric(PSellVol) == true) {
						tstxtPSellVol.Text = Strings.Format(Conversions.ToDouble(PSellVol), "#,##0.00");
					} else {
						tstxtPSellVol.Text = "";
					}
					// PChg
					if (Information.IsNumeric(PChg) == true) {
						tstxtPChg.Text = Strings.Format(Conversions.ToDouble(PChg), "#,##0.00");
					} else {
						tstxtPChg.Text = "";
					}
				}
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub SetValueToTextBox", ex.Message);
				ProjectData.ClearProjectError();
			}
		}

		private bool CheckIsValidInputParam()
		{
			bool IsValid = true;
			try {
				// Checks run only in usable advanced mode and in this order. At the first bad
				// field the method shows a message, restores the last stored value, focuses the
				// box and returns false. A blank field is always accepted.
				if (oPermission.DisplayAdvanceMode == enumPermission.Useable) {
					//AvgVal5
					if (tstxtAvgVal5.Text != "") {
						if (IsValid) {
							// AvgVal5 must be between 0 and MaxAvgVal5.
							if ((!Information.IsNumeric(tstxtAvgVal5.Text)) || Conversions.ToDouble(tstxtAvgVal5.Text) < 0 || Conversions.ToDouble(tstxtAvgVal5.Text) > Conversions.ToDouble(oPermission.MaxAvgVal5)) {
								IsValid = false;
								Interaction.MsgBox("AvgVal5(M฿) is not valid. Please fill AvgVal5(M฿) again.(Only 0.00 - " + Strings.Format(Conversions.ToDouble(oPermission.MaxAvgVal5), "#,##0.00") + " or Blank)", MsgBoxStyle.Exclamation, "Alert Warning");
								tstxtAvgVal5.Text = AvgVal5;
								tstxtAvgVal5.Focus();
								return IsValid;
							}
						}
					}
					//PCMPR
					if (tstxtPCMPR.Text != "") {
						if (IsValid) {
							if ((!Information.IsNumeric(tstxtPCMPR.Text)) || Conversions.ToDouble(tstxtPCMPR.Text) < 0 || Conversions.ToDouble(tstxtPCMPR.Text) > Conversions.ToDouble(oPermission.MaxPCMPR)) {
								IsValid = false;
								Interaction.MsgBox("%CMPR is not valid. Please fill %CMPR again.(Only 0.00 - " + Strings.Format(Conversions.ToDouble(oPermission.MaxPCMPR), "#,##0.00") + " or Blank)", MsgBoxStyle.Exclamation, "Alert Warning");
								tstxtPCMPR.Text = PCMPR;
								tstxtPCMPR.Focus();
								return IsValid;
							}
						}
					}
					//PBuyVol
					if (tstxtPBuyVol.Text != "") {
						if (IsValid) {
							// %BuyVol and %SellVol must be between 0 and 100.
							if ((!Information.IsNumeric(tstxtPBuyVol.Text)) || Conversions.ToDouble(tstxtPBuyVol.Text) < 0 || Conversions.ToDouble(tstxtPBuyVol.Text) > 100.0) {
								IsValid = false;
								Interaction.MsgBox("%BuyVol is not valid. Please fill %BuyVol again.(Only 0.00 - 100.00 or Blank)", MsgBoxStyle.Exclamation, "Alert Warning");
								tstxtPBuyVol.Text = PBuyVol;
								tstxtPBuyVol.Focus();
								return IsValid;
							}
						}
					}
					//PSellVol
					if (tstxtPSellVol.Text != "") {
						if (IsValid) {
							if ((!Information.IsNumeric(tstxtPSellVol.Text)) || Conversions.ToDouble(tstxtPSellVol.Text) < 0 || Conversions.ToDouble(tstxtPSellVol.Text) > 100.0) {
								IsValid = false;
								Interaction.MsgBox("%SellVol is not valid. Please fill %SellVol again.(Only 0.00 - 100.00 or Blank)", MsgBoxStyle.Exclamation, "Alert Warning");
								tstxtPSellVol.Text = PSellVol;
								tstxtPSellVol.Focus();
								return IsValid;
							}
						}
					}
					//PChg
					if (tstxtPChg.Text != "") {
						if (IsValid) {
							// %Chg has only an upper bound (MaxPChg), so negative values pass.
							if ((!Information.IsNumeric(tstxtPChg.Text) || Conversions.ToDouble(tstxtPChg.Text) > Conversions.ToDouble(oPermission.MaxPChg))) {
								IsValid = false;
								Interaction.MsgBox("%Chg is not valid. Please fill %Chg again.(Limit " + Strings.Format(Conversions.ToDouble(oPermission.MaxPChg), "#,##0.00") + " or Blank)", MsgBoxStyle.Exclamation, "Alert Warning");
								tstxtPChg.Text = PChg;
								tstxtPChg.Focus();
								return IsValid;
							}
						}
					}
				}
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub CheckIsValidInputParam", ex.Message);
				ProjectData.ClearProjectError();
			}
			return IsValid;
		}

		private void SetValueComboBoxPChgSymbol()
		{
			try {
				//PChgSymbol
				if ((PChgSymbol ?? "") != tscmbPChg.Text) {
					PChgSymbol = tscmbPChg.Text;
				}
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub SetValueComboBoxPChgSymbol", ex.Message);
				ProjectData.ClearProjectError();
			}
		}

		private void GetWebService()
		{
			try {
				// FlagGetWs gates sending and is cleared below, so repeated calls send nothing
				// until the flag is set again.
				if (FlagGetWs && CheckIsValidInputParam()) {
					// This must come before SetHeadGrid, which reads the bIsToDay value set here;
					// for today the date field sent is "".
					string strCurDate = GetDateTime(arrCompareAvgDay[bytPage]);

					ClearGrid();
					InitialCondition();
					SetValueToTextBox();
					SetHeadGrid();
					SetValueComboBoxPChgSymbol();
					if (bytPage == 0) {
						// The first page sends eight fields: date, AvgVal5 converted by
						// ConvertToMillion, %CMPR, %BuyVol, %SellVol, %Chg, ExcludeDW and the %Chg
						// symbol.
						ws.ReturnValueAsync(m_KeyAuth, "083", strCurDate + "|" + mdlFunctions.ConvertToMillion(AvgVal5) + "|" + PCMPR + "|" + PBuyVol + "|" + PSellVol + "|" + PChg + "|" + Conversions.ToString(ExcludeDW) + "|" + PChgSymbol);
					} else {
						// Other pages send seven fields: date, a fixed 10000, four empty filters
						// and ExcludeDW.
						ws.ReturnValueAsync(m_KeyAuth, "083", strCurDate + "|" + 10000 + "|||||" + Conversions.ToString(ExcludeDW));
					}

					FlagGetWs = false;

					FlagAddData = false;

					if (StartGetWsEvent != null)
						StartGetWsEvent("", "SET");
					if (EnableLoadingEvent != null)
						EnableLoadingEvent();

					// The top menu stays disabled after this method returns, while the request is
					// pending.
					pnlTopMenu.Enabled = false;


				}
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub GetWebService", ex.Message);
				ProjectData.ClearProjectError();
			}
		}

		private void SetHeadGrid()
		{
			try {
				// Only the first page on the current trading day gets the "Trading day" label and
				// the CurrentVol column; any other case shows the page's date and hides that
				// column.
				if (bIsToDay && bytPage == 0) {
					PaintHeader("Trading day");
					SetHideColumn("Show");
					ResizePictureBox();

					PictureBox1.Refresh();
				} else {
					PaintHeader(arrCompareAvgDay[bytPage]);
					SetHideColumn("Hide");
					ResizePictureBox();

					PictureBox1.Refresh();
				}
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub SetHeadGrid", ex.Message);
				ProjectData.ClearProjectError();
			}
		}

		private void PaintHeader(string strHeader)
		{
			try {
				tslblDay.Text = strHeader;
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub PaintHeader", ex.Message);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// "Show" makes column 8 (CurrentVol) visible in the layout's grids; "Hide" hides it.
		/// </summary>
		private void SetHideColumn(string strMode)
		{
			try {
				foreach (clsGridList.clsGridList oGrid in GetGrids()) {
					// Any mode other than "Show" hides the column in each grid that GetGrids
					// returns.
					oGrid.set_ColumnVisible((long)idx.CurVol, strMode == "Show");
				}
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				if (SendErrorMsgEvent != null)
					SendErrorMsgEvent("Sub SetHideColumn", ex.Message);
				ProjectData.ClearProjectError();
			}
		}
	}
}
