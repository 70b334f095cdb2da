/*
 * STAND-IN for the instrument interface library Mivomex_IO_Functions (USB, serial, GPIB and Ethernet
 * links to real instruments). Nothing here talks to hardware: every MivomexIO is wired to a
 * SimInstrument that computes its replies. Which instruments are "connected" is set by the
 * environment variable MIVOMEX_DEVICES (a comma list of DeviceType names).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;

namespace Mivomex_IO_Functions
{
    public enum DeviceType
    {
        None, Unknown, Invalid, HMS1, FSP_MHz, FSP_GHz, FSH_MHz, FSH_GHz, HO3530,
        HMC8012, HMF2525, HMF2550, HCO3522, HMO1002, HMO1004, HMO1008, HMO1022, HMO1024, HMO1024BW,
        HMO1508, HMO1524, HMO3522, HMO424, HMO504, HMO524, HMO604, HMO624, HMO722, HMP2020, HMP2020B,
        HMP2020BB, HMP2040, HMP4030, HMP4030B, HMP4030BB, HMP4040, HMP4040B, HMP4040BB, HMS1010, HMS2025,
        HMS3010, HMS3034, HMS4010, RXX003
    }

    public enum ConnectionType { USB, SERIAL, GPIB, ETHERNET, DEMO }

    public static class DeviceToEnum
    {
        public static DeviceType ConvertStringToEnum(string name)
        {
            DeviceType t;
            if (name != null && Enum.TryParse(name.Trim(), true, out t)) return t;
            return DeviceType.Unknown;
        }

        public static DeviceType[] ConvertStringToEnums(string names)
        {
            List<DeviceType> list = new List<DeviceType>();
            foreach (string n in (names ?? "").Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                list.Add(ConvertStringToEnum(n));
            return list.ToArray();
        }
    }

    /// <summary>A link to one (simulated) instrument.</summary>
    public class MivomexIO
    {
        internal SimInstrument Sim;
        bool open;
        int timeout = 3000;

        public MivomexIO() { }

        internal MivomexIO(SimInstrument sim)
        {
            Sim = sim;
        }

        public string Name { get { return Instrument.ToString(); } }
        public bool IsBusy { get; set; }
        public DeviceType Instrument { get { return Sim == null ? DeviceType.None : Sim.Type; } }
        public string Serialnumber { get { return Sim == null ? "" : Sim.Serial; } }
        public virtual ConnectionType ConnectionsType { get { return ConnectionType.USB; } }
        public int Delay { get; set; }

        public void Open() { open = Sim != null; }
        public bool IsOpen() { return open; }
        public void Close() { open = false; }
        public void Purge() { if (Sim != null) Sim.Output.Clear(); }

        public void Write(string text)
        {
            if (Sim == null) return;
            lock (Sim) Sim.Write(text);
        }

        public int BytesToRead()
        {
            if (Sim == null) return 0;
            lock (Sim) return Sim.Output.Count;
        }

        public byte[] ReadByte(int count)
        {
            if (Sim == null) return new byte[0];
            lock (Sim)
            {
                count = Math.Min(count, Sim.Output.Count);
                byte[] b = Sim.Output.GetRange(0, count).ToArray();
                Sim.Output.RemoveRange(0, count);
                return b;
            }
        }

        public byte[] ReadByteArray() { return ReadByte(BytesToRead()); }

        public string ReadExisting() { return Encoding.GetEncoding(28591).GetString(ReadByteArray()); }

        /// <summary>Reads up to (and removing) the given character, waiting at most the timeout.</summary>
        public string ReadTo(char end)
        {
            if (Sim == null) return "";
            DateTime until = DateTime.Now.AddMilliseconds(timeout);
            while (true)
            {
                lock (Sim)
                {
                    int i = Sim.Output.IndexOf((byte)end);
                    if (i >= 0)
                    {
                        string s = Encoding.GetEncoding(28591).GetString(ReadByte(i));
                        ReadByte(1);
                        return s;
                    }
                }
                if (DateTime.Now > until) throw new TimeoutException("No reply from " + Name);
                Thread.Sleep(5);
            }
        }

        public string ReadLine() { return ReadTo('\n'); }

        /// <summary>Sets the read timeout, e.g. "3s" or "500ms".</summary>
        public void SetTimeout(string value)
        {
            string v = value.Trim().ToLowerInvariant();
            double n;
            if (v.EndsWith("ms") && double.TryParse(v.Substring(0, v.Length - 2), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out n)) timeout = (int)n;
            else if (v.EndsWith("s") && double.TryParse(v.Substring(0, v.Length - 1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out n)) timeout = (int)(n * 1000);
        }

        /// <summary>The real library asks the user for an interface; here the first free instrument is taken.</summary>
        public MivomexIO SelectInterface()
        {
            foreach (MivomexIO io in MivomexIOCollection.Connected)
                if (!io.IsBusy) return io;
            return this;
        }

        public string[] GetParameter() { return new string[] { "SIM::" + Name + "::" + Serialnumber }; }
    }

    public class MivomexIO_USB : MivomexIO { internal MivomexIO_USB(SimInstrument sim) : base(sim) { } }
    /// <summary>
    /// In this stub, the serial, demo, Ethernet and GPIB links are built without a simulated
    /// instrument. After Open they stay closed, they drop writes and they read nothing, whereas the
    /// real library reaches instruments over these links.
    /// </summary>
    public class MivomexIO_Serialport : MivomexIO { public override ConnectionType ConnectionsType { get { return ConnectionType.SERIAL; } } }
    public class MivomexIO_Demo : MivomexIO { public override ConnectionType ConnectionsType { get { return ConnectionType.DEMO; } } }
    public class MivomexIO_Ethernet : MivomexIO { public override ConnectionType ConnectionsType { get { return ConnectionType.ETHERNET; } } }
    public class MivomexIO_GPIB : MivomexIO { public override ConnectionType ConnectionsType { get { return ConnectionType.GPIB; } } }

    public class MivomexIOCollectionItem
    {
        public MivomexIOCollectionItem(MivomexIO io)
        {
            MivomexIO = io;
        }

        public MivomexIO MivomexIO { get; private set; }
        public Image Image { get { return HMDeviceSpace.Icons.HMIcons.GetImage(MivomexIO.Instrument, false); } }
    }

    /// <summary>The instruments connected to this computer: the simulated ones named by MIVOMEX_DEVICES.</summary>
    public class MivomexIOCollection
    {
        internal static readonly List<MivomexIO> Connected = new List<MivomexIO>();
        const string DefaultDevices = "HMO1022,HMS1,HMS3010,HMF2550,HMP4040,HMC8012,RXX003";

        public MivomexIOCollection()
        {
            ScanForDevices();
        }

        public virtual void ScanForDevices()
        {
            lock (Connected)
            {
                string names = Environment.GetEnvironmentVariable("MIVOMEX_DEVICES");
                foreach (DeviceType t in DeviceToEnum.ConvertStringToEnums(string.IsNullOrEmpty(names) ? DefaultDevices : names))
                {
                    if (t == DeviceType.Unknown || Connected.Exists(io => io.Instrument == t)) continue;
                    // The stub makes up each serial number from the list's current size: the first
                    // instrument added gets 100000, the second 101111, the third 102222. A real
                    // instrument reports its own serial number instead.
                    Connected.Add(new MivomexIO_USB(new SimInstrument(t, (100000 + Connected.Count * 1111).ToString())));
                }
            }
        }

        public virtual MivomexIOCollectionItem[] GetItems(params DeviceType[] onlyThese)
        {
            List<MivomexIOCollectionItem> items = new List<MivomexIOCollectionItem>();
            lock (Connected)
                foreach (MivomexIO io in Connected)
                    if (onlyThese == null || onlyThese.Length == 0 || Array.IndexOf(onlyThese, io.Instrument) >= 0)
                        items.Add(new MivomexIOCollectionItem(io));
            return items.ToArray();
        }

        public virtual MivomexIOCollectionItem[] GetItems() { return GetItems(new DeviceType[0]); }

        /// <summary>The real library shows an interface dialog; here it rescans and returns the first free instrument.</summary>
        public virtual MivomexIO AddNewDevice()
        {
            ScanForDevices();
            lock (Connected)
                return Connected.Find(io => !io.IsBusy);
        }

        public virtual bool Contains(MivomexIO io)
        {
            lock (Connected) return Connected.Contains(io);
        }
    }
}
