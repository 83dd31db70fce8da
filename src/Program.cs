using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AliYunDnsUpdate
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Subscribed before Main is first used: Mono loads the SDK types of Main's fields then,
            // and Json.NET and the SDK are only loaded from embedded resources through this handler.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;//加载资源
            Run();
        }

        /// <summary>
        /// Not inlined, so compiling Main() does not load Main before the handler is subscribed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Run()
        {
            var main = new Main();
            main.StartMinimized();
            Application.Run(main);
        }

        /// <summary>
        /// 当前域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // The resource key is the simple assembly name with dots turned into underscores, e.g.
            // "Newtonsoft.Json, Version=..." becomes "Newtonsoft_Json". A byte-array resource
            // under that key must exist for every library resolved here.
            var dllName = args.Name.Contains(",") ? args.Name.Substring(0, args.Name.IndexOf(',')) : args.Name.Replace(".dll", "");
            dllName = dllName.Replace(".", "_");
            // Satellite "*.resources" lookups get null so the runtime carries on with its own
            // fallback instead of trying to load a library resource.
            if (dllName.EndsWith("_resources")) return null;
            var rm = new ResourceManager(typeof(Program).Namespace + ".Properties.Resources", Assembly.GetExecutingAssembly());

            return Assembly.Load((byte[])rm.GetObject(dllName));
        }
    }
}
