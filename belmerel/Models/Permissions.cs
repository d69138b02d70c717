/*
 * Builds the flat list of permission strings by walking the menu tree from MenuData.GetMenus depth
 * first. Each menu entry gets four strings, Create, View, Edit and Delete, and a parent's own
 * strings come before its children's. RoleController uses this list as the full set of grantable
 * permissions.
 */
using System.Collections.Generic;
using System.Linq;

using belmerel.Constants;

namespace belmerel.Models
{
    public static class Permissions
    {
        public static List<string> GeneratePermissionsForMenu(Menu menu, string parentName = null)
        {
            var permissions = new List<string>();
            // Names join Name and Id. A top menu Board with Id 3 yields Permissions.Board.3.View.
            // Its child Notice with Id 5 yields Permissions.Board - Notice.5.View, because the
            // recursion passes only the parent's Name, without its Id.
            var menuName = string.IsNullOrWhiteSpace(parentName) ? $"{menu.Name}.{menu.Id}" : $"{parentName} - {menu.Name}.{menu.Id}";

            // 상위 메뉴일때
            if (menu.Children != null && menu.Children.Any())
            {
                // 상위 메뉴 자체에 대한 네 가지 권한 추가
                if (menu.Path != null)
                {
                    // A parent menu with a null Path gets no permissions of its own, only those of
                    // its children.
                    permissions.Add($"Permissions.{menuName}.Create");
                    permissions.Add($"Permissions.{menuName}.View");
                    permissions.Add($"Permissions.{menuName}.Edit");
                    permissions.Add($"Permissions.{menuName}.Delete");
                }

                foreach (var child in menu.Children)
                {
                    permissions.AddRange(GeneratePermissionsForMenu(child, menu.Name));
                }
            }
            else // 하위 메뉴일때
            {
                permissions = new List<string>
                {
                    $"Permissions.{menuName}.Create",
                    $"Permissions.{menuName}.View",
                    $"Permissions.{menuName}.Edit",
                    $"Permissions.{menuName}.Delete"
                };
            }

            return permissions;
        }

        public static List<string> GeneratePermissions()
        {
            var permissions = new List<string>();
            var menus = MenuData.GetMenus(); // GetMenus 메서드로 모든 메뉴를 가져옴

            foreach (var menu in menus)
            {
                permissions.AddRange(GeneratePermissionsForMenu(menu));
            }
            return permissions;
        }
    }
}
