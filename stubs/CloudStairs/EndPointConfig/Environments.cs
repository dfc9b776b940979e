// Stand-in for the host program's library (CloudStairsEndPointConfig): the members that JalveRio calls.
using System.Collections.Generic;
using CloudStairsEndPointConfig.Model.Environments.Configs;

namespace CloudStairsEndPointConfig.Model.Environments
{
    /// <summary>
    /// The saved environments, and the environment types the endpoint offers: here only its
    /// VBScript runtime.
    /// </summary>
    public class Environments
    {
        public Environments()
        {
            Configs = new List<EnvironmentConfig>();
            Types = new List<EnvironmentType> { new EnvironmentType("VBScriptEnvironment") };
        }

        public List<EnvironmentConfig> Configs { get; private set; }

        public List<EnvironmentType> Types { get; private set; }
    }
}
