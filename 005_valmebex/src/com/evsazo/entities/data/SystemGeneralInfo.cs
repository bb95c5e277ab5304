/*
 * Gathers general facts about a device into one object: battery status and charging state, OS
 * version, model, manufacturer, CPU details, screen data, a list of resolutions, serial and phone
 * numbers, a 3G flag and a device-access string. It does no work of its own. Each field has one
 * getter and one setter that store and return the value unchanged, and the default constructor
 * sets nothing, so every field is null until filled in. Callers fill it field by field and read it
 * back the same way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.data
{
    public class SystemGeneralInfo : java.lang.Object
    {
        /// <summary>
        /// Numeric and flag fields use boxed java.lang.Integer and java.lang.Boolean, so null can
        /// mark a value that was never set; calling intValue or booleanValue on one of them while
        /// it is null fails.
        /// </summary>
        internal java.lang.Integer batteryStatus;
        internal java.lang.Boolean charging;
        internal java.lang.Integer osVersion;
        internal string model;
        /// <summary>
        /// cpuABI and cpuInfo are separate strings with separate accessors; setting one does not
        /// touch the other.
        /// </summary>
        internal string cpuABI;
        /// <summary>
        /// screenResolution holds a single string apart from the resolutions list, and nothing
        /// keeps the two in step.
        /// </summary>
        internal string screenResolution;
        internal string deviceAccess;
        [Signature("Ljava/util/List<Ljava/lang/String;>;")]
        internal java.util.List resolutions;
        internal string serialNumber;
        internal string cpuInfo;
        internal string screenSize;
        internal java.lang.Boolean has3g;
        internal string phoneNumber;
        internal string manufacturer;
        [LineNumberTable(96)]
        public virtual string getModel()
        {
          return this.model;
        }

        [LineNumberTable(24)]
        public virtual string getCpuInfo()
        {
          return this.cpuInfo;
        }

        [LineNumberTable(new byte[] {159, 135, 66, 104})]
        public virtual void setCpuInfo(string cpuInfo)
        {
          this.cpuInfo = cpuInfo;
        }

        [LineNumberTable(32)]
        public virtual string getScreenSize()
        {
          return this.screenSize;
        }

        [LineNumberTable(new byte[] {159, 133, 66, 104})]
        public virtual void setScreenSize(string screenSize)
        {
          this.screenSize = screenSize;
        }

        [LineNumberTable(40)]
        public virtual java.lang.Boolean getHas3g()
        {
          return this.has3g;
        }

        [LineNumberTable(new byte[] {159, 131, 66, 104})]
        public virtual void setHas3g(java.lang.Boolean has3g)
        {
          this.has3g = has3g;
        }

        [LineNumberTable(48)]
        public virtual string getPhoneNumber()
        {
          return this.phoneNumber;
        }

        [LineNumberTable(new byte[] {159, 129, 66, 104})]
        public virtual void setPhoneNumber(string phoneNumber)
        {
          this.phoneNumber = phoneNumber;
        }

        [LineNumberTable(56)]
        public virtual string getManufacturer()
        {
          return this.manufacturer;
        }

        [LineNumberTable(new byte[] {159, 127, 66, 104})]
        public virtual void setManufacturer(string manufacturer)
        {
          this.manufacturer = manufacturer;
        }

        [LineNumberTable(64)]
        public virtual string getSerialNumber()
        {
          return this.serialNumber;
        }

        [LineNumberTable(new byte[] {159, 125, 66, 104})]
        public virtual void setSerialNumber(string serialNumber)
        {
          this.serialNumber = serialNumber;
        }

        [Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        [LineNumberTable(72)]
        public virtual java.util.List getResolutions()
        {
          // Returns the stored list reference itself, so changes made through it show up in this
          // object; it is null until setResolutions runs.
          return this.resolutions;
        }

        [Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        [LineNumberTable(new byte[] {159, 123, 66, 104})]
        public virtual void setResolutions(java.util.List resolutions)
        {
          // Stores the caller's list reference without copying it, so later changes the caller
          // makes to that list are visible here.
          this.resolutions = resolutions;
        }

        [LineNumberTable(80)]
        public virtual string getDeviceAccess()
        {
          return this.deviceAccess;
        }

        [LineNumberTable(new byte[] {159, 121, 66, 104})]
        public virtual void setDeviceAccess(string deviceAccess)
        {
          this.deviceAccess = deviceAccess;
        }

        [LineNumberTable(88)]
        public virtual java.lang.Integer getOsVersion()
        {
          return this.osVersion;
        }

        [LineNumberTable(new byte[] {159, 119, 66, 104})]
        public virtual void setOsVersion(java.lang.Integer osVersion)
        {
          this.osVersion = osVersion;
        }

        [LineNumberTable(new byte[] {159, 117, 66, 104})]
        public virtual void setModel(string model)
        {
          this.model = model;
        }

        [LineNumberTable(104)]
        public virtual string getCpuABI()
        {
          return this.cpuABI;
        }

        [LineNumberTable(new byte[] {159, 115, 66, 104})]
        public virtual void setCpuABI(string cpuABI)
        {
          this.cpuABI = cpuABI;
        }

        [LineNumberTable(112)]
        public virtual string getScreenResolution()
        {
          return this.screenResolution;
        }

        [LineNumberTable(new byte[] {159, 113, 66, 104})]
        public virtual void setScreenResolution(string screenResolution)
        {
          this.screenResolution = screenResolution;
        }

        [LineNumberTable(new byte[] {159, 113, 162, 137})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SystemGeneralInfo() {}

        [LineNumberTable(124)]
        public virtual java.lang.Integer getBatteryStatus()
        {
          return this.batteryStatus;
        }

        [LineNumberTable(new byte[] {159, 110, 66, 104})]
        public virtual void setBatteryStatus(java.lang.Integer batteryStatus)
        {
          // Stores the boxed value as given, null included, so a caller can clear a status it set
          // earlier.
          this.batteryStatus = batteryStatus;
        }

        [LineNumberTable(132)]
        public virtual java.lang.Boolean getCharging()
        {
          return this.charging;
        }

        [LineNumberTable(new byte[] {159, 108, 66, 104})]
        public virtual void setCharging(java.lang.Boolean charging)
        {
          this.charging = charging;
        }
    }
}
