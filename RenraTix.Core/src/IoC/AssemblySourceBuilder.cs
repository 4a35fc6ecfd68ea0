using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace RenraTix.Core.IoC
{
    public interface IAssemblySourceBuilder
    {
        void IncludeAssembliesInBaseDirectory(Func<Assembly, bool> filter);

        IEnumerable<Assembly> Build();
    }

    /// <summary>
    /// Collects the assemblies of the application's base directory that a filter keeps.
    /// </summary>
    public class AssemblySourceBuilder : IAssemblySourceBuilder
    {
        private readonly List<Assembly> assemblies = new List<Assembly>();

        public void IncludeAssembliesInBaseDirectory(Func<Assembly, bool> filter)
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(baseDirectory, "*.dll"))
            {
                Assembly assembly;
                try
                {
                    // Loaded by name, so an assembly the application already uses is the same one.
                    assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (Exception)
                {
                    // Native libraries and files that cannot be loaded are no source of types.
                    continue;
                }
                if (filter(assembly))
                {
                    assemblies.Add(assembly);
                }
            }
        }

        public IEnumerable<Assembly> Build()
        {
            return assemblies;
        }
    }
}
