// Stand-in for the host program's library (CloudStairsDomainSystemsCommon): the members that JalveRio calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CloudStairsDomainSystemsCommon.Domain
{
    /// <summary>
    /// Copies the named properties of a view model to and from a configuration's data bag.
    /// </summary>
    public class ConnectionDataProperties<TViewModel>
    {
        private readonly string[] _propertyNames;

        public ConnectionDataProperties(params string[] propertyNames)
        {
            _propertyNames = propertyNames;
        }

        public void CopyViewModelIntoDataBug(TViewModel viewModel, dynamic data)
        {
            var bag = (IDictionary<string, object>)data;
            foreach (var name in _propertyNames)
            {
                bag[name] = Property(name).GetValue(viewModel);
            }
        }

        /// <summary>
        /// Sets each named property that the bag holds, converted to the property's type; the
        /// others keep their values.
        /// </summary>
        public void CopyDataBugToViewModel(TViewModel viewModel, dynamic data)
        {
            var bag = (IDictionary<string, object>)data;
            foreach (var name in _propertyNames)
            {
                object value;
                if (bag.TryGetValue(name, out value))
                {
                    var property = Property(name);
                    property.SetValue(viewModel, Convert.ChangeType(value, property.PropertyType));
                }
            }
        }

        public bool AreAllStringsSet(TViewModel viewModel)
        {
            return _propertyNames
                .Select(Property)
                .Where(p => p.PropertyType == typeof(string))
                .All(p => !string.IsNullOrEmpty((string)p.GetValue(viewModel)));
        }

        private PropertyInfo Property(string name)
        {
            return typeof(TViewModel).GetProperty(name);
        }
    }
}
