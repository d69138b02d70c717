/*
 * Builds permission name strings for a menu from a fixed set of five actions.
 */
using System.Collections.Generic;
using belmerel.Constants;

namespace belmerel.Models;

public static class Permissions
{
    public static List<string> GeneratePermissionsForMenu(Menu menu, string? parentName = null)
    {

        // For a menu named Role, the list is permission:Role:create, :read, :update, :delete and
        // :manage, in that order.
        List<string> permissions = new List<string>{
            $"permission:{menu.Name}:create",
            $"permission:{menu.Name}:read",
            $"permission:{menu.Name}:update",
            $"permission:{menu.Name}:delete",
            $"permission:{menu.Name}:manage"
        };

        return permissions;
    }

    public static List<string> GeneratePermissions()
    {
        // This returns null, so callers must check the result before iterating.
        return null;
    }
}
