/*
 * Handles mouse, paint, resize, toolbar and web-service completion events for grids drawn on
 * PictureBox1. m_CompareAvgType selects the layout: one vertical grid, or a left and right
 * horizontal pair. Toolbar clicks reset the Chg_PChg style, raise Activated, move bytPage and call
 * GetWebService. ws_ReturnValueCompleted then rebuilds oListOfSymbol from the reply, fills the
 * grids and redraws. FlagGetWs gates the mouse-up, mouse-over and paging handlers, which skip
 * their work while it is false; the completion handler sets it back to true in its finally block.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using TorneRel.Libraries.WebService.wsRef;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace prjCompareAVGVol
{
	public partial class wcCompareAVGVol : UserControl
	{
		
		/// <summary>
		/// Clicking the header cell of the Chg_PChg column on page 0 flips that grid's style
		/// between Chg and PChg. Any other click only moves the grid's selection through
		/// OnMouseDown.
		/// </summary>
		private void PictureBox1_MouseUp(object sender, MouseEventArgs e)
		{
			if (!FlagGetWs)
			{
				return;
			}
			try
			{
				long Col;
				long Row;
				// In vertical mode only oGridVertical is hit-tested. OnMouseDown reports whether
				// the point fell inside the grid, and RowSel and ColSel then give the cell.
				if (m_CompareAvgType == enumCompareAvgType.Vertical && oGridVertical != null)
				{
					if (oGridVertical.OnMouseDown(e.X, e.Y))
					{
						Row = oGridVertical.RowSel;
						Col = oGridVertical.ColSel;
						// Row 1 is the header row. The toggle is offered only on page 0, the same
						// condition the MouseOver handlers use for the Coral highlight.
						if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
						{
							if (ChgPChgVerticalStyle == enumChgPChgStyle.Chg)
							{
								this.ChgPChgVerticalStyle = enumChgPChgStyle.PChg;
							}
							else
							{
								this.ChgPChgVerticalStyle = enumChgPChgStyle.Chg;
							}
						}
					}
				}
				else if (m_CompareAvgType == enumCompareAvgType.Horizontal && oGridHorizonRight != null && oGridHorizonLeft != null && oGridHorizonLeft.OnMouseDown(e.X, e.Y) && e.X <= oGridHorizonLeft.Width)
				{
					Row = oGridHorizonLeft.RowSel;
					Col = oGridHorizonLeft.ColSel;
					if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
					{
						if (ChgPChgHorizontalLeftStyle == enumChgPChgStyle.Chg)
						{
							this.ChgPChgHorizontalLeftStyle = enumChgPChgStyle.PChg;
						}
						else
						{
							this.ChgPChgHorizontalLeftStyle = enumChgPChgStyle.Chg;
						}
					}
				}
				// This is not an else-if, so OnMouseDown runs on both horizontal grids for every
				// click. The X bound (up to the left grid's Width, or from the right grid's
				// LeftPos) then limits the toggle to the half whose span holds the point.
				if (m_CompareAvgType == enumCompareAvgType.Horizontal && oGridHorizonRight != null && oGridHorizonLeft != null && oGridHorizonRight.OnMouseDown(e.X, e.Y) && e.X >= oGridHorizonRight.LeftPos)
				{
					Row = oGridHorizonRight.RowSel;
					Col = oGridHorizonRight.ColSel;
					if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
					{
						if (ChgPChgHorizontalRightStyle == enumChgPChgStyle.Chg)
						{
							this.ChgPChgHorizontalRightStyle = enumChgPChgStyle.PChg;
						}
						else
						{
							this.ChgPChgHorizontalRightStyle = enumChgPChgStyle.Chg;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is recorded in the VB runtime's Err state and cleared again. The
				// only visible report is SendErrorMsg, raised through a local copy of the delegate
				// so it cannot become null between the check and the call.
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub PictureBox1_MouseUp", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Draws each existing grid onto the event's Graphics, columns before rows. A grid that is
		/// still null is skipped, so painting before the grids are built draws nothing.
		/// </summary>
		private void PictureBox1_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				switch (m_CompareAvgType)
				{
					case enumCompareAvgType.Vertical:
						if (oGridVertical != null)
						{
							oGridVertical.DrawColumns(e.Graphics);
							oGridVertical.DrawRows(e.Graphics);
						}
						break;
					// Both halves are checked separately, so one can be painted while the other
					// does not exist yet.
					case enumCompareAvgType.Horizontal:
						if (oGridHorizonLeft != null)
						{
							oGridHorizonLeft.DrawColumns(e.Graphics);
							oGridHorizonLeft.DrawRows(e.Graphics);
						}
						if (oGridHorizonRight != null)
						{
							oGridHorizonRight.DrawColumns(e.Graphics);
							oGridHorizonRight.DrawRows(e.Graphics);
						}
						break;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub PictureBox1_Paint", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Parses the symbol reply into oListOfSymbol, fills the grids, and then always re-enables
		/// the toolbar and FlagGetWs.
		/// </summary>
		private void ws_ReturnValueCompleted(object sender, ReturnValueCompletedEventArgs e)
		{
			byte i;
			try
			{
				string results = e.Result;
				// The list and lookup are emptied before the reply is checked, so an empty or
				// error reply leaves the control with no symbols.
				this.oListOfSymbol.Symbols.Clear();
				this.oListOfSymbol.dictSymbols.Clear();
				// The reply counts as data only if it is non-empty and does not contain "ERROR" in
				// any letter case, because it is upper-cased before the search. Otherwise
				// FlagAddData is set.
				if (Operators.CompareString(results, "", false) != 0 && Strings.InStr(results.ToUpper(), "ERROR", Constants.vbBinaryCompare) <= 0)
				{
					// Records are split on "|" and fields on ";". The byte counter allows at most
					// 255 parts. At 256 parts the final checked increment overflows after the last
					// record, which throws into the outer catch and skips AddDatatoGrid.
					string[] arrSplitData = Strings.Split(results, "|", -1, Constants.vbBinaryCompare);
					byte n = checked((byte) (arrSplitData.Length - 1));
					for (i = 0; i <= n; i = checked((byte) (i + 1)))
					{
						// Empty parts are skipped, but No still comes from the split position. If
						// a reply splits into four parts and the third is empty, the last record
						// gets No 4.
						if (Operators.CompareString(arrSplitData[i], "", false) != 0)
						{
							var oSymbol = new clsSymbol();
							string[] o;
							o = Strings.Split(arrSplitData[i], ";", -1, Constants.vbBinaryCompare);
							oSymbol.No = i + 1;
							// The first field goes through oEncryptDecrypt.Decode and becomes the
							// dictionary key. Fields 1 to 9 pass through mdlFunctions.ChkVal
							// before conversion. A record with fewer than ten fields throws
							// IndexOutOfRangeException, which abandons the rest of the reply in
							// the outer catch.
							oSymbol.Symbol = Conversions.ToString(this.oEncryptDecrypt.Decode(o[0]));
							oSymbol.AvgVol5 = Conversions.ToDouble(mdlFunctions.ChkVal(o[1]));
							oSymbol.TradeVol = Conversions.ToDouble(mdlFunctions.ChkVal(o[2]));
							oSymbol.PCMPR = Conversions.ToDouble(mdlFunctions.ChkVal(o[3]));
							oSymbol.Last = Conversions.ToDouble(mdlFunctions.ChkVal(o[4]));
							oSymbol.Chg = Conversions.ToDouble(mdlFunctions.ChkVal(o[5]));
							oSymbol.AccVol = Conversions.ToDouble(mdlFunctions.ChkVal(o[6]));
							oSymbol.BoardLot = Conversions.ToInteger(mdlFunctions.ChkVal(o[7]));
							oSymbol.Ceiling = Conversions.ToDouble(mdlFunctions.ChkVal(o[8]));
							oSymbol.Floor = Conversions.ToDouble(mdlFunctions.ChkVal(o[9]));
							// Fields 10 to 17 are optional. A short record stops at the first
							// missing index: fields already read keep their values, and the rest
							// stay as clsSymbol left them. The exception is discarded without a
							// report.
							try
							{
								oSymbol.Prev = Conversions.ToDouble(mdlFunctions.ChkVal(o[10]));
								oSymbol.IPO = Conversions.ToDouble(mdlFunctions.ChkVal(o[11]));
								oSymbol.PChg = Conversions.ToDouble(mdlFunctions.ChkVal(o[12]));
								oSymbol.AvgVal5 = Conversions.ToDouble(mdlFunctions.ChkVal(o[13]));
								oSymbol.BuyVol = Conversions.ToDouble(mdlFunctions.ChkVal(o[14]));
								oSymbol.PBuyVol = Conversions.ToDouble(mdlFunctions.ChkVal(o[15]));
								oSymbol.SellVol = Conversions.ToDouble(mdlFunctions.ChkVal(o[16]));
								oSymbol.PSellVol = Conversions.ToDouble(mdlFunctions.ChkVal(o[17]));
							}
							catch (Exception ex)
							{
								ProjectData.SetProjectError(ex);
								ProjectData.ClearProjectError();
							}
							// The record goes into Symbols first, then into dictSymbols keyed by
							// the decoded symbol. A repeated symbol makes the dictionary Add
							// throw, so that record stays in Symbols only and AddDatatoGrid is
							// skipped.
							this.oListOfSymbol.Symbols.Add(oSymbol);
							this.oListOfSymbol.dictSymbols.Add(oSymbol.Symbol, oSymbol);
						}
					}
					this.AddDatatoGrid();
				}
				else
				{
					this.FlagAddData = true;
				}
				// Button state is updated for both data and error replies. Once bLoaded is true,
				// layout and repaint follow too.
				this.CheckButton();
				if (bLoaded)
				{
					this.ResizePictureBox();
					this.SetGridPosition();
					PictureBox1.Refresh();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub ws_ReturnValueCompleted", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
			finally
			{
				// The finally block runs on every outcome. It raises ExcludeDWChang with
				// ExcludeDW, LoadComplete with "" and "SET", and DisableLoading. It then
				// re-enables pnlTopMenu and sets FlagGetWs so the gated handlers respond again.
				wcCompareAVGVol.ExcludeDWChangEventHandler excludeDWChangEvent = ExcludeDWChangEvent;
				if (excludeDWChangEvent != null)
				{
					excludeDWChangEvent(this.ExcludeDW);
				}
				wcCompareAVGVol.LoadCompleteEventHandler loadCompleteEvent = LoadCompleteEvent;
				if (loadCompleteEvent != null)
				{
					loadCompleteEvent("", "SET");
				}
				wcCompareAVGVol.DisableLoadingEventHandler disableLoadingEvent = DisableLoadingEvent;
				if (disableLoadingEvent != null)
				{
					disableLoadingEvent();
				}
				pnlTopMenu.Enabled = true;
				FlagGetWs = true;
			}
		}
		
		/// <summary>
		/// Does nothing until bLoaded is true. GetDC is called between resizing and the repaint;
		/// the hover handlers draw single cells straight onto gDC outside of Paint.
		/// </summary>
		private void PictureBox1_Resize(object sender, EventArgs e)
		{
			if (bLoaded)
			{
				this.ResizePictureBox();
				this.GetDC();
				PictureBox1.Refresh();
			}
		}
		
		/// <summary>
		/// Resets to PChg only the styles of the current layout: the vertical grid's, or both
		/// horizontal grids'. The other layout's styles keep their values.
		/// </summary>
		private void SetChgPChgStyleToDefault()
		{
			try
			{
				if (m_CompareAvgType == enumCompareAvgType.Vertical)
				{
					ChgPChgVerticalStyle = enumChgPChgStyle.PChg;
				}
				else
				{
					ChgPChgHorizontalLeftStyle = enumChgPChgStyle.PChg;
					ChgPChgHorizontalRightStyle = enumChgPChgStyle.PChg;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub SetChgPChgStyleToDefault", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Steps bytPage up by one and reloads. It does nothing while FlagGetWs is false, or when
		/// arrCompareAvgDay has four or fewer entries.
		/// </summary>
		private void tsbtnPrev_Click(object sender, EventArgs e)
		{
			try
			{
				if (FlagGetWs)
				{
					if (this.arrCompareAvgDay.Length <= 4)
					{
						return;
					}
					// The order is: style reset, Activated, page change, DisableAdvanceMode, and
					// finally GetWebService. By the time of the request, bytPage already holds the
					// new page.
					if (this.CheckIsValidInputParam())
					{
						// bPageChg is true only while this synchronous sequence runs. The finally
						// block clears it even if a step throws.
						bPageChg = true;
						this.SetChgPChgStyleToDefault();
						wcCompareAVGVol.ActivatedEventHandler activatedEvent = ActivatedEvent;
						if (activatedEvent != null)
						{
							activatedEvent();
						}
						// The checked byte cast throws OverflowException when stepping up from
						// 255. bytPage then stays 255 and the error is reported, but the style
						// reset and Activated have already happened.
						bytPage = checked((byte) (bytPage + 1));
						this.DisableAdvanceMode();
						this.GetWebService();
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub tsbtnPrev_Click", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
			finally
			{
				bPageChg = false;
			}
		}
		
		/// <summary>
		/// Steps bytPage down by one and reloads. Unlike the Prev button, there is no check on the
		/// size of arrCompareAvgDay.
		/// </summary>
		private void tsbtnNext_Click(object sender, EventArgs e)
		{
			try
			{
				if (FlagGetWs)
				{
					if (this.CheckIsValidInputParam())
					{
						bPageChg = true;
						this.SetChgPChgStyleToDefault();

						wcCompareAVGVol.ActivatedEventHandler activatedEvent = ActivatedEvent;
						if (activatedEvent != null)
						{
							activatedEvent();
						}

						// At bytPage 0 the checked cast of -1 throws OverflowException. bytPage
						// stays 0, DisableAdvanceMode and GetWebService are skipped, and the error
						// is reported after the style reset and Activated have run.
						bytPage = checked((byte) (bytPage - 1));
						this.DisableAdvanceMode();
						this.GetWebService();
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub tsbtnNext_Click", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
			finally
			{
				bPageChg = false;
			}
		}
		
		/// <summary>
		/// Copies the ";"-separated parts of the reply into arrCompareAvgDay by position. For
		/// example, "a;b;c" fills indices 0 to 2 and leaves higher entries unchanged, and an empty
		/// reply changes nothing. If there are more parts than the array holds,
		/// IndexOutOfRangeException stops the copy after the entries that fit, and the error is
		/// reported.
		/// </summary>
		private void wsDay_ReturnValueCompleted(object sender, ReturnValueCompletedEventArgs e)
		{
			string[] arrSplitData;
			string results;
			byte i;
			try
			{
				results = e.Result;
				if (Operators.CompareString(results, "", false) != 0)
				{
					arrSplitData = Strings.Split(results, ";", -1, Constants.vbBinaryCompare);
					byte n = checked((byte) (arrSplitData.Length - 1));
					for (i = 0; i <= n; i = checked((byte) (i + 1)))
					{
						arrCompareAvgDay[i] = arrSplitData[i];
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub wsDay_ReturnValueCompleted", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Reacts only while ToolTip1 is active, and the finally block deactivates it in every
		/// case. MouseLeaveColumn(false) is raised even while FlagGetWs is false, but cursor and
		/// header restoration wait for FlagGetWs.
		/// </summary>
		private void oGridVertical_MouseLeave(long Row, long Col)
		{
			try
			{
				if (ToolTip1.Active)
				{
					wcCompareAVGVol.MouseLeaveColumnEventHandler mouseLeaveColumnEvent = MouseLeaveColumnEvent;
					if (mouseLeaveColumnEvent != null)
					{
						mouseLeaveColumnEvent(false);
					}
					if (FlagGetWs)
					{
						if (Row == 1L && Col == (long)idx.Chg_PChg)
						{
							PictureBox1.Cursor = Cursors.Default;
							// Repaints the header cell in HeaderBgColor straight onto gDC, undoing
							// MouseOver's Coral highlight without a full repaint. Unlike
							// MouseOver, this branch does not check bytPage.
							oGridVertical.set_BackColorMatrix(1L, (long)idx.Chg_PChg, HeaderBgColor);
							oGridVertical.DrawCell(1, (long)idx.Chg_PChg, gDC);
						}
						else if (Row != 1L && Col == (long)idx.Last && Operators.CompareString(oGridVertical.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
						{
							PictureBox1.Cursor = Cursors.Default;
						}
						else if (ChgPChgVerticalStyle == enumChgPChgStyle.Chg && Row != 1L && Col == (long)idx.Chg_PChg && Operators.CompareString(oGridVertical.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
						{
							PictureBox1.Cursor = Cursors.Default;
						}
						// Tooltip text is cleared only for the toggle header on page 0, the only
						// cell for which MouseOver supplies non-empty text.
						if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
						{
							ToolTip1.Active = false;
							ToolTip1.SetToolTip(PictureBox1, "");
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub oGridVertical_MouseLeave", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
			finally
			{
				ToolTip1.Active = false;
			}
		}
		
		/// <summary>
		/// Announces header names, sets the cursor, highlights the toggle header and shows the
		/// tooltip. It returns at once while FlagGetWs is false.
		/// </summary>
		private void oGridVertical_MouseOver(long Row, long Col, float x, float y)
		{
			if (!FlagGetWs)
			{
				return;
			}
			try
			{
				// Header cells whose text is non-empty and not numeric raise MouseOverColumn. The
				// event carries the trimmed text when bIsToDay is true, and "" otherwise.
				if (Row == 1L && Operators.CompareString(oGridVertical.get_TextMatrix(Row, Col), "", false) != 0 && !Versioned.IsNumeric(oGridVertical.get_TextMatrix(Row, Col)))
				{
					wcCompareAVGVol.MouseOverColumnEventHandler mouseOverColumnEvent;
					if (bIsToDay)
					{
						mouseOverColumnEvent = this.MouseOverColumnEvent;
						if (mouseOverColumnEvent != null)
						{
							mouseOverColumnEvent(oGridVertical.get_TextMatrix(Row, Col).Trim());
						}
					}
					else
					{
						mouseOverColumnEvent = this.MouseOverColumnEvent;
						if (mouseOverColumnEvent != null)
						{
							mouseOverColumnEvent("");
						}
					}
				}
				// The cursor becomes a hand on the toggle header on page 0, which is also painted
				// Coral on gDC. It also becomes a hand on non-empty Last cells and, in Chg style,
				// on non-empty Chg_PChg cells, both only when bIsToDay is true. Elsewhere it goes
				// back to Default.
				if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
				{
					PictureBox1.Cursor = Cursors.Hand;
					oGridVertical.set_BackColorMatrix(1L, (long)idx.Chg_PChg, Color.Coral);
					oGridVertical.DrawCell(1, (long)idx.Chg_PChg, gDC);
				}
				else if (Row != 1L && Col == (long)idx.Last && Operators.CompareString(oGridVertical.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
				{
					PictureBox1.Cursor = Cursors.Hand;
				}
				else if (ChgPChgVerticalStyle == enumChgPChgStyle.Chg && Row != 1L && Col == (long)idx.Chg_PChg && Operators.CompareString(oGridVertical.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
				{
					PictureBox1.Cursor = Cursors.Hand;
				}
				else
				{
					PictureBox1.Cursor = Cursors.Default;
				}
				// A tooltip is set only when none is active and bToolTip is true, and its text is
				// empty away from the toggle header. The text names the style a click switches to:
				// with Chg shown, it offers %Chg.
				if (!ToolTip1.Active)
				{
					string strMsg = "";
					if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
					{
						if (ChgPChgVerticalStyle == enumChgPChgStyle.Chg)
						{
							strMsg = "Click Swap To View %Chg.";
						}
						else
						{
							strMsg = "Click Swap To View Chg.";
						}
					}
					if (bToolTip)
					{
						ToolTip1.SetToolTip(PictureBox1, strMsg);
						ToolTip1.Active = true;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub oGridVertical_MouseOver", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Mirrors oGridVertical_MouseLeave for the left horizontal grid, using
		/// ChgPChgHorizontalLeftStyle.
		/// </summary>
		private void oGridHorizonLeft_MouseLeave(long Row, long Col)
		{
			try
			{
				if (ToolTip1.Active)
				{
					wcCompareAVGVol.MouseLeaveColumnEventHandler mouseLeaveColumnEvent = MouseLeaveColumnEvent;
					if (mouseLeaveColumnEvent != null)
					{
						mouseLeaveColumnEvent(false);
					}
					if (FlagGetWs)
					{
						if (Row == 1L && Col == (long)idx.Chg_PChg)
						{
							PictureBox1.Cursor = Cursors.Default;
							oGridHorizonLeft.set_BackColorMatrix(1L, (long)idx.Chg_PChg, HeaderBgColor);
							oGridHorizonLeft.DrawCell(1, (long)idx.Chg_PChg, gDC);
						}
						else if (Row != 1L && Col == (long)idx.Last && Operators.CompareString(oGridHorizonLeft.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
						{
							PictureBox1.Cursor = Cursors.Default;
						}
						else if (ChgPChgHorizontalLeftStyle == enumChgPChgStyle.Chg && Row != 1L && Col == (long)idx.Chg_PChg && Operators.CompareString(oGridHorizonLeft.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
						{
							PictureBox1.Cursor = Cursors.Default;
						}
						if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
						{
							ToolTip1.Active = false;
							ToolTip1.SetToolTip(PictureBox1, "");
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub oGridHorizonLeft_MouseLeave", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
			finally
			{
				ToolTip1.Active = false;
			}
		}
		
		/// <summary>
		/// Mirrors oGridVertical_MouseOver for the left grid, except for where header names come
		/// from and how the other half's header is reset.
		/// </summary>
		private void oGridHorizonLeft_MouseOver(long Row, long Col, float x, float y)
		{
			if (!FlagGetWs)
			{
				return;
			}
			try
			{
				// When bIsToDay is false, the name sent is read from oGridHorizonRight rather than
				// this grid. For a column past PCMPR it is row 1 of the right grid's CurVol
				// column; otherwise it is the right grid's cell in the same column.
				if (Row == 1L && Operators.CompareString(oGridHorizonLeft.get_TextMatrix(Row, Col), "", false) != 0 && !Versioned.IsNumeric(oGridHorizonLeft.get_TextMatrix(Row, Col)))
				{
					wcCompareAVGVol.MouseOverColumnEventHandler mouseOverColumnEvent;
					if (bIsToDay)
					{
						mouseOverColumnEvent = this.MouseOverColumnEvent;
						if (mouseOverColumnEvent != null)
						{
							mouseOverColumnEvent(oGridHorizonLeft.get_TextMatrix(Row, Col).Trim());
						}
					}
					else if (Col > (long)idx.PCMPR)
					{
						mouseOverColumnEvent = this.MouseOverColumnEvent;
						if (mouseOverColumnEvent != null)
						{
							mouseOverColumnEvent(oGridHorizonRight.get_TextMatrix(Row, (long)idx.CurVol).Trim());
						}
					}
					else
					{
						mouseOverColumnEvent = this.MouseOverColumnEvent;
						if (mouseOverColumnEvent != null)
						{
							mouseOverColumnEvent(oGridHorizonRight.get_TextMatrix(Row, Col).Trim());
						}
					}
				}
				// Highlighting this half's toggle header also repaints the right grid's toggle
				// header in HeaderBgColor, so the Coral highlight moves off the other half.
				if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
				{
					PictureBox1.Cursor = Cursors.Hand;
					oGridHorizonLeft.set_BackColorMatrix(1L, (long)idx.Chg_PChg, Color.Coral);
					oGridHorizonLeft.DrawCell(1, (long)idx.Chg_PChg, gDC);
					oGridHorizonRight.set_BackColorMatrix(1L, (long)idx.Chg_PChg, HeaderBgColor);
					oGridHorizonRight.DrawCell(1, (long)idx.Chg_PChg, gDC);
				}
				else if (Row != 1L && Col == (long)idx.Last && Operators.CompareString(oGridHorizonLeft.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
				{
					PictureBox1.Cursor = Cursors.Hand;
				}
				else if (ChgPChgHorizontalLeftStyle == enumChgPChgStyle.Chg && Row != 1L && Col == (long)idx.Chg_PChg && Operators.CompareString(oGridHorizonLeft.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
				{
					PictureBox1.Cursor = Cursors.Hand;
				}
				else
				{
					PictureBox1.Cursor = Cursors.Default;
				}
				if (!ToolTip1.Active)
				{
					string strMsg = "";
					if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
					{
						if (ChgPChgHorizontalLeftStyle == enumChgPChgStyle.Chg)
						{
							strMsg = "Click Swap To View %Chg.";
						}
						else
						{
							strMsg = "Click Swap To View Chg.";
						}
					}
					if (bToolTip)
					{
						ToolTip1.SetToolTip(PictureBox1, strMsg);
						ToolTip1.Active = true;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub oGridHorizonLeft_MouseOver", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Mirrors oGridVertical_MouseLeave for the right horizontal grid, using
		/// ChgPChgHorizontalRightStyle.
		/// </summary>
		private void oGridHorizonRight_MouseLeave(long Row, long Col)
		{
			try
			{
				if (ToolTip1.Active)
				{
					wcCompareAVGVol.MouseLeaveColumnEventHandler mouseLeaveColumnEvent = MouseLeaveColumnEvent;
					if (mouseLeaveColumnEvent != null)
					{
						mouseLeaveColumnEvent(false);
					}
					if (FlagGetWs)
					{
						if (Row == 1L && Col == (long)idx.Chg_PChg)
						{
							PictureBox1.Cursor = Cursors.Default;
							oGridHorizonRight.set_BackColorMatrix(1L, (long)idx.Chg_PChg, HeaderBgColor);
							oGridHorizonRight.DrawCell(1, (long)idx.Chg_PChg, gDC);
						}
						else if (Row != 1L && Col == (long)idx.Last && Operators.CompareString(oGridHorizonRight.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
						{
							PictureBox1.Cursor = Cursors.Default;
						}
						else if (ChgPChgHorizontalRightStyle == enumChgPChgStyle.Chg && Row != 1L && Col == (long)idx.Chg_PChg && Operators.CompareString(oGridHorizonRight.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
						{
							PictureBox1.Cursor = Cursors.Default;
						}
						if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
						{
							ToolTip1.Active = false;
							ToolTip1.SetToolTip(PictureBox1, "");
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub oGridHorizonRight_MouseLeave", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
			finally
			{
				ToolTip1.Active = false;
			}
		}
		
		/// <summary>
		/// Mirrors the left grid's MouseOver. When bIsToDay is false, names for columns past PCMPR
		/// come from this grid's own CurVol column.
		/// </summary>
		private void oGridHorizonRight_MouseOver(long Row, long Col, float x, float y)
		{
			if (!FlagGetWs)
			{
				return;
			}
			try
			{
				if (Row == 1L && Operators.CompareString(oGridHorizonRight.get_TextMatrix(Row, Col), "", false) != 0 && !Versioned.IsNumeric(oGridHorizonRight.get_TextMatrix(Row, Col)))
				{
					wcCompareAVGVol.MouseOverColumnEventHandler mouseOverColumnEvent;
					if (bIsToDay)
					{
						mouseOverColumnEvent = this.MouseOverColumnEvent;
						if (mouseOverColumnEvent != null)
						{
							mouseOverColumnEvent(oGridHorizonRight.get_TextMatrix(Row, Col).Trim());
						}
					}
					else if (Col > (long)idx.PCMPR)
					{
						mouseOverColumnEvent = this.MouseOverColumnEvent;
						if (mouseOverColumnEvent != null)
						{
							mouseOverColumnEvent(oGridHorizonRight.get_TextMatrix(Row, (long)idx.CurVol).Trim());
						}
					}
					else
					{
						mouseOverColumnEvent = this.MouseOverColumnEvent;
						if (mouseOverColumnEvent != null)
						{
							mouseOverColumnEvent(oGridHorizonRight.get_TextMatrix(Row, Col).Trim());
						}
					}
				}
				// Highlighting the right toggle header resets the left grid's toggle header to
				// HeaderBgColor.
				if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
				{
					PictureBox1.Cursor = Cursors.Hand;
					oGridHorizonRight.set_BackColorMatrix(1L, (long)idx.Chg_PChg, Color.Coral);
					oGridHorizonRight.DrawCell(1, (long)idx.Chg_PChg, gDC);
					oGridHorizonLeft.set_BackColorMatrix(1L, (long)idx.Chg_PChg, HeaderBgColor);
					oGridHorizonLeft.DrawCell(1, (long)idx.Chg_PChg, gDC);
				}
				else if (Row != 1L && Col == (long)idx.Last && Operators.CompareString(oGridHorizonRight.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
				{
					PictureBox1.Cursor = Cursors.Hand;
				}
				else if (ChgPChgHorizontalRightStyle == enumChgPChgStyle.Chg && Row != 1L && Col == (long)idx.Chg_PChg && Operators.CompareString(oGridHorizonRight.get_TextMatrix(Row, Col), "", false) != 0 && bIsToDay)
				{
					PictureBox1.Cursor = Cursors.Hand;
				}
				else
				{
					PictureBox1.Cursor = Cursors.Default;
				}
				if (!ToolTip1.Active)
				{
					string strMsg = "";
					if (Row == 1L && Col == (long)idx.Chg_PChg && bytPage == 0)
					{
						if (ChgPChgHorizontalRightStyle == enumChgPChgStyle.Chg)
						{
							strMsg = "Click Swap To View %Chg.";
						}
						else
						{
							strMsg = "Click Swap To View Chg.";
						}
					}
					if (bToolTip)
					{
						ToolTip1.SetToolTip(PictureBox1, strMsg);
						ToolTip1.Active = true;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				wcCompareAVGVol.SendErrorMsgEventHandler sendErrorMsgEvent = SendErrorMsgEvent;
				if (sendErrorMsgEvent != null)
				{
					sendErrorMsgEvent("Sub oGridHorizonRight_MouseOver", ex.Message);
				}
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Raises Activated and requests data without checking FlagGetWs or CheckIsValidInputParam,
		/// unlike the paging buttons.
		/// </summary>
		private void tsbtnGo_Click(object sender, EventArgs e)
		{
			wcCompareAVGVol.ActivatedEventHandler activatedEvent = ActivatedEvent;
			if (activatedEvent != null)
			{
				activatedEvent();
			}
			this.GetWebService();
		}
		
		private void tstxtAvgVal5_Click(object sender, EventArgs e)
		{
			wcCompareAVGVol.ActivatedEventHandler activatedEvent = ActivatedEvent;
			if (activatedEvent != null)
			{
				activatedEvent();
			}
			// sender must be a ToolStripTextBox, since the cast is unguarded here. The box is
			// passed by reference to SetTextBoxFocus.
			ToolStripTextBox textBox = (ToolStripTextBox)sender;
			this.SetTextBoxFocus(ref textBox);
		}
	}
}
