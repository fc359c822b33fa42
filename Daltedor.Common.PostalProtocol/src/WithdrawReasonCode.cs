/*
 * Reasons given for withdrawing, numbered 1 through 30 without gaps; 0 has no name, so an unset
 * field matches no reason.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;
    
    [Serializable()]
    public enum WithdrawReasonCode
    {
        
        eREASON_DIFFICULT_CONNECTING = 1,
        
        eREASON_INCOMPATIBILITY = 2,
        
        eREASON_NO_MAIL_VOLUMES = 3,
        
        eREASON_NO_WINDOWED_SUPPORT = 4,
        
        eREASON_POOR_CUSTOMER_SUPPORT = 5,
        
        eREASON_REQUIRES_ADDRESS_STAMP = 6,
        
        eREASON_TOO_EXPENSIVE = 7,
        
        eREASON_LOST_POSTAGE = 8,
        
        eREASON_24_HOUR_EXP = 9,
        
        eREASON_ADD_MATCH_ISSUE = 10,
        
        eREASON_CRASH_COMPUTER = 11,
        
        eREASON_PRE_ADDRESS_SUPPORT = 12,
        
        eREASON_VAR_ENV_SIZE = 13,
        
        /// <summary>
        /// From here on several codes read like earlier ones, such as NO_WIN_SUPPORT at 14 beside
        /// NO_WINDOWED_SUPPORT at 4, and POOR_SUPPORT at 24 beside POOR_CUSTOMER_SUPPORT at 5. They
        /// are distinct values and are never merged here, so a lookup by value must treat each one
        /// on its own.
        /// </summary>
        eREASON_NO_WIN_SUPPORT = 14,
        
        eREASON_LOW_VOL = 15,
        
        eREASON_MOVED = 16,
        
        eREASON_STAMP_ADDRESS = 17,
        
        eREASON_RATE_SUPPORT = 18,
        
        eREASON_BULK_SUPPORT = 19,
        
        eREASON_INTER_MAIL_SUPPORT = 20,
        
        eREASON_SERVICE_NOT_NEEDED = 21,
        
        eREASON_CONNECTION_ISSUES = 22,
        
        eREASON_USERNAME_ISSUES = 23,
        
        eREASON_POOR_SUPPORT = 24,
        
        eREASON_PRINTER_ISSUES = 25,
        
        eREASON_MULTIPLE_ACCOUNTS = 26,
        
        eREASON_SOFTWARE_INCOMPATIBILTY = 27,
        
        eREASON_HIGH_COST = 28,
        
        eREASON_LOST_POSTAGE_MISTAKES = 29,
        
        /// <summary>
        /// TOO_MUCH_TIME is the last reason, at 30, so a new reason takes 31.
        /// </summary>
        eREASON_TOO_MUCH_TIME = 30,
    }
}
