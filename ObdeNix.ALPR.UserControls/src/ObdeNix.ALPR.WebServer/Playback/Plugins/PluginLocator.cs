using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ObdeNix.ALPR.WebServer.Playback.Plugins
{
    /// <summary>
    /// Finds the implementation of a contract among the public, non-abstract classes with a
    /// parameterless constructor in the loaded assemblies. The one with the highest
    /// PluginPriority wins (ties go to the first full type name); one instance per contract is
    /// kept for the process.
    /// </summary>
    public static class PluginLocator
    {
        private static readonly object Lock = new object();
        private static readonly Dictionary<Type, object> Instances = new Dictionary<Type, object>();

        /// <summary>null when nothing implements T.</summary>
        public static T Resolve<T>() where T : class
        {
            lock (Lock)
            {
                object instance;
                if (Instances.TryGetValue(typeof(T), out instance))
                {
                    return (T)instance;
                }

                var type = FindImplementations(typeof(T))
                    .OrderByDescending(PriorityOf)
                    .ThenBy(t => t.FullName, StringComparer.Ordinal)
                    .FirstOrDefault();
                if (type == null)
                {
                    // not cached: an assembly loaded later may still bring one
                    return null;
                }

                instance = Activator.CreateInstance(type);
                Instances[typeof(T)] = instance;
                return (T)instance;
            }
        }

        private static IEnumerable<Type> FindImplementations(Type contract)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                {
                    continue;
                }

                foreach (var type in TypesOf(assembly))
                {
                    if (type != null && type.IsClass && !type.IsAbstract && type.IsPublic
                        && contract.IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        yield return type;
                    }
                }
            }
        }

        private static Type[] TypesOf(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // the types that did load are still candidates
                return ex.Types;
            }
        }

        private static int PriorityOf(Type type)
        {
            var attribute = (PluginPriorityAttribute)Attribute.GetCustomAttribute(type, typeof(PluginPriorityAttribute));
            return attribute == null ? 0 : attribute.Priority;
        }
    }
}
