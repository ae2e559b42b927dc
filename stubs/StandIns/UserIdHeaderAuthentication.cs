// Stand-in for the product's token sign-in service, which is not here: a request that names its user id in the
// X-User-Id header is authenticated as that user; any other request stays anonymous, so [Authorize] answers 401.
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace StandIns.Authentication
{
    public class UserIdHeaderAuthenticationHandler : DelegatingHandler
    {
        public const string HeaderName = "X-User-Id";

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            int userId;
            if (request.Headers.TryGetValues(HeaderName, out var values) && int.TryParse(string.Join("", values), out userId))
            {
                var identity = new ClaimsIdentity(new[] { new Claim(ClaimTypes.NameIdentifier, userId.ToString()), new Claim(ClaimTypes.Name, userId.ToString()) }, HeaderName);
                request.GetRequestContext().Principal = new ClaimsPrincipal(identity);
            }
            return base.SendAsync(request, cancellationToken);
        }
    }
}
