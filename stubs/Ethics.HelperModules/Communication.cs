// Stand-in for the maker's Ethics.Communication library (not available): posts SMS requests to the configured gateway.
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Ethics.Communication.Core;
using Newtonsoft.Json;

namespace Ethics.Communication.Core
{
    public class SMSConfiguration
    {
        /// <summary>Address of the SMS gateway.</summary>
        public string SMSApi { get; set; }
    }

    public static class ComminucationConfiguration
    {
        private static readonly SMSConfiguration smsConfig = new SMSConfiguration();

        public static SMSConfiguration SMSConfig
        {
            get { return smsConfig; }
        }
    }
}

namespace Ethics.Communication.SMS
{
    public class SmsRequest
    {
        public int ClientId { get; set; }
        public string MobileNo { get; set; }
        public string Message { get; set; }
    }

    public class SmsResponseData
    {
        public string MessageId { get; set; }
    }

    /// <summary>The gateway's answer.</summary>
    public class SmsResponse
    {
        public List<SmsResponseData> Data { get; set; }
        public object ErrorDescription { get; set; }
    }

    public class SendSMS
    {
        private static readonly HttpClient client = new HttpClient();

        /// <summary>Posts the request as JSON to ComminucationConfiguration.SMSConfig.SMSApi and reads the gateway's JSON answer.</summary>
        public async Task<SmsResponse> SendAsync(SmsRequest request)
        {
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            using (var answer = await client.PostAsync(ComminucationConfiguration.SMSConfig.SMSApi, content))
                return JsonConvert.DeserializeObject<SmsResponse>(await answer.Content.ReadAsStringAsync());
        }
    }
}
