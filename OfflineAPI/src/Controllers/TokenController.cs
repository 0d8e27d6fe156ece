using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using APP_BLL;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;

namespace OfflineAPI.Controllers
{
    /// <summary>
    /// Issues the bearer token that the [Authorize] routes ask for. Callers (the sync service, the
    /// API's own GetPAMAPIToken twin, GartaTro.APIClient) post the form username=b64&amp;password=b64&amp;
    /// grant_type=password, URL-encoded or not, and not always labelled as a form.
    /// </summary>
    [ApiController]
    [AllowAnonymous]
    public class TokenController : ControllerBase
    {
        private const int ExpiresInSeconds = 86400;

        private readonly TokenValidationParameters _validation;
        private readonly MultiTabDataBLL _multiTabDataBLL = new MultiTabDataBLL();

        public TokenController(IOptionsMonitor<JwtBearerOptions> jwtOptions)
        {
            _validation = jwtOptions.Get("Bearer").TokenValidationParameters;
        }

        [HttpPost]
        [Route("sellerixToken")]
        public async Task<IActionResult> SellerixToken()
        {
            string body;
            using (StreamReader reader = new StreamReader(Request.Body, Encoding.UTF8))
            {
                body = await reader.ReadToEndAsync();
            }
            Dictionary<string, StringValues> form = QueryHelpers.ParseQuery(body);
            if (!form.TryGetValue("grant_type", out StringValues grantType) || grantType != "password")
            {
                return BadRequest(new { error = "unsupported_grant_type" });
            }
            string userName = FromBase64(form.GetValueOrDefault("username"));
            string password = FromBase64(form.GetValueOrDefault("password"));
            if (string.IsNullOrEmpty(userName) || password == null || !_multiTabDataBLL.CheckApiUser(userName, password))
            {
                return BadRequest(new { error = "invalid_grant", error_description = "The user name or password is incorrect." });
            }

            string token = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
            {
                Issuer = _validation.ValidIssuer,
                Audience = _validation.ValidAudience,
                Subject = new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, userName) }),
                Expires = DateTime.UtcNow.AddSeconds(ExpiresInSeconds),
                SigningCredentials = new SigningCredentials(_validation.IssuerSigningKey, SecurityAlgorithms.HmacSha256)
            });
            return Ok(new { access_token = token, token_type = "bearer", expires_in = ExpiresInSeconds });
        }

        /// <summary>
        /// Base64 text of UTF-8; a '+' that came unencoded was read as a space. Null when not Base64.
        /// </summary>
        private static string FromBase64(string value)
        {
            try
            {
                return value == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(value.Replace(' ', '+')));
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
