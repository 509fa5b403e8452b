using DBClassLibrary;
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using A;

namespace A
{
    [ComVisible(false)]
    class TrialLicense : License
    {
        TF owner;
        public TrialLicense(TF owner)
        {
            this.owner = owner;
        }

        public override string LicenseKey
        {
            get { return this.owner.WC; }
        }

        public override void Dispose()
        {
            this.owner.CC();
        }

        public TF Owner
        {
            get { return this.owner; }
        }
    }
}
namespace A
{
    [ComVisible(false)]
    class TrialLicenseProvider : LicenseProvider
    {
        internal static Hashtable owners = new Hashtable();
        internal static ArrayList assemblies = new ArrayList();

        public TrialLicenseProvider()
        {
        }

        public static void RegisterAssembly(Assembly assembly)
        {
            int index = TrialLicenseProvider.assemblies.Add(assembly);
        }

        public static void Register(Type type, TF owner)
        {
            TrialLicenseProvider.owners[type] = owner;
        }

        public static TF GetOwner(Type type)
        {
            return TrialLicenseProvider.owners[type] as TF;
        }

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            try
            {
                TF owner = null;
                owner = TrialLicenseProvider.owners[type] as TF;

                if (context.UsageMode == LicenseUsageMode.Designtime)
                {
                    string key3;
                    if (owner == null)
                    {
                        return null;
                    }

                    if (LicenseUtilities.IsNullOrEmpty(owner.WC))
                    {
                        owner.OC();
                    }

                    key3 = owner.VF ? owner.YF() : owner.WC;
                    context.SetSavedLicenseKey(type, key3);
                    return new TrialLicense(owner);
                }

                string savedLicenseKey = context.GetSavedLicenseKey(type, null);

                if (!LicenseUtilities.IsNullOrEmpty(savedLicenseKey))
                {
                    owner.WC = savedLicenseKey;
                }
                else
                {
                    foreach (Assembly assembly in TrialLicenseProvider.assemblies)
                    {
                        foreach (string str2 in assembly.GetManifestResourceNames())
                        {
                            if (!str2.ToLower().EndsWith(StringTable.Get(100834)))
                            {
                                continue;
                            }

                            Stream manifestResourceStream = assembly.GetManifestResourceStream(str2);

                            if (manifestResourceStream != null)
                            {
                                IFormatter formatter = new BinaryFormatter();
                                object[] array = formatter.Deserialize(manifestResourceStream) as object[];
                                manifestResourceStream.Close();
                                if (array != null)
                                {
                                    Hashtable hashtable = (Hashtable)array[1];
                                    savedLicenseKey = hashtable[type.AssemblyQualifiedName] as string;
                                    if (!LicenseUtilities.IsNullOrEmpty(savedLicenseKey))
                                    {
                                        owner.WC = savedLicenseKey;
                                    }
                                }
                            }
                        }
                    }
                }

                return new TrialLicense(owner);
            }
            catch
            {
            }

