// Pelsaria.ProFI.General.Var: the globals of the accounting modules (Fibu, Kore, Anbu), filled from the database by Int.Fi*/Anbu*.
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.ProFI.General.Var;

/// <summary>Fields (not properties): several are INTO targets or passed with ref/out.</summary>
public static class Statics
{
    // Fibu
    public static fcFi_EinPara FiEinPara = new fcFi_EinPara();
    public static fcFi_Hinweis FiHinweis = new fcFi_Hinweis();
    public static fcFi_GlobalerBeleg FiBuchBeleg = new fcFi_GlobalerBeleg();
    public static fcFi_KtoKennung FiKtoKennung = new fcFi_KtoKennung();
    public static SalNumber gnStapelID = 0;
    // Kore (kr_einstellung, kr_buchparam)
    public static SalDateTime gdtKore_LetzteKalk = SalDateTime.Null;
    public static SalArray<SalString> gsaKore_BuchParam = new SalArray<SalString>("1:5"), gsaKore_ParamColumn = new SalArray<SalString>("1:5"),
        gsaKore_ParamTable = new SalArray<SalString>("1:5"), gsaKore_ParamFirma = new SalArray<SalString>("1:5");
    /// <summary>Number 1..5 of the KoTr column that holds the category, 0 = none.</summary>
    public static SalNumber gbKore_Kategorie = 0;
    public static SalNumber gbKore_MitBeleg = 0, gbKore_MitText = 0, gbKore_MitMenge = 0, gbKore_MitFix = 0, gbKore_Periode13 = 0;
    /// <summary>Booking lines of the global voucher that are already given (KoreVerbucheGlobalenBeleg skips them).</summary>
    public static SalNumber gnKoSatz_Anzahl = 0;
    public static SalArray<SalNumber> gnKoSatz_ZeilenNr = new SalArray<SalNumber>();
    // Anbu (an19_einstellung)
    public static SalDateTime gdtAnbu_LetzteKalk = SalDateTime.Null;
    /// <summary>0 = imputed depreciation from the master data, 1 = normal, 2 = from the AfA plan.</summary>
    public static SalNumber gbAnbu_AfAKalk = 0;
    public static SalNumber gnAnbu_Start = 0, gbAnbu_InEuro = 0, gbAnbu_OptionLeasing = 0;
    public static SalNumber gbAnbu_AfATotal = 0, gbAnbu_VolleDM = 0, gbAnbu_BWGlatt = 0, gbAnbu_WBUpdate = 0,
        gbAnbu_AfABisAbgang = 0, gbAnbu_AbgangAmEnde = 0, gbAnbu_ZugangAmAnfang = 0;
}
