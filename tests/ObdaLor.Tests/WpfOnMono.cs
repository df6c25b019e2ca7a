using System;
using System.Reflection;
using System.Reflection.Emit;

namespace ObdaLor.Tests
{
    /// <summary>
    /// The code below the views shows a wait cursor through WPF's PresentationCore and holds
    /// message boxes from PresentationFramework, which mono does not have. When the real
    /// assemblies do not load, test doubles of them are given whose Mouse.OverrideCursor and
    /// MessageBox.Show do nothing; on Windows the real ones load and these are never used.
    /// </summary>
    internal static class WpfOnMono
    {
        static WpfOnMono()
        {
            var presentationCore = new Lazy<Assembly>(() =>
            {
                var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PresentationCore"), AssemblyBuilderAccess.Run);
                var module = assembly.DefineDynamicModule("PresentationCore");
                var cursor = module.DefineType("System.Windows.Input.Cursor", TypeAttributes.Public).CreateType();
                var cursors = module.DefineType("System.Windows.Input.Cursors", TypeAttributes.Public);
                var wait = cursors.DefineMethod("get_Wait", MethodAttributes.Public | MethodAttributes.Static, cursor, Type.EmptyTypes).GetILGenerator();
                wait.Emit(OpCodes.Ldnull);
                wait.Emit(OpCodes.Ret);
                cursors.CreateType();
                var mouse = module.DefineType("System.Windows.Input.Mouse", TypeAttributes.Public);
                mouse.DefineMethod("set_OverrideCursor", MethodAttributes.Public | MethodAttributes.Static, null, new[] { cursor }).GetILGenerator().Emit(OpCodes.Ret);
                mouse.CreateType();
                return assembly;
            });
            var presentationFramework = new Lazy<Assembly>(() =>
            {
                var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PresentationFramework"), AssemblyBuilderAccess.Run);
                var module = assembly.DefineDynamicModule("PresentationFramework");
                Func<string, Type> enumType = name => module.DefineEnum("System.Windows." + name, TypeAttributes.Public, typeof(int)).CreateType();
                var button = enumType("MessageBoxButton");
                var image = enumType("MessageBoxImage");
                var result = enumType("MessageBoxResult");
                var messageBox = module.DefineType("System.Windows.MessageBox", TypeAttributes.Public);
                var show = messageBox.DefineMethod("Show", MethodAttributes.Public | MethodAttributes.Static, result,
                    new[] { typeof(string), typeof(string), button, image }).GetILGenerator();
                show.Emit(OpCodes.Ldc_I4_0);
                show.Emit(OpCodes.Ret);
                messageBox.CreateType();
                return assembly;
            });
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string name = new AssemblyName(args.Name).Name;
                return name == "PresentationCore" ? presentationCore.Value : name == "PresentationFramework" ? presentationFramework.Value : null;
            };
        }

        /// <summary>
        /// Installs the resolver once; call it before any code that may show the wait cursor.
        /// </summary>
        public static void Register()
        {
        }
    }
}
