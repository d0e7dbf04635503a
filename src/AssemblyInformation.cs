using System.Reflection;

namespace RetainMaster
{
    /// <summary>
    /// Reads the descriptive attributes of an assembly.
    /// </summary>
    public class AssemblyInformation
    {
        private Assembly assembly;

        public AssemblyInformation(Assembly assembly)
        {
            this.assembly = assembly;
        }

        public string Copyright
        {
            get
            {
                // GetCustomAttribute gives null when the assembly carries no such attribute, which
                // the next line turns into "".
                AssemblyCopyrightAttribute attribute = (AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
                return attribute == null ? "" : attribute.Copyright;
            }
        }
    }
}
