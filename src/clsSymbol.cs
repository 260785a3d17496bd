namespace prjCompareAVGVol
{
    /// <summary>
    /// One record of the service's reply, in the order ws_ReturnValueCompleted reads it.
    /// </summary>
    public class clsSymbol
    {
        public int No;
        public string Symbol = "";
        public double AvgVol5;
        public double TradeVol;
        public double PCMPR;
        public double Last;
        public double Chg;
        public double AccVol;
        public int BoardLot;
        public double Ceiling;
        public double Floor;
        public double Prev;
        public double IPO;
        public double PChg;
        public double AvgVal5;
        public double BuyVol;
        public double PBuyVol;
        public double SellVol;
        public double PSellVol;
    }
}
