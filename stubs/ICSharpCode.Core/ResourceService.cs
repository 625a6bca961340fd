// Stand-in for ICSharpCode.Core's ResourceService: string lookup in the registered resources.
using System.Collections.Generic;
using System.Resources;

namespace ICSharpCode.Core
{
    public static class ResourceService
    {
        static readonly List<ResourceManager> managers = new List<ResourceManager>();

        public static void RegisterStrings(ResourceManager manager)
        {
            managers.Add(manager);
        }

        /// <summary>
        /// Returns the string of that name; a name that no registered resource holds is an error.
        /// </summary>
        public static string GetString(string name)
        {
            foreach (ResourceManager manager in managers)
            {
                string text = manager.GetString(name);
                if (text != null)
                {
                    return text;
                }
            }
            throw new MissingManifestResourceException("Resource not found: " + name);
        }
    }
}
