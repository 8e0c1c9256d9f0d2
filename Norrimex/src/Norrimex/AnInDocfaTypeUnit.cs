/*
 * Sixteen unit categories numbered 1 to 16, so no member is zero, and a default-initialised field
 * of this type holds an unnamed value.
 */
namespace Norrimex
{
    public enum AnInDocfaTypeUnit
    {
        ABPrincipali = 1,
        ABDiretti = 2,
        ABDiretti2 = 3,
        ABIndiretti = 4,
        ABIndirettiNON = 5,
        ABEsclusive = 6,
        ABEsclusiveNON = 7,
        ABScoperte = 8,
        ABScoperte2 = 9,
        CPrincipali = 10,
        CDiretti = 11,
        CInDiretti = 12,
        CIndirettiNON = 13,
        CEsclusive = 14,
        CEsclusiveNON = 15,
        CScoperte = 16
    }
}
