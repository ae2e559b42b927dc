/*
 * Handles OTP login checks for users in AspNetUsers by passing Dapper DynamicParameters to query
 * helpers inherited from SyncRepository. ValidateForgetPasswordRequest finds the user by name and
 * builds an OTP. It passes the OTP with the mobile number to the USP_SMSTemplate procedure, then
 * sends the returned message by SMS. ValidateUserOTP compares a submitted OTP with the stored one:
 * a match clears it, while a mismatch counts the failure and stamps LockoutEndDateUtc. IsValidUser
 * turns that count and stamp into a temporary lock. Results are written into the inherited
 * response object, which these methods both read and replace.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using Dapper;
using Ethics.Communication.Core;
using Ethics.Communication.SMS;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.ExtensionMethods;
using Ethics.HelperModules.Logging;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using VELBEZA.CPOS.BAL.Configuration;

namespace VELBEZA.CPOS.BAL.Users
{
    public class UserMasterRepositories : SyncRepository
    {
        /// <summary>
        /// Set from the session's UserId when a unit of work and session exist; otherwise it stays
        /// 0.
        /// </summary>
        private int UserId = 0;

        public UserMasterRepositories(UnitOfWork _sync) : base(_sync)
        {
            if (UOW != null)
            {
                if (UOW.session != null)
                    UserId = Convert.ToInt32(UOW.session.UserId);
            }
        }

        /// <summary>
        /// Sets Status false with a message when the user is missing, inactive, has no phone number
        /// or is still locked; if every check passes, the shared response is returned as is, so
        /// Status keeps whatever value it already held.
        /// </summary>
        private ApiResponse IsValidUser(AspNetUser user)
        {
            if (user == null || user.IsActive != true)
            {
                response.message = user != null ? "User is not active" : "User not Found";
                response.Status = false;
            }
            else if (string.IsNullOrEmpty(user.PhoneNumber))
            {
                response.message = "Mobile Number Not Found.";
                response.Status = false;
            }
            else if (user.LockoutEndDateUtc != null && user.OTPAccessFailedCount >= UOW.EmailSms.SMSConfig.OTPAccessFailedCount)
            {
                // LockoutEndDateUtc holds the time of the last failed OTP, stamped by
                // ValidateUserOTP, so the lock runs from it: with LockUserMinute 15 and a failure
                // 10 minutes ago, 10 < 15 keeps the user locked, and after 15 minutes the check
                // passes.
                TimeSpan time = DateTime.Now - (DateTime)user.LockoutEndDateUtc;
                int minute = (int)time.TotalMinutes;
                if (minute < UOW.EmailSms.SMSConfig.LockUserMinute)
                {
                    response.message = string.Format("You are locked for {0} Minute.", UOW.EmailSms.SMSConfig.LockUserMinute);
                    response.Status = false;
                }
            }
            return response;
        }

        public async Task<AspNetUser> GetUserByUserName(string userName)
        {
            // Selects the fields that IsValidUser and the OTP checks use; yields null when no row
            // has this user name.
            var user = await FirstOrDefaultQueryAsync<AspNetUser>("SELECT UserId,UserName,IsActive,LockoutEndDateUtc,AccessFailedCount,OTPAccessFailedCount,Id,PhoneNumber,IsActive,OTP,OTPGenerateTime from AspNetUsers WHERE UserName=@UserName", getParam(userName));
            return user;
        }

        public async Task<ApiResponse> ValidateForgetPasswordRequest(string userName)
        {
            // An empty user name skips all work and returns the response unchanged.
            if (!string.IsNullOrEmpty(userName))
            {
                var user = await GetUserByUserName(userName);
                if (user != null && !string.IsNullOrEmpty(user.PhoneNumber))
                {
                    var MobileNo = user.PhoneNumber;
                    // Keeps only the last ten characters, so a 12-character number with a country
                    // prefix drops its first two; numbers of ten or fewer pass unchanged.
                    if (MobileNo.Length > 10)
                    {
                        int lenght = 0;
                        lenght = Math.Min(10, MobileNo.Length);
                        MobileNo = MobileNo.Substring(MobileNo.Length - lenght);
                    }
                    // The user name set as OTPTestMobileNo gets a fixed OTP; every other user gets
                    // one from GenerateOTPRandomNo(6).
                    var OTP = (userName.Trim() == Config<string>.ReadKey("OTPTestMobileNo")) ? "<TEST_OTP>" : CommonExtensions.GenerateOTPRandomNo(6);
                    var param = new DynamicParameters();
                    param.Add("@status", "GetSMSTemplateByKey");
                    param.Add("@smstemplatekey", "LoginOTP");
                    param.Add("@mobileno", MobileNo);
                    param.Add("@otp", OTP);

                    ApiResponse spResp = new ApiResponse();
                    // The LoginOTP template key selects the template, and the procedure receives
                    // the mobile number and OTP; it returns the recipient number, message text and
                    // SMS API used below, and no row leaves the response untouched.
                    spResp.Data = await FirstOrDefaultQueryAsync<SmsTemplate>("EXEC [USP_SMSTemplate] @Status = @status, @SMSTemplateKey = @smstemplatekey, @MobileNo = @mobileno, @OTP = @otp"
                        , param);

                    SmsTemplate lstSmsTemplate = (SmsTemplate)spResp.Data;
                    var sms = new SendSMS();

                    if (lstSmsTemplate != null)
                    {
                        // Writes the template's SMS API into the static
                        // ComminucationConfiguration.SMSConfig before sending; being static, the
                        // value also stays in place for later callers.
                        ComminucationConfiguration.SMSConfig.SMSApi = lstSmsTemplate.SMSAPI;
                        var request = new SmsRequest()
                        {
                            ClientId = 2,
                            MobileNo = lstSmsTemplate.MobileNo,
                            Message = lstSmsTemplate.Message
                        };

                        var smsResp = await sms.SendAsync(request);
                        // A fresh response replaces the shared one for the send result; Status is
                        // only set explicitly on the failure paths below.
                        response = new ApiResponse();
                        response.Data = smsResp.Data;
                        response.message = Convert.ToString(smsResp.ErrorDescription);

                        if (smsResp.Data != null && smsResp.Data.Count > 0)
                        {
                            // Success needs a non-empty MessageId in the first result entry; the
                            // message then shows only the number's last four characters, so the
                            // number must be at least four long.
                            if (!string.IsNullOrEmpty(smsResp.Data[0].MessageId))
                            {
                                Logger.Log("Send SMS JOBID:" + smsResp.Data[0].MessageId.ToString(), LogType.Info);
                                response.message = string.Format("Location Save SMS sent to Mobile No 4 digit of Mobile No ******{0}."
                                    , MobileNo.Substring(MobileNo.Length - 4, 4));
                            }
                            else
                            {
                                response.Status = false;
                                response.message = "Something went wrong";
                                Logger.Log(JsonConvert.SerializeObject(smsResp), LogType.Exception);
                                Logger.Log("SMS Response failed", LogType.Exception);
                            }
                        }
                        else
                        {
                            response.Status = false;
                            response.message = "Something went wrong";
                            Logger.Log(JsonConvert.SerializeObject(smsResp), LogType.Exception);
                            Logger.Log("SMS Response failed", LogType.Exception);
                        }
                    }
                }
                else
                {
                    // Reached when no user has this name or the user has no phone number; the
                    // response is marked as failed.
                    Logger.Log("SMS Configuration not found", LogType.Exception);
                    this.response.Status = false;
                    this.response.message = "Something went wrong";
                }
            }
            return this.response;
        }

        public async Task<ApiResponse> ValidateUserOTP(AspNetUser userOtp)
        {

            var user = await GetUserByUserName(userOtp.UserName);

            // if User exist 
            response = IsValidUser(user);
            if (response.Status == true)
            {
                // Accepts only a non-empty stored OTP that equals the submitted one and was
                // generated under 30 minutes ago: generated at 10:00, it is accepted until just
                // before 10:30. A null OTPGenerateTime makes the comparison false.
                if (!string.IsNullOrEmpty(user.OTP) && userOtp.OTP == user.OTP && user.OTPGenerateTime?.AddMinutes(30) > DateTime.Now)
                {
                    var param = getParam(user.UserId);
                    // Clearing the OTP, failure count and generation time makes this OTP unusable
                    // a second time and resets the lock counter.
                    await SqlQueryCRUDAsync("UPDATE AspNetUsers SET OTP = NULL,OTPAccessFailedCount=NULL, OTPGenerateTime=NULL WHERE UserId=@UserId", param);

                    // The result data is the user's Id, not the numeric UserId.
                    response.Data = user.Id;
                    response.message = "OTP Verified successfully.";
                }
                else
                {
                    var param = getParam(user.UserId);
                    // A null failure count counts as 0, so the first failure stores 1;
                    // LockoutEndDateUtc gets the current time, from which IsValidUser times the
                    // lock.
                    param.Add("@OTPAccessFailedCount", (user.OTPAccessFailedCount ?? 0) + 1);
                    await SqlQueryCRUDAsync(" UPDATE AspNetUsers SET OTPAccessFailedCount = @OTPAccessFailedCount,LockoutEndDateUtc = GETDATE() WHERE UserId=@UserId; ", param);

                    response.Status = false;
                    response.message = "Please Enter Valid OTP!";
                }
            }
            return response;
        }

        private DynamicParameters getParam(Int64 userId)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@UserId", userId);
            return param;
        }

        private DynamicParameters getParam(string userName)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@UserName", userName);
            return param;
        }
    }
}
