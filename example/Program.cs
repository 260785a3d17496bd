// Example host: puts the wcCompareAVGVol control on a form, prints every event it raises and
// loads it. Arguments: [vertical|horizontal] [Useable|Disable|Visable].
using System;
using System.Windows.Forms;
using prjCompareAVGVol;

namespace CompareAVGVolExample
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread, e.g. for drag and drop
        /// and the clipboard.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var oControl = new wcCompareAVGVol { Dock = DockStyle.Fill, KeyAuth = "example" };
            // Only a first argument of "horizontal", in any case, gives Horizontal; any other
            // word, or none, gives Vertical.
            oControl.CompareAvgType = args.Length > 0 && args[0].Equals("horizontal", StringComparison.OrdinalIgnoreCase)
                ? enumCompareAvgType.Horizontal : enumCompareAvgType.Vertical;
            oControl.Permission = new clsPermission
            {
                DisplayAdvanceMode = args.Length > 1 ? (enumPermission)Enum.Parse(typeof(enumPermission), args[1], true) : enumPermission.Useable,
                MaxAvgVal5 = "100000",
                MaxPCMPR = "10000",
                MaxPChg = "30",
                DefaultAvgVal5 = "1",
                DefaultPChg = "",
                DefaultPBuyVol = "",
                DefaultPSellVol = ""
            };

            oControl.Activated += () => Console.WriteLine("Activated");
            oControl.SendErrorMsg += (SubName, ErrorMsg) => Console.WriteLine("SendErrorMsg " + SubName + ": " + ErrorMsg);
            oControl.LoadComplete += (Symbol, TypeSymbol) => Console.WriteLine("LoadComplete " + Symbol + " " + TypeSymbol);
            oControl.OpenWith += Symbol => Console.WriteLine("OpenWith " + Symbol);
            oControl.DoubleClickColumn += (Symbol, Row, Col) => Console.WriteLine("DoubleClickColumn " + Symbol + " " + Row + " " + Col);
            // Color.Name is the colour's name for a named colour and its ARGB in hex for any
            // other.
            oControl.Drag += (Symbol, Color) => Console.WriteLine("Drag " + Symbol + " " + Color.Name);
            oControl.StartGetWs += (Symbol, TypeSymbol) => Console.WriteLine("StartGetWs " + Symbol + " " + TypeSymbol);
            oControl.EnableLoading += () => Console.WriteLine("EnableLoading");
            oControl.DisableLoading += () => Console.WriteLine("DisableLoading");
            oControl.MouseOverColumn += Column => Console.WriteLine("MouseOverColumn " + Column);
            oControl.MouseLeaveColumn += TooltipActive => Console.WriteLine("MouseLeaveColumn " + TooltipActive);
            oControl.ExcludeDWChang += Exclude => Console.WriteLine("ExcludeDWChang " + Exclude);

            var oForm = new Form { Text = "Compare AVG Vol", Width = 1100, Height = 660 };
            oForm.Controls.Add(oControl);
            // Load is raised once, before the form is first shown, so the control loads after it
            // has been added and docked.
            oForm.Load += (sender, e) => oControl.LoadControl();
            Application.Run(oForm);
        }
    }
}
