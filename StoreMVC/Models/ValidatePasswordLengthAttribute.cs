/*
 * A data-annotations check for password properties whose minimum and message both come from the
 * membership provider's MinRequiredPasswordLength.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Security;

namespace StoreMVC.Models
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ValidatePasswordLengthAttribute : ValidationAttribute
    {
        public ValidatePasswordLengthAttribute()
            : base("'{0}' must be at least {1} characters long.")
        {
        }

        public override string FormatErrorMessage(string name)
        {
            return String.Format(ErrorMessageString, name, Membership.MinRequiredPasswordLength);
        }

        public override bool IsValid(object value)
        {
            var password = value as string;
            // Null passes this check. With a minimum of 6, "short" (5 characters) fails.
            return password == null || password.Length >= Membership.MinRequiredPasswordLength;
        }
    }
}
