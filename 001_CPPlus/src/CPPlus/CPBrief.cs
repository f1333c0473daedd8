using System;
using System.Xml;
using System.Data;

namespace CPPlus
{
    /// <summary>
    /// Fields are read but never set here, so callers and any code outside these lines must fill
    /// them before use.
    /// </summary>
    public class CPBrief
    {
        private static string AppPath;

        public bool UpdateOnLoad;
        public int NumberOfBriefsToRetrieve;
        public TimeSpan UpdateFrequency;

        private DateTime NextUpdate;

        private string BriefName;
        private string BriefURL;
        private string BriefFileName;

        /// <summary>
        /// Returns the inner XML of the first node matching the query; a query with no match gives
        /// a null node.
        /// </summary>
        private string ReturnNodeValue(XmlDocument xdocToUse, string xpathQuery)
        {
            XmlNodeReader NodeReader;
            NodeReader = new XmlNodeReader(xdocToUse.SelectSingleNode(xpathQuery));
            NodeReader.Read();
            return NodeReader.ReadInnerXml();
        }

        /// <summary>
        /// Sets the text of the node's first child, so the node must already hold a child.
        /// </summary>
        private void SetNodeValue(XmlNode xnodeToSet, string NodeValue)
        {
            xnodeToSet = xnodeToSet.FirstChild;
            xnodeToSet.Value = NodeValue;
        }

        public DateTime getpropNextUpdate()
        {
            return NextUpdate;
        }

        /// <summary>
        /// True once the current time passes the scheduled next update.
        /// </summary>
        public bool ToUpdateOrNot()
        {
            DateTime Now;
            bool ItsTimeDawg;
            Now = DateTime.Now;
            ItsTimeDawg = Now > NextUpdate;
            return ItsTimeDawg;
        }

        public void UpdateBriefs()
        {
            XmlTextWriter Briefs = null;
            XmlTextReader HTTP = null;
            try
            {
                // The next update is scheduled before the download starts, so a failed fetch still
                // waits a full interval.
                NextUpdate = DateTime.Now.Add(UpdateFrequency);
                // The brief count is appended straight onto the feed address.
                HTTP = new XmlTextReader(BriefURL + NumberOfBriefsToRetrieve.ToString());
                HTTP.DtdProcessing = DtdProcessing.Ignore;
                Briefs = new XmlTextWriter(AppPath + BriefFileName, null);
                Briefs.Formatting = Formatting.Indented;
                while (HTTP.Read())
                {
                    Briefs.WriteRaw(HTTP.ReadOuterXml());
                }
                Briefs.Flush();
                Briefs.Close();
                HTTP.Close();
            }
            catch (Exception e)
            {
                if (Briefs != null)
                    Briefs.Close();
                if (HTTP != null)
                    HTTP.Close();
                // Rethrowing with throw e resets the stack trace.
                throw e;
            }
        }

        public DataSet ReturnBriefs()
        {
            DataSet BriefDataSet = new DataSet();
            try
            {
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
