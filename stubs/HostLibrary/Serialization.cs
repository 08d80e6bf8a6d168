// Stand-in for the host's configuration serializer (a host part): the version attribute that
// serializable components carry, and the version the serializer hands back when it reads one.
using System;

namespace Vector.CANalyzer.Serialization
{
    /// <summary>
    /// The version of a class's serialized data, as major, minor and patch number.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class VersionableAttribute : Attribute
    {
        public VersionableAttribute(int major, int minor, int patch)
        {
            Version = new SerializationVersion(major, minor, patch);
        }

        public SerializationVersion Version { get; private set; }
    }

    [Serializable]
    public class SerializationVersion
    {
        public SerializationVersion(int major, int minor, int patch)
        {
            Major = major;
            Minor = minor;
            Patch = patch;
        }

        public int Major { get; private set; }
        public int Minor { get; private set; }
        public int Patch { get; private set; }

        public bool IsGreaterOrEqualTo(int major, int minor, int patch)
        {
            if (Major != major)
            {
                return Major > major;
            }
            if (Minor != minor)
            {
                return Minor > minor;
            }
            return Patch >= patch;
        }
    }
}
