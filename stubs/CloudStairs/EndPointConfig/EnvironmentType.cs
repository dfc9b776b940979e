// Stand-in for the host program's library (CloudStairsEndPointConfig): the members that JalveRio calls.
using CloudStairsEndPointConfig.Model.Environments.Configs;

namespace CloudStairsEndPointConfig.Model.Environments
{
    public class EnvironmentType
    {
        public EnvironmentType(string type)
        {
            Type = type;
        }

        public string Type { get; private set; }

        /// <summary>
        /// A new, unsaved environment of this type with an empty data bag.
        /// </summary>
        public EnvironmentConfig NewOnPremisesConfig()
        {
            return new EnvironmentConfig { Type = Type, Config = new EnvironmentSettings() };
        }
    }
}
