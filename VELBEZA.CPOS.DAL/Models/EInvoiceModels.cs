/*
 * Four e-invoice and e-way bill model classes that declare no members.
 */
namespace VELBEZA.CPOS.DAL.Models
{
    public class Desc
    {
    }

    public class EwbDtls
    {
    }

    public class eInvoiceTokenRequestData
    {
    }

    public class eInvoiceTokenResponseData
    {
    }
}
