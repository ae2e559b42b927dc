/*
 * Names five firm types, each pinned to an explicit integer from 43 to 47.
 */
namespace VELBEZA.CPOS.DAL.Extension
{
    public enum Firmtype
    {
        SolepSoleProprietorship = 43,
        PartnershipFirm = 44,
        Company2013 = 45,
        Company1956 = 46,
        LimitedLiabilityPartnership = 47,
    }
}
