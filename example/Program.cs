// Stands in for the Dranolin auth server, which this project does not contain.
using Solbetec.AuthModules;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Authenticates a user name and password against pairs that init loads from a file; if auth runs
/// before init, any complete request is reported as an undefined user.
/// </summary>
public class FileUsersModule : IDranolinAuthSrvMModule
{
    /// <summary>
    /// Maps user name to password; filled by init and read by auth.
    /// </summary>
    private Dictionary<String, String> users = new Dictionary<String, String>();

    public override String getName()
    {
        return "FileUsers";
    }
    public override String getDescription()
    {
        return "user=password lines of a file";
    }

    public override void init(String configPath)
    {
        foreach (String line in File.ReadAllLines(configPath))
        {
            // Splits at the first '=', so "alice=se=cret" gives user "alice" and password
            // "se=cret". Lines with no '=' or starting with '=' are skipped, and a later duplicate
            // user overwrites an earlier one.
            int eq = line.IndexOf('=');
            if (eq > 0)
            {
                users[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        }
    }

    public override AuthCode auth(Dictionary<String, String[]> values, out String[] logMessages)
    {
        // Only the first element counts; a missing key or empty array gives null.
        String user = values.TryGetValue(ValueNames.user, out String[] u) && u.Length > 0 ? u[0] : null;
        String password = values.TryGetValue(ValueNames.password, out String[] p) && p.Length > 0 ? p[0] : null;
        CLDAPReturnCode code;
        // Checked before the lookup, so a known user with an empty password gets MISSING_DATA, not
        // WRONG_PWD.
        if (String.IsNullOrEmpty(user) || String.IsNullOrEmpty(password))
        {
            code = CLDAPReturnCode.CLDAPReturnCode_MISSING_DATA;
        }
        else if (!users.TryGetValue(user, out String known))
        {
            code = CLDAPReturnCode.CLDAPReturnCode_USERID_UNDEFINED;
        }
        else
        {
            // Case-sensitive ordinal comparison of the stored and given password.
            code = known == password ? CLDAPReturnCode.CLDAPReturnCode_SUCCESS : CLDAPReturnCode.CLDAPReturnCode_WRONG_PWD;
        }
        logMessages = new String[] { "user '" + user + "': " + code };
        return new AuthCode(code);
    }
}

public class Program
{
    public static void Main(String[] args)
    {
        Console.WriteLine("Internal modules: " + String.Join(", ", AuthSrvMInfo.getInternalModuleNames()));
        IDranolinAuthSrvMModule module = new FileUsersModule();
        // args[0], the user file path, is required; a missing user or password falls back to "",
        // which auth answers with MISSING_DATA.
        module.init(args[0]);
        var values = new Dictionary<String, String[]>();
        values[ValueNames.user] = new String[] { args.Length > 1 ? args[1] : "" };
        values[ValueNames.password] = new String[] { args.Length > 2 ? args[2] : "" };
        AuthCode result = module.auth(values, out String[] log);
        Console.WriteLine("Module: " + module.getName() + " - " + module.getDescription());
        // Prints both the enum name and its number.
        Console.WriteLine("Code: " + result.code + " (" + (int)result.code + ")");
        foreach (String line in log)
        {
            Console.WriteLine("Log: " + line);
        }
    }
}
