using System;
using Hameg_IO_Functions;

namespace CalraLin
{
    class SimulateHamegCollection : HamegIOCollection
    {
        private MainForm Main;

        public SimulateHamegCollection(MainForm m)
        {
            Main = m;
        }

        public override HamegIO AddNewDevice()
        {
            Main.device.GetConnectionOneDevice("HMS", true, true, null, (byte)0, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Hameg Instruments\\HM PreCom EMC\\");
            return null;
        }

        public override bool Contains(HamegIO io)
        {
            return base.Contains(io);
        }

        public override HamegIOCollectionItem[] GetItems(DeviceType[] OnlyThisDevices)
        {
            HamegIOCollectionItem[] hiocItems = new HamegIOCollectionItem[0];

            if (Main.device != null)
            {
                if (Main.device.Spectrumanalyzer != null)
                {
                    hiocItems = new HamegIOCollectionItem[1];

                    hiocItems[0] = new HamegIOCollectionItem(Main.device.HamegIO);
                }
            }
            return hiocItems;
        }

        public override void ScanForDevices()
        {
            base.ScanForDevices();
        }

        public override HamegIOCollectionItem[] GetItems()
        {
            return base.GetItems();
        }
    }
}
