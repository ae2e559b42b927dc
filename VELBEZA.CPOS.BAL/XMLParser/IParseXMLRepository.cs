/*
 * Declares one parameterless method that returns an XML string asynchronously.
 */
using System.Threading.Tasks;
namespace VELBEZA.CPOS.BAL.XMLParser
{
    public interface IParseXMLRepository
    {
        Task<string> PurchaseOrderXmlStr();
    }
}
