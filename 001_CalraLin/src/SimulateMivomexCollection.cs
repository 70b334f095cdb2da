/*
 * A device collection that lists only the device held by the main form. AddNewDevice asks
 * Main.device to open a connection and returns null. GetItems with a filter returns a single item
 * wrapping Main.device.MivomexIO while a spectrum analyzer is present, and an empty array
 * otherwise, whatever the filter.
 */
using System;
using Mivomex_IO_Functions;

namespace CalraLin
{
    class SimulateMivomexCollection : MivomexIOCollection
    {
        private MainForm Main;

        public SimulateMivomexCollection(MainForm m)
        {
            Main = m;
        }

        public override MivomexIO AddNewDevice()
        {
            // The last argument is a folder under the roaming application data directory.
            Main.device.GetConnectionOneDevice("HMS", true, true, null, (byte)0, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Hameg Instruments\\HM PreCom EMC\\");
            return null;
        }

        public override bool Contains(MivomexIO io)
        {
            return base.Contains(io);
        }

        public override MivomexIOCollectionItem[] GetItems(DeviceType[] OnlyThisDevices)
        {
            MivomexIOCollectionItem[] hiocItems = new MivomexIOCollectionItem[0];

            // Both checks must pass before an item is built; otherwise the empty array is
            // returned.
            if (Main.device != null)
            {
                if (Main.device.Spectrumanalyzer != null)
                {
                    hiocItems = new MivomexIOCollectionItem[1];

                    hiocItems[0] = new MivomexIOCollectionItem(Main.device.MivomexIO);
                }
            }
            return hiocItems;
        }

        public override void ScanForDevices()
        {
            base.ScanForDevices();
        }

        public override MivomexIOCollectionItem[] GetItems()
        {
            return base.GetItems();
        }
    }
}
