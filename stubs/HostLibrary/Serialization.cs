// Stand-in for the host's configuration serializer (a host part): it writes a component of the
// configuration with its serializable parts, each [Versionable] object with its version, and the
// application as a reference to the running application; reading gives them back.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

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

    /// <summary>
    /// Saves and opens configuration components. A [Versionable] object's data gets its version
    /// under "SerializationVersion", and the object is read back through its deserialization
    /// constructor with that version; the application object is written as a reference only.
    /// </summary>
    public class ConfigurationSerializer
    {
        private Vector.CANalyzer.IApplication mApplication;

        public ConfigurationSerializer(Vector.CANalyzer.IApplication application)
        {
            mApplication = application;
        }

        public void Save(Stream stream, object component)
        {
            Formatter().Serialize(stream, component);
        }

        public object Open(Stream stream)
        {
            return Formatter().Deserialize(stream);
        }

        private BinaryFormatter Formatter()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.SurrogateSelector = new Selector(mApplication);
            return formatter;
        }

        private class Selector : ISurrogateSelector
        {
            private ApplicationReference mApplication;
            private VersionedData mVersioned = new VersionedData();

            public Selector(Vector.CANalyzer.IApplication application)
            {
                mApplication = new ApplicationReference(application);
            }

            public void ChainSelector(ISurrogateSelector selector)
            {
                throw new NotSupportedException();
            }

            public ISurrogateSelector GetNextSelector()
            {
                return null;
            }

            public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
            {
                selector = this;
                if (typeof(Vector.CANalyzer.IApplication).IsAssignableFrom(type))
                {
                    return mApplication;
                }
                if (Attribute.IsDefined(type, typeof(VersionableAttribute)))
                {
                    return mVersioned;
                }
                selector = null;
                return null;
            }
        }

        private class VersionedData : ISerializationSurrogate
        {
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                ((ISerializable)obj).GetObjectData(info, context);
                VersionableAttribute versionable = (VersionableAttribute)Attribute.GetCustomAttribute(obj.GetType(), typeof(VersionableAttribute));
                info.AddValue("SerializationVersion", versionable.Version);
            }

            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                ConstructorInfo constructor = obj.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new[] { typeof(SerializationInfo), typeof(StreamingContext) }, null);
                constructor.Invoke(obj, new object[] { info, context });
                return obj;
            }
        }

        private class ApplicationReference : ISerializationSurrogate
        {
            private Vector.CANalyzer.IApplication mApplication;

            public ApplicationReference(Vector.CANalyzer.IApplication application)
            {
                mApplication = application;
            }

            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
            }

            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                return mApplication;
            }
        }
    }
}
