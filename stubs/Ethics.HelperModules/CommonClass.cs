// Stand-in for the maker's Ethics.HelperModules.CommonClass (not available): the API's response envelope and the SMS gateway settings.
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Ethics.Communication.SMS;
using Newtonsoft.Json;

namespace Ethics.HelperModules.CommonClass
{
    public class ApiResponse
    {
        public bool? Status { get; set; }
        public string message { get; set; }
        public object Data { get; set; }
        public string ControlId { get; set; }
    }

    /// <summary>Host of shared enumerations (imported with using static; no member is used yet).</summary>
    public static class CommonEnumerator
    {
    }

    /// <summary>Kind of generated code.</summary>
    public enum SMSType
    {
        AlphaNumric
    }

    /// <summary>A row of the SMSApiConfig table: the gateway address, its query string format and the OTP lock-out settings.</summary>
    public class SMSApiConfig
    {
        private static readonly HttpClient client = new HttpClient();
        private const string AlphaNumericCharacters = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";

        public string ApiURL { get; set; }
        /// <summary>Format of the query string: {0} user parameter name, {1} user name, {2} password parameter name, {3} password, {4} mobile number, {5} message.</summary>
        public string QueryString { get; set; }
        public string UserParamValue { get; set; }
        public string UserName { get; set; }
        public string PasswordParamValue { get; set; }
        public string Password { get; set; }
        public bool? IsSMSEnable { get; set; }
        public int OTPAccessFailedCount { get; set; }
        public int LockUserMinute { get; set; }

        public bool IsValidSMSConfig
        {
            get { return IsSMSEnable == true && !string.IsNullOrEmpty(ApiURL); }
        }

        /// <summary>A random code of that length.</summary>
        public string GeneratePassword(int length, SMSType type)
        {
            var bytes = new byte[length];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            var chars = new char[length];
            for (int i = 0; i < length; i++)
                chars[i] = AlphaNumericCharacters[bytes[i] % AlphaNumericCharacters.Length];
            return new string(chars);
        }

        /// <summary>Calls the gateway (ApiURL followed by the formatted QueryString) and reads its JSON answer.</summary>
        public async Task<SmsResponse> SendSMSNew(string mobileNo, string message)
        {
            var queryString = string.Format(QueryString ?? string.Empty, UserParamValue, UserName, PasswordParamValue, Password,
                Uri.EscapeDataString(mobileNo), Uri.EscapeDataString(message));
            using (var answer = await client.GetAsync(ApiURL + queryString))
                return JsonConvert.DeserializeObject<SmsResponse>(await answer.Content.ReadAsStringAsync());
        }
    }
}
