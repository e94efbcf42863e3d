/*
 * Reads and writes settings in an XML file with one child element per setting name under the root
 * element. The file is created when missing. Each call loads and saves the whole file, and nothing
 * is cached between calls.
 */
namespace PushPlatform.Common.Util
{
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    public class ConfigUtil
    {
        private string path;

        public ConfigUtil(string confPath)
        {
            this.path = confPath;
        }

        public void Set(string configName, string value)
        {
            if (!FileUtil.Exists(path)) Create();
            XDocument doc = XDocument.Load(path);
            // The name is converted implicitly to an XName, so a name that is not a valid XML
            // name, such as one containing a space, throws. Only the first element with that name
            // is updated; otherwise a new one is appended.
            XElement config = doc.Root.Elements().FirstOrDefault(p => p.Name == configName);
            if (config != null)
                config.Value = value;
            else
                doc.Root.Add(new XElement(configName, value));
            doc.Save(path);
        }

        public string Read(string configName)
        {
            if (FileUtil.Exists(path))
            {
                XDocument doc = XDocument.Load(path);
                // Elements with an empty value are skipped, so a missing setting and an empty one
                // both read as "".
                XElement config = doc.Root.Elements().FirstOrDefault(p => p.Name == configName && !string.IsNullOrEmpty(p.Value));
                return config != null ? config.Value : string.Empty;
            }
            else
            {
                // Reading a missing file creates it, and the call still returns "".
                Create();
                return string.Empty;
            }
        }

        private void Create()
        {
            FileInfo file = new FileInfo(path);
            FileUtil.ExistsPath(file.DirectoryName, true);
            XDocument doc = new XDocument();
            // The single root element named config is what Set, SetHos and Read reach through
            // doc.Root.
            XElement config = new XElement("config");
            doc.Add(config);
            doc.Save(path);
        }

        /// <summary>
        /// Does exactly what Set does.
        /// </summary>
        public void SetHos(string configName, string value)
        {
            if (!FileUtil.Exists(path)) Create();
            XDocument doc = XDocument.Load(path);
            XElement config = doc.Root.Elements().FirstOrDefault(p => p.Name == configName);
            if (config != null)
                config.Value = value;
            else
                doc.Root.Add(new XElement(configName, value));
            doc.Save(path);
        }
    }
}
