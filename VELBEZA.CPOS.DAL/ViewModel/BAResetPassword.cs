/*
 * Carries a password reset by mobile number and OTP. Validation needs a new password of 6 to 100
 * characters and reports a short one as "The New password must be at least 6 characters long."
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class BAResetPassword
    {
        public string MobileNo { get; set; }
        public int OTP { get; set; }

        [Required]
        [StringLength(100, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 6)]
        [DataType(DataType.Password)]
        [Display(Name = "New password")]
        public string Password { get; set; }
        public DateTime OTPGenTime { get; set; }
    }

    public class Base64Data
    {
        public string Base64string { get; set; }
    }
}
