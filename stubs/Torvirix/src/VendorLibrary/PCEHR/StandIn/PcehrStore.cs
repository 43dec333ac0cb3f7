// Stand-in for the Torvirix vendor library (PCEHR): the document and record store that stands in
// for the national PCEHR system. It lives in a folder named by the appSetting
// PcehrStandInDataFolder (default: torvirix-pcehr under the system temp folder): store.xml holds
// the records, the organisations' access and the document metadata, and documents/ holds the
// uploaded packages. A new store starts with the records of Data/pcehr.xml (embedded); a record
// added to the file later joins a store made before it.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// The stand-in's store of PCEHRs and their documents, shared by every client and process that
    /// uses the same folder. Each use reads the store under a lock and, when it changed it, writes
    /// it back before the lock is released.
    /// </summary>
    internal class PcehrStore
    {
        /// <summary>The appSetting that names the store's folder.</summary>
        internal const string FolderSetting = "PcehrStandInDataFolder";

        private static readonly object Sync = new object();

        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private PcehrStore(string folder)
        {
            Folder = folder;
            Records = new List<StoredRecord>();
            Documents = new List<StoredDocument>();
        }

        /// <summary>The folder of the store.</summary>
        internal string Folder { get; private set; }

        /// <summary>The PCEHRs.</summary>
        internal List<StoredRecord> Records { get; private set; }

        /// <summary>The document versions of every PCEHR.</summary>
        internal List<StoredDocument> Documents { get; private set; }

        /// <summary>
        /// Runs the work on the store under the lock and saves the store afterwards when
        /// <paramref name="save"/> is set and the work did not throw.
        /// </summary>
        internal static T Use<T>(bool save, Func<PcehrStore, T> work)
        {
            string folder = ConfigurationManager.AppSettings[FolderSetting];
            if (string.IsNullOrWhiteSpace(folder))
            {
                folder = Path.Combine(Path.GetTempPath(), "torvirix-pcehr");
            }
            Directory.CreateDirectory(Path.Combine(folder, "documents"));

            lock (Sync)
            {
                using (FileStream fileLock = OpenLock(Path.Combine(folder, "store.lock")))
                {
                    PcehrStore store = Load(folder);
                    T result = work(store);
                    if (save)
                    {
                        store.Save();
                    }
                    return result;
                }
            }
        }

        /// <summary>The record of the IHI, or null.</summary>
        internal StoredRecord FindRecord(string ihi)
        {
            return Records.FirstOrDefault(r => r.Ihi == ihi);
        }

        /// <summary>Writes the content of a new document version into the store.</summary>
        internal void WriteContent(StoredDocument document, byte[] content)
        {
            document.FileName = Guid.NewGuid().ToString("N") + ".bin";
            File.WriteAllBytes(Path.Combine(Folder, "documents", document.FileName), content);
        }

        /// <summary>Reads the content of a document version.</summary>
        internal byte[] ReadContent(StoredDocument document)
        {
            return File.ReadAllBytes(Path.Combine(Folder, "documents", document.FileName));
        }

        private static FileStream OpenLock(string path)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    return new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                }
                catch (IOException)
                {
                    if (attempt >= 200)
                    {
                        throw;
                    }
                    Thread.Sleep(50);
                }
            }
        }

        private static PcehrStore Load(string folder)
        {
            PcehrStore store = new PcehrStore(folder);
            string path = Path.Combine(folder, "store.xml");
            if (!File.Exists(path))
            {
                store.Seed();
                store.Save();
                return store;
            }

            XElement root = XDocument.Load(path).Root;
            foreach (XElement element in root.Elements("record"))
            {
                StoredRecord record = Read<StoredRecord>(element);
                record.Access.AddRange(element.Elements("access").Select(Read<StoredAccess>));
                store.Records.Add(record);
            }
            store.Documents.AddRange(root.Elements("document").Select(Read<StoredDocument>));
            // A store made before a record was added to Data/pcehr.xml gains it.
            store.Seed();
            return store;
        }

        private void Seed()
        {
            using (Stream stream = typeof(PcehrStore).Assembly.GetManifestResourceStream("Torvirix.Data.pcehr.xml"))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("The PCEHR data file pcehr.xml is missing from the assembly.");
                }
                Records.AddRange(XDocument.Load(stream).Root.Elements("record").Where(e => FindRecord((string)e.Attribute("ihi")) == null).Select(e => new StoredRecord
                {
                    Ihi = (string)e.Attribute("ihi"),
                    Advertised = (bool?)e.Attribute("advertised") ?? true,
                    AccessCode = (string)e.Attribute("accessCode")
                }));
            }
        }

        private void Save()
        {
            XElement root = new XElement("pcehrStore",
                Records.Select(r =>
                {
                    XElement element = Write("record", r);
                    element.Add(r.Access.Select(a => Write("access", a)));
                    return element;
                }),
                Documents.Select(d => Write("document", d)));
            string path = Path.Combine(Folder, "store.xml");
            string temporary = path + ".new";
            new XDocument(root).Save(temporary);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Move(temporary, path);
        }

        private static XElement Write(string name, object value)
        {
            XElement element = new XElement(name);
            foreach (PropertyInfo property in value.GetType().GetProperties(Members).Where(p => IsSimple(p.PropertyType)))
            {
                object member = property.GetValue(value);
                if (member != null)
                {
                    element.SetAttributeValue(ToAttributeName(property.Name), member is DateTime
                        ? ((DateTime)member).ToUniversalTime().ToString("o", CultureInfo.InvariantCulture)
                        : Convert.ToString(member, CultureInfo.InvariantCulture));
                }
            }
            return element;
        }

        private static T Read<T>(XElement element) where T : new()
        {
            T value = new T();
            foreach (PropertyInfo property in typeof(T).GetProperties(Members).Where(p => IsSimple(p.PropertyType) && p.CanWrite))
            {
                string text = (string)element.Attribute(ToAttributeName(property.Name));
                if (text == null)
                {
                    continue;
                }

                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object member = type == typeof(string) ? text
                    : type == typeof(DateTime) ? DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).ToUniversalTime()
                    : type.IsEnum ? Enum.Parse(type, text)
                    : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                property.SetValue(value, member);
            }
            return value;
        }

        private static bool IsSimple(Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            return underlying.IsPrimitive || underlying.IsEnum || underlying == typeof(string) || underlying == typeof(DateTime);
        }

        private static string ToAttributeName(string propertyName)
        {
            return char.ToLowerInvariant(propertyName[0]) + propertyName.Substring(1);
        }
    }
}
