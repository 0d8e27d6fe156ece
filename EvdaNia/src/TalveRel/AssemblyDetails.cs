using System;
using System.Reflection;

namespace TalveRel
{
    /// <summary>
    /// Version details of an assembly, as written into the session log.
    /// </summary>
    public class AssemblyDetails
    {
        private readonly Assembly _assembly;

        public AssemblyDetails(Assembly pAssembly)
        {
            _assembly = pAssembly;
        }

        public Version AssemblyVersion
        {
            get { return _assembly.GetName().Version; }
        }
    }
}