            return null;
        }
    }

    class TrialUsage
    {
        static DateTime resetDate;
        internal TF owner;
        DateTime firstUse = DateTime.Now;
        DateTime lastUse = resetDate;
        int usedDays = 0;
        int usedTimes = 0;
        int counter = 0;
        bool loaded = false;
        internal bool dayCounted = false;
        internal bool useCounted = false;
        internal int clockState = -1;

        public TrialUsage(TF owner)
        {
            this.owner = owner;
        }

        void EnsureLoaded()
        {
            if (!loaded)
            {
                this.Load();
                loaded = true;
            }
        }

        internal DateTime FirstUse
        {
            get
            {
                this.EnsureLoaded();
                return firstUse;
            }
        }

        internal DateTime LastUse
        {
            get
            {
                this.EnsureLoaded();
                return lastUse;
            }
        }

        internal int UsedDays
        {
            get
            {
                this.EnsureLoaded();
                return usedDays;
            }
            set
            {
                this.EnsureLoaded();
                usedDays = value;
                bool saved = this.Save();
            }
        }

        internal int UsedTimes
        {
            get
            {
                this.EnsureLoaded();
                return usedTimes;
            }
            set
            {
                this.EnsureLoaded();
                usedTimes = value;
                bool saved = this.Save();
            }
        }

        internal int ElapsedDays
        {
            get
            {
                this.EnsureLoaded();

                TimeSpan timeSpan = DateTime.Now.Date - this.FirstUse.Date;
                int num = 0;
                if (timeSpan.Days < 0)
                {
                    num = 32767;
                }
                else
                {
                    num = timeSpan.Days + 1;
                }

                return num;
            }
            set
            {
                this.EnsureLoaded();
                this.firstUse = DateTime.Now.AddDays((double)(-value));
                bool saved = this.Save();
            }
        }

        internal int Counter
        {
            get
            {
                this.EnsureLoaded();
                return this.counter;
            }
            set
            {
                this.EnsureLoaded();
                this.counter = value;
                this.Save();
            }
        }

        public void Reset()
        {
            this.firstUse = DateTime.Now;
            this.lastUse = TrialUsage.resetDate;
            this.usedDays = 0;
            this.usedTimes = 0;
            this.counter = 0;
            bool saved = this.Save();
        }

        internal virtual bool Save()
        {
            byte[] data = this.Serialize();
            if (data != null)
            {
                this.owner.VC(data);
            }
            return false;
        }

        internal virtual void Load()
        {
            this.loaded = true;
            byte[] data = this.owner.UC();
            if (data != null)
            {
                this.Deserialize(data);
            }
            else
            {
                bool saved = this.Save();
            }
            if (this.ClockTampered)
            {
                this.usedTimes = 32767;
                this.usedDays = 32767;
                this.counter = 32767;
                this.firstUse = TrialUsage.resetDate;
            }
        }

        internal void Rollback()
        {
            if (this.dayCounted)
            {
                this.dayCounted = false;
                this.usedDays--;
                this.lastUse = this.firstUse.AddDays(-1.0);
            }
            if (this.useCounted)
            {
                this.useCounted = false;
                this.usedTimes--;
            }
            bool saved = this.Save();
        }

        internal void Count()
        {
            if (!this.ClockTampered)
            {
                DateTime now = DateTime.Now;
                if (this.usedTimes < 32767)
                {
                    this.usedTimes++;
                    this.useCounted = true;
                }
                if (now.Date != this.lastUse.Date)
                {
                    if (this.usedDays < 32767)
                    {
                        this.dayCounted = true;
                        this.usedDays++;
                    }
                    this.lastUse = now;
                }
                bool saved = this.Save();
            }
        }

        internal bool ClockTampered
        {
            get
            {
                if (this.clockState == -1)
                {
                    this.clockState = this.CheckClock() ? 1 : 0;
                }
                return this.clockState == 1;
            }
        }

        internal bool CheckClock()
        {
            this.EnsureLoaded();
            if (!this.owner.DE)
            {
                return false;
            }
            DateTime now = DateTime.Now;
            if (this.firstUse > now || this.lastUse > now)
            {
                return true;
            }
            return false;
        }

        byte[] Serialize()
        {
            byte[] array = new byte[28];
            int num = 0;
            byte[] bytes = BitConverter.GetBytes(this.firstUse.ToFileTime());
            bytes.CopyTo(array, num);
            num += 8;
            bytes = BitConverter.GetBytes(this.lastUse.ToFileTime());
            bytes.CopyTo(array, num);
            num += 8;
            bytes = BitConverter.GetBytes(this.usedDays);
            bytes.CopyTo(array, num);
            num += 4;
            bytes = BitConverter.GetBytes(this.usedTimes);
            bytes.CopyTo(array, num);
            num += 4;
            bytes = BitConverter.GetBytes(this.counter);
            bytes.CopyTo(array, num);
            num += 4;
            return array;
        }

        void Deserialize(byte[] data)
        {
            int startIndex = 0;
            long fileTime = BitConverter.ToInt64(data, startIndex);
            this.firstUse = DateTime.FromFileTime(fileTime);
            startIndex += 8;
            fileTime = BitConverter.ToInt64(data, startIndex);
            this.lastUse = DateTime.FromFileTime(fileTime);
            startIndex += 8;
            this.usedDays = BitConverter.ToInt32(data, startIndex);
            startIndex += 4;
            this.usedTimes = BitConverter.ToInt32(data, startIndex);
            startIndex += 4;
            this.counter = BitConverter.ToInt32(data, startIndex);
            startIndex += 4;
        }
    }
}

namespace A
{
    class PersistentValues
    {
        internal TF owner;
        internal Hashtable values = new Hashtable();
        bool loaded = false;

        public PersistentValues(TF owner)
        {
            this.owner = owner;
        }
        void EnsureLoaded()
        {
            if (!loaded)
            {
                ReadValues();
                loaded = true;
            }
        }

