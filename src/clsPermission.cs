namespace prjCompareAVGVol
{
    /// <summary>
    /// What the host lets the user do with the filter strip, with the maxima and defaults of
    /// the filters (numbers as text, AvgVal5 in M฿).
    /// </summary>
    public class clsPermission
    {
        public enumPermission DisplayAdvanceMode = enumPermission.Visable;
        public string MaxAvgVal5 = "";
        public string MaxPCMPR = "";
        public string MaxPChg = "";
        public string DefaultAvgVal5 = "";
        public string DefaultPChg = "";
        public string DefaultPBuyVol = "";
        public string DefaultPSellVol = "";
    }
}
