// The host program's sample configuration: two FlexRay networks with their databases and
// cluster parameters. Channel 1's database is frame based, channel 2's PDU based.
using Vector.CANalyzer.Database;
using Vector.CANalyzer.FlexRay;
using Vector.COMdbLib;

namespace HostProgram
{
    public static class SampleDatabase
    {
        public const string FrameAndPduBased = "Frame and PDU based";
        public const string XmlSignals = "XML signals";
        public const string None = "None";

        /// <summary>
        /// The cluster parameters of the three FlexRay channels, of which two are configured.
        /// </summary>
        public static void Configure(HostApplication app)
        {
            app.Hardware.SetClusterParameter(1, Cluster(60, 16));
            app.Hardware.SetClusterParameter(2, Cluster(40, 32));
            app.Hardware.SetClusterParameter(3, Cluster(80, 8));
            SetChannelCount(app, 2);
        }

        /// <summary>
        /// Configures the first count of the networks FlexRay1 to FlexRay3.
        /// </summary>
        public static void SetChannelCount(HostApplication app, int count)
        {
            app.Networks.Clear();
            for (int channel = 1; channel <= count; channel++)
            {
                app.Networks.Add("FlexRay" + channel);
            }
        }

        /// <summary>
        /// Replaces the loaded databases: channel 1's frame based (or XML signal) database and
        /// channel 2's PDU based one, or none.
        /// </summary>
        public static void Load(HostApplication app, string kind)
        {
            app.Databases.Databases.Clear();
            if (kind != None)
            {
                FormatVersionType format = kind == XmlSignals ? FormatVersionType.ftXmlSignal : FormatVersionType.ftFibex2;
                app.Databases.Databases.Add(new DatabaseAssignment("PowerTrain", 1, PowerTrain(format)));
                app.Databases.Databases.Add(new DatabaseAssignment("Chassis", 2, Chassis()));
            }
            app.Databases.RaiseDatabaseChanged();
        }

        private static ClusterParameter Cluster(int numberStaticSlots, int payloadLengthStatic)
        {
            ClusterParameter parameter = new ClusterParameter();
            parameter.numberStaticSlots = numberStaticSlots;
            parameter.payloadLengthStatic = payloadLengthStatic;
            return parameter;
        }

        private static DBDatabase PowerTrain(FormatVersionType format)
        {
            DBDatabase database = new DBDatabase("PowerTrain", format);
            FlexRayCluster cluster = database.Cluster;

            FlexRayFrame engine = cluster.AddFrame("EngineData", 5, 0, 1, FlexRayChannel.kAChannel, 16);
            engine.AddSignal(new Signal("EngineSpeed", 16, false, 0, new LinearEncoding(0.25, 0, "rpm")), 0);
            engine.AddSignal(new Signal("CoolantTemp", 8, false, 40, new LinearEncoding(1, -40, "degC")), 16);
            engine.AddSignal(new Signal("Throttle", 10, false, 0, new LinearEncoding(0.1, 0, "%")), 28);

            FlexRayFrame brake = cluster.AddFrame("BrakeStatus", 7, 1, 2, FlexRayChannel.kABChannel, 16);
            brake.AddSignal(new Signal("BrakePressure", 12, false, 0, new LinearEncoding(0.1, 0, "bar")), 4);
            brake.AddSignal(new Signal("WheelTorque", 16, true, 0, new LinearEncoding(1, 0, "Nm")), 16);

            // sent in three slots of every cycle (in-cycle repetition)
            FlexRayFrame wheels = cluster.AddFrame("WheelSpeeds", 20, 0, 1, FlexRayChannel.kAChannel, 16);
            wheels.AddTiming(21, 0, 1);
            wheels.AddTiming(22, 0, 1);
            wheels.AddSignal(new Signal("WheelSpeedFrontLeft", 16, false, 0, new LinearEncoding(0.01, 0, "km/h")), 0);

            FlexRayFrame diagnosis = cluster.AddFrame("Diagnosis", 80, 0, 1, FlexRayChannel.kAChannel, 8);
            diagnosis.AddSignal(new Signal("DiagService", 8, false, 0), 0);
            diagnosis.AddSignal(new Signal("DiagCounter", 8, false, 0, new LinearEncoding(1, 0, "")), 8);

            FlexRayFrame media = cluster.AddFrame("MediaControl", 95, 0, 4, FlexRayChannel.kBChannel, 12);
            media.AddSignal(new Signal("Volume", 8, true, 0, new LinearEncoding(0.5, 0, "dB")), 0);

            cluster.AddNode("EngineECU", 5, FlexRayKeySlotUsage.kStartupSyncNodeFrameId, engine, diagnosis);
            cluster.AddNode("BrakeECU", 0, FlexRayKeySlotUsage.kNone, brake, wheels, media);
            return database;
        }

        private static DBDatabase Chassis()
        {
            DBDatabase database = new DBDatabase("Chassis", FormatVersionType.ftFibex3);
            FlexRayCluster cluster = database.Cluster;

            FlexRayPDU steering = new FlexRayPDU("SteeringPDU", 1, 8);
            steering.AddSignal(new Signal("SteeringAngle", 16, true, 0, new LinearEncoding(0.1, 0, "deg")), 0);
            FlexRayPDU suspension = new FlexRayPDU("SuspensionPDU", 2, 8);
            suspension.AddSignal(new Signal("RideHeight", 8, false, 0, new LinearEncoding(1, 0, "mm")), 0);
            FlexRayFrame chassis = cluster.AddFrame("ChassisFrame", 3, 0, 1, FlexRayChannel.kABChannel, 32);
            chassis.AddPDU(steering, 0);
            chassis.AddPDU(suspension, 64);

            FlexRayPDU status = new FlexRayPDU("StatusPDU", 3, 4);
            status.AddSignal(new Signal("ChassisState", 4, false, 0, new LinearEncoding(1, 0, "")), 0);
            FlexRayFrame chassisStatus = cluster.AddFrame("ChassisStatus", 11, 0, 2, FlexRayChannel.kAChannel, 32);
            chassisStatus.AddPDU(status, 32);

            FlexRayPDU diag = new FlexRayPDU("ChassisDiagPDU", 4, 8);
            diag.AddSignal(new Signal("DiagLevel", 8, false, 0, new LinearEncoding(1, 0, "")), 0);
            FlexRayFrame chassisDiag = cluster.AddFrame("ChassisDiag", 50, 0, 1, FlexRayChannel.kAChannel, 8);
            chassisDiag.AddPDU(diag, 0);

            cluster.AddNode("ChassisECU", 3, FlexRayKeySlotUsage.kSyncNodeFrameId, chassis, chassisStatus, chassisDiag);
            return database;
        }
    }
}
