#region Using Directives

using System;
using System.Security.Claims;
using System.Web.Http;

#endregion

namespace VELBEZA.CPOS.API.Controllers
{
    /// <summary>
    /// Base of the API controllers
    /// </summary>
    public abstract class BaseApiController : ApiController
    {
        /// <summary>
        /// The authenticated user's id
        /// </summary>
        protected int UserId
        {
            // Gives 0 when there is no claims principal or no NameIdentifier claim, because
            // Convert.ToInt32 of a null string is 0. A non-numeric value throws.
            get { return Convert.ToInt32((User as ClaimsPrincipal)?.FindFirst(ClaimTypes.NameIdentifier)?.Value); }
        }
    }
}
