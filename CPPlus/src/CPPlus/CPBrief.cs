/*
 * Reads one feed's settings from an XML file in the program's base folder, downloads that feed to
 * a local XML file on a schedule, and loads the saved file back as a DataSet. The constructor must
 * run first: it sets the static AppPath, and every other method builds its file paths from that.
 * NextUpdate is the shared schedule: the constructor sets it, UpdateBriefs moves it forward, and
 * ToUpdateOrNot compares the clock against it. ReturnBriefs reads only the file that UpdateBriefs
 * last wrote.
 */
using System;
using System.Xml;
using System.Data;
using System.IO;

namespace CPPlus
{
    /// <summary>
    /// The organizer of one feed: the constructor reads its settings from the settings file beside
    /// the program, and SaveSettings writes them back.
    /// </summary>
    public class CPBrief
    {
        /// <summary>
        /// Static, so each new instance overwrites it for all instances, though always with the
        /// same base folder.
        /// </summary>
        private static string AppPath;
        private const string SettingsFileName = "CPPlusSettings.xml";

        public bool UpdateOnLoad;
        public int NumberOfBriefsToRetrieve;
        public TimeSpan UpdateFrequency;

        private DateTime NextUpdate;

        private string BriefName;
        private string BriefURL;
        private string BriefFileName;

        public CPBrief(string BriefName)
        {
            // A test host's base folder comes without the trailing separator.
            AppPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            XmlDocument Settings = new XmlDocument();
            Settings.Load(AppPath + SettingsFileName);
            // For a feed named "News" this gives "/CPPlusSettings/News/", and child elements are
            // then looked up as "/CPPlusSettings/News/BriefURL" and so on.
            string BriefPath = "/CPPlusSettings/" + BriefName + "/";
            this.BriefName = BriefName;
            BriefURL = ReturnNodeValue(Settings, BriefPath + "BriefURL");
            BriefFileName = BriefName + ".xml";
            UpdateOnLoad = Convert.ToBoolean(ReturnNodeValue(Settings, BriefPath + "UpdateOnLoad"));
            NumberOfBriefsToRetrieve = Convert.ToInt32(ReturnNodeValue(Settings, BriefPath + "NumberOfBriefsToRetrieve"));
            // Expects a TimeSpan string such as "00:30:00" for thirty minutes; SaveSettings writes
            // TimeSpan.ToString, which gives the same form, so the value can be read back.
            UpdateFrequency = TimeSpan.Parse(ReturnNodeValue(Settings, BriefPath + "UpdateFrequency"));
            // With UpdateOnLoad the first timer tick is already due; without it the first fetch
            // waits a full interval.
            NextUpdate = UpdateOnLoad ? DateTime.Now : DateTime.Now.Add(UpdateFrequency);
        }

        public void SaveSettings()
        {
            XmlDocument Settings = new XmlDocument();
            Settings.Load(AppPath + SettingsFileName);
            XmlNode Brief = Settings.SelectSingleNode("/CPPlusSettings/" + BriefName);
            // Each element must already have a text child, because SetNodeValue only replaces that
            // child's value and cannot create one.
            SetNodeValue(Brief.SelectSingleNode("UpdateOnLoad"), UpdateOnLoad.ToString());
            SetNodeValue(Brief.SelectSingleNode("NumberOfBriefsToRetrieve"), NumberOfBriefsToRetrieve.ToString());
            SetNodeValue(Brief.SelectSingleNode("UpdateFrequency"), UpdateFrequency.ToString());
            Settings.Save(AppPath + SettingsFileName);
        }

        /// <summary>
        /// Read moves onto the selected element, and ReadInnerXml returns its content as markup
        /// text, which the caller then converts.
        /// </summary>
        private string ReturnNodeValue(XmlDocument xdocToUse, string xpathQuery)
        {
            XmlNodeReader NodeReader;
            NodeReader = new XmlNodeReader(xdocToUse.SelectSingleNode(xpathQuery));
            NodeReader.Read();
            return NodeReader.ReadInnerXml();
        }

        private void SetNodeValue(XmlNode xnodeToSet, string NodeValue)
        {
            xnodeToSet = xnodeToSet.FirstChild;
            xnodeToSet.Value = NodeValue;
        }

        public DateTime getpropNextUpdate()
        {
            return NextUpdate;
        }

        public bool ToUpdateOrNot()
        {
            // This is a strict comparison, so with UpdateOnLoad it becomes true once the clock has
            // moved past construction time.
            return DateTime.Now > NextUpdate;
        }

        public void UpdateBriefs()
        {
            XmlTextWriter Briefs = null;
            XmlTextReader HTTP = null;
            try
            {
                // The next update is scheduled before the fetch, so a failed download still waits
                // a full interval before the next attempt.
                NextUpdate = DateTime.Now.Add(UpdateFrequency);
                // The count is appended directly to BriefURL, so the stored URL must end where the
                // number belongs.
                HTTP = new XmlTextReader(BriefURL + NumberOfBriefsToRetrieve.ToString());
                HTTP.DtdProcessing = DtdProcessing.Ignore;
                Briefs = new XmlTextWriter(AppPath + BriefFileName, null);
                Briefs.Formatting = Formatting.Indented;
                while (HTTP.Read())
                {
                    // Nodes are copied as raw markup, so Indented formatting does not reformat
                    // them.
                    Briefs.WriteRaw(HTTP.ReadOuterXml());
                }
                Briefs.Flush();
                Briefs.Close();
                HTTP.Close();
            }
            catch (Exception e)
            {
                // Both objects are closed to release the output file and the connection before the
                // error is passed on.
                if (Briefs != null)
                    Briefs.Close();
                if (HTTP != null)
                    HTTP.Close();
                throw e;
            }
        }

        public DataSet ReturnBriefs()
        {
            DataSet BriefDataSet = new DataSet();
            try
            {
                // DataSet infers its tables from the saved feed file's structure.
                BriefDataSet.ReadXml(AppPath + BriefFileName);
            }
            catch (Exception e)
            {
                throw e;
            }
            return BriefDataSet;
        }
    }
}
