/*
 * Maps each of the 27 Brazilian federative unit abbreviations to a fixed numeric code, so a cast
 * yields that code; for example, (int)EstadosEnum.SP is 35.
 */
namespace DalneBex.Enumerados
{
    public enum EstadosEnum
    {
        AC = 12,
        AL = 27,
        AP = 16,
        AM = 13,
        BA = 29,
        CE = 23,
        DF = 53,
        ES = 32,
        GO = 52,
        MA = 21,
        MT = 51,
        MS = 50,
        MG = 31,
        PA = 15,
        PB = 25,
        PR = 41,
        PE = 26,
        PI = 22,
        RJ = 33,
        RN = 24,
        RS = 43,
        RO = 11,
        RR = 14,
        SC = 42,
        SP = 35,
        SE = 28,
        TO = 17
    }
}
