// Pelsaria.ProFI.Basis.Int, report part: RS* hand the records on to the runtime's report engine (Pelsaria.PPJ.Runtime.Report), which writes them to a text file.
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.ProFI.Basis
{
    public partial class Int
    {
        /// <summary>Opens the report sFile/sReportID; returns its number (0: not possible).</summary>
        public static SalNumber RSOpen(SalString sFile, SalString sReportID) => Report.Open(sFile, sReportID);
        public static bool RSAddRecord(SalNumber nRep, clsRSDataRecord rec) => Report.Get(nRep)?.Add(rec.Zeile()) ?? false;
        /// <summary>Shows the report in a window; returns that window.</summary>
        public static SalWindowHandle RSView(SalNumber nRep, SalString sName, Control owner)
        {
            var r = Report.Get(nRep); if (r == null) return SalWindowHandle.Null;
            return r.View(sName, owner);
        }
        /// <summary>"Prints" the report: writes it to its text file.</summary>
        public static bool RSPrint(SalNumber nRep, SalString sName) => Report.Get(nRep)?.Write(sName) != null;
        public static void RSClose(SalNumber nRep) => Report.Close(nRep);
        /// <summary>Name of the module for report headers.</summary>
        public static SalString RsModulBezeichnungX() => "ProFI " + (string)Var.Statics.PRODUKT_Name;
    }
}
