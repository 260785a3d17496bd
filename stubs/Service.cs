// Stand-in for the market web service and its client proxy (wsRef.Service). It answers every
// call from market.txt, copied beside the built assembly: one line a symbol a day, with the
// day counted back from the machine's today (0 = today). Answers arrive through the
// ReturnValueCompleted event on the caller's SynchronizationContext, after ReturnValueAsync
// has returned, as the generated proxy does.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using TorneRel.Libraries.EncryptCharacter;

namespace TorneRel.Libraries.WebService.wsRef
{
    public delegate void ReturnValueCompletedEventHandler(object sender, ReturnValueCompletedEventArgs e);

    public class ReturnValueCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly string m_Result;

        internal ReturnValueCompletedEventArgs(string Result, Exception Error) : base(Error, false, null)
        {
            m_Result = Result;
        }

        public string Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return m_Result;
            }
        }
    }

    public class Service
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly clsEncryptDecrypt oEncryptDecrypt = new clsEncryptDecrypt();

        public event ReturnValueCompletedEventHandler ReturnValueCompleted;

        /// <summary>
        /// KeyAuth is ignored, and the answer is computed from market.txt on the calling thread
        /// before this returns. A generated web service proxy instead sends the request and returns
        /// without waiting for the reply.
        /// </summary>
        public void ReturnValueAsync(string KeyAuth, string Code, string Param)
        {
            AsyncOperation oOperation = AsyncOperationManager.CreateOperation(null);
            string strResult = null;
            Exception oError = null;
            try
            {
                strResult = ReturnValue(Code, Param);
            }
            catch (Exception ex)
            {
                oError = ex;
            }
            oOperation.PostOperationCompleted(state =>
            {
                ReturnValueCompleted?.Invoke(this, (ReturnValueCompletedEventArgs)state);
            }, new ReturnValueCompletedEventArgs(strResult, oError));
        }

        private string ReturnValue(string Code, string Param)
        {
            switch (Code)
            {
                case "028":
                    return string.Join(";", ReadDays().Select(r => r.DaysBack).Distinct().OrderBy(d => d)
                        .Select(d => DateTime.Today.AddDays(-d).ToString("yyyy/MM/dd", Invariant)));
                case "083":
                    return CompareAvgVol(Param);
                default:
                    return "ERROR: unknown code " + Code;
            }
        }

        // Param: date|AvgVal5 baht|%CMPR|%BuyVol|%SellVol|%Chg|ExcludeDW|%Chg sign; an empty date is today.
        private string CompareAvgVol(string Param)
        {
            string[] p = Param.Split('|');
            int nDaysBack = p[0].Trim() == "" ? 0 : (DateTime.Today - DateTime.ParseExact(p[0].Trim(), "yyyy/MM/dd", Invariant)).Days;
            double? nAvgVal5 = Filter(p, 1), nPCMPR = Filter(p, 2), nPBuyVol = Filter(p, 3), nPSellVol = Filter(p, 4), nPChg = Filter(p, 5);
            bool bExcludeDW = p.Length > 6 && string.Equals(p[6], "True", StringComparison.OrdinalIgnoreCase);
            bool bAtMost = p.Length > 7 && p[7] == "<=";

            IEnumerable<Day> rows = ReadDays().Where(r => r.DaysBack == nDaysBack
                && (!bExcludeDW || !r.DW)
                && (nAvgVal5 == null || r.AvgVal5 >= nAvgVal5)
                && (nPCMPR == null || r.PCMPR >= nPCMPR)
                && (nPBuyVol == null || r.PBuyVol >= nPBuyVol)
                && (nPSellVol == null || r.PSellVol >= nPSellVol)
                && (nPChg == null || (bAtMost ? r.PChg <= nPChg : r.PChg >= nPChg)));

            return string.Join("|", rows.OrderByDescending(r => r.PCMPR).Select(r => string.Join(";",
                oEncryptDecrypt.Encode(r.Symbol), N(r.AvgVol5), N(r.TradeVol), N(r.PCMPR), N(r.Last), N(r.Chg), N(r.AccVol),
                N(r.BoardLot), N(r.Ceiling), N(r.Floor), N(r.Prev), N(r.IPO), N(r.PChg), N(r.AvgVal5),
                N(r.BuyVol), N(r.PBuyVol), N(r.SellVol), N(r.PSellVol))));
        }

        private static double? Filter(string[] p, int i)
        {
            if (p.Length <= i || p[i].Trim() == "")
            {
                return null;
            }
            return double.Parse(p[i], NumberStyles.Float | NumberStyles.AllowThousands, Invariant);
        }

        private static string N(double Value)
        {
            return Value.ToString(Invariant);
        }

        private static IEnumerable<Day> ReadDays()
        {
            string strPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "market.txt");
            return File.ReadAllLines(strPath).Skip(1).Where(l => l.Trim() != "").Select(l => new Day(l.Split(',')));
        }

        // One line of market.txt:
        // DaysBack,Symbol,DW,BoardLot,IPO,Prev,Last,AvgVol5,TradeVol,AccVol,AvgVal5,BuyVol,SellVol
        private class Day
        {
            public readonly int DaysBack;
            public readonly string Symbol;
            public readonly bool DW;
            public readonly double BoardLot, IPO, Prev, Last, AvgVol5, TradeVol, AccVol, AvgVal5, BuyVol, SellVol;
            public readonly double PCMPR, Chg, PChg, Ceiling, Floor, PBuyVol, PSellVol;

            public Day(string[] f)
            {
                DaysBack = int.Parse(f[0], Invariant);
                Symbol = f[1];
                DW = f[2] == "Y";
                double[] n = f.Skip(3).Select(s => double.Parse(s, Invariant)).ToArray();
                BoardLot = n[0]; IPO = n[1]; Prev = n[2]; Last = n[3]; AvgVol5 = n[4];
                TradeVol = n[5]; AccVol = n[6]; AvgVal5 = n[7]; BuyVol = n[8]; SellVol = n[9];
                PCMPR = Math.Round(TradeVol / AvgVol5 * 100, 2);
                Chg = Math.Round(Last - Prev, 2);
                PChg = Math.Round(Chg / Prev * 100, 2);
                Ceiling = Math.Round(Prev * 1.3, 2);
                Floor = Math.Round(Prev * 0.7, 2);
                PBuyVol = Math.Round(BuyVol / TradeVol * 100, 2);
                PSellVol = Math.Round(SellVol / TradeVol * 100, 2);
            }
        }
    }
}
