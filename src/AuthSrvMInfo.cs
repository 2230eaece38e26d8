/*
 * Names the internal authentication modules, currently a single RADIUS entry.
 */
using System;

namespace Solbetec.AuthModules
{
    public class AuthSrvMInfo
    {
        public static String[] getInternalModuleNames()
        {
            return new String[] { "RADIUS (internal)" };
        }
    }
}
