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
    /// The types of the given assemblies. A type that fails to load comes out as null.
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
            });
        }
    }
}
