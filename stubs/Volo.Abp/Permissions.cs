// ABP 框架替身（stand-in）：权限定义。宿主启动时收集所有 PermissionDefinitionProvider。
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Authorization.Permissions
{
    public abstract class PermissionDefinitionProvider
    {
        public abstract void Define(IPermissionDefinitionContext context);
    }

    public interface IPermissionDefinitionContext
    {
        PermissionGroupDefinition AddGroup(string name, ILocalizableString? displayName = null,
            MultiTenancySides multiTenancySide = MultiTenancySides.Both);
    }

    public class PermissionDefinitionContext : IPermissionDefinitionContext
    {
        public List<PermissionGroupDefinition> Groups { get; } = new();

        public PermissionGroupDefinition AddGroup(string name, ILocalizableString? displayName = null,
            MultiTenancySides multiTenancySide = MultiTenancySides.Both)
        {
            if (Groups.Any(g => g.Name == name))
            {
                // ABP throws AbpException here; this stub throws InvalidOperationException.
                throw new InvalidOperationException($"There is already an existing permission group with name: {name}");
            }

            var group = new PermissionGroupDefinition(name, displayName, multiTenancySide);
            Groups.Add(group);
            return group;
        }
    }

    public class PermissionGroupDefinition(string name, ILocalizableString? displayName, MultiTenancySides multiTenancySide)
    {
        public string Name { get; } = name;

        public ILocalizableString? DisplayName { get; } = displayName;

        public MultiTenancySides MultiTenancySide { get; } = multiTenancySide;

        public List<PermissionDefinition> Permissions { get; } = new();

        public PermissionDefinition AddPermission(string name, ILocalizableString? displayName = null,
            MultiTenancySides multiTenancySide = MultiTenancySides.Both)
        {
            var permission = new PermissionDefinition(name, displayName, multiTenancySide);
            Permissions.Add(permission);
            return permission;
        }
    }

    public class PermissionDefinition(string name, ILocalizableString? displayName, MultiTenancySides multiTenancySide)
    {
        public string Name { get; } = name;

        public ILocalizableString? DisplayName { get; } = displayName;

        public MultiTenancySides MultiTenancySide { get; } = multiTenancySide;

        public List<PermissionDefinition> Children { get; } = new();

        public PermissionDefinition AddChild(string name, ILocalizableString? displayName = null,
            MultiTenancySides multiTenancySide = MultiTenancySides.Both)
        {
            // ABP also sets the child's Parent to this permission; no parent link is kept here.
            var child = new PermissionDefinition(name, displayName, multiTenancySide);
            Children.Add(child);
            return child;
        }
    }
}
