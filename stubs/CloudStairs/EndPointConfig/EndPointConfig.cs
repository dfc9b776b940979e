// Stand-in for the host program's library (CloudStairsEndPointConfig): the members that JalveRio calls.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CloudStairsEndPointConfig.Model.Environments;
using CloudStairsEndPointConfig.Model.Environments.Configs;

namespace CloudStairsEndPointConfig.ApplicationServices
{
    /// <summary>
    /// The endpoint's saved configuration, read from EndPointConfig.xml in the program's folder.
    /// </summary>
    public class EndPointConfig
    {
        internal static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EndPointConfig.xml"); }
        }

        public EndPointConfig()
        {
            Environments = new Environments();
            if (File.Exists(FilePath))
            {
                Environments.Configs.AddRange(
                    XDocument.Load(FilePath).Root.Elements("Environment").Select(EnvironmentConfig.FromXml));
            }
        }

        public Environments Environments { get; private set; }
    }
}
