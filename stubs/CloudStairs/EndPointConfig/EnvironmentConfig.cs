// Stand-in for the host program's library (CloudStairsEndPointConfig): the members that JalveRio calls.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CloudStairsEndPointConfig.ApplicationServices;

namespace CloudStairsEndPointConfig.Model.Environments.Configs
{
    /// <summary>
    /// One environment of the endpoint, saved as an Environment element of EndPointConfig.xml.
    /// </summary>
    public class EnvironmentConfig
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public EnvironmentSettings Config { get; set; }

        /// <summary>
        /// Writes this environment into the file, in place of the one with the same Id.
        /// </summary>
        public void Save()
        {
            var path = EndPointConfig.FilePath;
            var document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("EndPointConfig"));
            document.Root.Elements("Environment").Where(e => (string)e.Attribute("Id") == Id).Remove();
            document.Root.Add(new XElement("Environment",
                new XAttribute("Id", Id), new XAttribute("Name", Name), new XAttribute("Type", Type),
                Config.ToXml()));
            document.Save(path);
        }

        internal static EnvironmentConfig FromXml(XElement element)
        {
            return new EnvironmentConfig
            {
                Id = (string)element.Attribute("Id"),
                Name = (string)element.Attribute("Name"),
                Type = (string)element.Attribute("Type"),
                Config = EnvironmentSettings.FromXml(element.Element("Data")),
            };
        }
    }
}
