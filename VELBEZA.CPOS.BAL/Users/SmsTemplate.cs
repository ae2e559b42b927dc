/*
 * Plain data holder for sending one SMS: the provider endpoint and credentials, the template
 * identifiers and key, the message text and the recipient number.
 */
namespace VELBEZA.CPOS.BAL.Users
{
    public class SmsTemplate
    {
        public string SMSAPI { get; set; }
        public string ClientId { get; set; }
        public string SenderId { get; set; }
        public int SMSProviderId { get; set; }
        public string TemplateKey { get; set; }
        public string DTL_TemplateId { get; set; }
        public string TemplateId { get; set; }
        public string Message { get; set; }
        public string MobileNo { get; set; }
    }
}
