using System;
using System.Reflection;
using System.Reflection.Emit;

namespace ObdaLor.Tests
{
    /// <summary>
    /// The code below the views shows a wait cursor through WPF's PresentationCore, which mono
    /// does not have. When the real assembly does not load, a test double of it is given whose
    /// Mouse.OverrideCursor does nothing; on Windows the real one loads and this is never used.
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
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => new AssemblyName(args.Name).Name == "PresentationCore" ? presentationCore.Value : null;
        }

        /// <summary>
        /// Installs the resolver once; call it before any code that may show the wait cursor.
        /// </summary>
        public static void Register()
        {
        }
    }
}
