// Stand-in for the host program's library (CloudStairsEndPointConfig): the members that JalveRio calls.
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;

namespace CloudStairsEndPointConfig.Model.Environments.Configs
{
    /// <summary>
    /// An environment's settings: a dynamic property bag, saved as text.
    /// </summary>
    public class EnvironmentSettings
    {
        public EnvironmentSettings()
        {
            Data = new ExpandoObject();
        }

        public dynamic Data { get; private set; }

        public XElement ToXml()
        {
            return new XElement("Data",
                ((IDictionary<string, object>)Data).Select(p => new XElement(p.Key, p.Value)));
        }

        internal static EnvironmentSettings FromXml(XElement data)
        {
            var settings = new EnvironmentSettings();
            var bag = (IDictionary<string, object>)settings.Data;
            foreach (var element in data.Elements())
            {
                bag[element.Name.LocalName] = element.Value;
            }
            return settings;
        }
    }
}
