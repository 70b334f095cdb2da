/*
 * STAND-IN for the instrument driver library HMDeviceSpace: HMDevice picks one simulated instrument
 * and offers the driver class of its kind (Oscilloscope, Functiongenerator, Powersupply,
 * Spectrumanalyzer, Multimeter). Each driver works on the SimInstrument behind the MivomexIO; no
 * settings dialog of the real drivers is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mivomex_IO_Functions;

namespace HMDeviceSpace
{
    public enum RBW { undefined, Cispr200, Cispr9K, Cispr120K }

    public class HMDevice
    {
        public MivomexIO MivomexIO { get; private set; }
        public Oscilloscope Oscilloscope { get; private set; }
        public Functiongenerator Functiongenerator { get; private set; }
        public Powersupply Powersupply { get; private set; }
        public Spectrumanalyzer Spectrumanalyzer { get; private set; }
        public Multimeter Multimeter { get; private set; }
        public LCRMeter LCRMeter { get; private set; }

        public DeviceType Device { get { return MivomexIO == null ? DeviceType.None : MivomexIO.Instrument; } }
        public string Name { get { return MivomexIO == null || MivomexIO.Sim == null ? "unknow" : MivomexIO.Name; } }
        public bool IsBusy { set { if (MivomexIO != null) MivomexIO.IsBusy = value; } }

        /// <summary>Binds the device to the instrument behind io and creates the driver of its kind.</summary>
        public void ChooseDevice(MivomexIO io)
        {
            MivomexIO = io;
            Oscilloscope = null; Functiongenerator = null; Powersupply = null; Spectrumanalyzer = null; Multimeter = null;
            SimInstrument sim = io == null ? null : io.Sim;
            if (sim == null) return;
            if (sim.IsScope) Oscilloscope = new Oscilloscope(io);
            else if (sim.IsAnalyzer) Spectrumanalyzer = new Spectrumanalyzer(io);
            else if (sim.IsGenerator) Functiongenerator = new Functiongenerator(io);
            else if (sim.IsSupply) Powersupply = new Powersupply(io);
            else if (sim.IsMultimeter) Multimeter = new Multimeter(io);
        }

        public void Open() { if (MivomexIO != null) MivomexIO.Open(); }
        public void Close() { if (MivomexIO != null) MivomexIO.Close(); }

        /// <summary>The name the connected instrument reports, "unknow" when none is connected.</summary>
        public string GetName() { return Name; }
        public double GetFirmware() { return MivomexIO == null || MivomexIO.Sim == null ? 0 : MivomexIO.Sim.Firmware; }

        /// <summary>Connects to the first free instrument whose type name starts with the given text.</summary>
        public bool GetConnectionOneDevice(string type, bool open, bool busy, object parent, byte index, string settingsDir)
        {
            new MivomexIOCollection();
            lock (MivomexIOCollection.Connected)
                foreach (MivomexIO io in MivomexIOCollection.Connected)
                    if (io.Name.StartsWith(type) && (!io.IsBusy || io == MivomexIO))
                    {
                        ChooseDevice(io);
                        if (open) io.Open();
                        io.IsBusy = busy;
                        return true;
                    }
            return false;
        }
    }

    /// <summary>What every driver shares: the link and the stored configuration.</summary>
    public abstract class DeviceDriver
    {
        internal readonly MivomexIO io;
        internal DeviceDriver(MivomexIO io) { this.io = io; }
        internal SimInstrument Sim { get { return io.Sim; } }
        public byte[] GetConfiguration() { return (byte[])Sim.Configuration.Clone(); }
        public void SetConfiguration(byte[] configuration) { Sim.Configuration = (byte[])configuration.Clone(); }
    }

    public class Oscilloscope : DeviceDriver
    {
        internal Oscilloscope(MivomexIO io) : base(io) { Channel = new string[0]; Memory = "DEF"; }

        public string[] Channel { get; set; }
        /// <summary>"DEF" for the display's points, "MAX" for the full memory.</summary>
        public string Memory { get; set; }

        /// <summary>The real driver asks which channels to read; here all channels of the instrument are taken.</summary>
        public DialogResult SettingsCSV(string language, bool multi)
        {
            Channel = new string[Sim.ChannelCount];
            for (int i = 0; i < Channel.Length; i++) Channel[i] = "CH" + (i + 1);
            return DialogResult.OK;
        }

        public PointF[] TraceGetByte(string channel, string memory)
        {
            int ch;
            if (!channel.ToUpperInvariant().StartsWith("CH") || !int.TryParse(channel.Substring(2), out ch) || ch < 1 || ch > Sim.ChannelCount)
                return new PointF[0];
            return Sim.Trace(ch, memory);
        }
    }

    public class Functiongenerator : DeviceDriver
    {
        internal Functiongenerator(MivomexIO io) : base(io) { }

        public void TransferArbitraryData(float[] y) { Sim.ArbitraryData = (float[])y.Clone(); }
    }

    public class Powersupply : DeviceDriver
    {
        public enum HMPCurveType { UserProp, Voltage, Signal }

        internal Powersupply(MivomexIO io) : base(io) { TransferAs = HMPCurveType.Voltage; }

        public HMPCurveType TransferAs { get; set; }

        /// <summary>The real driver asks how the curve is sent; here user properties are sent as such, a plain curve as voltage.</summary>
        public DialogResult SetSettingsForTransfer(bool userProp, string language)
        {
            TransferAs = userProp ? HMPCurveType.UserProp : HMPCurveType.Voltage;
            Sim.Remote = true;
            return DialogResult.OK;
        }

        public void SetOutputOFF() { Sim.OutputOn = false; }
        public void SetLocal() { Sim.Remote = false; }

        public void TransferArbitraryCurve(float[] voltages, float[] currents, float[] time, byte[] config)
        {
            Sim.SupplyVoltages = (float[])voltages.Clone();
            Sim.SupplyCurrents = (float[])currents.Clone();
            Sim.SupplyTimes = (float[])time.Clone();
            Sim.SupplyConfig = (byte[])config.Clone();
        }
    }

    public partial class Spectrumanalyzer : DeviceDriver
    {
        internal Spectrumanalyzer(MivomexIO io) : base(io) { }

        public MivomexIO IO { get { return io; } }
        public bool GetEmcOption() { return true; }
        public bool Get3GOption() { return true; }
        public bool CheckPreamplifier() { return true; }
        public double GetHardware() { return 1.0; }
        public string GetName() { return io.Name; }
        public int GetSerialnummber() { return int.Parse(io.Serialnumber); }
        public string GetVendor() { return "Mivomex"; }
        public double GetFirmware() { return Sim.Firmware; }
    }

    public class Multimeter : DeviceDriver
    {
        internal Multimeter(MivomexIO io) : base(io) { }
    }

    public class LCRMeter : DeviceDriver
    {
        internal LCRMeter(MivomexIO io) : base(io) { }
    }
}

namespace HMDeviceSpace.Icons
{
    /// <summary>STAND-IN: the instrument icons are blank placeholders.</summary>
    public static class HMIcons
    {
        public static Image GetImage(DeviceType type, bool small)
        {
            return new Bitmap(small ? 16 : 64, small ? 16 : 64);
        }
    }
}
