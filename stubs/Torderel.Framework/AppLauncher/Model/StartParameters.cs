// Stand-in for the app launcher's start parameters of a program (name and value).
namespace Torderel.Framework.AppLauncher.Model
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class StartParameters
    {
        public IDictionary<string, string> Parameters { get; set; } = new Dictionary<string, string>();
    }
}
