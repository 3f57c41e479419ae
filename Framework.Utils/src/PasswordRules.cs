/*
 * Bit flags for password rules. MixedCase is 6, and All is 15, which combines every single rule.
 */
using System;

namespace Framework.Utils
{
    [Flags]
    public enum PasswordRules
    {
        None = 0,
        Digit = 1,
        UpperCase = 2,
        LowerCase = 4,
        MixedCase = UpperCase | LowerCase,
        SpecialChar = 8,
        All = Digit | UpperCase | LowerCase | SpecialChar
    }
}
