/*
 * Enumerates summation types, each pinned to an explicit integer from 0 to 7.
 */
namespace melbenor
{
    internal enum SummationType
    {
        FirmaICO = 0,
        FirmaCislo = 1,
        Zakazka = 2,
        Stredisko = 3,
        Cinnost = 4,
        Doklad = 5,
        Modul = 6,
        DatumVyst = 7
    }
}