        public void Save()
        {
            WriteValues();
        }

        virtual internal bool WriteValues()
        {
            byte[] data = this.Serialize();
            if (data == null)
            {
                data = new byte[0];
            }
            if (data != null)
            {
                this.owner.TC(data);
            }
            return false;
        }
        virtual internal void ReadValues()
        {
            this.loaded = true;
            byte[] data = this.owner.SC();
            if (data != null && data.Length > 0)
            {
                this.Deserialize(data);
            }
        }
        internal void Flush()
        {
            bool flag = this.WriteValues();
        }
        internal void Load()
        {
            this.EnsureLoaded();
        }
        internal void Store()
        {
            this.WriteValues();
        }
        byte[] Serialize()
        {
            ValueWriter writer = new ValueWriter();
            foreach (string text in this.values.Keys)
            {
                writer.Write(text.ToString());
                object obj = this.values[text];
                writer.Write((obj == null) ? null : obj.ToString());
            }
            return writer.ToArray();
        }
        void Deserialize(byte[] data)
        {
            this.values.Clear();
            if (data != null)
            {
                string @string = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
                ArrayList arrayList = PersistentValues.Split(@string);
                int i = 0;
                while (i < arrayList.Count)
                {
                    this.values[arrayList[i]] = arrayList[i + 1];
                    i += 2;
                }
            }
        }
        internal static ArrayList Split(string text)
        {
            ArrayList arrayList = new ArrayList();
            if (text == null || text.Length == 0)
            {
                return arrayList;
            }
            int num = 0;
            int num2 = num;
            while (num < text.Length)
            {
                int num3 = text.IndexOf('`', num);
                if (num3 == -1)
                {
                    string rest = text.Substring(num, text.Length - num);
                    rest = LicenseUtilities.UnescapeReserved(rest);
                    int index = arrayList.Add(rest);
                    break;
                }

                if (num3 > 0 && text[num3 - 1] == '~')
                {
                    num = num3 + 1;
                }
                else
                {
                    if (num3 == num2)
                    {
                        arrayList.Add(null);
                    }
                    else
                    {
                        string text2 = text.Substring(num2, num3 - num2);
                        text2 = LicenseUtilities.UnescapeReserved(text2);
                        if (text2 == StringTable.Get(100853))
                        {
                            text2 = string.Empty;
                        }
                        else
                        {
                            if (text2 == StringTable.Get(100856))
                            {
                                text2 = StringTable.Get(100853);
                            }
                        }
                        int index2 = arrayList.Add(text2);
                    }
                    num = num3 + 1;
                    num2 = num;
                }
            }
            return arrayList;
        }
    }
}



namespace A
{
    class ValueWriter
    {
        internal MemoryStream stream;
        internal byte[] bytes;
        internal byte[] buffer = new byte[200];

        internal ValueWriter()
        {
            this.stream = new MemoryStream();
        }
        static byte[] separator = System.Text.Encoding.UTF8.GetBytes(LicenseUtilities.ReservedText);
        static byte[] emptyMarker = System.Text.Encoding.UTF8.GetBytes(StringTable.Get(100853));
        internal void Write(string value)
        {
            if (value == null)
            {
                this.stream.Write(separator, 0, separator.Length);
                return;
            }
            if (value.Length == 0)
            {
                this.stream.Write(emptyMarker, 0, emptyMarker.Length);
                this.stream.Write(separator, 0, separator.Length);
                return;
            }
            if (value.Length == 1 && value == StringTable.Get(100853))
            {
                value = StringTable.Get(100856);
            }
            value = LicenseUtilities.EscapeReserved(value);
            int byteCount = System.Text.Encoding.UTF8.GetByteCount(value);
            if (byteCount > this.buffer.Length)
            {
                this.buffer = new byte[Math.Max(byteCount, this.buffer.Length * 2)];
            }
            int count = System.Text.Encoding.UTF8.GetBytes(value, 0, value.Length, this.buffer, 0);
            this.stream.Write(this.buffer, 0, count);
            this.stream.Write(separator, 0, separator.Length);
        }
        internal byte[] ToArray()
        {
            if (this.bytes != null)
            {
                return this.bytes;
            }
            if (this.stream.Position == 0L)
            {
                return null;
            }
            this.bytes = this.stream.ToArray();
            return this.bytes;
        }
        internal void SetBytes(byte[] data)
        {
            this.bytes = data;
        }
    }
}
