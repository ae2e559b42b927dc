/*
 * Sends a one-time password by SMS. The constructor records the session's user id. SendSMS loads
 * the SMS API settings from the SMSApiConfig table, builds an OTP message, sends it through those
 * settings and reports the outcome in response. The SMSConfig property lazily caches the same row,
 * and SendSMS refreshes that row before each send.
 */
using SELSALIN.CPOS.BAL.Core;
using Ethics.HelperModules.CommonClass;
using System;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules.Logging;

namespace VELBEZA.CPOS.BAL.Common
{
    public class EmailSmsRepositories : SyncRepository
    {
        int UserId = 0;
        SMSApiConfig _SMSConfig = null;

        public EmailSmsRepositories(SELSALIN.CPOS.BAL.Core.UnitFactory.UnitOfWork _sync)
            : base(_sync)
        {
            if (this.UOW != null && this.UOW.session != null)
            {
                // Without a unit of work or a session, UserId stays 0.
                UserId = Convert.ToInt32(this.UOW.session.UserId);
            }
        }
        internal SMSApiConfig SMSConfig {
            get {
                if(_SMSConfig==null)
                {
                    // The first read blocks on the async query and later reads return the cached
                    // row; if the table has no row the field stays null, so the next read queries
                    // again.
                    _SMSConfig = FirstOrDefaultQueryAsync<SMSApiConfig>("SELECT * FROM SMSApiConfig",null).Result;
                }
                return _SMSConfig;
            }
        }

        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> SendSMS(string MobileNo, SMSType typeOfRequest)
        {

            // Reloads the row on every call, so SMSConfig below returns this fresh copy and not an
            // older cached one.
            _SMSConfig = await FirstOrDefaultQueryAsync<SMSApiConfig>("SELECT * FROM SMSApiConfig", null);
            if (_SMSConfig != null && SMSConfig.IsValidSMSConfig && !string.IsNullOrEmpty(MobileNo))
            {
                string password = SMSConfig.GeneratePassword(6, typeOfRequest);
                var strmessage = "Your one time password(OTP)to reset password is " + password + ". Please enter OTP to proceed. Team Northwind Pharmacy Services";

                var rspns = await SMSConfig.SendSMSNew(MobileNo, strmessage);
                if (rspns != null)
                {
                    // Only a reply whose Data holds at least one item counts as sent; the
                    // generated password is then handed back in response.Data.
                    if (rspns.Data != null && rspns.Data.Count > 0)
                    {
                        response.Data = password;
                        // MobileNo needs at least four characters here; for example "9876543210"
                        // is shown as ******3210.
                        response.message = string.Format("Sending OTP with last 4 digit of Mobile No ******{0}. OTP is valid till 1 Hr.", MobileNo.Substring(MobileNo.Length - 4, 4));

                    }
                    else
                    {
                        response.Status = false;
                        response.message = "Something went wrong";
                    }
                }
                else
                {
                    response.Status = false;
                    response.message = "Something went wrong";
                }
            }
            else
            {
                // Also reached when MobileNo is null or empty or the config is invalid, though the
                // log text names only a missing configuration.
                Logger.Log("SMS Configuration not found", LogType.Error);
                response.Status = false;
                response.message = "Something went wrong";
            }

            return response;
        }
    }
}
