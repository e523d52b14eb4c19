/*
 * Reads the sign-in and sign-out times of a visit query result to tell whether each step has
 * happened.
 */
using LanvoBex.Mobile.Data.Models.Visit;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class SignInOrOutExtension
    {
        /// <summary>
        /// True only when both the result and its SignInTime are present.
        /// </summary>
        public static bool IsAlreadySignIn(SignInQueryRetDto dto)
        {
            if (dto != null)
            {
                if (dto.SignInTime != null)
                {
                    return dto.SignInTime != null;
                }
            }

            return false;
        }


        /// <summary>
        /// A null result counts as already signed out, while a result without SignOutTime counts as
        /// not signed out.
        /// </summary>
        public static bool IsAlreadySignOut(SignInQueryRetDto dto)
        {
            if (dto != null)
            {
                if (dto.SignOutTime != null)
                {
                    return dto.SignOutTime != null;
                }

                return false;
            }

            return true;
        }
    }
}
