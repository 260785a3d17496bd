using System.Collections.Generic;

namespace prjCompareAVGVol
{
    /// <summary>
    /// The symbols of the last reply, in the order of the reply and by name.
    /// </summary>
    public class clsListOfSymbols
    {
        public List<clsSymbol> Symbols = new List<clsSymbol>();
        public Dictionary<string, clsSymbol> dictSymbols = new Dictionary<string, clsSymbol>();
    }
}
