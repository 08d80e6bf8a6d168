// Stand-in for the host application's database access (a host part): the databases the
// configuration has loaded, each assigned to an application channel, and the manager the panel
// uses to search them. Built in memory by the host program.
using System;
using System.Collections.Generic;
using Vector.COMdbLib;

namespace Vector.CANalyzer.Database
{
    public delegate void DatabaseChangedEventHandler();

    public interface IDatabase
    {
        event DatabaseChangedEventHandler DatabaseChanged;

        IList<DatabaseAssignment> Databases { get; }
    }

    /// <summary>
    /// A loaded database under its name in the configuration, on its application channel.
    /// </summary>
    public class DatabaseAssignment
    {
        public DatabaseAssignment(string name, ushort channelNumber, DBDatabase database)
        {
            Name = name;
            ChannelNumber = channelNumber;
            Database = database;
        }

        public string Name { get; private set; }
        public ushort ChannelNumber { get; private set; }
        public DBDatabase Database { get; private set; }
    }

    public class ApplicationDatabase : IDatabase
    {
        public event DatabaseChangedEventHandler DatabaseChanged;

        public ApplicationDatabase()
        {
            Databases = new List<DatabaseAssignment>();
        }

        public IList<DatabaseAssignment> Databases { get; private set; }

        /// <summary>
        /// Tells the listeners that databases were loaded, removed or reassigned.
        /// </summary>
        public void RaiseDatabaseChanged()
        {
            if (DatabaseChanged != null)
            {
                DatabaseChanged();
            }
        }
    }
}

namespace Vector.CANalyzer.DatabaseUtils
{
    using Vector.CANalyzer.Database;

    /// <summary>
    /// Searches the application's loaded databases by name and by application channel.
    /// </summary>
    public class DBLibManager : IDisposable
    {
        private IDatabase mDatabase;

        public DBLibManager(IDatabase database)
        {
            mDatabase = database;
        }

        public void Dispose()
        {
            mDatabase = null;
        }

        /// <summary>
        /// The configuration's name of the database holding this network, or "" if none does.
        /// </summary>
        public string GetNetworkName(IDBNetwork network)
        {
            foreach (DatabaseAssignment assignment in mDatabase.Databases)
            {
                if (assignment.Database.DBNetwork == network)
                {
                    return assignment.Name;
                }
            }
            return "";
        }

        /// <summary>
        /// The cluster of the database with this configuration name, or null.
        /// </summary>
        public object GetNetwork(string databaseName)
        {
            foreach (DatabaseAssignment assignment in mDatabase.Databases)
            {
                if (assignment.Name == databaseName)
                {
                    return assignment.Database.Cluster;
                }
            }
            return null;
        }

        public IEnumerable<IFlexRayCluster> GetAllFlexRayClusters()
        {
            foreach (DatabaseAssignment assignment in mDatabase.Databases)
            {
                yield return assignment.Database.Cluster;
            }
        }

        public IEnumerable<IFlexRayCluster> GetAllFlexRayClustersForChannel(ushort channelNumber)
        {
            foreach (DatabaseAssignment assignment in mDatabase.Databases)
            {
                if (assignment.ChannelNumber == channelNumber)
                {
                    yield return assignment.Database.Cluster;
                }
            }
        }
    }
}
