/*
 * Builds a harness around wcCompareAVGVol: a shown form hosting the control, a text log of each
 * event it raises, and reflection helpers that read its private fields, call its private methods
 * and fire mouse events at grid cells. Do waits until LoadComplete is raised after an action,
 * while Pump and CloseMessageBoxes only spin the message loop for a fixed time. CellPoint turns a
 * grid row and column into picture coordinates by probing the grid's own hit test. MarketRow
 * parses market.txt from the test output folder. Test parallelization is turned off for the
 * assembly, so tests run one at a time on the message loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using prjCompareAVGVol;
using Grid = clsGridList.clsGridList;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace prjCompareAVGVol.Tests
{
    /// <summary>
    /// A form holding the control as a host program puts it, with every event the control raises
    /// written to Events, and the means to drive it as a user does.
    /// </summary>
    internal sealed class Host : IDisposable
    {
        public readonly Form Form = new Form { Width = 1000, Height = 640 };
        public readonly wcCompareAVGVol Control = new wcCompareAVGVol { Dock = DockStyle.Fill, KeyAuth = "test" };
        public readonly List<string> Events = new List<string>();
        /// <summary>
        /// Counts LoadComplete events, which is how Do tells that a reply has arrived.
        /// </summary>
        private int nLoads;

        /// <summary>
        /// The setup callback runs before the handlers are attached and before Show, so its
        /// settings are already in place when LoadControl first runs.
        /// </summary>
        public Host(enumCompareAvgType eType = enumCompareAvgType.Vertical, enumPermission eMode = enumPermission.Useable, Action<wcCompareAVGVol> setup = null)
        {
            // Work posted to this context runs only while messages are pumped, which Do and Pump
            // do.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Control.CompareAvgType = eType;
            Control.Permission = Permission(eMode);
            setup?.Invoke(Control);
            Control.StartGetWs += (s, t) => Events.Add("StartGetWs");
            Control.EnableLoading += () => Events.Add("EnableLoading");
            Control.LoadComplete += (s, t) => { Events.Add("LoadComplete"); nLoads++; };
            Control.DisableLoading += () => Events.Add("DisableLoading");
            Control.SendErrorMsg += (s, m) => Events.Add("SendErrorMsg " + s + ": " + m);
            Control.OpenWith += s => Events.Add("OpenWith " + s);
            Control.Drag += (s, c) => Events.Add("Drag " + s + " " + c.Name);
            Control.DoubleClickColumn += (s, r, c) => Events.Add("DoubleClickColumn " + s + " " + r + " " + c);
            Control.MouseOverColumn += c => Events.Add("MouseOverColumn " + c);
            Control.ExcludeDWChang += b => Events.Add("ExcludeDWChang " + b);
            Form.Controls.Add(Control);
            // Showing the form raises Load, which starts the control's first load, so the
            // constructor returns only after that first LoadComplete.
            Form.Load += (s, e) => Control.LoadControl();
            Do(Form.Show);
        }

        public static clsPermission Permission(enumPermission eMode)
        {
            // These maxima are the bounds that RuleTests checks CheckIsValidInputParam against.
            return new clsPermission { DisplayAdvanceMode = eMode, MaxAvgVal5 = "100000", MaxPCMPR = "10000", MaxPChg = "30" };
        }

        /// <summary>Runs a user's action and pumps messages until the reply it asks for is shown.</summary>
        public void Do(Action action)
        {
            int nBefore = nLoads;
            action();
            var oWatch = Stopwatch.StartNew();
            // Polls every 5 ms for up to 10 s. If the action raises LoadComplete synchronously,
            // the loop does not run at all.
            while (nLoads == nBefore && oWatch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // Throws an XunitException, which fails the test, when the wait ended by timeout.
            Assert(nLoads > nBefore, "no reply was shown");
        }

        /// <summary>Runs an action that asks for nothing, and pumps the messages it leaves.</summary>
        public static void Pump(Action action)
        {
            action();
            // Twenty rounds of pumping with 5 ms sleeps give queued work about 100 ms to run.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Runs an action, closing every message box it shows; gives their captions.</summary>
        public static List<string> CloseMessageBoxes(Action action)
        {
            var lstCaptions = new List<string>();
            var oTimer = new System.Windows.Forms.Timer { Interval = 50 };
            // A Forms timer ticks only while messages are pumped, either in Pump or in a modal
            // loop. Each tick records the caption of every open modal form and then closes it.
            oTimer.Tick += (s, e) =>
            {
                foreach (Form oForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    lstCaptions.Add(oForm.Text);
                    oForm.Close();
                }
            };
            oTimer.Start();
            Pump(action);
            oTimer.Dispose();
            return lstCaptions;
        }

        public T Get<T>(string strName)
        {
            // Throws NullReferenceException if no non-public instance field has that name, and
            // InvalidCastException if T does not match the field.
            return (T)typeof(wcCompareAVGVol).GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Control);
        }

        public object Call(string strName, params object[] args)
        {
            // Any exception the method throws comes back wrapped in TargetInvocationException.
            return typeof(wcCompareAVGVol).GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Control, args);
        }

        public Grid Grid(string strName = "oGridVertical")
        {
            return Get<Grid>(strName);
        }

        public PictureBox Picture
        {
            get { return Get<PictureBox>("PictureBox1"); }
        }

        /// <summary>A column of a grid from row 2 down to the last filled row.</summary>
        public List<string> Column(long nCol, string strGrid = "oGridVertical")
        {
            Grid oGrid = Grid(strGrid);
            var lst = new List<string>();
            // Stops at the first row whose column 2 is empty. For example, if rows 2 to 4 are
            // filled and row 5 is blank, three values are returned.
            for (long r = 2; r <= oGrid.Rows && oGrid.get_TextMatrix(r, 2) != ""; r++)
            {
                lst.Add(oGrid.get_TextMatrix(r, nCol));
            }
            return lst;
        }

        /// <summary>A point inside a cell, found by the grid's own hit test; null where none is shown.</summary>
        public static System.Drawing.Point? CellPoint(Grid oGrid, long nRow, long nCol)
        {
            // Each probe calls OnMouseDown, so the grid's selection moves as a side effect, and
            // RowSel and ColSel show where the last probe hit.
            for (int y = 0; y < 1000; y += 2)
            {
                if (oGrid.OnMouseDown(oGrid.LeftPos + 1, y) && oGrid.RowSel == nRow)
                {
                    for (int x = 0; x < 2000; x += 2)
                    {
                        if (oGrid.OnMouseDown(x, y) && oGrid.ColSel == nCol)
                        {
                            // The 2-pixel offset moves the point past the cell's edge and into the
                            // cell.
                            return new System.Drawing.Point(x + 2, y + 2);
                        }
                    }
                    // Once the row is found, a column that no x reaches gives null straight away;
                    // lower y values are not tried.
                    return null;
                }
            }
            return null;
        }

        /// <summary>Raises a mouse event of the picture ("OnMouseDown", "OnMouseMove", …) over a cell.</summary>
        public void Mouse(string strMethod, long nRow, long nCol, string strGrid = "oGridVertical", int nClicks = 1)
        {
            // Value throws InvalidOperationException when the cell is not on screen.
            System.Drawing.Point oPoint = CellPoint(Grid(strGrid), nRow, nCol).Value;
            var oArgs = new MouseEventArgs(MouseButtons.Left, nClicks, oPoint.X, oPoint.Y, 0);
            // Calls the protected handler of the base WinForms Control on the PictureBox. For
            // example, with strMethod "OnMouseDown" and nClicks 2, it sends a double click.
            typeof(Control).GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Picture, new object[] { oArgs });
        }

        public static void Assert(bool bCondition, string strMessage)
        {
            if (!bCondition)
            {
                throw new Xunit.Sdk.XunitException(strMessage);
            }
        }

        public void Dispose()
        {
            // Disposing the form also disposes the control it contains.
            Form.Dispose();
        }
    }

    /// <summary>One line of the stand-in service's market.txt, with the ratio it is sorted by.</summary>
    internal sealed class MarketRow
    {
        public int DaysBack;
        public string Symbol;
        public bool DW;
        public double PCMPR;

        public static List<MarketRow> Read()
        {
            // Skips the header line. The ratio is field 8 divided by field 7: with 50 and 200 it
            // is 0.25, and a zero in field 7 gives Infinity or NaN rather than an exception.
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "market.txt")).Skip(1)
                .Select(l => l.Split(','))
                .Select(f => new MarketRow { DaysBack = int.Parse(f[0]), Symbol = f[1], DW = f[2] == "Y", PCMPR = double.Parse(f[8]) / double.Parse(f[7]) })
                .ToList();
        }
    }
}
