using System.Linq;

namespace ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource
{
    /// <summary>
    /// Checks to see if a list of permissions has the right permission to create a named connection.
    /// </summary>
    public class Permissions
    {   
        /// <summary>
        /// If the the Permissions has Add permissions.
        /// </summary>
        /// <param name="permissions"></param>
        /// <returns></returns>
        public static bool HasAddPermission(PermissionType[] permissions)
        {
            // ALL counts as Add, so either entry in the array is enough.
            return CheckPermissions(permissions, new[] { PermissionType.ALL, PermissionType.ADD});
        }

        /// <summary>
        /// If the the Permissions has Delete permissions.
        /// </summary>
        /// <param name="permissions"></param>
        /// <returns></returns>
        public static bool HasDeletePermission(PermissionType[] permissions)
        {
            // ALL also grants delete, alongside REMOVE.
            return CheckPermissions(permissions, new[] { PermissionType.ALL, PermissionType.REMOVE });
        }

        /// <summary>
        /// If the the Permissions has Modify permissions.
        /// </summary>
        /// <param name="permissions"></param>
        /// <returns></returns>
        public static bool HasModifyPermission(PermissionType[] permissions)
        {
            // ALL also grants modify, alongside MODIFY.
            return CheckPermissions(permissions, new[] { PermissionType.ALL, PermissionType.MODIFY});
        }

        /// <summary>
        /// Are the list of permissions contained in required list.
        /// </summary>
        /// <param name="permissions"></param>
        /// <param name="requiredPermissions"></param>
        /// <returns></returns>
        public static bool CheckPermissions(PermissionType[] permissions, PermissionType[] requiredPermissions)
        {
            // This is true if any single held permission appears in the required set. An empty
            // permissions array gives false, and a null array throws.
            return permissions.Any(permission => ContainsPermssion(permission, requiredPermissions));
        }

        /// <summary>
        /// check to see if a permissions is contained in a list of permissions.
        /// </summary>
        /// <param name="permissionToFind"></param>
        /// <param name="permissions"></param>
        /// <returns></returns>
        private static bool ContainsPermssion(PermissionType permissionToFind, PermissionType[] permissions)
        {
            return permissions.Contains(permissionToFind);
        }
    }
}
