using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RenraTix.Core.IoC
{
    public interface ITypeSource
    {
        IEnumerable<Type> GetTypes();
    }

    /// <summary>
    /// The classes of the given assemblies that can be built: interfaces and abstract classes
    /// are left out, and so is a type that fails to load.
    /// </summary>
    public class TypeSource : ITypeSource
    {
        private readonly IEnumerable<Assembly> assemblies;

        public TypeSource(IEnumerable<Assembly> assemblies)
        {
            this.assemblies = assemblies;
        }

        public IEnumerable<Type> GetTypes()
        {
            return assemblies.SelectMany(assembly =>
            {
                try
                {
                    return assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    return ex.Types;
                }
            }).Where(type => type != null && type.IsClass && !type.IsAbstract);
        }
    }
}
