using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace prjCompareAVGVol.Tests
{
    /// <summary>One test for each thing the control does, driven as a user drives it on a host's form.</summary>
    public class ControlTests
    {
        /// <summary>
        /// Grid numbers are read back with the invariant culture and NumberStyles.Number, so a
        /// thousands separator or a leading minus parses: "1,234.50" gives 1234.5.
        /// </summary>
        private static double Number(string strText)
        {
            return double.Parse(strText, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void LoadVerticalShowsTodaysThirtyHighestCMPRFirst()
        {
            using (var oHost = new Host())
            {
                // Expected: today's rows (DaysBack 0), highest PCMPR first, cut to 30, the number
                // the vertical grid is expected to hold.
                var lstExpected = MarketRow.Read().Where(r => r.DaysBack == 0).OrderByDescending(r => r.PCMPR).Take(30).Select(r => r.Symbol);
                Assert.Equal(lstExpected, oHost.Column((long)idx.Symbol));
                Assert.Equal("Trading day", oHost.Get<ToolStripLabel>("tslblDay").Text);
                // Assert.Equal compares the sequences element by element, so both order and count
                // are checked: EnableLoading is expected twice but DisableLoading only once.
                Assert.Equal(new[] { "EnableLoading", "StartGetWs", "EnableLoading", "ExcludeDWChang False", "LoadComplete", "DisableLoading" }, oHost.Events);
            }
        }

        [Fact]
        public void LoadHorizontalSplitsTheThirtyIntoTwoGridsOfFifteen()
        {
            using (var oHost = new Host(enumCompareAvgType.Horizontal))
            {
                var lstExpected = MarketRow.Read().Where(r => r.DaysBack == 0).OrderByDescending(r => r.PCMPR).Select(r => r.Symbol).ToList();
                // The 30 rows are expected to split in order, ranks 1 to 15 in the left grid and
                // 16 to 30 in the right.
                Assert.Equal(lstExpected.Take(15), oHost.Column((long)idx.Symbol, "oGridHorizonLeft"));
                Assert.Equal(lstExpected.Skip(15).Take(15), oHost.Column((long)idx.Symbol, "oGridHorizonRight"));
                // Grid row 1 holds the captions (the header test reads "Chg" there), so row 2 is
                // the right grid's first record, the 16th overall, numbered "16.".
                Assert.Equal("16.", oHost.Grid("oGridHorizonRight").get_TextMatrix(2, 1));
            }
        }

        [Fact]
        public void EnterInAFilterBoxSendsItAndShowsOnlyRowsThatReachIt()
        {
            using (var oHost = new Host())
            {
                ToolStripTextBox oBox = oHost.Get<ToolStripTextBox>("tstxtPCMPR");
                oBox.Text = "800";
                // OnKeyDown is protected on ToolStripControlHost, so reflection calls it to act as
                // a Return pressed in the box.
                oHost.Do(() => typeof(ToolStripControlHost).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(oBox, new object[] { new KeyEventArgs(Keys.Return) }));
                var lstShown = oHost.Column((long)idx.PCMPR).Select(Number).ToList();
                Assert.NotEmpty(lstShown);
                Assert.All(lstShown, n => Assert.True(n >= 800));
                // The count comes from market.txt: a today row with PCMPR 8.004 gives 800.4 after
                // the multiply and round, and is counted.
                Assert.Equal(MarketRow.Read().Count(r => r.DaysBack == 0 && Math.Round(r.PCMPR * 100, 2) >= 800), lstShown.Count);
                // The accepted value is expected back with two decimals, in the box and in the
                // PCMPR property alike.
                Assert.Equal("800.00", oBox.Text);
                Assert.Equal("800.00", oHost.Control.PCMPR);
            }
        }

        [Fact]
        public void ABadFilterIsRefusedWithAMessageAndNoRequest()
        {
            using (var oHost = new Host())
            {
                ToolStripTextBox oBox = oHost.Get<ToolStripTextBox>("tstxtPBuyVol");
                oBox.Text = "150";
                oHost.Events.Clear();
                // A %BuyVol of 150 is expected to be refused with exactly one message box
                // captioned "Alert Warning" and the box emptied. Events was cleared first, so a
                // missing StartGetWs shows that no request started.
                var lstCaptions = Host.CloseMessageBoxes(() => oHost.Get<ToolStripButton>("tsbtnGo").PerformClick());
                Assert.Equal(new[] { "Alert Warning" }, lstCaptions);
                Assert.Equal("", oBox.Text);
                Assert.DoesNotContain("StartGetWs", oHost.Events);
            }
        }

        [Fact]
        public void ChoosingTheChgSignRefetchesWithIt()
        {
            using (var oHost = new Host())
            {
                oHost.Get<ToolStripTextBox>("tstxtPChg").Text = "0";
                oHost.Do(() => oHost.Get<ToolStripButton>("tsbtnGo").PerformClick());
                Assert.All(oHost.Column((long)idx.Chg_PChg).Select(Number), n => Assert.True(n >= 0));
                oHost.Do(() => oHost.Get<ToolStripComboBox>("tscmbPChg").SelectedItem = "<=");
                var lstShown = oHost.Column((long)idx.Chg_PChg).Select(Number).ToList();
                Assert.Contains(lstShown, n => n < 0);
                Assert.All(lstShown, n => Assert.True(n <= 0));
                Assert.Equal("<=", oHost.Control.PChgSymbol);
            }
        }

        [Fact]
        public void ExcludeDWRemovesTheWarrants()
        {
            using (var oHost = new Host())
            {
                var lstWarrants = MarketRow.Read().Where(r => r.DW).Select(r => r.Symbol).ToList();
                // This first shows that a warrant is listed, so the DoesNotContain below proves
                // removal rather than absence.
                Assert.Contains(oHost.Column((long)idx.Symbol), s => lstWarrants.Contains(s));
                oHost.Do(() => oHost.Get<CheckBox>("chbExcludeDW").Checked = true);
                Assert.DoesNotContain(oHost.Column((long)idx.Symbol), s => lstWarrants.Contains(s));
                // Still 30 rows, which holds only while market.txt has at least 30 non-warrant
                // symbols for today.
                Assert.Equal(30, oHost.Column((long)idx.Symbol).Count);
                // The last matching event is taken, since the first load already raised
                // ExcludeDWChang False.
                Assert.Equal("ExcludeDWChang True", oHost.Events.Last(e => e.StartsWith("ExcludeDWChang")));
            }
        }

        [Fact]
        public void PrevShowsAnEarlierDayUntilTheLastAndNextComesBack()
        {
            using (var oHost = new Host())
            {
                ToolStripButton oPrev = oHost.Get<ToolStripButton>("tsbtnPrev"), oNext = oHost.Get<ToolStripButton>("tsbtnNext");
                Assert.False(oNext.Enabled);
                // On today the CurVol column has a point on screen. After Prev it has none and the
                // filter strip is hidden, as expected for an earlier day.
                Assert.NotNull(Host.CellPoint(oHost.Grid(), 1, (long)idx.CurVol));
                oHost.Do(oPrev.PerformClick);
                string strDay = DateTime.Today.AddDays(-1).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
                Assert.Equal(strDay, oHost.Get<ToolStripLabel>("tslblDay").Text);
                var lstExpected = MarketRow.Read().Where(r => r.DaysBack == 1).OrderByDescending(r => r.PCMPR).Select(r => r.Symbol);
                Assert.Equal(lstExpected, oHost.Column((long)idx.Symbol));
                Assert.False(oHost.Get<Panel>("pnltsTopMenu").Visible);
                Assert.Null(Host.CellPoint(oHost.Grid(), 1, (long)idx.CurVol));
                // With the click above, that makes four Prev clicks in all, reaching DaysBack 4,
                // which is expected to be the earliest day and to disable Prev. One Next then
                // returns to DaysBack 3.
                for (int i = 2; i <= 4; i++)
                {
                    oHost.Do(oPrev.PerformClick);
                }
                Assert.False(oPrev.Enabled);
                Assert.True(oNext.Enabled);
                oHost.Do(oNext.PerformClick);
                Assert.Equal(DateTime.Today.AddDays(-3).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture), oHost.Get<ToolStripLabel>("tslblDay").Text);
            }
        }

        [Fact]
        public void AClickOnTheChgHeaderSwapsChgAndPChgOnTodayOnly()
        {
            using (var oHost = new Host())
            {
                // The first record's values, read before any swap, give the expected texts in
                // "#,##0.00" under the current culture, e.g. 1234.5 as "1,234.50".
                clsSymbol oFirst = oHost.Get<clsListOfSymbols>("oListOfSymbol").Symbols[0];
                // Column 7 starts as %Chg. A mouse-up on its caption row swaps it to Chg, and a
                // second swaps it back.
                oHost.Mouse("OnMouseUp", 1, 7);
                Assert.Equal("Chg", oHost.Grid().get_TextMatrix(1, 7));
                Assert.Equal(oFirst.Chg.ToString("#,##0.00"), oHost.Grid().get_TextMatrix(2, 7));
                oHost.Mouse("OnMouseUp", 1, 7);
                Assert.Equal("%Chg", oHost.Grid().get_TextMatrix(1, 7));
                Assert.Equal(oFirst.PChg.ToString("#,##0.00"), oHost.Grid().get_TextMatrix(2, 7));
                oHost.Do(oHost.Get<ToolStripButton>("tsbtnPrev").PerformClick);
                // On an earlier day the same header click is expected to change nothing.
                oHost.Mouse("OnMouseUp", 1, 7);
                Assert.Equal("%Chg", oHost.Grid().get_TextMatrix(1, 7));
            }
        }

        [Fact]
        public void ARowClickOpensItsSymbolAndTheSymbolColumnDragsIt()
        {
            using (var oHost = new Host())
            {
                string strSymbol = oHost.Grid().get_TextMatrix(3, 2);
                oHost.Events.Clear();
                // Column 4 is not the symbol column, so only OpenWith is expected. A press on
                // column 2, the symbol, adds a Drag carrying that cell's fore colour name.
                oHost.Mouse("OnMouseDown", 3, 4);
                Assert.Equal(new[] { "OpenWith " + strSymbol }, oHost.Events);
                oHost.Events.Clear();
                oHost.Mouse("OnMouseDown", 3, 2);
                Assert.Equal(new[] { "OpenWith " + strSymbol, "Drag " + strSymbol + " " + oHost.Grid().get_ForeColorMatrix(3, 2).Name }, oHost.Events);
            }
        }

        [Fact]
        public void ADoubleClickOnLastRaisesDoubleClickColumnButNotOnPChg()
        {
            using (var oHost = new Host())
            {
                string strSymbol = oHost.Grid().get_TextMatrix(4, 2);
                oHost.Events.Clear();
                // nClicks: 2 makes a double click. On row 4, column 6 it is expected to raise
                // DoubleClickColumn with the row's symbol and the grid's own row and column
                // numbers; on column 7 it raises nothing.
                oHost.Mouse("OnMouseDoubleClick", 4, 6, nClicks: 2);
                Assert.Equal(new[] { "DoubleClickColumn " + strSymbol + " 4 6" }, oHost.Events);
                oHost.Events.Clear();
                oHost.Mouse("OnMouseDoubleClick", 4, 7, nClicks: 2);
                Assert.Empty(oHost.Events);
            }
        }

        [Fact]
        public void HoveringAHeaderNamesItsColumnAndTheSwapHeaderTellsHowToSwap()
        {
            using (var oHost = new Host())
            {
                oHost.Events.Clear();
                // Hovering the caption row of column 3 is expected to report the caption "AVG
                // Vol5" as the column.
                oHost.Mouse("OnMouseMove", 1, 3);
                Assert.Equal(new[] { "MouseOverColumn AVG Vol5" }, oHost.Events);
                oHost.Mouse("OnMouseMove", 1, 7);
                Assert.Equal("Click Swap To View Chg.", oHost.Get<ToolTip>("ToolTip1").GetToolTip(oHost.Picture));
                using (var oBitmap = new System.Drawing.Bitmap(oHost.Picture.Width, oHost.Picture.Height))
                using (var g = System.Drawing.Graphics.FromImage(oBitmap))
                {
                    // The rows are drawn into a bitmap the size of the picture, and the pixel at
                    // the point CellPoint gives for the header of column 7 is read, to check that
                    // the swap header is painted Coral.
                    oHost.Grid().DrawRows(g);
                    System.Drawing.Point oPoint = Host.CellPoint(oHost.Grid(), 1, 7).Value;
                    Assert.Equal(System.Drawing.Color.Coral.ToArgb(), oBitmap.GetPixel(oPoint.X, oPoint.Y).ToArgb());
                }
            }
        }

        [Fact]
        public void PermissionDecidesTheFilterStripAndTheFilters()
        {
            // On a first load the defaults win: DefaultAvgVal5 "2" is expected in AvgVal5, and the
            // PCMPR of "100" set beforehand is expected to come back empty like the other
            // defaults.
            Action<wcCompareAVGVol> setup = c => { c.Permission.DefaultAvgVal5 = "2"; c.PCMPR = "100"; };
            using (var oHost = new Host(eMode: enumPermission.Visable, setup: setup))
            {
                Assert.False(oHost.Get<Panel>("pnltsTopMenu").Visible);
                Assert.Equal(new[] { "2", "", "", "", "" }, new[] { oHost.Control.AvgVal5, oHost.Control.PCMPR, oHost.Control.PBuyVol, oHost.Control.PSellVol, oHost.Control.PChg });
            }
            // Disable shows the strip but disables it, unlike Visable, which hides it.
            using (var oHost = new Host(eMode: enumPermission.Disable))
            {
                Assert.True(oHost.Get<Panel>("pnltsTopMenu").Visible);
                Assert.False(oHost.Get<Panel>("pnltsTopMenu").Enabled);
            }
            // With FirstLoad false, the values set are expected to be capped rather than reset:
            // AvgVal5 200000 to 100000, PChg 50 to 30, PBuyVol 150 to 100, while PSellVol 20
            // stays.
            setup = c => { c.FirstLoad = false; c.AvgVal5 = "200000"; c.PChg = "50"; c.PBuyVol = "150"; c.PSellVol = "20"; };
            using (var oHost = new Host(setup: setup))
            {
                Assert.Equal(new[] { "100000", "30", "100", "20" }, new[] { oHost.Control.AvgVal5, oHost.Control.PChg, oHost.Control.PBuyVol, oHost.Control.PSellVol });
            }
        }

        [Fact]
        public void ColumnsFollowTheWidthAndKeepTheirMinimum()
        {
            using (var oHost = new Host())
            {
                int nMinimum = oHost.Get<int[]>("arrMinWidthCol").Sum();
                // Widening to 1200 should stretch the columns to the picture's width within 8
                // pixels. Narrowing to 300 should stop at the sum of arrMinWidthCol.
                oHost.Form.Width = 1200;
                Host.Pump(() => { });
                Assert.InRange(oHost.Grid().Width, oHost.Picture.Width - 8, oHost.Picture.Width + 8);
                oHost.Form.Width = 300;
                Host.Pump(() => { });
                Assert.Equal(nMinimum, oHost.Grid().Width);
            }
        }
    }
}
