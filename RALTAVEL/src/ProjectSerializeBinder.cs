/*
 * Resolves type names during deserialization. A name containing LaserProtect has that text
 * replaced by LS and is resolved without the stored assembly name. Any other name is resolved
 * together with its stored assembly name.
 */
using System;

namespace RALTAVEL
{
    public class ProjectSerializeBinder : System.Runtime.Serialization.SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = null;
            if (typeName.IndexOf("LaserProtect") != -1)
            {
                typeName = typeName.Replace("LaserProtect", "LS");
                type = Type.GetType(typeName);
            }
            else
            {
                type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
            }
            return type;
        }
    }
}
