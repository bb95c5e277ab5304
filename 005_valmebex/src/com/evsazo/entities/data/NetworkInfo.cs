/*
 * Plain holder for a device's network state: Wi-Fi and Bluetooth on/off flags, the Wi-Fi SSID, a
 * MAC address and a cellular technology name, each read and written through its own getter and
 * setter with no checks or conversion.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.data
{
    public class NetworkInfo : java.lang.Object
    {
        /// <summary>
        /// Flags are boxed java.lang.Boolean rather than bool, so besides true and false they can
        /// be null, which is their value until a setter runs.
        /// </summary>
        internal java.lang.Boolean wifiOn;
        internal string wifiSSID;
        internal string macAddress;
        internal java.lang.Boolean bluetoothOn;
        internal string cellularTechnology;
        [LineNumberTable(new byte[] {159, 139, 66, 137})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NetworkInfo() {}

        [LineNumberTable(17)]
        public virtual string getCellularTechnology()
        {
          return this.cellularTechnology;
        }

        [LineNumberTable(new byte[] {159, 137, 98, 104})]
        public virtual void setCellularTechnology(string cellularTechnology)
        {
          this.cellularTechnology = cellularTechnology;
        }

        [LineNumberTable(25)]
        public virtual java.lang.Boolean getWifiOn()
        {
          return this.wifiOn;
        }

        [LineNumberTable(new byte[] {159, 135, 98, 104})]
        public virtual void setWifiOn(java.lang.Boolean wifiOn)
        {
          this.wifiOn = wifiOn;
        }

        [LineNumberTable(33)]
        public virtual string getWifiSSID()
        {
          return this.wifiSSID;
        }

        [LineNumberTable(new byte[] {159, 133, 98, 104})]
        public virtual void setWifiSSID(string wifiSSID)
        {
          this.wifiSSID = wifiSSID;
        }

        [LineNumberTable(41)]
        public virtual string getMacAddress()
        {
          return this.macAddress;
        }

        [LineNumberTable(new byte[] {159, 131, 98, 104})]
        public virtual void setMacAddress(string macAddress)
        {
          this.macAddress = macAddress;
        }

        [LineNumberTable(49)]
        public virtual java.lang.Boolean getBluetoothOn()
        {
          return this.bluetoothOn;
        }

        [LineNumberTable(new byte[] {159, 129, 98, 104})]
        public virtual void setBluetoothOn(java.lang.Boolean bluetoothOn)
        {
          this.bluetoothOn = bluetoothOn;
        }
    }
}
