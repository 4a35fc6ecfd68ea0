/*
 * Gives DependencyRegistry its candidate types. The result is a deferred query, so each
 * enumeration calls GetTypes on every assembly again.
 */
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
    /// The types of the given assemblies; a type that fails to load is left out.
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
                    // Types holds the types that did load and null in the place of each one that
                    // failed; the Where below drops those nulls.
                    return ex.Types;
                }
            }).Where(type => type != null);
        }
    }
}
