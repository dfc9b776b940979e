// Stand-in for the host program's library (CloudStairsDomainSystemsCommon): the members that JalveRio calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CloudStairsClientConfigUiCommon.Infrastructure.Model;

namespace CloudStairsDomainSystemsCommon.DynamicLoading.ApplicationServices
{
    /// <summary>
    /// Finds the domain system components in a plug-in assembly.
    /// </summary>
    public static class DomainSystemComponentLoader
    {
        public static IList<IDomainSystemComponent> Load(string assemblyPath)
        {
            return Assembly.LoadFrom(assemblyPath)
                .GetTypes()
                .Where(t => !t.IsAbstract && typeof(IDomainSystemComponent).IsAssignableFrom(t))
                .Select(t => (IDomainSystemComponent)Activator.CreateInstance(t))
                .OrderBy(c => c.OrderKey)
                .ToList();
        }
    }
}
