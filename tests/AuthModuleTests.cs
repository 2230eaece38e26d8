/*
 * Uses xUnit to check that a host can call init and then auth on a module derived from
 * IDranolinAuthSrvMModule, and that the module's log and AuthCode fields come back as expected. It
 * also checks that AuthSrvMInfo reports exactly one internal module name.
 */
using Solbetec.AuthModules;
using System;
using System.Collections.Generic;
using Xunit;

/// <summary>
/// Stub that refuses every request with WRONG_PWD and logs the first user value; indexing values
/// throws if the user key is missing.
/// </summary>
public class TestModule : IDranolinAuthSrvMModule
{
    public override String getName()
    {
        return "test";
    }
    public override String getDescription()
    {
        return "test module";
    }

    public override AuthCode auth(Dictionary<String, String[]> values, out String[] logMessages)
    {
        logMessages = new String[] { "checked " + values[ValueNames.user][0] };
        return new AuthCode(CLDAPReturnCode.CLDAPReturnCode_WRONG_PWD);
    }
}

public class AuthModuleTests
{
    [Fact]
    public void hostInitsAndAsksModule()
    {
        IDranolinAuthSrvMModule module = new TestModule();
        // TestModule does not override init, so this calls the inherited one.
        module.init("unused.conf");
        var values = new Dictionary<String, String[]>
        {
            { ValueNames.user, new String[] { "bob" } },
            { ValueNames.password, new String[] { "x" } }
        };
        AuthCode result = module.auth(values, out String[] log);
        Assert.Equal(CLDAPReturnCode.CLDAPReturnCode_WRONG_PWD, result.code);
        // Pins the numeric value of WRONG_PWD at 2.
        Assert.Equal(2, (int)result.code);
        // An AuthCode built from a code alone is expected to leave extCode and policyValue at zero
        // and msg null.
        Assert.Equal(0u, result.extCode);
        Assert.Equal(0u, result.policyValue);
        Assert.Null(result.msg);
        Assert.Equal(new String[] { "checked bob" }, log);
    }

    [Fact]
    public void listsInternalModules()
    {
        Assert.Equal(new String[] { "RADIUS (internal)" }, AuthSrvMInfo.getInternalModuleNames());
    }
}
