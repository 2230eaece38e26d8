/*
 * Defines the contract that pluggable authentication modules implement, along with the shared
 * input keys and result types. Each module reports a name and a description. It can optionally
 * take a configuration path through init. It then answers auth calls, which take a dictionary of
 * string-array values and return an AuthCode plus log lines through an out parameter. AuthCode
 * wraps a CLDAPReturnCode with an optional extended code, policy value and message.
 */
using System;
using System.Collections.Generic;

namespace Solbetec.AuthModules
{
    public abstract class IDranolinAuthSrvMModule
    {
        public abstract String getName();
        public abstract String getDescription();

        /// <summary>
        /// The default does nothing, so modules that need no configuration don't have to override
        /// it.
        /// </summary>
        public virtual void init(String configPath)
        {

        }

        /// <summary>
        /// Each key, such as the ValueNames constants, maps to an array, so one key can carry
        /// several entries. Because logMessages is an out parameter, implementations must assign it
        /// on every return path.
        /// </summary>
        public abstract AuthCode auth(Dictionary<String, String[]> values, out String[] logMessages);
    }

    /// <summary>
    /// Holds the key strings used in the values dictionary passed to auth.
    /// </summary>
    public class ValueNames
    {
        public const String authModule = "authModule";
        public const String user = "user";
        public const String password = "password";
        public const String newPassword = "newPassword";
        public const String authUser = "authUser";
        public const String authPassword = "authPassword";
        public const String authNewPassword = "authNewPassword";
        public const String groups = "groups";
        public const String clientCertificate = "clientCertificate";
        public const String authDomain = "authDomain";
        public const String userAttributeRequest = "userAttributeRequest";
        public const String workstation = "workstation";
        public const String proxyServer = "proxyServer";
    }

    public enum CLDAPReturnCode : int
    {
        CLDAPReturnCode_SUCCESS = 0,
        CLDAPReturnCode_ERROR = 1,
        CLDAPReturnCode_WRONG_PWD = 2,
        CLDAPReturnCode_PWD_EXPIRED = 3,
        CLDAPReturnCode_PWD_POLICY_VIOLATION = 4,
        CLDAPReturnCode_USERID_REVOKED = 5,
        CLDAPReturnCode_USERID_UNDEFINED = 6,
        CLDAPReturnCode_NO_SUCH_OBJECT = 7,
        CLDAPReturnCode_WRONG_VERSION = 17,
        CLDAPReturnCode_MISSING_DATA = 18,
        CLDAPReturnCode_UNSUPPORTED = 19,
        CLDAPReturnCode_NO_UNIQUE_USER = 20,
        CLDAPReturnCode_CERT_MAPPING_FAILED = 21,
        CLDAPReturnCode_SMARTCARD_PIN_WRONG = 22,
        CLDAPReturnCode_SMARTCARD_BLOCKED = 23,
        CLDAPReturnCode_COM_ERROR = 26,
        CLDAPReturnCode_IETF_WARN_EXPIRE = 32,
        CLDAPReturnCode_IETF_WARN_GRACE = 33,
        /// <summary>
        /// IETF_ERROR_START and IETF_ERROR_EXPIRED both equal 48, so formatting the value 48 as a
        /// name may give either one.
        /// </summary>
        CLDAPReturnCode_IETF_ERROR_START = 48,
        CLDAPReturnCode_IETF_ERROR_EXPIRED = 48,
        CLDAPReturnCode_IETF_ERROR_ACC_LOCKED = 49,
        CLDAPReturnCode_IETF_ERROR_CHG_RESET = 50,
        CLDAPReturnCode_IETF_ERROR_NO_MOD = 51,
        CLDAPReturnCode_IETF_ERROR_NEED_OLD_PWD = 52,
        CLDAPReturnCode_IETF_ERROR_INVALID_SYNTAX = 53,
        CLDAPReturnCode_IETF_ERROR_PWD_TOO_SHORT = 54,
        CLDAPReturnCode_IETF_ERROR_PWD_TOO_YOUNG = 55,
        CLDAPReturnCode_IETF_ERROR_PWD_IN_HISTORY = 56,
        CLDAPReturnCode_FORCE_PWD_CHG = 64,
        CLDAPReturnCode_ADS_ERROR_LOGON_HOURS = 80,
        CLDAPReturnCode_ADS_ERROR_MUST_CHANGE_PWD = 81,
        CLDAPReturnCode_ADS_ACCOUNT_IS_DISABLED = 82,
    }

    public class AuthCode
    {
        /// <summary>
        /// Only this field is set by the constructor; the optional fields keep 0 or null unless
        /// assigned.
        /// </summary>
        public CLDAPReturnCode code;
        /*Optional*/
        public uint extCode = 0;
        /*Optional*/
        public uint policyValue = 0;
        /*Optional*/
        public String msg = null;

        public AuthCode(CLDAPReturnCode code)
        {
            this.code = code;
        }

    }
}
