/*
 * Exposes three authorized Web API endpoints under one route prefix, each forwarding its input to
 * the injected purchase-order approval repository and returning that result as 200 OK. Each action
 * awaits a single repository call. Any exception is logged with the DB log type and turned into a
 * 400 response with a fixed message, so callers never see exception details. The save action also
 * passes the caller's UserId from the base controller.
 */
#region Using Directives

using System;
using System.Threading.Tasks;
using System.Web.Http;
using VELBEZA.CPOS.BAL.PurchaseOrderApporoval;
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules.Logging;

#endregion

namespace VELBEZA.CPOS.API.Controllers
{
    /// <summary>
    /// To get purchase order details, alternate products and save purchase order item details
    /// </summary>
    [RoutePrefix("api/purchaseorderapporoval")]
    [Authorize]
    public class PurchaseOrderApporovalController : BaseApiController
    {
        #region Private variable.

        /// <summary>
        /// Assigned only in the constructor and shared by all three actions.
        /// </summary>
        private readonly IPurchaseOrderApporovalRepository _repository = null;

        #endregion
        #region Public Constructor
        public PurchaseOrderApporovalController(IPurchaseOrderApporovalRepository purchaseOrderApporovalRepository)
        {
            //Note: Instance already created on Bootstraper
            _repository = purchaseOrderApporovalRepository;
        }
        #endregion

        #region HTTP POST

        /// <summary>
        /// For GetPoDetailById
        /// </summary>
        /// <param name="poKey"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("getpodetailbyid")]
        public async Task<IHttpActionResult> GetPoDetailById(decimal poKey)
        {
            // Exceptions thrown while awaiting the repository land in the catch below instead of
            // surfacing as a 500.
            try
            {
                // poKey is a simple type on a GET action, so Web API binds it from the query
                // string.
                var result = await _repository.GetPoDetailById(poKey);

                return Ok(result);
            }
            catch (Exception ex)
            {
                // The exception is logged on the server before replying, because the response body
                // carries only the fixed text.
                Logger.Log(ex, LogType.DB);
                return BadRequest("Something went wrong");
            }
        }


        /// <summary>
        /// For GetAlterProduct
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("getalterproduct")]
        public async Task<IHttpActionResult> GetAlterProduct(clsPurchaseOrderItem obj)
        {
            try
            {
                // obj is a complex type, so Web API binds it from the request body.
                var result = await _repository.GetAlterProduct(obj);

                return Ok(result);
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.DB);
                return BadRequest("Something went wrong");
            }
        }


        [HttpPost]
        [Route("savepoitemdetails")]
        public async Task<IHttpActionResult> savepoitemdetails(clsPurchaseOrderApporoval obj)
        {
            try
            {
                // UserId comes from the base controller, which ties the saved item details to the
                // authenticated caller.
                var results = await _repository.SavePoItemDetails(obj, UserId);

                return Ok(results);
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.DB);
                return BadRequest("Something went wrong");
            }
        }

        #endregion
        
    }
}
